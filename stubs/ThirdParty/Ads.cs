// Stand-ins for the ad services (not the services): Unity Ads, the Prime31 AdMob plug-in and
// Chartboost. Each shows nothing but logs what it would show.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId) { initialized = true; }
		public static bool IsReady() { return initialized; }

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Unity Ads: video shown");
			// The callback gets Finished at once; Unity Ads reports the real result after the ad
			// closes.
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}

namespace Prime31
{
	public static class AdMobAndroid
	{
		static bool loaded;

		/// <summary>
		/// Ready at once; real AdMob loads first.
		/// </summary>
		public static void requestInterstitial(string adUnitId) { loaded = true; }
		public static bool isInterstitialReady() { return loaded; }

		public static void displayInterstitial()
		{
			loaded = false;
			Debug.Log("AdMob: interstitial shown");
		}
	}
}

namespace ChartboostSDK
{
	public enum CBLocation { Default, ItemStore }

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location) { cached.Add(location); }
		public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

		public static void showInterstitial(CBLocation location)
		{
			cached.Remove(location);
			Debug.Log("Chartboost: interstitial shown at " + location);
		}
	}
}
