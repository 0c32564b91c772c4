// Stand-in for the Adjust SDK (com.adjust.sdk): tracked events and purchases are written to the log, nothing is sent. See README.md.
using UnityEngine;

namespace com.adjust.sdk
{
	public static class Adjust
	{
		public static void trackEvent(string eventToken)
		{
			Debug.Log("[Adjust] event " + eventToken);
		}

		public static void trackPurchase(string eventToken, string currency, float price)
		{
			Debug.Log("[Adjust] purchase " + eventToken + " " + price + " " + currency);
		}
	}
}
