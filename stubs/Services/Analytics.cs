// Stand-in for the Flurry analytics SDK: every event goes to the log, nothing is sent.
using UnityEngine;

public static class FlurryAnalytics
{
	public static void LogEvent(string eventName, string key, string value) { Debug.Log("Flurry: " + eventName + " " + key + "=" + value); }
}
