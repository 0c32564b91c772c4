/*
 * Holds the English user interface text as public static string fields of one internal class, read
 * by field name with no instance needed. The fields are grouped loosely by screen: table actions,
 * buy-in, chat, hand ranks, profile and friends, bonuses, messages, chip transfer, VIP, table list
 * and error notices. Some strings are composite format templates with {0:#,0} placeholders for
 * string.Format, some carry Unity rich-text tags such as color, b and size, and many use \n to
 * break lines. The fields are not readonly, so any code can assign new text at runtime and every
 * later read sees it.
 */
namespace Multilingual
{
    class English
    {
        /// <summary>
        /// The constructor does nothing, and no field depends on an instance, so creating an
        /// English object changes nothing.
        /// </summary>
        public English()
        {
        }

public static string FailedToAccess = "Failed to access the game. Please try again.";


public static string MaintenanceTitle = "Emergency Notice";
public static string SmallBlind = "Small Blind";
public static string BigBlind = "Big Blind";
public static string Check = "Check";
public static string Bet = "Bet";
public static string Call = "Call";
public static string Raise = "Raise";
public static string Fold = "Fold";
public static string SeatOpen = "Seat Open";
public static string Reserved = "Reserved";
public static string SittingOut = "Sitting Out";
public static string Disconnected = "Disconnected";
public static string Chat = "Chat";
public static string All_In = "All-in";

public static string ClinetVersion = "version";


public static string HoldemBottomDesc_PressSeatOpen = "Press Seat Open Button to join game..";

public static string BUY_IN = "BUY-IN";
public static string MyBankroll = "My Bankroll";
/// <summary>
/// min and max are lower-case labels; Min further down holds the same "min" text in a separate
/// field, so editing one leaves the other unchanged.
/// </summary>
public static string min = "min";
public static string max = "max";
public static string AutoReBuy = "Auto Re-buy";
public static string AutoReFill = "Auto Refill";
public static string AutoReBuyDesc = "Instantly rebuy in if table chips fall to zero";
public static string AutoTopUpDesc = "Automatically top up chips to your buy-in amount";
public static string MoreChips = "More Chips";
public static string BuyIn = "Buy-In";
public static string NoLimit = "No Limit";
public static string PotLimit = "Pot Limit";
public static string FixedLimit = "Fixed Limit";
public static string Any = "Any";
public static string All = "All";
public static string Normal = "Normal";
public static string Speedy = "Speedy";
public static string More = "More";
public static string Downloading = "Downloading";
public static string SitOutNextHand = "Sit Out next hand";
public static string SitOut = "Sit Out";
public static string BuyInNextHand = "Buy-In next hand";
public static string LeaveRoom = "Leave Room";
public static string Now = "Now";
public static string Sound = "Sound";
public static string DealerMessages = "Dealer Messages";
public static string PlayerMessages = "Player Messages";
/// <summary>
/// Send holds upper-case "SEND" while most short labels nearby are title case; the text is stored
/// exactly as it is shown, with no case conversion here.
/// </summary>
public static string Send = "SEND";
/// <summary>
/// The five quick chat phrases are separate numbered fields rather than an array, so they cannot be
/// looped over by index.
/// </summary>
public static string QuickChat1 = "Nice Hand";
public static string QuickChat2 = "Hi!";
public static string QuickChat3 = "Wow!";
public static string QuickChat4 = "Good Luck!";
public static string QuickChat5 = "Thank you";

public static string YourBankroll = "Your Bankroll";
public static string OK = "OK";
public static string Cancel = "CANCEL";

public static string HighCard = "High Card";
public static string OnePair = "One Pair";
public static string TwoPair = "Two Pair";
/// <summary>
/// Texts differ from the field names here, for example ThreeOfAKind shows "Triple" and FourOfAKind
/// shows "Four Cards", so search by field name when tracing where a label appears.
/// </summary>
public static string ThreeOfAKind = "Triple";
public static string Straight = "Straight";
public static string Flush = "Flush";
public static string FullHouse = "Full House";
public static string FourOfAKind = "Four Cards";
public static string StraightFlush = "Straight Flush";
public static string RoyalStraightFlush = "Royal Flush";
public static string OneCard = "1-Card";
public static string TwoCard = "2-Card";
public static string ThreeCard = "3-Card";
public static string Badugi = "BADUGI";
public static string Profile = "PROFILE";
public static string Record = "RECORD";

public static string FlopWent = "Flop Went";
public static string SecondDrwWent = "2nd Drw Went";

public static string UserNo = "ID No.";
public static string PlayerSince = "Player Since";
public static string Edit = "EDIT";
public static string EditDesc = "Change your name, update your status";
public static string EditName = "Edit Name";
public static string EditStatusMessage = "Edit Status Message";
public static string EditStatusMessageInput = "Write what you want to say now.";

public static string Chips = "CHIPS";
public static string Carats = "CARATS";
/// <summary>
/// Nice and SendNice both hold "LIKE!", while Chips and Carats pair with distinct SEND texts; they
/// are separate fields, so changing one does not change the other.
/// </summary>
public static string Nice = "LIKE!";

public static string SendChips = "SEND CHIPS";
public static string SendCarats = "SEND CARATS";
public static string SendNice= "LIKE!";

public static string Friends = "FRIENDS";
public static string UnFriend = "UNFRIEND";
public static string AddFriend = "ADD FRIEND";
public static string RequestSent = "REQUEST SENT";
public static string Join = "JOIN";
public static string Seat = "Seat";

public static string Playing = "PLAYING";
public static string NotPlaying = "NOT PLAYING";
public static string LastPlayed = "LAST PLAYED";
public static string Min = "min";
/// <summary>
/// Time units come in singular and plural pairs plus Ago; this class does no pluralization, so the
/// caller picks Minute or Minutes itself, for example 1 with Minute and 5 with Minutes.
/// </summary>
public static string Minute = "minute";
public static string Minutes = "minutes";
public static string Hour = "hour";
public static string Hours = "hours";
public static string Day = "day";
public static string Days = "days";
public static string Week = "week";
public static string Weeks = "weeks";
public static string Ago = "ago";
public static string LostFriend = "LOST FRIEND";


public static string Holdem = "TEXAS HOLD'EM";
public static string SevenPoker = "7CARD STUD";
public static string HighLow = "7STUD HILO";

/// <summary>
/// The embedded \n splits the label over two lines wherever the text is shown.
/// </summary>
public static string BestHand = "Best\nHand";
public static string HandPlayed = "Hand Played";
public static string BiggestWin = "Biggest Win";
public static string HandsWent = "Hands went further than";

public static string DailyBonus = "DAILY BONUS";
public static string DailyBonusDesc = "Visit More, Win More";
public static string WelcomeBonus = "WELCOME BONUS";
public static string WelcomeBackBonus = "WELCOME BACK BONUS";
/// <summary>
/// The &lt;color=#ffffff&gt; tag is Unity rich text; it renders as white only when the text
/// component has rich text enabled, and otherwise the tag shows literally.
/// </summary>
public static string WelcomeBonusDesc = "Come back tomorrow for more <color=#ffffff>FREE CHIPS, CARATS</color>";
public static string WheelBonus = "WHEEL BONUS";
public static string ActiveBonus = "ACTIVE FB FRIENDS BONUS";
public static string TotalBonus = "TOTAL BONUS";
public static string DailyMax = "Max";
public static string DailyDay = "DAY";
public static string Collect = "COLLECT";

public static string MessageBox = "MESSAGE BOX";
public static string Inbox = "INBOX";
public static string Sent = "SENT";
/// <summary>
/// Both retention notices break after "after" with \n; they differ only in Received versus Sent.
/// </summary>
public static string MessageBoxInboxNotice = "Received messages are deleted after\nthree months. (NOT recoverable)";
public static string MessageBoxSentNotice = "Sent messages are deleted after\nthree months. (NOT recoverable)";
public static string Away = "away";
public static string Get = "GET";

public static string SendChipsDesc = "Send chips to friends in need";
public static string MyChips = "My Chips";
public static string SendingAmount = "Sending Amount";
/// <summary>
/// Composite format template: {0:#,0} and {1:#,0} print whole numbers with group separators. Under
/// a comma-separated culture, string.Format(SendingAmountInput, 1000, 5000000) gives "(min1,000 ~
/// MAX 5,000,000 chips at once)"; the separator follows the current culture.
/// </summary>
public static string SendingAmountInput = "(min{0:#,0} ~ MAX {1:#,0} chips at once)";
public static string Next = "NEXT";
public static string Chips2 = "Chips";
public static string RecipientName = "Recipient name";
public static string RecipientUserNo = "Recipient ID No.";
public static string TransferFee = "Transfer fee";
public static string Fee = "Fee";
public static string TransferAmount = "Transfer Amount";
public static string TransferComplete = "TRANSFER COMPLETED!";
public static string YourBalanceNow = "Your Balance Now";
public static string Back = "BACK";
public static string After = "After";
public static string SendChipsError_NotEnoughChip = "Please check your chip balance.";
/// <summary>
/// Takes one argument in the same #,0 format, so 1000000 appears as 1,000,000 under a
/// comma-separated culture; showing it without string.Format leaves the literal {0:#,0} in the
/// text.
/// </summary>
public static string SendChipsError_MaxChip = "You cannot send chips over {0:#,0} at once.";
public static string SendChipsError_NoChip = "Enter the amount of chips you want to send.";
public static string SendChipsError_MinChip = "Sending amount should beat at least {0:#,0}.";

public static string SendCaratsError_NotEnoughCarat = "Not enough carats!";
public static string SentYouChips = "Sent you chips";
public static string SentYouCarats = "Sent you carats";
public static string MoreMessages = "Check for more messages...";
public static string NoMessage = "No Message";

public static string GiveCarat = "GIVE CARAT";
public static string GiveCaratDesc = "Select the amount you want to send!";
/// <summary>
/// Mixes rich text &lt;b&gt; and &lt;size=16&gt; with \n breaks; the 60 minutes in the text is
/// fixed wording, not a placeholder.
/// </summary>
public static string GiveCaratSuccess = "<b>Your gift was sent \nsuccessfully!</b>\n\n<size=16>You cand send again after 60 mins.</size>";

public static string VIP = "VIP";
public static string Status = "STATUS";
public static string Benefit = "BENEFIT";
public static string Point = "POINT";
public static string Family = "FAMILY";
public static string Bronze = "BRONZE";
public static string Silver = "SILVER";
public static string Gold = "GOLD";
public static string VVIP = "VVIP";
public static string Start = "Start";
public static string MyClassNow = "MY CLASS NOW";
public static string MyClassNowDesc = "Find the reward at your message box every first day of the month.";
public static string ChipReward = "Chip Reward";
public static string CaratReward = "Carat Reward";
public static string MyClassNextMonth = "MY CLASS NEXT MONTH";
public static string PointsLeft = "Points left to";
public static string YouReachedTop = "You've reached the top!";
public static string Class = "Class";
public static string PointsRequired = "Points Required";
public static string EarningPoints = "EARNING POINTS";
public static string BuyChips = "BUY CHIPS!";
public static string BuyChipsDesc = "Earn valuable rewards and improve your status every time you buy chips! Each of your chip purchase creates points. For every 1 earn 1 VIP Point.";
public static string PlayGames = "PLAY GAMES!";
/// <summary>
/// The quotation marks around flop are typographic characters rather than ASCII quotes, so they
/// must exist in the font used to show this text.
/// </summary>
public static string PlayGamesDesc = "When a hand ends, you will get points according to the amount of your bet.\nPlease note that if a hand ends before “flop” (or the first draw in Badugi, 4th street in 7 Card Stud), you do not receive the point.";
/// <summary>
/// The twelve month abbreviations are separate fields, not an array, so mapping a month number to
/// text needs a switch or a lookup built by the caller.
/// </summary>
public static string Jan = "Jan";
public static string Feb = "Feb";
public static string Mar = "Mar";
public static string Apr = "Apr";
public static string May = "May";
public static string Jun = "Jun";
public static string Jul = "Jul";
public static string Aug = "Aug";
public static string Sep = "Sep";
public static string Oct = "Oct";
public static string Nov = "Nov";
public static string Dec = "Dec";
public static string VIPReward = "VIP REWARD";
public static string YourClassThisMonth = "YOUR CLASS THIS MONTH";
public static string VIPRewardDesc = "Find the reward at your message box\nevery first day of the month.";

public static string AdminName = "Golden Sand Casino";
public static string Left = "left";
public static string TableListInfoAvgPot = "Avg. Pot:";
/// <summary>
/// Indexed array of five entries: index 0 is an empty string, and indices 2 and 3 hold the same
/// text. An index outside 0 to 4 throws IndexOutOfRangeException, and because the array is public
/// and mutable, any element can be replaced at runtime.
/// </summary>
public static string[] TableListInfoAvgPlayers = {"", "Flop Seen:", "5th Street Seen:", "5th Street Seen:", "2nd Draw Seen:"};
public static string TableListInfoAvgHands = "Hands/Hour:";

public static string Online = "Online";
public static string Inactive = "Inactive";
public static string NoSearchResultName  = "No results found.\nPlease try different keywords.";
public static string NoSearchResultID = "No results found.\nPlease be sure whether the ID number is correct.";

public static string ERROR_LOAD_DATA = "Failed to load data.\nTry to connect again.";
public static string ERROR_NORMAL_NOTICE = "An error occurred during execution.\nPlease try again";
public static string ERROR_MAINTENANCE = "Shut down the game for the maintenance.";

/* Notice */
public static string ERROR_MAINTENANCE_RUN = "We'll start the maintenence.\n Sorry for the inconvenience";
/// <summary>
/// These notice texts put a space after \n, so the second line starts with a leading space when
/// shown.
/// </summary>
public static string ERROR_NO_INPUT = "Connection has been terminated because there is no input for a long time.\n Try to reconnect again.";
public static string ERROR_DUAL_ACCESS_LOBBY = "You have been logged in elsewhere.\n This session has been closed.";
public static string ERROR_DUAL_ACCESS_GAME = "You have been logged in elsewhere. This session has been closed.\n Press RELOAD to connect again.";
/// <summary>
/// ERROR_DUAL_ACCESS_GAME tells the player to press RELOAD, which matches this button label;
/// changing only one of the two wordings would make them disagree.
/// </summary>
public static string ERROR_BUTTON_RELOAD = "RELOAD";
public static string ERROR_JOINROOM_NO_TABLE = "This table does not exist.";
public static string ERROR_JOINROOM_TABLE_LEFT = "Sorry.\nThe player has already left the table.";
public static string ERROR_EDIT_NAME = "Your name is too short. \nPlease use a longer name.";


/// <summary>
/// SINGLE and MULTI are alternative confirmation texts; the caller picks one, and only SINGLE
/// carries a question and a \n break.
/// </summary>
public static string POKER_SURETOLEAVE_SINGLE = "Are you sure to leave?\nIf you leave, your hand will be folded.";
public static string POKER_SURETOLEAVE_MULTI = "If you leave, all of the hands you're playing will be folded";
/// <summary>
/// These are upper-case labels for two separate actions, distinct from the title-case SitOut field
/// above that holds "Sit Out".
/// </summary>
public static string POKER_RIGHTTOP_SITOUT = "SIT OUT";
public static string POKER_RIGHTTOP_STANDUP = "STAND UP";
    }
}
