/*
 * Wraps IronSource rewarded video for the lobby's free-chip button. Init reports the app start,
 * validates the integration, registers the event handlers, then sets the user id and initialises
 * with the app key. Availability events enable or disable the lobby button. When there is no
 * lobby, they store the same state in FreeVideoProc.IsEnableFreeVideo instead. A rewarded event
 * asks FreeVideoProc to grant the reward. A show failure shows an error popup and clears the
 * watching state.
 */
using UnityEngine;

public class VideoAdManager
{
	public static void Init(long userId)
	{
		IronSource.Agent.reportAppStarted ();
		IronSource.Agent.validateIntegration ();

		// Handlers are added with +=, so calling Init more than once makes each event run its
		// handler that many times.
		RegisterVideoEvent ();
		IronSource.Agent.setUserId (userId.ToString ());
		IronSource.Agent.init (Configuration.IRONSOURCE_APP_KEY);
	}
	
	public static bool IsAvailable()
	{
		return IronSource.Agent.isRewardedVideoAvailable();
	}
	
	public static void ShowVideoAd()
	{
		if (MCasinoLobby.instance != null) {
			// The button is disabled even when no video turns out to be available. In this class
			// only an availability change to true turns it back on.
			MCasinoLobby.instance.EnableFreeChipBtn (false);
		}

		if (IronSource.Agent.isRewardedVideoAvailable ()) {
			IronSource.Agent.showRewardedVideo();
		}
	}
	
	const int MAX_RETRY_COUNT = 3;

    private static void RegisterVideoEvent()
    {
        IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
        IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
        IronSourceEvents.onRewardedVideoAvailabilityChangedEvent += RewardedVideoAvailabilityChangedEvent;

        IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
        IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
        IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
        IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdShowFailedEvent;
    }

    static void RequestReward()
    {
        FreeVideoProc.instance.SetRewardEvent(true);
    }

    // 동영상 플레이가 될 때 발생합니다.
    private static void RewardedVideoAdOpenedEvent()
    {
        DebugLog.Print("### RewardedVideoAdOpenedEvent");
		// Marks the video as being watched; a show failure later clears this flag.
		FreeVideoProc.instance.SetWatchingVideo(true);
    }

    // 동영상 플레이가 닫힐 때 발생합니다.
    private static void RewardedVideoAdClosedEvent()
    {
        DebugLog.Print("### RewardedVideoAdClosedEvent");
    }

    // 동영상 플레이가 가능한 동영상 광고의 가용성이 변경되면 발생합니다.
    private static void RewardedVideoAvailabilityChangedEvent(bool available)
    {
        DebugLog.Print("VideoAdManager.RewardedVideoAvailabilityChangedEvent = " + available);
        // The lobby button is updated when a lobby exists; otherwise the flag keeps the state for
        // later.
        if(available)
        {
			if (MCasinoLobby.instance != null) {
				MCasinoLobby.instance.EnableFreeChipBtn (true);
			}
			else {
				FreeVideoProc.IsEnableFreeVideo = true;
			}
        }
        else
        {
			if (MCasinoLobby.instance != null) {
				MCasinoLobby.instance.EnableFreeChipBtn (false);
			}
			else {
				FreeVideoProc.IsEnableFreeVideo = false;
			}
        }
    }

    // [Unsupported] : 광고 시청이 시작될 때 호출됩니다.
    private static void RewardedVideoAdStartedEvent()
    {
        DebugLog.Print("### RewardedVideoAdStartedEvent");
    }

    // [Unsupported] : 광고 시청이 끝날 때 호출됩니다.
    private static void RewardedVideoAdEndedEvent()
    {
        DebugLog.Print("### RewardedVideoAdEndedEvent");
    }

    // [Unsupported] : 보상 관련 필수 정보입니다.
    private static void RewardedVideoAdRewardedEvent(IronSourcePlacement ssp)
    {
        DebugLog.Print("### RewardedVideoAdRewardedEvent");
        DebugLog.Print("RewardName = " + ssp.getRewardName());
        DebugLog.Print("RewardName = " + ssp.getRewardAmount());
        DebugLog.Print("RewardName = " + ssp.getPlacementName());
		// The reward is requested from this event, not from the close event.
		RequestReward();
    }

    private static void RewardedVideoAdShowFailedEvent(IronSourceError error)
    {
		DebugLog.Print("VideoAdManager.RewardedVideoAdShowFailedEvent, code :  " + error.getCode() + ", description : " + error.getDescription());
        // Debug builds show the raw SDK code and description, and release builds show localised
        // text with the same code.
        if(Debug.isDebugBuild) {
            PopupManager.instance.OpenErrorPopup("VideoAdManager.RewardedVideoAdShowFailedEvent, code :  " + error.getCode() + ", description : " + error.getDescription(), error.getCode(), null);
        } else {
            PopupManager.instance.OpenErrorPopup(LanguagePack.GetMultiLingualText("FREEVIDEO_ALERT_FAIL_WATCHED"), error.getCode(), null);
        }
        FreeVideoProc.instance.SetWatchingVideo(false);
        if(MCasinoLobby.instance != null) {
            MCasinoLobby.instance.EnableFreeChipBtn(false);
        }
        else {
			FreeVideoProc.IsEnableFreeVideo = false;
        }
    }
}
