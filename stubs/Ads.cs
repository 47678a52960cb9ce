// Stand-ins for the ad SDKs (outside code that no registry serves), plain: each call is logged and
// no ad is shown or fetched.
using System.Collections.Generic;
using UnityEngine;

namespace GssAdSdk
{
	public static class TenlogixAds
	{
		public static void logScreen (string screen) { Debug.Log ("[ads] logScreen: " + screen); }
		public static void destroyBanners () { Debug.Log ("[ads] destroyBanners"); }
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();
	}

	/// <summary>An interstitial is there once cached; showing it uses it up.</summary>
	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation> ();

		public static bool hasInterstitial (CBLocation location) { return cached.Contains (location); }

		public static void cacheInterstitial (CBLocation location)
		{
			Debug.Log ("[ads] Chartboost cacheInterstitial");
			cached.Add (location);
		}

		public static void showInterstitial (CBLocation location)
		{
			Debug.Log ("[ads] Chartboost showInterstitial");
			cached.Remove (location);
		}
	}
}

public static class AlternateAdCall
{
	public static void CallInterstitialAd (string screen) { Debug.Log ("[ads] CallInterstitialAd: " + screen); }
}
