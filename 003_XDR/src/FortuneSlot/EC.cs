namespace FortuneSlot
{
	/// <summary>
	/// Result codes of the slot machine's answers: 0 is success.
	/// </summary>
	public static class EC
	{
		public const int Normal = 0;
	}
}
