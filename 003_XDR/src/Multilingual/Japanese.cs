/*
 * Supplies the values that desc.SetLanguage copies, field by field and by exact name, into desc's
 * public static fields whenever SystemLanguage.Japanese is passed. Nearly all fields hold empty
 * strings, so after that switch most desc texts become empty; FlopWent, SecondDrwWent,
 * TableListInfoAvgPot and TableListInfoAvgPlayers carry other values. The copy happens only at
 * call time, so changing a string here later has no effect on desc until SetLanguage runs again.
 * Renaming a field breaks its pairing: SetLanguage logs both names as unmatched and desc keeps its
 * previous text.
 */
namespace Multilingual
{
	class Japanese
	{
		/// <summary>
		/// Declaration order here need not follow desc's regions; pairing is by name alone, so a
		/// field can go anywhere as long as desc declares the same name.
		/// </summary>
		public static string FailedToAccess = string.Empty;	// 서버연결 실패 POPUP 또는 재시도 버튼
		public static string MaintenanceTitle = string.Empty;
		/// <summary>
		/// Every field is static and writable, so code may reassign it, but desc only picks up the
		/// new value on its next SetLanguage call.
		/// </summary>
		public static string SmallBlind = string.Empty;
		public static string BigBlind = string.Empty;
		public static string Check = string.Empty;
		public static string Bet = string.Empty;
		public static string Call = string.Empty;
		public static string Raise = string.Empty;
		public static string Fold = string.Empty;
		public static string SeatOpen = string.Empty;
		public static string Reserved = string.Empty;
		public static string SittingOut = string.Empty;
		public static string Disconnected = string.Empty;
		public static string Chat = string.Empty;
		public static string All_In = string.Empty;
		/// <summary>
		/// Must keep exactly the same name as the desc field it feeds, since the lookup is by
		/// string.
		/// </summary>
		public static string ClinetVersion = string.Empty;
		public static string HoldemBottomDesc_PressSeatOpen = string.Empty;
		public static string BUY_IN = string.Empty;
		public static string MyBankroll = string.Empty;
		/// <summary>
		/// Names are matched with case, so min and max here pair with desc.min and desc.max, while
		/// Min further down pairs with desc.Min.
		/// </summary>
		public static string min = string.Empty;
		public static string max = string.Empty;
		public static string AutoReBuy = string.Empty;
		public static string AutoReFill = string.Empty;
		public static string AutoReBuyDesc = string.Empty;
		public static string AutoTopUpDesc = string.Empty;
		public static string MoreChips = string.Empty;
		public static string BuyIn = string.Empty;
		public static string NoLimit = string.Empty;
		public static string PotLimit = string.Empty;
		public static string FixedLimit = string.Empty;
		public static string Any = string.Empty;
		public static string All = string.Empty;
		public static string Normal = string.Empty;
		public static string Speedy = string.Empty;
		public static string More = string.Empty;
		public static string Downloading = string.Empty;
		public static string SitOutNextHand = string.Empty;
		public static string SitOut = string.Empty;
		public static string BuyInNextHand = string.Empty;
		public static string LeaveRoom = string.Empty;
		public static string Now = string.Empty;
		public static string Sound = string.Empty;
		public static string DealerMessages = string.Empty;
		public static string PlayerMessages = string.Empty;
		public static string Send = string.Empty;
		public static string QuickChat1 = string.Empty;
		public static string QuickChat2 = string.Empty;
		public static string QuickChat3 = string.Empty;
		public static string QuickChat4 = string.Empty;
		public static string QuickChat5 = string.Empty;
		public static string YourBankroll = string.Empty;
		public static string OK = string.Empty;
		public static string Cancel = string.Empty;
		public static string HighCard = string.Empty;
		public static string OnePair = string.Empty;
		public static string TwoPair = string.Empty;
		public static string ThreeOfAKind = string.Empty;
		public static string Straight = string.Empty;
		public static string Flush = string.Empty;
		public static string FullHouse = string.Empty;
		public static string FourOfAKind = string.Empty;
		public static string StraightFlush = string.Empty;
		public static string RoyalStraightFlush = string.Empty;
		public static string OneCard = string.Empty;
		public static string TwoCard = string.Empty;
		public static string ThreeCard = string.Empty;
		public static string Badugi = string.Empty;
		public static string Profile = string.Empty;
		public static string Record = string.Empty;
		/// <summary>
		/// One of the few non-empty values: after SetLanguage(Japanese), desc.FlopWent reads "Flop
		/// Went" instead of an empty string.
		/// </summary>
		public static string FlopWent = "Flop Went";
		/// <summary>
		/// Likewise non-empty, so desc.SecondDrwWent becomes "2nd Drw Went".
		/// </summary>
		public static string SecondDrwWent = "2nd Drw Went";
		public static string UserNo = string.Empty;
		public static string PlayerSince = string.Empty;
		public static string Edit = string.Empty;
		public static string EditDesc = string.Empty;
		public static string EditName = string.Empty;
		public static string EditStatusMessage = string.Empty;
		public static string EditStatusMessageInput = string.Empty;
		/// <summary>
		/// Chips and Chips2 are separate names and so fill separate desc fields.
		/// </summary>
		public static string Chips = string.Empty;
		public static string Carats = string.Empty;
		public static string Nice = string.Empty;
		public static string SendChips = string.Empty;
		public static string SendCarats = string.Empty;
		public static string SendNice = string.Empty;
		public static string Friends = string.Empty;
		public static string UnFriend = string.Empty;
		public static string AddFriend = string.Empty;
		public static string RequestSent = string.Empty;
		public static string Join = string.Empty;
		public static string Seat = string.Empty;
		public static string Playing = string.Empty;
		public static string NotPlaying = string.Empty;
		public static string LastPlayed = string.Empty;
		/// <summary>
		/// Pairs with desc.Min, kept apart from min above because matching is case-sensitive.
		/// </summary>
		public static string Min = string.Empty;
		public static string Minute = string.Empty;
		public static string Minutes = string.Empty;
		public static string Hour = string.Empty;
		public static string Hours = string.Empty;
		public static string Day = string.Empty;
		public static string Days = string.Empty;
		public static string Week = string.Empty;
		public static string Weeks = string.Empty;
		public static string Ago = string.Empty;
		public static string LostFriend = string.Empty;
		public static string Holdem = string.Empty;
		public static string SevenPoker = string.Empty;
		public static string HighLow = string.Empty;
		public static string BestHand = string.Empty;
		public static string HandPlayed = string.Empty;
		public static string BiggestWin = string.Empty;
		public static string HandsWent = string.Empty;
		public static string DailyBonus = string.Empty;
		public static string DailyBonusDesc = string.Empty;
		public static string WelcomeBonus = string.Empty;
		public static string WelcomeBackBonus = string.Empty;
		public static string WelcomeBonusDesc = string.Empty;
		public static string WheelBonus = string.Empty;
		public static string ActiveBonus = string.Empty;
		public static string TotalBonus = string.Empty;
		public static string DailyMax = string.Empty;
		public static string DailyDay = string.Empty;
		public static string Collect = string.Empty;
		public static string MessageBox = string.Empty;
		public static string Inbox = string.Empty;
		public static string Sent = string.Empty;
		public static string MessageBoxInboxNotice = string.Empty;
		public static string MessageBoxSentNotice = string.Empty;
		public static string Away = string.Empty;
		public static string Get = string.Empty;
		/// <summary>
		/// Holds a single colon rather than an empty string, so desc.TableListInfoAvgPot becomes
		/// ":" after the switch.
		/// </summary>
		public static string TableListInfoAvgPot = ":";
		/// <summary>
		/// Copied by reference, not by content: after SetLanguage(Japanese),
		/// desc.TableListInfoAvgPlayers and this field point to the same five-element array, so
		/// writing an element through either changes both. The field must stay a string array,
		/// since SetValue throws when the value cannot be assigned to desc's field type.
		/// </summary>
		public static string[] TableListInfoAvgPlayers = new string[] { "", "", "", "", "" };
		public static string TableListInfoAvgHands = string.Empty;
		public static string Online = string.Empty;
		public static string SendChipsDesc = string.Empty;
		public static string MyChips = string.Empty;
		public static string SendingAmount = string.Empty;
		public static string SendingAmountInput = string.Empty;
		public static string Next = string.Empty;
		public static string Chips2 = string.Empty;
		public static string RecipientName = string.Empty;
		public static string RecipientUserNo = string.Empty;
		public static string TransferFee = string.Empty;
		public static string Fee = string.Empty;
		public static string TransferAmount = string.Empty;
		public static string TransferComplete = string.Empty;
		public static string YourBalanceNow = string.Empty;
		public static string Back = string.Empty;
		public static string After = string.Empty;
		public static string SendChipsError_NotEnoughChip = string.Empty;
		public static string SendChipsError_MaxChip = string.Empty;
		public static string SendChipsError_NoChip = string.Empty;
		public static string SendChipsError_MinChip = string.Empty;
		public static string SendCaratsError_NotEnoughCarat = string.Empty;
		public static string SentYouChips = string.Empty;
		public static string SentYouCarats = string.Empty;
		public static string MoreMessages = string.Empty;
		public static string NoMessage = string.Empty;
		public static string GiveCarat = string.Empty;
		public static string GiveCaratDesc = string.Empty;
		public static string GiveCaratSuccess = string.Empty;
		public static string VIP = string.Empty;
		public static string Status = string.Empty;
		public static string Benefit = string.Empty;
		public static string Point = string.Empty;
		public static string Family = string.Empty;
		public static string Bronze = string.Empty;
		public static string Silver = string.Empty;
		public static string Gold = string.Empty;
		public static string VVIP = string.Empty;
		/// <summary>
		/// Plain data with no link to Unity's Start message, since this class is not a
		/// MonoBehaviour.
		/// </summary>
		public static string Start = string.Empty;
		public static string MyClassNow = string.Empty;
		public static string MyClassNowDesc = string.Empty;
		public static string ChipReward = string.Empty;
		public static string CaratReward = string.Empty;
		public static string MyClassNextMonth = string.Empty;
		public static string PointsLeft = string.Empty;
		public static string YouReachedTop = string.Empty;
		public static string Class = string.Empty;
		public static string PointsRequired = string.Empty;
		public static string EarningPoints = string.Empty;
		public static string BuyChips = string.Empty;
		public static string BuyChipsDesc = string.Empty;
		public static string PlayGames = string.Empty;
		public static string PlayGamesDesc = string.Empty;
		/// <summary>
		/// The twelve month names are copied one by one like every other field; there is no array
		/// here, so each needs its own matching desc field.
		/// </summary>
		public static string Jan = string.Empty;
		public static string Feb = string.Empty;
		public static string Mar = string.Empty;
		public static string Apr = string.Empty;
		public static string May = string.Empty;
		public static string Jun = string.Empty;
		public static string Jul = string.Empty;
		public static string Aug = string.Empty;
		public static string Sep = string.Empty;
		public static string Oct = string.Empty;
		public static string Nov = string.Empty;
		public static string Dec = string.Empty;
		public static string VIPReward = string.Empty;
		public static string YourClassThisMonth = string.Empty;
		public static string VIPRewardDesc = string.Empty;
		public static string AdminName = string.Empty;
		public static string Left = string.Empty;
		public static string Inactive = string.Empty;
		public static string NoSearchResultName = string.Empty;
		public static string NoSearchResultID = string.Empty;
		/// <summary>
		/// These are the only error texts this class supplies; desc's other ERROR_ fields, such as
		/// ERROR_LOAD_DATA, get no value from here, so they keep whatever text they held before the
		/// switch and SetLanguage logs each as unmatched.
		/// </summary>
		public static string ERROR_JOINROOM_NO_TABLE = string.Empty;
		public static string ERROR_JOINROOM_TABLE_LEFT = string.Empty;
		public static string ERROR_EDIT_NAME = string.Empty;
		public static string POKER_SURETOLEAVE_SINGLE = string.Empty;
		public static string POKER_SURETOLEAVE_MULTI = string.Empty;
		public static string POKER_RIGHTTOP_SITOUT = string.Empty;
		/// <summary>
		/// A field added after this one only has an effect if desc declares a public static field
		/// of the same name and a compatible type.
		/// </summary>
		public static string POKER_RIGHTTOP_STANDUP = string.Empty;
	}
}
