/*
 * Drives the reward flow for free video ads, using the lobby message pairs for free video info and
 * free video reward. A static instance and static reward settings are set on Awake or from the
 * server. Video state is held in a BitArray of flags indexed by RequestStateIndex. Both
 * SetRewardEvent and SetWatchingVideo must be set before RequestReward sends anything. The reward
 * response clears the pending flag, then shows an error, accepts an earlier unpaid reward, or
 * opens the reward popup for the stored poker or baccarat table.
 */
using UnityEngine;
using System.Collections;
using XDR;

public class FreeVideoProc : MonoBehaviour
{
	public FreeVideoProc()
	{
		
	}
	
	#region Enum/Constants
	enum RequestStateIndex
	{
		show = 0,
		unpaid,
		reward,
		complete,
		first,
		count
	};

	private const int MAX_REQUEST_COUNT = 3;
	private const float REQUEST_REWARD_WAIT_TIME = 1.0f;
	private const float MAX_REQUEST_WAIT_TIME = 5.0f;
	public const long MIN_HOLDEM_SMALLBLIND_CHIP = 500 * 1000;

	public static bool IsEnableFreeVideo = false;
	public static long FreeVideoRewardChip = 0;


	#endregion
	
	#region Variables
	/// <summary>
	/// Holds one bit per RequestStateIndex entry below count, so five bits, all false at creation.
	/// </summary>
	System.Collections.BitArray requestStateFlag;
	bool requestReward;
	bool watchingVideo;

	public PokerTable pokerTable;
	public BaccaratTable baccaratTable;
	#endregion
	
	#region Properties
	
	private static FreeVideoProc _instance = null;
	
	public static FreeVideoProc instance
	{
		get
		{
			return _instance;
		}
	}
	#endregion
	
	#region Methods
	public void Awake()
	{
		// The instance is the last FreeVideoProc to wake up.
		_instance = this;
		
		this.requestStateFlag = new System.Collections.BitArray((int)RequestStateIndex.count, false);
	}
	
	public void Start()
	{	
		// The table references are cleared at start and set again only by ShowFreeVideoPopup.
		this.pokerTable = null; 
		this.baccaratTable = null;
	}
	
	public void SetRewardEvent(bool request = true)
	{
		this.requestReward = request;
	}

	public void SetWatchingVideo(bool watch)
	{
		watchingVideo = watch;
	}
	#endregion
	#region Proceesss
	/// <summary>
	/// Sends the reward request at most once per video: both the watching and reward-event flags
	/// must be true, and the request clears both. The reward bit marks a request still waiting for
	/// a response.
	/// </summary>
	public void RequestReward()
	{
		if(watchingVideo == false)
		{
			return;
		}
		
		if(requestReward == false)
		{
			return;
		}
		
		requestReward = false;
		
		DebugLog.Print("FreeVideoProc.RequestReward");
		
		Send_XXP_CASINO_GetFreeVideoReward_C2L_1 ();
		
		PopupManager.instance.ShowLoading(true);
		requestStateFlag.Set((int)RequestStateIndex.reward, true);
		SetWatchingVideo(false);
	}
	
	/// <summary>
	/// Sends the request again only while the reward bit is still set. If the lobby's free chip
	/// button is disabled, the bit is cleared and nothing is sent.
	/// </summary>
	public void RequestRewardAgain()
	{
		if(requestStateFlag.Get((int)RequestStateIndex.reward) == false)
		{
			return;
		}
		
		if((MCasinoLobby.instance != null) && (MCasinoLobby.instance.IsEnableFreeChipBtn() == false))
		{
			requestStateFlag.Set((int)RequestStateIndex.reward, false);
			
			return;
		}
		
		DebugLog.Print("FreeVideoProc.RequestRewardAgain");
		
		Send_XXP_CASINO_GetFreeVideoReward_C2L_1 ();
		
		PopupManager.instance.ShowLoading(false);
	}
	
