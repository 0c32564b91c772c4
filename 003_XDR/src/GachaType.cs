namespace structure
{
	/// <summary>
	/// Gacha game of a ranking request and a delivered coin type: 1 is the slot, 2 the wheel, 3 the
	/// scratch.
	/// </summary>
	public enum GachaType
	{
		GachWheel = 2,
	}
}
