// Stand-in for the AdMob plugin (namespace admob), an ad service that can't be had here. It keeps
// the plugin's state (initialised, which ads are loaded, which banners are shown by name) and
// prints to standard output what the player would see.
using System;
using System.Collections.Generic;

namespace admob
{
	/// <summary>
	/// Banners, interstitials and rewarded videos are only flags and a set of names: a load or
	/// banner succeeds once initAdmob was called unless NoFill is set, and sizes, positions and
	/// unit IDs are ignored.
	/// </summary>
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);
		public readonly int width;
		public readonly int height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public static class AdPosition
	{
		public const int TOP_LEFT = 1;
		public const int BOTTOM_LEFT = 7;
	}

	public static class AdmobEvent
	{
		public const string onRewarded = "onRewarded";
	}

	public class Admob
	{
		/// <summary>For a test: the network has no ad to give, so its loads fail.</summary>
		public static bool NoFill;
		static Admob instance;

		public event Action<string, string> rewardedVideoEventHandler;
		bool initialised;
		bool interstitial;
		bool rewarded;
		readonly HashSet<string> banners = new HashSet<string>();

		public static Admob Instance()
		{
			return instance ?? (instance = new Admob());
		}

		public static void Reset()
		{
			instance = null;
			NoFill = false;
		}

		public void initAdmob(string bannerID, string interstitialID)
		{
			initialised = true;
		}

		public void loadInterstitial()
		{
			interstitial = initialised && !NoFill;
		}

		public bool isInterstitialReady()
		{
			return interstitial;
		}

		public void showInterstitial()
		{
			if (interstitial)
			{
				interstitial = false;
				Console.WriteLine("AdMob: interstitial shown");
			}
		}

		public void loadRewardedVideo(string rewardedVideoID)
		{
			rewarded = initialised && !NoFill;
			if (!rewarded)
			{
				rewardedVideoEventHandler?.Invoke("onRewardedVideoFailedToLoad", rewardedVideoID);
			}
		}

		public bool isRewardedVideoReady()
		{
			return rewarded;
		}

		public void showRewardedVideo()
		{
			if (rewarded)
			{
				rewarded = false;
				Console.WriteLine("AdMob: rewarded video shown");
				rewardedVideoEventHandler?.Invoke(AdmobEvent.onRewarded, string.Empty);
			}
		}

		public void showBannerRelative(AdSize size, int position, int marginY, string name)
		{
			ShowBanner(name);
		}

		public void showBannerAbsolute(AdSize size, int x, int y, string name)
		{
			ShowBanner(name);
		}

		public void showNativeBannerRelative(AdSize size, int position, int marginY, string nativeBannerID, string name)
		{
			ShowBanner(name);
		}

		public void showNativeBannerAbsolute(AdSize size, int x, int y, string nativeBannerID, string name)
		{
			ShowBanner(name);
		}

		public void removeBanner(string name)
		{
			if (banners.Remove(name))
			{
				Console.WriteLine("AdMob: banner " + name + " removed");
			}
		}

		public void removeAllBanner()
		{
			banners.Clear();
			Console.WriteLine("AdMob: all banners removed");
		}

		void ShowBanner(string name)
		{
			if (initialised && !NoFill)
			{
				banners.Add(name);
				Console.WriteLine("AdMob: banner " + name + " shown");
			}
		}
	}
}
