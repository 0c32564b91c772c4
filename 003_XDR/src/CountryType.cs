namespace structure
{
	/// <summary>
	/// Values of GlobalData.CountryIndex: 1 is China (see COUNTRY).
	/// </summary>
	public enum CountryType
	{
		CHINA = 1,
	}
}
