using Toast.Analytics;

/// <summary>
/// The game's analytics traces, passed on to Toast Analytics: the signed-in user, events, chip and
/// carat income and spending, purchases and the friend count.
/// </summary>
public static class ToastAnalyticsController
{
	public enum MoneyType
	{
		CHIP,
		CARAT,
	}

	public static void SetLogin(long userNo)
	{
		GameAnalytics.SetUserId(userNo.ToString());
	}

	public static void TraceEvent(string eventType, string eventCode, string param1 = "", string param2 = "", double value = 0)
	{
		GameAnalytics.TraceEvent(eventType, eventCode, param1, param2, value);
	}

	public static void TraceMoneyAcquisition(string usageCode, MoneyType type, double amount)
	{
		GameAnalytics.TraceMoneyAcquisition(usageCode, type.ToString(), amount);
	}

	public static void TraceMoneyConsumption(string usageCode, MoneyType type, double amount)
	{
		GameAnalytics.TraceMoneyConsumption(usageCode, type.ToString(), amount);
	}

	public static void TracePurchase(string itemCode, float payment, float unitCost, string currency)
	{
		GameAnalytics.TracePurchase(itemCode, payment, unitCost, currency);
	}

	public static void TraceFriendCount(int friendCount)
	{
		GameAnalytics.TraceFriendCount(friendCount);
	}
}
