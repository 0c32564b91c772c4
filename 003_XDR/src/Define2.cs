/// <summary>
/// Holds the shared enums, int and string constant tables and two interfaces for the poker,
/// baccarat and fortune-game client: bet actions, phases, user states, popups, scenes and sounds,
/// plus one interface taking decoded XDR messages and one driving a player seat's display. Nothing
/// here holds state. Values only mean something where other code compares, casts or switches on
/// them, so each enum member's number is part of its contract.
/// </summary>
public enum BET_TYPE : int{

	/// <summary>
	/// NONE is -1 so it sits below CHECK, which is pinned at 0. CALL, BET, RAISE and FOLD follow as
	/// 1 to 4.
	/// </summary>
	NONE = -1,
	CHECK = 0,
	CALL,
	BET,
	RAISE,
	FOLD,

	/// <summary>
	/// DUTY is fixed at 96 and DEALER takes 97, which puts SMALLBLIND through DISCARD at 98 to 102.
	/// Both stay declared although marked obsolete, because deleting DEALER alone would move
	/// SMALLBLIND to 97, and deleting both would make it follow FOLD as 5.
	/// </summary>
	[System.ObsoleteAttribute("do not use this.")]
	DUTY = 96,
	
	[System.ObsoleteAttribute("do not use this.")]
	DEALER,

	SMALLBLIND,
	BIGBLIND,
	POSTBLIND, 
	ANTE,
	DISCARD,
}

public enum Boxer
{
	Card,
	Chip,
	CardMini, 
	Chair,
	TimeBelt,
	DrawButton, 
	AutoBuyIn,
	HandRankHigh,
	HandRankMid, 
	GiftIcon,
	GameProfile,
}

/// <summary>
/// These are plain int constants rather than an enum, so Default is 0 and China is 1 wherever an
/// int country code is compared.
/// </summary>
public static class COUNTRY
{
	public const int Default = 0;
	public const int China = 1;
}

public enum ChatModifier
{
	Public,
	Private
}


public enum DISPLAYMODE
{
	NORMAL,
	BETTING,
	RESULT,
	BACKGROUND
}

public enum FoldOption
{
	None,
	OnCheck,
	OnFold,
}

public enum GAME_TYPE
{
	NONE,
	HOLDEM,
	SEVENPOKER,
	HIGHLOW,
	BADUGI,
	BACCARAT
}


public enum HOLDEM_GAME_STATE
{
	READY,
	PLAYING,
	RESULT,
}

public enum HSPLaunchingZoneType
{
	ALPHA_KR,
	ALPHA_JP,
	KAKAOGAME,
	REAL_JP,
	REAL_US,
    REAL_TOAST,
    REAL_TOAST_CN
}

/// <summary>
/// NONE is 0 and the lowest value here, while NE.Hsp.LogLevelType puts NONE last at 4, so the two
/// log-level enums do not convert into each other by number.
/// </summary>
public enum HSPLogLevelType
{
    NONE,
    LOW,
    MIDDLE,
    HIGH
}

/// <summary>
/// Decoded XDR messages arrive either singly or as an array, so an implementer must handle both
/// overloads.
/// </summary>
public interface IPacketHandler {

	void OnMessage(XDR.IMessage msg);
	void OnMessage(XDR.IMessage[] msg);
}

/// <summary>
/// Contract for one seat's on-screen player display. Money values are long, VIP class and league
/// level are sbyte (-128 to 127), and the side arguments are plain ints whose range the interface
/// leaves open.
/// </summary>
public interface IPlayerUI
{ 
	// Background
	void DisplayBackground();
	
	// Portrait
	void DisplayPortrait();
	
	// SitDownButton
	void DisplaySitDownButton();

	// DisplayMode
	void SetDisplayMode(DISPLAYMODE m);

	// Nick
	void SetNick(string nick);
	
	// Pocket Money
	void SetPocketMoney(long money);
	
	// Betting Money
	void SetBettingMoney(long money, int side); 
	
	// Disconnection.
	void DisplayDisconnect(bool bOn);
	
