// Stand-ins for the ad services, which are not rebuilt here: AdMob's plug-in (namespace admob),
// Unity Ads (UnityEngine.Advertisements) and AppLovin. No ad network is reached: AdMob's banners
// and its interstitial are kept as state and printed, and no ad of Unity Ads or AppLovin is ever
// ready.
using System;
using System.Collections.Generic;

namespace admob
{
	public enum AdSize { Banner }
	public enum AdPosition { TOP_LEFT, BOTTOM_LEFT }

	public class Admob
	{
		static Admob instance = new Admob();
		// The banners up, by instance name.
		public Dictionary<string, AdPosition> banners = new Dictionary<string, AdPosition>();
		public bool interstitialLoaded;
		public int interstitialsShown;

		public static Admob Instance() { return instance; }
		public void initAdmob(string bannerId, string interstitialId) { }
		public void loadInterstitial() { interstitialLoaded = true; }
		public void showInterstitial()
		{
			if (!interstitialLoaded) return;
			interstitialLoaded = false;
			interstitialsShown++;
			Console.WriteLine("AdMob: interstitial shown");
		}
		public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
		{
			banners[instanceName] = position;
			Console.WriteLine("AdMob: banner " + instanceName + " up at " + position);
		}
		public void removeBanner(string instanceName)
		{
			if (banners.Remove(instanceName)) Console.WriteLine("AdMob: banner " + instanceName + " down");
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize(string gameId) { }
		public static bool IsReady() { return false; }
		public static void Show() { Console.WriteLine("Unity Ads: ad shown"); }
	}
}

public static class AppLovin
{
	public static void SetSdkKey(string key) { }
	public static void InitializeSdk() { }
	public static void PreloadInterstitial() { }
	public static bool IsPreloadedInterstitialVideo() { return false; }
	public static void ShowInterstitial() { Console.WriteLine("AppLovin: interstitial shown"); }
}
