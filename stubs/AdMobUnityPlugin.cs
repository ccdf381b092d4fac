// A plain stand-in for the AdMob ad plug-in: there is no ad service here, so each call only logs what it was asked.
using UnityEngine;

public static class AdMobUnityPlugin {
	public static void SetBanner(string size) { Debug.Log("AdMob: banner " + size); }
	public static void ShowAds() { Debug.Log("AdMob: show ads"); }
	public static void HideAds() { Debug.Log("AdMob: hide ads"); }
}
