/// <summary>
/// Game type of a location or a room ID, as numbers so that they compare with the ushort fields:
/// the same values as GAME_TYPE.
/// </summary>
public static class PokerLobbyType
{
	public const int HOLDEM = 1;
	public const int BADUGI = 4;
	public const int BACCARAT = 5;
}
