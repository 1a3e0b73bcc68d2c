// Stand-in for the AdColony SDK (namespace AdColony), an ad service that can't be had here. It
// keeps the ads it has handed out per zone; a shown ad prints what the player would see, then the
// SDK reports the reward and the close.
using System;
using System.Collections.Generic;

namespace AdColony
{
	public enum AdOrientationType { AdColonyOrientationPortrait, AdColonyOrientationLandscape, AdColonyOrientationAll }

	public class AppOptions
	{
		public AdOrientationType AdOrientation;
	}

	public class InterstitialAd
	{
		public string ZoneId;
	}

	public static class Ads
	{
		/// <summary>For a test: the network has no ad to give, so its requests fail.</summary>
		public static bool NoFill;
		public static event Action<InterstitialAd> OnRequestInterstitial;
#pragma warning disable CS0067 // no ad expires during a run here
		public static event Action<InterstitialAd> OnExpiring;
#pragma warning restore CS0067
		public static event Action<string, bool, string, int> OnRewardGranted;
		public static event Action<InterstitialAd> OnClosed;
		public static event Action<string> OnRequestInterstitialFailedWithZone;
		static bool configured;
		static readonly List<InterstitialAd> cached = new List<InterstitialAd>();

		public static void Reset()
		{
			NoFill = false;
			configured = false;
			cached.Clear();
			OnRequestInterstitial = null;
			OnRewardGranted = null;
			OnClosed = null;
			OnRequestInterstitialFailedWithZone = null;
		}

		public static void Configure(string appId, AppOptions options, string[] zoneIds)
		{
			configured = true;
		}

		public static void RequestInterstitialAd(string zoneId, object adOptions)
		{
			if (configured && !NoFill)
			{
				InterstitialAd ad = new InterstitialAd { ZoneId = zoneId };
				cached.Add(ad);
				OnRequestInterstitial?.Invoke(ad);
			}
			else
			{
				OnRequestInterstitialFailedWithZone?.Invoke(zoneId);
			}
		}

		public static void ShowAd(InterstitialAd ad)
		{
			if (cached.Remove(ad))
			{
				Console.WriteLine("AdColony: ad of zone '" + ad.ZoneId + "' shown");
				OnRewardGranted?.Invoke(ad.ZoneId, true, string.Empty, 1);
				OnClosed?.Invoke(ad);
			}
		}
	}
}
