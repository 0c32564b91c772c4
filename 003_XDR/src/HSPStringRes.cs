/// <summary>
/// Fixed message strings for platform-support, editor and repeat-initialization cases, held as
/// compile-time constants.
/// </summary>
public class HSPStringRes
{
	/// <summary>
	/// Const strings are copied into calling code at compile time, so editing one needs those
	/// callers rebuilt.
	/// </summary>
	public const string	ONLY_ANDROID			= "Only supports Android.";
	public const string	ONLY_IOS				= "Only supports iOS.";
	public const string	ONLY_ANDROID_AND_IOS	= "Only supports Android and iOS.";
	public const string	ONLY_WEBGL				= "Only supports WebGL.";
	
	public const string	NOT_SUPPORTED_LOGIN_TYPE	= "Not supported login type. Try login with guest.";
	public const string	NOT_SUPPORTED_EDITOR		= "Not supported method in the editor. Always return success";
	public const string	ALREADY_INITIALIZED		= "Already initialized.";
}
