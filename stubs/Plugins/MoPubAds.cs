// Plain stand-in for the ad service (can't be had here): it shows no ads and only logs what was asked.
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public const string _bannerAdUnitId = "banner";
	public const string _interstitialOnStartId = "interstitial-start";
	public const string _interstitialOnSelectionId = "interstitial-selection";
	public const string _interstitialOnGpEndId = "interstitial-gameplay-end";

	public static void createBanner (string adUnitId, MoPubAdPosition position) { Debug.Log ("Ads: create banner " + adUnitId + " at " + position); }
	public static void hideBanner (bool shouldHide) { Debug.Log ("Ads: hide banner " + shouldHide); }
	public static void requestInterstitalAd (string adUnitId) { Debug.Log ("Ads: request interstitial " + adUnitId); }
}
