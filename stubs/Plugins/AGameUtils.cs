// Plain stand-in for the platform helpers and analytics service (can't be had here): the three links go
// through Application.OpenURL; analytics only logs.
using UnityEngine;

public static class AGameUtils
{
	public static void rateUsLink () { Application.OpenURL ("market://details?id=com.example.driving"); }
	public static void moreAppsLink () { Application.OpenURL ("market://search?q=pub:Example"); }
	public static void SendFeedbackMail () { Application.OpenURL ("mailto:feedback@example.com?subject=Feedback"); }
	public static void initAnalytics () { Debug.Log ("Analytics: init"); }
	public static void closeAnalytics () { Debug.Log ("Analytics: close"); }
	public static void LogFlurryEvent (string eventName) { Debug.Log ("Analytics: " + eventName); }
}
