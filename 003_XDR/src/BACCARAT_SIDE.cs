/// <summary>
/// A baccarat side as the bets number it: 1 player, 2 banker. FREE is neither side.
/// </summary>
public enum BACCARAT_SIDE
{
	FREE = 0,
	PLAYER = 1,
	BANKER = 2,
}
