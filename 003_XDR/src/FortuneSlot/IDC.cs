namespace FortuneSlot
{
	/// <summary>
	/// Coin type of an item delivery that the slot machine takes: 1 is its ticket (2 the wheel's,
	/// 3 the scratch's).
	/// </summary>
	public static class IDC
	{
		public const int Ticket = 1;
	}
}
