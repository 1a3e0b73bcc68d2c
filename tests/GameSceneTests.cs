/*
 * Opens GameScene with Car set to 2 and Level set to 1, then checks that only that car and level
 * are active, the finish line and fail zone triggers, the wreck's slowing of time and the rewarded
 * continue count. Enter sends OnTriggerEnter as a message with the given object's collider, then
 * runs one frame, so no physics step is needed.
 */
using UnityEngine;
using Xunit;

public class GameSceneTests : Play
{
	/// <summary>
	/// Looked up once, after the scene opens, and reused by every test.
	/// </summary>
	readonly GameObject player;

	public GameSceneTests()
	{
		PlayerPrefs.SetInt("Car", 2);
		PlayerPrefs.SetInt("Level", 1);
		Host.Open("GameScene");
		player = GameObject.Find("Player");
	}

	static void Enter(string trigger, GameObject car)
	{
		GameObject.Find(trigger).SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
		Host.Frame(1f / 60);
	}

	[Fact]
	public void OnlyTheChosenCarAndLevelAreShown()
	{
		Assert.Equal(new[] { false, false, true }, new[] { Shown("Car0"), Shown("Car1"), Shown("Car2") });
		for (int level = 0; level < 5; level++)
		{
			Assert.Equal(level == 1, Shown("Level" + level));
		}
	}

	[Fact]
	public void ThePlayerAtTheFinishLineUnlocksTheNextLevelAndOtherObjectsDoNot()
	{
		Time.timeScale = 0.7f;
		GameObject rock = new GameObject("Rock");
		rock.AddComponent<Collider>();
		// An object other than the player leaves the panel hidden, Level2 unset and the time scale
		// at 0.7.
		Enter("FinishLine", rock);
		Assert.False(Shown("LevelCompletePanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
		Assert.Equal(0.7f, Time.timeScale);

		Enter("FinishLine", player);
		Assert.True(Shown("LevelCompletePanel"));
		// Finishing level 1 stores 1 under the next level's key, Level2, and sets the time scale
		// back to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheFailZoneIsHiddenAndThePlayerEnteringItFails()
	{
		Assert.False(GameObject.Find("FailZone").GetComponent<MeshRenderer>().enabled);
		Enter("FailZone", player);
		Assert.True(Shown("LevelFailPanel"));
		Assert.False(Shown("LevelCompletePanel"));
	}

	[Fact]
	public void TheWreckSlowsTimeWhileThePlayerTouchesIt()
	{
		GameObject wreck = GameObject.Find("Wreck");
		// Contact sets the time scale to 0.7, and leaving the wreck sets it back to 1.
		wreck.SendMessage("OnCollisionEnter", new Collision(player));
		Assert.Equal(0.7f, Time.timeScale);
		wreck.SendMessage("OnCollisionExit", new Collision(player));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ARewardedContinueCountsAChoiceAndReloadsTheLevelAndTheThirdClearsSet()
	{
		PlayerPrefs.SetInt("Set", 1);
		Enter("FailZone", player);
		// After the fail, the first continue stores Choice 1, reloads GameScene with the fail
		// panel hidden and sets GameController.nothing.
		Tap<DistanceTest>(d => d.GetContinue());
		Assert.Equal(1, PlayerPrefs.GetInt("Choice"));
		Assert.Equal("GameScene", Host.sceneName);
		Assert.False(Shown("LevelFailPanel"));
		Assert.True(GameController.nothing);

		Tap<DistanceTest>(d => d.GetContinue());
		// Set is still 1 after the second continue. The third continue, plus a frame, brings
		// Choice to 3 and clears Set.
		Assert.Equal(1, PlayerPrefs.GetInt("Set"));
		Tap<DistanceTest>(d => d.GetContinue());
		Host.Frame(1f / 60);
		Assert.Equal(3, PlayerPrefs.GetInt("Choice"));
		Assert.Equal(0, PlayerPrefs.GetInt("Set"));
	}
}
