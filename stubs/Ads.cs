// Stand-in for the ad network SDKs (MGAdsManager, AppLovin): a plain stand-in that shows no ad, says
// which ad it would show, and raises the displayed and closed events at once.
using System;
using UnityEngine;

public class MGAdsManager
{
	public static event Action OnAdDisplayed;
	public static event Action OnAdClosed;
	static readonly MGAdsManager instance = new MGAdsManager();

	public static MGAdsManager getInstance() { return instance; }

	public void ShowAd(string placement)
	{
		Debug.Log("[ads] showing " + placement + " ad");
		if (OnAdDisplayed != null) OnAdDisplayed();
		Debug.Log("[ads] " + placement + " ad closed");
		if (OnAdClosed != null) OnAdClosed();
	}
}

public static class AppLovin
{
	public static void HideAd() { Debug.Log("[ads] banner hidden"); }
}
