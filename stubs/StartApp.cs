// Stand-in for the StartApp SDK (namespace StartApp), an ad service that can't be had here. A load
// makes one ad ready; showing it prints what the player would see and uses it up.
using System;

namespace StartApp
{
	public static class StartAppWrapper
	{
		/// <summary>For a test: the network has no ad to give, so its loads fail.</summary>
		public static bool NoFill;
		static bool initialised;
		static bool loaded;

		public static void Reset()
		{
			NoFill = false;
			initialised = false;
			loaded = false;
		}

		public static void init(string appId, bool option)
		{
			initialised = true;
		}

		public static void loadAd()
		{
			loaded = initialised && !NoFill;
		}

		public static void showAd()
		{
			if (loaded)
			{
				loaded = false;
				Console.WriteLine("StartApp: interstitial shown");
			}
		}
	}
}
