/*
 * Opens MainMenu before each test and checks Play's music change and loading bar, the store and
 * share buttons through the lines they print, and the two-step quit.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	public MenuTests()
	{
		Host.Open("MainMenu");
	}

	[Fact]
	public void PlayStopsTheMusicAndFillsTheBarThenOpensCarSelection()
	{
		MenuManger menu = Object.FindObjectOfType<MenuManger>();
		Tap<MenuManger>(m => m.Play());
		// Play stops Audio[0] and starts Audio[1].
		Assert.False(menu.Audio[0].isPlaying);
		Assert.True(menu.Audio[1].isPlaying);
		Assert.True(Shown("LoadingPanel"));
		Host.Run(1.5f);
		Assert.Equal("MainMenu", Host.sceneName);
		// After 1.5 seconds the bar is near 0.76 and reads 76%, and the scene changes only after
		// another 0.55 seconds.
		Assert.InRange(GameObject.Find("fillbar").GetComponent<Image>().fillAmount, 0.75f, 0.77f);
		Assert.Equal("76%", Text("LoadingIndicator"));
		Host.Run(0.55f);
		Assert.Equal("CarSelection", Host.sceneName);
	}

	[Fact]
	public void MoreAndLikeOpenTheStoreAndShareStartsTheShareIntent()
	{
		// Discards the lines printed while the scene opened, such as the banner line, so only the
		// three taps are compared.
		Printed();
		Tap<MenuManger>(m => m.More());
		Tap<MenuManger>(m => m.Like());
		Tap<MenuManger>(m => m.Share());
		Assert.Equal(new[]
		{
			"open URL: https://play.google.com/store/apps/developer?id=Brarorix+Coder",
			"open URL: https://play.google.com/store/apps/details?id=com.carstunt.challenge",
			"startActivity: setAction android.content.Intent.ACTION_SEND; setType text/plain; "
				+ "putExtra android.content.Intent.EXTRA_SUBJECT Car Stunt Challenge; "
				+ "putExtra android.content.Intent.EXTRA_TEXT market://details?id=https://play.google.com/store/apps/details?id=com.carstunt.challenge",
		}, Printed());
	}

	[Fact]
	public void QuitAsksFirstNoQuitCancelsAndYesQuitQuits()
	{
		Assert.False(Shown("QuitPanel"));
		// Quit only shows the panel; NoQuit hides it without quitting, and YesQuit sets Host.quit.
		Tap<MenuManger>(m => m.Quit());
		Assert.True(Shown("QuitPanel"));
		Tap<MenuManger>(m => m.NoQuit());
		Assert.False(Shown("QuitPanel"));
		Assert.False(Host.quit);
		Tap<MenuManger>(m => m.YesQuit());
		Assert.True(Host.quit);
	}
}
