/*
 * Exposes the game's UI texts as public static fields and fills them by reflection from a language
 * class. The static constructor selects English before any field is first read, and SetLanguage
 * can later switch to Multilingual.Japanese. SetLanguage gathers desc's writable public static
 * fields into a name-keyed list, then, for each public static field of the source class, copies
 * its value into the desc field of the same name and removes that name from the list. Names left
 * over on either side are logged as errors, after a warning when the two counts differ.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class desc
{
	/// <summary>
	/// Runs once, before the first access to any desc member and after the field initializers, so
	/// the array assigned to TableListInfoAvgPlayers is replaced whenever the English class
	/// declares that name.
	/// </summary>
	static desc()
	{
		SetLanguage(SystemLanguage.English);
	}
	
	/// <summary>
	/// JP인 경우 Multilingual.Japanese, 그외 모두는 Multilingual.English 강제로 set해줍니다.
	/// </summary>
	public static void SetLanguage(SystemLanguage lang)
	{
		// Only Japanese selects the Japanese class; every other value, such as
		// SystemLanguage.Korean or SystemLanguage.Chinese, selects English.
		Type langType = (lang == SystemLanguage.Japanese) ? typeof(Multilingual.Japanese) : typeof(Multilingual.English);
		Type type = typeof(desc);

		var fields = type.GetFields(BindingFlags.Static | BindingFlags.Public);
		var srcFields = langType.GetFields(BindingFlags.Static | BindingFlags.Public);
		// Keyed by field name; names are unique within one type, so Add never meets a duplicate.
		var dictFields = new SortedList<string, FieldInfo>();

		foreach (var field in fields)
		{
			// Const fields are skipped because FieldInfo.SetValue cannot write a literal and would
			// throw.
			if (!field.IsLiteral)
			{
				dictFields.Add(field.Name, field);
			}
		}

		// A mismatch only warns and copying goes on; the message reports fields.Length, which also
		// counts any literal fields.
		if (dictFields.Count != srcFields.Length)
		{
			DebugLog.Warning("dst = " + fields.Length + ", src = " + srcFields.Length);
		}

		foreach (var srcField in srcFields)
		{
			FieldInfo dstField;
			if (dictFields.TryGetValue(srcField.Name, out dstField))
			{
				// Static fields take a null target. Reference values are shared, not cloned, so a
				// copied array becomes the same instance in both classes. A source value whose
				// type cannot be assigned to the desc field makes SetValue throw, stopping the
				// rest of the copy.
				dstField.SetValue(null, srcField.GetValue(null));
				// Removing each matched name leaves in the list only desc fields that no source
				// field fed.
				dictFields.Remove(srcField.Name);
			}
			else
			{
				DebugLog.Error("unable to find the static field that named - " + srcField.Name);
			}
		}

		// Leftover desc fields keep their earlier value: null for a string never set before, or
		// the previous language's text after a switch.
		if (dictFields.Count > 0)
		{
			foreach (var field in dictFields)
			{
				DebugLog.Error("unable to find the static field that named - " + field.Value.Name);
			}
		}
	}


	#region common
	/// <summary>
	/// Plain static fields: other code may assign them, but the next SetLanguage overwrites every
	/// field that the source class also declares.
	/// </summary>
	public static string FailedToAccess;	// 서버연결 실패 POPUP 또는 재시도 버튼
	public static string MaintenanceTitle;
    #endregion

    #region Holdem

    #region Table
    /// <summary>
    /// Regions and declaration order carry no meaning for the copy, which matches on names alone.
    /// </summary>
    public static string SmallBlind;
	public static string BigBlind;
	
	/// <summary>
	/// Initialized to five empty strings, this array is replaced as a whole, not element by
	/// element, when a source class declares the same name.
	/// </summary>
	public static string[] TableListInfoAvgPlayers = new string[] { "", "", "", "", "" };
	public static string TableListInfoAvgHands;
	public static string TableListInfoAvgPot;

	public static string Online;
	public static string Inactive;
	public static string NoSearchResultName;
	public static string NoSearchResultID;
	#endregion

	#region common
	/// <summary>
	/// ERROR_LOAD_DATA through ERROR_BUTTON_RELOAD have no counterpart in Multilingual.Japanese, so
	/// a switch to Japanese leaves them as they were and logs each one as unmatched.
	/// </summary>
	public static string ERROR_LOAD_DATA;	// ERROR
	public static string ERROR_NORMAL_NOTICE;	// ERROR
	public static string ERROR_MAINTENANCE;	// TITLE
	public static string ERROR_MAINTENANCE_RUN;	// 서버 점검 알림
	public static string ERROR_NO_INPUT;
	public static string ERROR_DUAL_ACCESS_LOBBY;
	public static string ERROR_DUAL_ACCESS_GAME;
	public static string ERROR_BUTTON_RELOAD;
	public static string ERROR_JOINROOM_NO_TABLE;
	public static string ERROR_JOINROOM_TABLE_LEFT;
	public static string ERROR_EDIT_NAME;
	#endregion
	
	#region =============================== 포커 관련 ============================================

	// holdem
	public static string Check;
	public static string Bet;
	public static string Call;
	public static string Raise;
	public static string Fold;
	public static string All_In;

	// 7poker
	public static string OneCard;
	public static string TwoCard;
	public static string ThreeCard;
	public static string Badugi;
	
	// 기타
	public static string SeatOpen;
	public static string Reserved;
	public static string SittingOut;
	public static string Disconnected;
	public static string Chat;
	/// <summary>
	/// Must keep exactly the name used by the source classes.
	/// </summary>
	public static string ClinetVersion;
	
	public static string HoldemBottomDesc_PressSeatOpen;
	
	#endregion

	#region 포커객체 - 게임 시작 전 좌석을 누르면 나타나는 Buyin 컨테이너
	public static string BUY_IN;
	public static string MyBankroll;
	/// <summary>
	/// Lower-case min and max differ from Min below; case-sensitive matching keeps them separate.
	/// </summary>
	public static string min;
	public static string max;

	public static string AutoReBuy;
	public static string AutoReFill;
	public static string AutoReBuyDesc;
	public static string AutoTopUpDesc;
	public static string MoreChips;
	public static string BuyIn;
	#endregion

	#region 포커객체 - 나의 상태 변경하기
	public static string NoLimit;
	public static string PotLimit;
	public static string FixedLimit;
	
	public static string Any;
	public static string All;
	
	public static string Normal;
	public static string Speedy;
	
	public static string More;
	
	public static string Downloading;
	
	public static string SitOutNextHand;
	public static string SitOut;
	public static string BuyInNextHand;
	public static string LeaveRoom;
	public static string Now;

	public static string POKER_SURETOLEAVE_SINGLE;
	public static string POKER_SURETOLEAVE_MULTI;
	public static string POKER_RIGHTTOP_SITOUT;
	public static string POKER_RIGHTTOP_STANDUP;
	#endregion

	#region 포커객체 - 클라이언트 환경설정
	public static string Sound;
	public static string DealerMessages;
	public static string PlayerMessages;
	public static string Send;
	public static string QuickChat1;
	public static string QuickChat2;
	public static string QuickChat3;
	public static string QuickChat4;
	public static string QuickChat5;
	public static string YourBankroll;
	#endregion
	
	#region 포커객체 - 배팅 MENU POPUP
	public static string OK;
	public static string Cancel;
	#endregion
	
	#region 포커객체 - 족보
	
	public static string HighCard;
	public static string OnePair;
	public static string TwoPair;
	public static string ThreeOfAKind;
	public static string Straight;
	public static string Flush;
	public static string FullHouse;
	public static string FourOfAKind;
	public static string StraightFlush;
	public static string RoyalStraightFlush;
	#endregion

	#region POPUP
	public static string Profile;
	public static string Record;
	/// <summary>
	/// With Japanese selected this becomes "Flop Went", one of the few non-empty Japanese values.
	/// </summary>
	public static string FlopWent;
	public static string SecondDrwWent;
	public static string UserNo;
	public static string PlayerSince;
	public static string Edit;
	public static string EditDesc;

	public static string EditName;
	public static string EditStatusMessage;
	public static string EditStatusMessageInput;
	
	public static string Chips;
	public static string Carats;
	public static string Nice;
	
	public static string SendChips;
	public static string SendCarats;
	public static string SendNice;
	
	public static string Friends;
	public static string UnFriend;
	public static string AddFriend;
	public static string RequestSent;
	public static string Join;
	public static string Seat;
	public static string Playing;
	public static string NotPlaying;
	public static string LastPlayed;
	public static string Min;
	public static string Minute;
	public static string Minutes;
	public static string Hour;
	public static string Hours;
	public static string Day;
	public static string Days;
	public static string Week;
	public static string Weeks;
	public static string Ago;
	public static string LostFriend;
	public static string Holdem;
	public static string SevenPoker;
	public static string HighLow;
	public static string BestHand;
	public static string HandPlayed;
	public static string BiggestWin;
	public static string HandsWent;
	
	public static string DailyBonus;		// 일일 보너스
	public static string DailyBonusDesc;	// 매일 칩을 수령 할 수 있습니다.
	
	public static string WelcomeBonus;
	public static string WelcomeBackBonus;
	public static string WelcomeBonusDesc;
	public static string WheelBonus;
	public static string ActiveBonus;	// active player bonus
	public static string TotalBonus;	// 합계
	public static string DailyMax;
	public static string DailyDay;
	
	public static string Collect;
	
	public static string MessageBox;
	public static string Inbox;
	
	public static string Sent;
	public static string MessageBoxInboxNotice;
	public static string MessageBoxSentNotice;
	public static string Away;
	public static string Get;

	public static string SendChipsDesc;
	public static string MyChips;
	public static string SendingAmount;
	public static string SendingAmountInput;
	public static string Next;
	
	public static string Chips2;
	public static string Back;
	public static string After;
	public static string RecipientName;
	public static string RecipientUserNo;
	public static string TransferFee;
	public static string Fee;
	public static string TransferAmount;
	public static string TransferComplete;
	public static string YourBalanceNow;
	public static string SendChipsError_NotEnoughChip;
	public static string SendChipsError_MaxChip;
	public static string SendChipsError_NoChip;
	public static string SendChipsError_MinChip;
	public static string SendCaratsError_NotEnoughCarat;
	public static string SentYouChips;
	public static string SentYouCarats;

	public static string MoreMessages;
	public static string NoMessage;
	public static string GiveCarat;
	public static string GiveCaratDesc;
	public static string GiveCaratSuccess;

	public static string VIP;
	public static string Status;
	public static string Benefit;
	public static string Point;
	public static string Family;
	public static string Bronze;
	public static string Silver;
	public static string Gold;
	public static string VVIP;
	public static string Start;
	public static string MyClassNow;
	public static string MyClassNowDesc;
	public static string ChipReward;
	public static string CaratReward;
	public static string MyClassNextMonth;
	public static string PointsLeft;
	public static string YouReachedTop;
	public static string Class;
	public static string PointsRequired;
	public static string EarningPoints;
	public static string BuyChips;
	public static string BuyChipsDesc;
	public static string PlayGames;
	public static string PlayGamesDesc;
	
	/// <summary>
	/// Each month is its own field, matched by name like the rest.
	/// </summary>
	public static string Jan;
	public static string Feb;
	public static string Mar;
	public static string Apr;
	public static string May;
	public static string Jun;
	public static string Jul;
	public static string Aug;
	public static string Sep;
	public static string Oct;
	public static string Nov;
	public static string Dec;
	public static string VIPReward;
	public static string YourClassThisMonth;
	public static string VIPRewardDesc;
	public static string AdminName;

	/// <summary>
	/// Any field added here needs a same-named public static field in the selected source class, or
	/// SetLanguage logs it and leaves it unchanged.
	/// </summary>
	public static string Left;
	#endregion
	#endregion	// !Holdem
}