	void SetCountry(string countryCode);
	
	void SetVIPClass(sbyte vipClass);
	
	void SetLeagueEmblem(sbyte leagueLevel);
	
	void SetBetAction(int betType);
	
	void ShowCrown(bool bShow, int iSide);

	void ConvertGrayscale();
	
	void RestoreGrayscale();
	
	bool IsWinnerEffectActive();
	
	void ShowWinnerEffect(bool bWinnerEffect);

	UnityEngine.UI.RawImage GetRawImagePhoto();
	
	void StartDownloadPhoto(string photoUrl);

	void SetDefaultPhoto();

	void DisplayPlayerBetInfo(BaccaratPlayer player);
}

public enum IconFrame
{
	Nice,
	Carat
}

public enum LOCAL_NOTY_ID
{
	TIMEBONUS,
	VIP_REWARD,
	DAILYBONUS_A,
	DAILYBONUS_B,
	WELCOME_BACK_BONUS,
	COIN_BANK,
	/// <summary>
	/// MAX is 6, the count of notification ids before it, so a new id has to go above MAX to keep
	/// that true.
	/// </summary>
	MAX
}

/// <summary>
/// Const strings are copied into each use at compile time, so every reference in the build sees the
/// same text, and a match with == is case-sensitive.
/// </summary>
public static class LayerRegistry
{
	public const string GUI_LAYER = "GUI";
	public const string TOPNAV_LAYER = "TopNav";
	public const string SLOTDASH_LAYER = "SlotDash";
	public const string WINDOWS_LAYER = "Windows";
	public const string BONUS_WINDOWS = "BonusWindows";
	public const string FX_LAYER = "FX";
	public const string FRAME = "Frame";
	public const string REELS = "Reels";
	public const string SYMBOL_ANIM = "SymbolAnim";
	public const string BACKGROUND = "Background";
	public const string REEL_FX = "ReelFX";
	public const string MINI_GAME = "MiniGame";
	public const string PRESENTATION_LAYER = "PresentationLayer";
	public const string REEL_BACKING = "ReelBacking";
}

public enum M2S_OPT
{
	NONE,
	SHOW_TENTH_PLACE,
	SHOW_HUNDREDTH_PLACE,
	SHOW_ZERO_POINT,
	HIDE_COMMA,
}


public enum MONEY_UNIT
{
	ONE,
	KILO,
	MEGA,
	GIGA,
	TERA
}

public enum PHASE
{
	/// <summary>
	/// Numbering starts at 1, so NONE is 1 and SHOWDOWN is 7, and default(PHASE), which is 0,
	/// matches no named member.
	/// </summary>
	NONE = 1, //announce row
	READY, //2 play type deal end
	PREFLOP, //3 preflop stage start(bet, fold button)
	FLOP, //4 flop stage start
	TURN, //5 turn stage start
	RIVER, //6 river stage start
	SHOWDOWN, // 7 results display
}

public enum PopupType
{
	AllinPopup,
	BaccaratLeagueEndPopup,
	BaccaratLeagueRewardPopup,
	BaccaratLeagueStartPopup,
	BaccaratLeagueSystemPopup,
	BaccaratRulePopup,
	CaratCushionPopup,
	CaratExchangeMsgPopup,
	CaratGameShareRewardPopup,
	ChangeAccountPopup,
	DailyBonusPopup,
	EventPopup,
	FBDeeplinkRewardPopup,
	FirstLoginPopup,
	FortuneGamePopup,
	FreeVideoPopup,
	FreeVideoRewardPopup,
	FriendsListPopup,
	InvitePopup,
	MessageBoxPopup,
	ProfilePopup,
	PurchaseRewardPopup,
	RankingPopup,
	ReconnectPopup,
	SettingPopup,
	ShareRewardPopup,
	ShopPopup,
	SlotPlayPopup,
	SpecialOfferPopup,
	SystemPopup,
	TicketRewardPopup,
	VIPPopup,
	VIPRewardPopup,
	VIPUpgradePopup,
	WelcomeBonusPopup,
	ChannelChatPopup,
	CoinBankPopup,
	CaratGamePopup,
	/// <summary>
	/// None is 38 and Popup_Max is 39, the count of members before it, so new popup types belong
	/// above None to keep Popup_Max a count.
	/// </summary>
	None,
	Popup_Max
}

