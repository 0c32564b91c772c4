/// <summary>
/// Sub-type of a game-stat request: which set of statistics is asked for.
/// </summary>
public enum GameStatsType
{
	G001 = 1,
}
