// Stand-in for the IronSource ads SDK (global namespace): no rewarded video is ever available unless a test's own
// call (StandInSetRewardedVideoAvailable) says otherwise; then showing one plays it through and grants its reward. See README.md.
using System;

/// <summary>
/// Imitates the ironSource rewarded-video agent: a video is unavailable until
/// StandInSetRewardedVideoAvailable sets it, and showing one either raises the show-failed event
/// or, within the same call, raises the opened, started, ended, rewarded and closed events.
/// </summary>
public class IronSource
{
	static readonly IronSource agent = new IronSource();
	bool rewardedVideoAvailable;

	public static IronSource Agent { get { return agent; } }

	public void reportAppStarted() { }

	public void validateIntegration() { }

	public void setUserId(string userId) { }

	/// <summary>
	/// Does nothing in this stub, unlike the SDK's init, which starts the SDK and begins loading
	/// ads.
	/// </summary>
	public void init(string appKey) { }

	public bool isRewardedVideoAvailable() { return rewardedVideoAvailable; }

	public void showRewardedVideo()
	{
		if (!rewardedVideoAvailable)
		{
			IronSourceEvents.ShowFailed(new IronSourceError(509, "No ads to show"));
			return;
		}
		IronSourceEvents.Shown(new IronSourcePlacement("DefaultRewardedVideo", "Virtual Item", 1));
	}

	// For tests only: makes a rewarded video available (or not) and tells the listeners.
	public static void StandInSetRewardedVideoAvailable(bool available)
	{
		agent.rewardedVideoAvailable = available;
		IronSourceEvents.AvailabilityChanged(available);
	}
}

public static class IronSourceEvents
{
	public static event Action onRewardedVideoAdOpenedEvent;
	public static event Action onRewardedVideoAdClosedEvent;
	public static event Action<bool> onRewardedVideoAvailabilityChangedEvent;
	public static event Action onRewardedVideoAdStartedEvent;
	public static event Action onRewardedVideoAdEndedEvent;
	public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
	public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;

	static void Raise(Action handler) { if (handler != null) handler(); }

	internal static void ShowFailed(IronSourceError error)
	{
		if (onRewardedVideoAdShowFailedEvent != null) onRewardedVideoAdShowFailedEvent(error);
	}

	internal static void AvailabilityChanged(bool available)
	{
		if (onRewardedVideoAvailabilityChangedEvent != null) onRewardedVideoAvailabilityChangedEvent(available);
	}

	// A video played through: opened, started, ended, rewarded, closed.
	internal static void Shown(IronSourcePlacement placement)
	{
		Raise(onRewardedVideoAdOpenedEvent);
		Raise(onRewardedVideoAdStartedEvent);
		Raise(onRewardedVideoAdEndedEvent);
		if (onRewardedVideoAdRewardedEvent != null) onRewardedVideoAdRewardedEvent(placement);
		Raise(onRewardedVideoAdClosedEvent);
	}
}

public class IronSourcePlacement
{
	readonly string placementName, rewardName;
	readonly int rewardAmount;

	public IronSourcePlacement(string placementName, string rewardName, int rewardAmount)
	{
		this.placementName = placementName;
		this.rewardName = rewardName;
		this.rewardAmount = rewardAmount;
	}

	public string getPlacementName() { return placementName; }
	public string getRewardName() { return rewardName; }
	public int getRewardAmount() { return rewardAmount; }
}

public class IronSourceError
{
	readonly int code;
	readonly string description;

	public IronSourceError(int code, string description)
	{
		this.code = code;
		this.description = description;
	}

	public int getCode() { return code; }
	public string getDescription() { return description; }
}
