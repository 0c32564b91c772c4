/// <summary>
/// Room type of a poker room ID; the same number as ROOM_ID_TYKPE.HOLDEM.
/// </summary>
public enum GameType
{
	Poker = 1,
}
