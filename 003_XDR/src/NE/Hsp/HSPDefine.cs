/*
 * Log-level and market enums; _360, _37 and _91 start with an underscore because identifiers
 * cannot begin with a digit.
 */
namespace NE.Hsp
{
	public enum LogLevelType
	{
		DEBUG,
		INFO,
		WARN,
		ERROR,
		NONE
	}
	
	public enum HSPAndroidMarkets
	{
		GOOGLE,
		TSTORE,
		_360,
		BAIDU,
		XIAOMI,
		UC,
		BILIBILI,
		FLYME,
		_37,
		RAKUTEN,
		HUAWEI,
		OPPO,
		WANDOU,
		ANZHI,
		OTAKU,
		OTAKUCHANNEL,
		XINDONG,
		VIVO
	}
	
	public enum HSPIOSMarkets
	{
		APPLE,
		_91
	}
}
