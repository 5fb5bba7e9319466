// Stand-in for the outside analytics service: written from this game's calls, not the vendor's
// code. Every event is only logged.
using UnityEngine;

/// <summary>
/// Analytics logger; way is the payment way, "ByDollar" or "ByWatch Ad".
/// </summary>
public static class AnalyticsEvent
{
	public static void LogItemClickEvent(string item)
	{
		Debug.Log("Analytics ItemClick: " + item);
	}

	public static void LogItemClickEvent(string item, string way)
	{
		Debug.Log("Analytics ItemClick: " + item + " " + way);
	}

	public static void LogItemShowEvent(string item)
	{
		Debug.Log("Analytics ItemShow: " + item);
	}

	public static void LogEvent(string eventName)
	{
		Debug.Log("Analytics Event: " + eventName);
	}

	public static void LogEvent(string eventName, string value)
	{
		Debug.Log("Analytics Event: " + eventName + " " + value);
	}

	public static void LogEvent(string eventName, string value, string label, int count)
	{
		Debug.Log("Analytics Event: " + eventName + " " + value + label + count);
	}

	public static void LogUnlockGameModeClick(string mode, string way)
	{
		Debug.Log("Analytics UnlockGameModeClick: " + mode + " " + way);
	}

	public static void LogUnlockItemSuccessEvent(string item, string way)
	{
		Debug.Log("Analytics UnlockItemSuccess: " + item + " " + way);
	}

	public static void LogUnlockItemClickEvent(string item, string way)
	{
		Debug.Log("Analytics UnlockItemClick: " + item + " " + way);
	}

	public static void LogItemSuccessEvent(string item, string way)
	{
		Debug.Log("Analytics ItemSuccess: " + item + " " + way);
	}
}
