/*
 * Opens CarSelection before each test and checks the cars' lock state, unlocking cars by rewarded
 * video, the sprite slot shown, and selection with its loading bar. Unlock acts on the slot last
 * chosen with SpriteSetting. Tap runs one frame after each call so the UI has updated before the
 * assertions.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class CarSelectionTests : Play
{
	public CarSelectionTests()
	{
		Host.Open("CarSelection");
	}

	/// <summary>
	/// At start only car 0 can be selected and its counter is hidden, while cars 1 and 2 show a
	/// lock, a watch-video button and a counter.
	/// </summary>
	[Fact]
	public void OnlyCarZeroIsSelectableAtFirstAndEscapeGoesBack()
	{
		Assert.True(Shown("SelectBtn0"));
		Assert.False(Shown("LockImage0") || Shown("WatchVideoBtn0"));
		Assert.False(GameObject.Find("CounterText0").GetComponent<Text>().enabled);
		for (int car = 1; car < 3; car++)
		{
			Assert.False(Shown("SelectBtn" + car));
			Assert.True(Shown("LockImage" + car) && Shown("WatchVideoBtn" + car));
			Assert.True(GameObject.Find("CounterText" + car).GetComponent<Text>().enabled);
		}
		Escape();
		Assert.Equal("MainMenu", Host.sceneName);
	}

	[Fact]
	public void ARewardedVideoUnlocksTheTappedCarInOrderOnly()
	{
		// Car 2 cannot be unlocked before car 1: it stays locked with its counter still at two.
		Tap<CarSelctionManager>(c => c.SpriteSetting(2));
		Tap<CarSelctionManager>(c => c.Unlock());
		Assert.True(Shown("LockImage2"));
		Assert.Equal("Watch  2  Video", Text("CounterText2"));

		Tap<CarSelctionManager>(c => c.SpriteSetting(1));
		Tap<CarSelctionManager>(c => c.Unlock());
		// output is not cleared, so this check covers both Unlock taps above.
		Assert.Contains("Unity Ads: rewardedVideo shown", output.ToString());
		Assert.True(Shown("LockImage1"));
		// One video only counts car 1 down from two to one; the Car1 key stays 0 until the second
		// video.
		Assert.Equal(0, PlayerPrefs.GetInt("Car1"));
		Assert.Equal("Watch  1  Video", Text("CounterText1"));

		Tap<CarSelctionManager>(c => c.Unlock());
		Assert.True(Shown("SelectBtn1"));
		Assert.False(Shown("LockImage1") || Shown("WatchVideoBtn1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Car1"));
		Tap<CarSelctionManager>(c => c.SpriteSetting(2));
		// Unlocking car 1 leaves car 2 still needing two videos.
		Assert.Equal("Watch  2  Video", Text("CounterText2"));
	}

	[Fact]
	public void WithoutAUnityVideoUnlockFallsBackToAppLovinWhoseListenerGrantsTheCar()
	{
		// A failed Unity video on both taps still unlocks car 1, through an AppLovin video and its
		// listener, and no alert is shown.
		Advertisement.Result = ShowResult.Failed;
		Tap<CarSelctionManager>(c => c.SpriteSetting(1));
		Tap<CarSelctionManager>(c => c.Unlock());
		Tap<CarSelctionManager>(c => c.Unlock());
		Assert.Contains("AppLovin: rewarded video shown", output.ToString());
		Assert.True(Shown("SelectBtn1"));
		Assert.Empty(Alerts());
	}

	[Fact]
	public void SpriteSettingShowsOnlyTheTappedSlotsSprite()
	{
		Tap<CarSelctionManager>(c => c.SpriteSetting(1));
		Assert.True(Shown("Sprite1"));
		Assert.False(Shown("Sprite0") || Shown("Sprite2"));
	}

	[Fact]
	public void SelectStoresTheCarAndOpensLevelSelectionOnceTheBarIsFull()
	{
		Tap<CarSelctionManager>(c => c.Select(1));
		Assert.Equal(1, PlayerPrefs.GetInt("Car"));
		Assert.True(Shown("LoadingPanel"));
		// After 1.5 seconds the indicator reads 76% and the scene has not changed yet; another
		// 0.55 seconds opens LevelSelection.
		Host.Run(1.5f);
		Assert.Equal("CarSelection", Host.sceneName);
		Assert.Equal("76%", Text("LoadingIndicator"));
		Host.Run(0.55f);
		Assert.Equal("LevelSelection", Host.sceneName);
	}
}
