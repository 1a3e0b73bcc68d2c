/*
 * Checks how LevelSelection shows levels from the LevelN keys and what OnLevelClick does for
 * locked and unlocked levels. With Level1 set to 1, levels 0 and 1 are open and 2 to 4 are locked,
 * and level index 1 is labelled "Level 2".
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void UnlockedLevelsShowTheirTextAndLockedOnesTheirLocks()
	{
		PlayerPrefs.SetInt("Level1", 1);
		Host.Open("LevelSelection");
		for (int level = 0; level < 5; level++)
		{
			bool open = level < 2;
			Assert.Equal(open, Shown("LevelText" + level) && Shown("GoodImage" + level));
			Assert.Equal(!open, Shown("LockImage" + level) && Shown("CrosImage" + level));
		}
		Assert.Equal("Level 2", Text("LevelText1"));
		Escape();
		Assert.Equal("CarSelection", Host.sceneName);
	}

	[Fact]
	public void AnUnlockedLevelOpensTheGameFiveSecondsLaterAndALockedOneNothing()
	{
		PlayerPrefs.SetInt("Set", 4);
		PlayerPrefs.SetInt("Choice", 2);
		Host.Open("LevelSelection");
		// Level 1 is locked here, so six seconds pass with no loading panel and Set still at 4.
		Tap<LevelSelection>(l => l.OnLevelClick(1));
		Host.Run(6);
		Assert.Equal("LevelSelection", Host.sceneName);
		Assert.False(Shown("LoadingPanel"));
		Assert.Equal(4, PlayerPrefs.GetInt("Set"));

		Tap<LevelSelection>(l => l.OnLevelClick(0));
		Assert.True(Shown("LoadingPanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level", -1));
		// Opening level 0 stores Level 0 and resets both Set and Choice to 0. The scene switches
		// after 5 seconds, not at 4.9.
		Assert.Equal(0, PlayerPrefs.GetInt("Set") + PlayerPrefs.GetInt("Choice"));
		Host.Run(4.9f);
		Assert.Equal("LevelSelection", Host.sceneName);
		Host.Run(0.1f);
		Assert.Equal("GameScene", Host.sceneName);
	}
}
