using System;
using System.IO;
using System.Linq;
using System.Reflection;
using AdColony;
using admob;
using Heyzap;
using StartApp;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts clean, with the example's scenes, a new AdsManager and ad networks that have
/// ads, and reads what the game prints.
/// </summary>
public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Host.Reset();
		Scenes.Register();
		NewAdsManager();
		Admob.Reset();
		Advertisement.Reset();
		HeyzapAds.Reset();
		Ads.Reset();
		Vungle.Reset();
		AppLovin.Reset();
		StartAppWrapper.Reset();
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	/// <summary>The next use of AdsManager.Instance makes a new one, as a new start of the app does.</summary>
	protected static void NewAdsManager()
	{
		typeof(AdsManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	/// <summary>A button's tap on the open scene's behaviour, then one frame.</summary>
	protected static void Tap<T>(Action<T> button) where T : Component
	{
		button(UnityEngine.Object.FindObjectOfType<T>());
		Host.Frame(1f / 60);
	}

	protected static void Escape()
	{
		Host.Press(KeyCode.Escape);
		Host.Frame(1f / 60);
	}

	/// <summary>True when the object is on screen.</summary>
	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	/// <summary>The lines printed since the last call.</summary>
	protected string[] Printed()
	{
		string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		output.GetStringBuilder().Clear();
		return lines;
	}

	/// <summary>The messages of the NetworkError alerts on screen.</summary>
	protected static string[] Alerts()
	{
		return Host.Live().Where(o => o.name == "NetworkError(Clone)").Select(o => o.transform.GetChild(0).GetChild(0).GetComponent<Text>().text).ToArray();
	}
}
