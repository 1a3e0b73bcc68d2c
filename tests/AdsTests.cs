/*
 * Drives AdsManager through its singleton to check the gap between full-screen ads, the turn order
 * of RANDOM, the lasting effect of RemoveAd, the alerts for a rewarded video that does not finish,
 * and the line LogEvent prints. The ad networks report shows by printing lines. Printed returns
 * those lines and clears them, so each assertion sees only what was printed since the previous
 * read. Host.Run(21) is used to step just past the gap.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : Play
{
	[Fact]
	public void FullScreenAdsKeepATwentySecondGapThatAnAttemptWithoutAdStillRestarts()
	{
		AdsManager ads = AdsManager.Instance;
		ads.ShowAd(AdsManager.AdTypeToShow.LEVEL_SELECTION);
		// The gap already applies at start, so this first request shows nothing.
		Assert.Empty(Printed());
		Host.Run(21);
		ads.ShowAd(AdsManager.AdTypeToShow.LEVEL_SELECTION);
		Assert.Equal(new[] { "AdMob: interstitial shown" }, Printed());
		Host.Run(21);
		// This request prints nothing, which the assertion below also covers because Printed is
		// not read in between. It still restarts the gap: the video is refused 10 seconds later
		// and plays once 21 seconds have passed since this call.
		ads.ShowAd(AdsManager.AdTypeToShow.LEVEL_SELECTION);
		Host.Run(10);
		ads.ShowAd(AdsManager.AdTypeToShow.UNITY_VIDEO);
		Assert.Empty(Printed());
		Host.Run(11);
		ads.ShowAd(AdsManager.AdTypeToShow.UNITY_VIDEO);
		Assert.Equal(new[] { "Unity Ads: video shown" }, Printed());
	}

	[Fact]
	public void RandomGoesThroughTheNetworksInTurn()
	{
		AdsManager ads = AdsManager.Instance;
		for (int i = 0; i < 4; i++)
		{
			Host.Run(21);
			ads.ShowAd(AdsManager.AdTypeToShow.RANDOM);
		}
		// Four requests print only three lines, AdMob, then Unity Ads, then Heyzap, so the fourth
		// adds nothing.
		Assert.Equal(new[] { "AdMob: interstitial shown", "Unity Ads: video shown", "Heyzap: interstitial shown" }, Printed());
	}

	[Fact]
	public void RemoveAdTurnsEveryAdOffAndHoldsForANewAdsManager()
	{
		Host.Open("MainMenu");
		AdsManager.Instance.RemoveAd();
		// Opening MainMenu shows the banner first, and RemoveAd then takes every banner down.
		Assert.Equal(new[] { "AdMob: banner MyBanner shown", "AdMob: all banners removed" }, Printed());
		Host.Run(21);
		AdsManager.Instance.ShowAd(AdsManager.AdTypeToShow.ADMOB_INST);
		AdsManager.Instance.ShowAbsoluteBannerAd(admob.AdSize.Banner, 0, 0, "MyBanner");
		NewAdsManager();
		Host.Open("CarSelection");
		Host.Run(21);
		AdsManager.Instance.ShowAd(AdsManager.AdTypeToShow.UNITY_VIDEO);
		// None of the requests since the last read printed anything, including the one made after
		// the singleton was cleared, so the removal outlasts the instance.
		Assert.Empty(Printed());
	}

	[Fact]
	public void ASkippedOrFailedUnityVideoShowsItsOwnAlertAndNoReward()
	{
		Host.Open("GameScene");
		bool rewarded = false;
		Advertisement.Result = ShowResult.Skipped;
		// Neither result calls the reward callback, and each shows its own alert text.
		AdsManager.Instance.ShowUnityRewarded(() => rewarded = true);
		Advertisement.Result = ShowResult.Failed;
		AdsManager.Instance.ShowUnityRewarded(() => rewarded = true);
		Assert.False(rewarded);
		Assert.Equal(new[]
		{
			"Video was skipped before reaching the end",
			"Failed to load video! \nPlease check your Network Connection or try again later",
		}, Alerts());
	}

	[Fact]
	public void AnAppLovinLoadFailureAlertsOnlyWhileARewardedVideoIsAskedFor()
	{
		AppLovin.NoFill = true;
		Host.Open("MainMenu");
		// Before any rewarded request, a frame with no AppLovin fill raises no alert. Asking for
		// one adds an alert, and the next frame adds a second.
		Host.Frame(1f / 60);
		Assert.Empty(Alerts());
		AdsManager.Instance.ShowAppLovinRewarded(() => { });
		Assert.Single(Alerts());
		Host.Frame(1f / 60);
		Assert.Equal(2, Alerts().Length);
	}

	[Fact]
	public void LogEventSendsItsNameAndDataToAnalytics()
	{
		AdsManager.Instance.LogEvent("LevelStart");
		string line = Assert.Single(Printed());
		// Only the edges of the line are matched, so the time value between them is not checked.
		Assert.StartsWith("analytics: LevelStart {\"time\":\"", line);
		Assert.EndsWith("\",\"name\":\"usre\"}", line);
	}
}
