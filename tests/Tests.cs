/*
 * xUnit tests drive the example through Act as input lines would and check the screen text it
 * returns and the lines the ad stubs log. Scenes, PlayerPrefs and ad readiness are static, so each
 * test's constructor captures console output in its own writer, zeroes the saved LevelCompleted
 * and Ads values, makes Unity Ads ready and loads the menu again.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Example;

public class Tests
{
	StringWriter output = new();

	public Tests()
	{
		Console.SetOut(output);
		PlayerPrefs.SetInt("LevelCompleted", 0);
		PlayerPrefs.SetInt("Ads", 0);
		Advertisement.ready = true;
		LoadScene(0);
	}

	/// <summary>
	/// Only the screen after the last line is returned; the screens in between are dropped.
	/// </summary>
	static string Play(params string[] lines)
	{
		string screen = null;
		foreach (string line in lines)
		{
			screen = Act(line);
		}
		return screen;
	}

	[Fact]
	public void PlayingALevelToItsEndOpensTheNext()
	{
		Assert.False(menu.levels[1].interactable);
		Assert.True(menu.levels[1].transform.FindChild("lock").gameObject.activeSelf);
		Assert.False(menu.levels[1].transform.FindChild("Text").gameObject.activeSelf);
		GameObject loading = menu.loadingImage;
		Assert.Equal("Target Left: 2/3, timeScale 1", Play("play 1", "hit"));
		Assert.True(loading.activeSelf);
		Assert.Equal(1, Application.loadedLevel);
		// Each "wait" also gets a zero frame, so 1.9 s is 19 frames of 0.1 s; the complete dialog
		// is expected only after one more 0.1 s frame.
		Assert.Equal("Target Left: 0/3, timeScale 1", Play("hit", "hit", "wait 1.9"));
		Assert.Equal("Target Left: 0/3, complete, timeScale 1", Play("wait 0.1"));
		Assert.Equal("Level1 open, Level2 open green, Level3 locked", Play("Quit"));
		foreach (string level in "2 1 3".Split())
		{
			Assert.Equal("Level1 open, Level2 open, Level3 open green", Play("play " + level, "hit", "hit", "hit", "wait 2", "Quit"));
		}
	}

	[Fact]
	public void DyingFailsUnlessTheLastTargetComesInTheSameFrame()
	{
		Assert.Equal("Target Left: 3/3, fail, timeScale 1", Play("play 1", "die", "wait 2"));
		Play("Restart");
		// Setting the count directly puts the last target in the same frame as the death that
		// follows.
		game.achievedTarget = 3;
		Assert.Equal("Target Left: 0/3, complete, timeScale 1", Play("die", "wait 2"));
	}

	[Fact]
	public void PauseHoldsTheOutcomeBackUntilResume()
	{
		Assert.Equal("Target Left: 0/3, pause, timeScale 0", Play("play 1", "Pause", "Resume", "hit", "hit", "hit", "Pause", "wait 5"));
		Assert.Equal(2, output.ToString().Split(" shown").Length - 1);
		Assert.Equal("Target Left: 0/3, complete, timeScale 1", Play("Resume", "wait 2"));
	}

	[Fact]
	public void SceneButtonsLoadTheirScenes()
	{
		Assert.Equal("Target Left: 3/3, timeScale 1", Play("play 1", "Pause", "Restart"));
		Assert.Equal(1, Application.loadedLevel);
		Play("Next");
		Assert.Equal(2, Application.loadedLevel);
		// Clearing here leaves only the lines written during Skip for the Contains checks.
		output.GetStringBuilder().Clear();
		Play("Skip");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Contains("shown", output.ToString());
		Assert.Contains("destroyed", output.ToString());
		Play("Quit");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void AdsAlternateBetweenAdMobAndUnityAds()
	{
		Play("play 1");
		output.GetStringBuilder().Clear();
		game.ShowAds();
		game.ShowAds();
		Advertisement.ready = false;
		game.ShowAds();
		game.ShowAds();
		// Each output line contributes its first word; the text ends with a newline, so Split
		// yields a final empty element, which gives the trailing space.
		Assert.Equal("AdMob AdMob Unity AdMob AdMob AdMob AdMob ", string.Join(" ", output.ToString().Split('\n').Select(l => l.Split(' ')[0])));
	}
}
