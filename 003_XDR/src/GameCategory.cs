/// <summary>
/// Game type of a game-stat request and answer: 1 poker, 5 baccarat, as in ROOM_ID_TYKPE.
/// </summary>
public enum GameCategory
{
	CC_POKER = 1,
	CC_BACCARAT = 5,
}