	/// <summary>
	/// Stores the table references now so the reward popup opened by the later response can use
	/// them; both are null when no table is passed.
	/// </summary>
	public void ShowFreeVideoPopup(PokerTable pokerTable = null, BaccaratTable baccaratTable = null)
	{
		this.pokerTable = pokerTable;
		this.baccaratTable = baccaratTable;
		
		if(VideoAdManager.IsAvailable() == false)
		{
			DebugLog.Print("FreeVideoProc.ShowFreeVideoPopup = show error popup");
			
			PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("FREEVIDEO_ALERT_FAIL_WATCHED"), 0);
		}
		else
		{
			DebugLog.Print("FreeVideoProc.ShowFreeVideoPopup = show video popup");
			
			// 팝업 소환
			PopupManager.instance.OpenPopup(PopupType.FreeVideoPopup);
		}
	}
	#endregion
	
	#region Requests
	
	public void Send_XXP_CASINO_GetFreeVideoInfomation_C2L_1(bool showPopup = false)
	{
		DebugLog.Print("Send_XXP_CASINO_GetFreeVideoInfomation_C2L_1");
		
		
		// Clears any pending reward request before asking for the video information again.
		this.requestStateFlag.Set((int)RequestStateIndex.reward, false);
		
		XXP_CASINO_GetFreeVideoInfomation_C2L_1 xml= new XXP_CASINO_GetFreeVideoInfomation_C2L_1();
		
		NetController.Instance.Send(xml);
	}
	
	
	public void Send_XXP_CASINO_GetFreeVideoReward_C2L_1()
	{
		DebugLog.Print("Send_XXP_CASINO_GetFreeVideoReward_C2L_1");
		
		XXP_CASINO_GetFreeVideoReward_C2L_1 xml= new XXP_CASINO_GetFreeVideoReward_C2L_1();
		xml.userNo = LobbyNetworkController.GetMemberNo();
		
		NetController.Instance.Send(xml);

		this.requestStateFlag.Set((int)RequestStateIndex.complete, false);
	}
	#endregion
	
	#region Responses
	public void XXP_CASINO_GetFreeVideoInfomation_L2C_1(IMessage message)
	{
		// Only the first info response is handled; later ones return here because the first bit
		// stays set.
		if(requestStateFlag.Get((int)RequestStateIndex.first) == true)
		{
			return;
		}
		
		XXP_CASINO_GetFreeVideoInfomation_L2C_1 resultLobby = (XXP_CASINO_GetFreeVideoInfomation_L2C_1)message;
		
		FreeVideoRewardChip = resultLobby.chip;
		
		requestStateFlag.Set((int)RequestStateIndex.first, true);
		requestStateFlag.Set((int)RequestStateIndex.unpaid, resultLobby.unpaid);
        DebugLog.Print(string.Format("XXP_CASINO_GetFreeVideoInfomation_L2C_1 : Chip = {0}", resultLobby.chip));
		
		// An unpaid reward from the server queues a reward popup in Reserve mode with the chip
		// amount, and marks that popup as unpaid.
		if(requestStateFlag.Get((int)RequestStateIndex.unpaid) == true)
		{
			DebugLog.Print("XXP_CASINO_GetFreeVideoInfomation_L2C_1 - RequestStateIndex.unpaid");

			var popup = PopupManager.instance.OpenPopup(PopupType.FreeVideoRewardPopup, PopupManager.OpenMode.Reserve) as FreeVideoRewardPopup;
			popup.getCoin.text = Utility.MoneyToString(resultLobby.chip);
			popup.isUnpaid = true;
		}
	}
	
	
	public void XXP_CASINO_GetFreeVideoReward_L2C_1(IMessage message)
	{
		requestStateFlag.Set((int)RequestStateIndex.reward, false);
		
		XXP_CASINO_GetFreeVideoReward_L2C_1 result = (XXP_CASINO_GetFreeVideoReward_L2C_1)message;
		
		DebugLog.Print(string.Format("XXP_CASINO_GetFreeVideoReward_L2C_1 : Chip = {0}", result.chip));
		
		// A reward of zero or less counts as a failure: it shows the error popup, hides loading,
		// drops the unpaid flag, and turns the lobby's free chip button back on.
		if(result.chip <= 0)
		{
			PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("FREEVIDEO_ALERT_FAIL_CALLBACK"), 0);
			PopupManager.instance.ShowLoading(false);
			
			if(this.requestStateFlag.Get((int)RequestStateIndex.unpaid) == true)
			{
				requestStateFlag.Set((int)RequestStateIndex.unpaid, false);
			}
			
			if(MCasinoLobby.instance != null)
			{
				MCasinoLobby.instance.EnableFreeChipBtn(true);
			}
		}
		else
		{
			// When an unpaid reward was pending, its popup was already queued by the info
			// response, so here the unpaid flag is only cleared.
			if(requestStateFlag.Get((int)RequestStateIndex.unpaid) == true)
			{
				requestStateFlag.Set((int)RequestStateIndex.unpaid, false);
			}
			else
			{
				// 팝업 소환
				var freeVideoRewardPopup = PopupManager.instance.OpenPopup(PopupType.FreeVideoRewardPopup, PopupManager.OpenMode.Overlay, result) as FreeVideoRewardPopup;
				freeVideoRewardPopup.SetPokerTable(pokerTable);
				freeVideoRewardPopup.SetBaccaratTable(baccaratTable);
			}
			
			this.requestStateFlag.Set((int)RequestStateIndex.complete, true);
			
			if(MCasinoLobby.instance != null)
			{
				MCasinoLobby.instance.EnableFreeChipBtn(true);
			}
			
			// Analytics receives the chip amount divided by 100.
			ToastAnalyticsController.TraceMoneyAcquisition("CHIPGET_FREEVIDEO", ToastAnalyticsController.MoneyType.CHIP, result.chip / 100);
		}
	}
	#endregion
}
