/// <summary>
/// Integer constants for bet sides 0 to 6 (tie, player, banker, both pairs, both rebets) and user
/// states -1 to 2. Table phases fall into numbered bands, and most have an _END code one above
/// them: 1 and 2, 11 and 12, 101 to 104, 200 and 201. Card ranks run from 0 for a two up to 12 for
/// an ace. The suits are the distinct powers of two 1, 2, 4 and 8.
/// </summary>
internal class SERVER
{
	public const int CUT = 13;
	public const int SIDE_TIE = 0;
	public const int SIDE_PLAYER = 1;
	public const int SIDE_BANKER = 2;
	public const int SIDE_PLAYERPAIR = 3;
	public const int SIDE_BANKERPAIR = 4;
	public const int PLAYER_REBET = 5;
	public const int BANKER_REBET = 6;


	public const int USERSTATE_NONE = -1;
	public const int USERSTATE_OBSERVER = 0;
	public const int USERSTATE_DISCONNECT = 1;
	public const int USERSTATE_PLAYER = 2;

	public const int TABLE_STAND_BY = 0;
	public const int TABLE_SHUFFLE = 1;
	public const int TABLE_SHUFFLE_END = 2;
	public const int TABLE_BET = 11;
	public const int TABLE_BET_END = 12;
	public const int TABLE_HAND_INITIAL = 101;
	public const int TABLE_HAND_INITIAL_END = 102;
	public const int TABLE_HAND_MORE = 103;
	public const int TABLE_HAND_MORE_END = 104;
	public const int TABLE_FINISHED = 200;
	public const int TABLE_FINISHED_END = 201;

	public const int ACE = 12;
	public const int KING = 11;
	public const int QUEEN = 10;
	public const int JACK = 9;
	public const int _2 = 0;
	public const int _3 = 1;
	public const int _4 = 2;
	public const int _5 = 3;
	public const int _6 = 4;
	public const int _7 = 5;
	public const int _8 = 6;
	public const int _9 = 7;
	public const int _10 = 8;
	public const int SPADE = 8;
	public const int HEART = 4;
	public const int DIAMOND = 2;
	public const int CLUB = 1;
}
