// Stand-in for the Heyzap SDK (namespace Heyzap), an ad service that can't be had here. Once
// started it keeps an interstitial ready by itself; showing one prints what the player would see.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		/// <summary>For a test: the network has no ad to give.</summary>
		public static bool NoFill;
		internal static bool started;

		public static void Reset()
		{
			started = false;
			NoFill = false;
		}

		public static void Start(string publisherId, int options)
		{
			started = true;
		}
	}

	public static class HZInterstitialAd
	{
		public static bool IsAvailable()
		{
			return HeyzapAds.started && !HeyzapAds.NoFill;
		}

		public static void Show()
		{
			if (IsAvailable())
			{
				Console.WriteLine("Heyzap: interstitial shown");
			}
		}
	}
}
