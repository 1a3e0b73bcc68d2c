// Stand-in for the Vungle SDK (class Vungle), an ad service that can't be had here. It keeps which
// placements are loaded; a played ad prints what the player would see, then the SDK reports a
// completed view.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdFinishedEventArgs
{
	public bool WasCallToActionClicked;
	public bool IsCompletedView;
}

public static class Vungle
{
	/// <summary>For a test: the network has no ad to give, so its loads fail.</summary>
	public static bool NoFill;
	public static event Action onInitializeEvent;
	public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;
	public static event Action<string, bool> adPlayableEvent;
	static bool initialised;
	static readonly HashSet<string> loaded = new HashSet<string>();

	public static void Reset()
	{
		NoFill = false;
		initialised = false;
		loaded.Clear();
		onInitializeEvent = null;
		onAdFinishedEvent = null;
		adPlayableEvent = null;
	}

	/// <summary>The SDK reports that it is ready on the next frame.</summary>
	public static void init(string appId, string[] placements)
	{
		initialised = true;
		Host.NextFrame(() => onInitializeEvent?.Invoke());
	}

	public static void loadAd(string placementId)
	{
		bool playable = initialised && !NoFill;
		if (playable)
		{
			loaded.Add(placementId);
		}
		adPlayableEvent?.Invoke(placementId, playable);
	}

	public static bool isAdvertAvailable(string placementId)
	{
		return loaded.Contains(placementId);
	}

	public static void playAd(string placementId)
	{
		if (loaded.Remove(placementId))
		{
			Console.WriteLine("Vungle: " + placementId + " shown");
			onAdFinishedEvent?.Invoke(placementId, new AdFinishedEventArgs { IsCompletedView = true });
		}
	}
}
