// Stand-in for the AppLovin SDK (class AppLovin), an ad service that can't be had here. It keeps
// which ads are loaded, prints a shown ad as the player would see it, and sends its event texts by
// name to the listener object, on a later frame, as the SDK does.
using System;
using UnityEngine;

public static class AppLovin
{
	/// <summary>For a test: the network has no ad to give, so its loads fail.</summary>
	public static bool NoFill;
	static bool initialised;
	static bool interstitial;
	static bool rewarded;
	static string listener;

	public static void Reset()
	{
		NoFill = false;
		initialised = false;
		interstitial = false;
		rewarded = false;
		listener = null;
	}

	public static void SetSdkKey(string sdkKey)
	{
	}

	public static void InitializeSdk()
	{
		initialised = true;
	}

	public static void SetUnityAdListener(string gameObjectName)
	{
		listener = gameObjectName;
	}

	public static void PreloadInterstitial()
	{
		interstitial = initialised && !NoFill;
	}

	public static void ShowInterstitial()
	{
		if (interstitial)
		{
			interstitial = false;
			Console.WriteLine("AppLovin: interstitial shown");
			Send("HIDDENINTER");
		}
	}

	public static void LoadRewardedInterstitial()
	{
		rewarded = initialised && !NoFill;
		if (!rewarded)
		{
			Send("LOADREWARDEDFAILED");
		}
	}

	public static bool IsIncentInterstitialReady()
	{
		return rewarded;
	}

	/// <summary>After a full view the listener hears LOADEDREWARDED.</summary>
	public static void ShowRewardedInterstitial()
	{
		if (rewarded)
		{
			rewarded = false;
			Console.WriteLine("AppLovin: rewarded video shown");
			Send("LOADEDREWARDED");
		}
	}

	static void Send(string ev)
	{
		Host.NextFrame(() => GameObject.Find(listener)?.SendMessage("onAppLovinEventReceived", ev));
	}
}
