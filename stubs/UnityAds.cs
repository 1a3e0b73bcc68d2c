// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), an ad service that can't be had
// here. Once initialised it keeps a video ready for each placement by itself; showing one prints
// what the player would see and reports how the view ended to the ShowOptions callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>For a test: how a view ends. Failed says the network has no ad to give, so none is ready.</summary>
		public static ShowResult Result = ShowResult.Finished;
		static bool initialised;

		public static void Reset()
		{
			initialised = false;
			Result = ShowResult.Finished;
		}

		public static void Initialize(string gameId)
		{
			initialised = true;
		}

		public static bool IsReady()
		{
			return IsReady(null);
		}

		public static bool IsReady(string placementId)
		{
			return initialised && Result != ShowResult.Failed;
		}

		public static void Show()
		{
			Show(null, null);
		}

		public static void Show(string placementId, ShowOptions options)
		{
			if (IsReady(placementId))
			{
				Console.WriteLine("Unity Ads: " + (placementId ?? "video") + " shown");
				options?.resultCallback?.Invoke(Result);
			}
		}
	}
}