/// <summary>
/// Stored as ushort with HOLDEM at 1 and BACCARAT at 5, leaving 2 to 4 unnamed.
/// </summary>
public enum ROOM_ID_TYKPE : ushort
{
	HOLDEM = 1,
	BACCARAT = 5
}

public enum SUIT_TYPE
{
	/// <summary>
	/// SUIT_TYPE runs SPADE 0 to CLOVER 3 while Suit runs Club 0 to Spade 3, so an integer cast
	/// between them swaps spades and clubs.
	/// </summary>
	SPADE,
	DIAMOND,
	HEART,
	CLOVER
}

/// <summary>
/// Each of these thirteen strings equals a SceneType member name, so SceneType.Lobby.ToString()
/// gives the same text as SceneRegistry.Lobby. SceneType orders them differently, though, with
/// Loading at 1 and Intro at 2.
/// </summary>
public static class SceneRegistry
{
	public const string Preload = "Preload";
	public const string Intro = "Intro";
	public const string Loading = "Loading";
	public const string Lobby = "Lobby";
	public const string PokerLobby = "PokerLobby";
	public const string FortuneGameLobby = "FortuneGameLobby";
	public const string BaccaratLobby = "BaccaratLobby";
	public const string Baccarat = "Baccarat";
	public const string BaccaratVIP = "BaccaratVIP";
	public const string BaccaratLeague = "BaccaratLeague";
	public const string FortuneSlot = "FortuneSlot";
	public const string FortuneScratch = "FortuneScratch";
	public const string FortuneWheel = "FortuneWheel";
}

public enum SceneType
{
	Preload,
	Loading,
	Intro,
	Lobby,
	PokerLobby,
	BaccaratLobby,
	Baccarat,
	BaccaratVIP,
	BaccaratLeague,
	FortuneGameLobby,
	FortuneSlot,
	FortuneWheel,
	FortuneScratch
}

