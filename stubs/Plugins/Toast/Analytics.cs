// Stand-in for the Toast Analytics SDK (Toast.Analytics): a plain stand-in. It keeps what the game traces in memory
// (Traces) and prints each trace to the console; nothing is sent. See README.md.
using System;
using System.Collections.Generic;

namespace Toast.Analytics
{
	public static class GameAnalytics
	{
		public static readonly List<string> Traces = new List<string>();
		public static string UserId { get; private set; }

		public static void SetUserId(string userId) { UserId = userId; }

		public static void TraceEvent(string eventType, string eventCode, string param1, string param2, double value)
		{
			Trace("event " + eventType + " " + eventCode + " " + param1 + " " + param2 + " " + value);
		}

		public static void TraceMoneyAcquisition(string usageCode, string type, double amount)
		{
			Trace("money acquisition " + usageCode + " " + type + " " + amount);
		}

		public static void TraceMoneyConsumption(string usageCode, string type, double amount)
		{
			Trace("money consumption " + usageCode + " " + type + " " + amount);
		}

		public static void TracePurchase(string itemCode, float payment, float unitCost, string currency)
		{
			Trace("purchase " + itemCode + " " + payment + " " + unitCost + " " + currency);
		}

		public static void TraceFriendCount(int friendCount)
		{
			Trace("friend count " + friendCount);
		}

		static void Trace(string text)
		{
			Traces.Add(text);
			Console.WriteLine("[Toast Analytics stand-in] " + text);
		}
	}
}
