// Stand-in for the Chartboost ad plug-in (ChartboostAndroid, ChartboostAndroidManager). No ads are fetched:
// caching a location makes it cached, and showing it raises the finish event on the next frame.
// A rewarded video fails to load only after a test's own FailNextVideo.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ChartboostAndroidManager
{
	public static event Action<string, string> didFinishInterstitialEvent;
	public static event Action<string, string> didFinishMoreAppsEvent;
	public static event Action<int> didCompleteRewardedVideoEvent;
	public static event Action<string> didCacheRewardedVideoEvent;
	public static event Action<string, string> didFinishRewardedVideoEvent;
	public static event Action<string, string> didFailToLoadRewardedVideoEvent;

	internal static void Finish(string kind, string location)
	{
		Engine.NextFrame(() =>
		{
			if (kind == "interstitial" && didFinishInterstitialEvent != null)
				didFinishInterstitialEvent(location, "closed");
			if (kind == "moreApps" && didFinishMoreAppsEvent != null)
				didFinishMoreAppsEvent(location, "closed");
			if (kind == "video" && didCompleteRewardedVideoEvent != null)
				didCompleteRewardedVideoEvent(0);
			if (kind == "video" && didFinishRewardedVideoEvent != null)
				didFinishRewardedVideoEvent(location, "closed");
		});
	}

	internal static void FailedToLoad(string location)
	{
		Engine.NextFrame(() =>
		{
			if (didFailToLoadRewardedVideoEvent != null)
				didFailToLoadRewardedVideoEvent(location, "no video");
		});
	}

	internal static void Cached(string location)
	{
		Engine.NextFrame(() =>
		{
			if (didCacheRewardedVideoEvent != null)
				didCacheRewardedVideoEvent(location);
		});
	}
}

public static class ChartboostAndroid
{
	static HashSet<string> s_cached = new HashSet<string>();

	public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) { }

	public static void cacheInterstitial(string location) { s_cached.Add("interstitial/" + location); }
	public static void cacheMoreApps(string location) { s_cached.Add("moreApps/" + location); }
	static bool s_noVideo;

	/// <summary>Only a test calls this: the next rewarded video fails to load, so none is cached.</summary>
	public static void FailNextVideo() { s_noVideo = true; }

	public static void cacheRewardedVideo(string location)
	{
		if (s_noVideo)
		{
			s_noVideo = false;
			s_cached.Remove("video/" + location);
			ChartboostAndroidManager.FailedToLoad(location);
			return;
		}
		if (s_cached.Add("video/" + location))
			ChartboostAndroidManager.Cached(location);
	}

	public static bool hasCachedInterstitial(string location) { return s_cached.Contains("interstitial/" + location); }
	public static bool hasCachedMoreApps(string location) { return s_cached.Contains("moreApps/" + location); }
	public static bool hasCachedRewardedVideo(string location) { return s_cached.Contains("video/" + location); }

	public static void showInterstitial(string location) { Show("interstitial", location); }
	public static void showMoreApps(string location) { Show("moreApps", location); }
	public static void showRewardedVideo(string location) { Show("video", location); }

	static void Show(string kind, string location)
	{
		Debug.Log("Ad shown: " + kind + " " + location);
		ChartboostAndroidManager.Finish(kind, location);
	}
}