public enum SoundTag
{
	baccarat_bet_btn,
	baccarat_bet_chipchoice,
	baccarat_bet_chipmove,
	baccarat_bet_count,
	baccarat_bet_timeover,
	baccarat_btn,
	baccarat_cuttingcard,
	baccarat_dealcard,
	baccarat_dealcard_squeeze,
	baccarat_naturalnine,
	baccarat_result_drawchip,
	baccarat_result_losechip,
	baccarat_result_pairbetwin,
	baccarat_result_winbetwin,
	baccarat_result_winchip,
	baccarat_shuffle_addcard,
	baccarat_shuffle_burningcard,
	baccarat_shuffle_end,
	baccarat_sit,
	baccarat_squeeze,
	baccarat_stand,
	Drametor_Baccarat_League_Congratulation,
	Drametor_Baccarat_League_MyRank,
	Drametor_Baccarat_League_Promotion,
	Drametor_Baccarat_League_Relegation,
	Drametor_Baccarat_League_Remain,
	Drametor_Baccarat_League_Start,
	bgm_caratgame,
	btn_caratgame_choose,
	btn_caratgame_playagain,
	btn_caratgame_start,
	btn_lobby_common_btn_press,
	btn_ToLobby,
	cb_open_key,
	cb_open_success,
	cb_pile_fill,
	cb_pile_shine_s,
	fortune_main_bgm,
	fortune_scratch_1,
	fortune_scratch_2,
	fortune_scratch_act,
	fortune_slot_act,
	fortune_slot_btn_collect,
	fortune_slot_btn_spin,
	fortune_slot_coin,
	fortune_slot_stop,
	fortune_slot_stop_symbol_1,
	fortune_slot_stop_symbol_2,
	fortune_slot_stop_symbol_3,
	fortune_slot_symbol,
	fortune_slot_win_1,
	fortune_slot_win_2,
	fortune_slot_win_3,
	fortune_wheel_act,
	fortune_wheel_auto_act,
	fortune_wheel_auto_btn,
	fortune_wheel_inner_stop,
	fortune_wheel_outer_stop,
	fortune_wheel_start,
	fx_Act_1,
	fx_Act_2,
	fx_Act_3,
	fx_Act_4,
	fx_Act_5,
	fx_Act_6,
	fx_Act_Check,
	fx_Act_Fold,
	fx_bonus_collect,
	fx_caratgame_match_cardflip,
	fx_caratgame_match_double,
	fx_caratgame_match_result_1,
	fx_caratgame_match_result_2,
	fx_caratgame_match_triple,
	fx_caratgame_wheel_spin,
	fx_caratgame_wheel_stop,
	fx_Carat_Exchange_PopUp,
	fx_carat_lack,
	fx_Deal_Community_Card,
	fx_Deal_First_Hand_Card,
	fx_Deal_First_Hand_Card_Button_Multi,
	fx_Deal_Following_Hand_Card,
	fx_Draw_Discard,
	fx_Draw_Standpat,
	fx_Mega_Win,
	fx_miniprofile_send,
	fx_New_ButtonMove,
	fx_New_TableReset,
	fx_Pot_PlayerPotMove,
	fx_Showdown_Collect,
	fx_Showdown_Muck,
	fx_Showdown_Show,
	fx_Sit,
	fx_Status_Disconnect,
	fx_Status_Made_h,
	fx_Status_Made_m,
	fx_Status_Myturn,
	fx_Status_Timeout,
	fx_wheel_attention,
	fx_wheel_carat_collect,
	fx_wheel_chip_collect,
	fx_wheel_collect,
	fx_wheel_resultpop,
	fx_wheel_spin,
	fx_wheel_start,
	fx_wheel_stop,
	golden_s_world_champ,
	G_CASINO_BGM,
	baccarat_voice_bankerpair,
	baccarat_voice_bankerwin,
	/// <summary>
	/// Banker digits 0 to 9 hold consecutive values 109 to 118, and the player digits further down
	/// run 127 to 136.
	/// </summary>
	baccarat_voice_banker_0,
	baccarat_voice_banker_1,
	baccarat_voice_banker_2,
	baccarat_voice_banker_3,
	baccarat_voice_banker_4,
	baccarat_voice_banker_5,
	baccarat_voice_banker_6,
	baccarat_voice_banker_7,
	baccarat_voice_banker_8,
	baccarat_voice_banker_9,
	baccarat_voice_banker_baccarat,
	baccarat_voice_banker_naturaleight,
	baccarat_voice_banker_naturalnine,
	baccarat_voice_bet,
	baccarat_voice_dealcard_banker,
	baccarat_voice_dealcard_player,
	baccarat_voice_playerpair,
	baccarat_voice_playerwin,
	baccarat_voice_player_0,
	baccarat_voice_player_1,
	baccarat_voice_player_2,
	baccarat_voice_player_3,
	baccarat_voice_player_4,
	baccarat_voice_player_5,
	baccarat_voice_player_6,
	baccarat_voice_player_7,
	baccarat_voice_player_8,
	baccarat_voice_player_9,
	baccarat_voice_player_baccarat,
	baccarat_voice_player_naturaleight,
	baccarat_voice_player_naturalnine,
	baccarat_voice_shuffle,
	baccarat_voice_tie,
	/// <summary>
	/// None is 142 and Sound_Max is 143, the count of members before it.
	/// </summary>
	None,
	Sound_Max
}

public enum Suit
{
	Club,
	Diamond,
	Heart,
	Spade
}

public enum SystemPopupType
{
	Notice,
	Confirm,
	Error,
	QuitGame,
	ForceQuitGame
}

public enum TimerId
{
	TimeOutKick,
	TimeOutStandup
}

public enum USER_STATE
{
	NONE,
	SITTINGOUT,
	RESERVE,
	READY,
	FOLD,
	PLAY,
	ALLIN,
}
