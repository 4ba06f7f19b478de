// Stand-in of the Flurry ads plug-in for Android: there is no ad service here, so ads are printed as they are shown.
using System;
using System.Collections.Generic;

public enum FlurryAdPlacement { BANNER_BOTTOM, INTERSTITIAL_FULL }

public static class FlurryAndroidManager
{
	public static Action<string> adAvailableForSpaceEvent;
	public static Action<string> adNotAvailableForSpaceEvent;
	public static Action<string> onAdClosedEvent;
	public static Action<string> onApplicationExitEvent;
	public static Action<string> onRenderFailedEvent;
	public static Action<string> spaceDidFailToReceiveAdEvent;
	public static Action<string> spaceDidReceiveAdEvent;
	public static Action<string> onAdClickedEvent;
	public static Action<string> onAdOpenedEvent;
	public static Action<string> onVideoCompletedEvent;
}

public static class FlurryAndroid
{
	// Settings: whether ads fill (FLURRY_FILL=0 turns it off), and the spaces that the ad dashboard lists as video.
	public static bool fill = Environment.GetEnvironmentVariable("FLURRY_FILL") != "0";
	public static readonly List<string> videoSpaces = new List<string>();

	public static void onStartSession(string apiKey, bool enableTestAds, bool enableLogging)
	{
		Console.WriteLine("(flurry) session started");
	}

	public static void fetchAdsForSpace(string adSpace, FlurryAdPlacement adSize)
	{
		Raise(fill ? FlurryAndroidManager.spaceDidReceiveAdEvent : FlurryAndroidManager.spaceDidFailToReceiveAdEvent, adSpace);
	}

	public static void displayAd(string adSpace, FlurryAdPlacement adSize, long timeout)
	{
		Console.WriteLine("(ad shown) " + adSpace);
		Raise(FlurryAndroidManager.onAdOpenedEvent, adSpace);
		if (videoSpaces.Contains(adSpace)) Raise(FlurryAndroidManager.onVideoCompletedEvent, adSpace);
		if (adSize == FlurryAdPlacement.INTERSTITIAL_FULL) Raise(FlurryAndroidManager.onAdClosedEvent, adSpace);
	}

	public static void removeAd(string adSpace)
	{
		Console.WriteLine("(flurry) ad removed: " + adSpace);
	}

	private static void Raise(Action<string> adEvent, string adSpace)
	{
		if (adEvent != null) adEvent(adSpace);
	}
}
