// Stand-in for the MoPub Android ad plug-in (not its code): no ad network. It keeps whether a banner
// shows, loads each requested full-screen ad at once and counts and prints those it shows.
using System;

public enum MoPubAdPlacement
{
	MPAdView_OnScreenPositionBottomCenter
}

public class MoPubAndroid
{
	internal static bool bannerShown;
	internal static string loadedInterstitial;
	internal static int interstitialsShown;

	public static void createBanner(string adUnitId, MoPubAdPlacement position)
	{
		bannerShown = true;
		Console.WriteLine("[ads] banner " + adUnitId + " at " + position);
	}

	public static void destroyBanner()
	{
		bannerShown = false;
		Console.WriteLine("[ads] banner removed");
	}

	public static void requestInterstitalAd(string adUnitId)
	{
		Console.WriteLine("[ads] full-screen ad requested: " + adUnitId);
		loadedInterstitial = adUnitId;
		if (MoPubAndroidManager.onInterstitialLoadedEvent != null) {
			MoPubAndroidManager.onInterstitialLoadedEvent(adUnitId);
		}
	}

	public static void showInterstitalAd()
	{
		if (loadedInterstitial == null) {
			Console.WriteLine("[ads] no full-screen ad loaded");
			return;
		}
		interstitialsShown++;
		Console.WriteLine("[ads] full-screen ad shown: " + loadedInterstitial);
		loadedInterstitial = null;
	}
}

public class MoPubAndroidManager
{
	public static Action<string> onInterstitialLoadedEvent;
	public static Action<string> onInterstitialFailedEvent;
}
