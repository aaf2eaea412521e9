/*
 * Checks the main menu by sending button messages to MainMenu and reading PlayerPrefs, the loaded
 * scene, EngineHost's recorded quit, URL and ad state, and object positions and scales. A panel
 * shows at y 0 or scale 1 and hides at y 525 or scale 0.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void PlayOpensTheTutorialFirstThenGamePlayAndQuitsWithEscapeHeld()
	{
		Load(0);
		Click("MainMenu", "Play");
		Assert.Equal("Tutorial", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		// -1 is Unity's SleepTimeout.NeverSleep, so the screen stays on.
		Assert.Equal(-1, Screen.sleepTimeout);
		Assert.False(EngineHost.quit);
		Tap("Back");
		EngineHost.Hold("escape", true);
		// Level is now 1, so this Play loads GamePlay, and with escape held it also quits.
		Click("MainMenu", "Play");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.True(EngineHost.quit);
	}

	[Fact]
	public void TutorialButtonOpensTheTutorial()
	{
		Load(0, ("Level", 1));
		Click("MainMenu", "Tutorial");
		Assert.Equal("Tutorial", Application.loadedLevelName);
	}

	[Fact]
	public void MoreAndRateOpenTheStorePages()
	{
		Load(0);
		Click("MainMenu", "More");
		Assert.Contains("developer?id=", EngineHost.openedURL);
		Click("MainMenu", "Rate");
		Assert.Contains("details?id=com.example.power.lineman.simulator", EngineHost.openedURL);
	}

	[Fact]
	public void StorePanelsShowOnePageAtATime()
	{
		Load(0);
		Click("MainMenu", "store");
		Assert.Equal(0, Pos("store").y);
		Click("MainMenu", "nextstore");
		Assert.Equal((0f, 525f), (Pos("store1").y, Pos("store").y));
		Click("MainMenu", "backstore");
		Assert.Equal((0f, 525f), (Pos("store").y, Pos("store1").y));
		Click("MainMenu", "cross");
		Assert.Equal((525f, 525f), (Pos("store").y, Pos("store1").y));
	}

	/// <summary>
	/// Icon names repeat across store pages, as Hat and Voltmeter both use lock.
	/// </summary>
	[Theory]
	[InlineData("Hat", 60, "lock")]
	[InlineData("Hammer", 75, "lock 1")]
	[InlineData("Wrench", 80, "lock 2")]
	[InlineData("Driver", 100, "lock 3")]
	[InlineData("Gloves", 120, "lock 4")]
	[InlineData("Jacket", 150, "lock 5")]
	[InlineData("Voltmeter", 175, "lock")]
	[InlineData("Wire", 200, "lock1")]
	[InlineData("Belt", 225, "lock2")]
	[InlineData("Drill", 250, "lock3")]
	[InlineData("Huk", 250, "lock4")]
	[InlineData("Rope", 300, "lock5")]
	public void BuyingTakesThePriceOnlyWhenThePointsCoverIt(string item, int price, string icon)
	{
		// One point short: the buy is refused and the not-enough message shows for less than 2.1
		// seconds.
		Load(0, ("Reward", price - 1));
		Click("MainMenu", item);
		Assert.Equal((price - 1, 0), (PlayerPrefs.GetInt("Reward"), PlayerPrefs.GetInt(item)));
		Assert.Equal(1, Scale(icon).x);
		Assert.Equal(0, Pos("notenoughcash").y);
		Wait(2.1f);
		Assert.Equal(525, Pos("notenoughcash").y);
		// Paying exactly the price takes the balance to 0, owns the item and hides its lock.
		PlayerPrefs.SetInt("Reward", price);
		Click("MainMenu", item);
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("Reward"), PlayerPrefs.GetInt(item)));
		Assert.Equal(0, Scale(icon).x);
		Assert.Equal(525, Pos("notenoughcash").y);
	}

	[Fact]
	public void HammerWrenchAndDriverClearEachOtherAndHammerSetsHospital()
	{
		Load(0, ("Reward", 1000));
		Click("MainMenu", "Wrench");
		Click("MainMenu", "Driver");
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("Wrench"), PlayerPrefs.GetInt("Driver")));
		Click("MainMenu", "Hammer");
		Assert.Equal((1, 0, 0, 1), (PlayerPrefs.GetInt("Hammer"), PlayerPrefs.GetInt("Wrench"), PlayerPrefs.GetInt("Driver"), PlayerPrefs.GetInt("Hospital")));
		Click("MainMenu", "Wrench");
		// Wrench clears Hammer but leaves Hospital at 1.
		Assert.Equal((0, 1, 1), (PlayerPrefs.GetInt("Hammer"), PlayerPrefs.GetInt("Wrench"), PlayerPrefs.GetInt("Hospital")));
	}

	[Fact]
	public void AWatchedAdGivesTwentyPointsAndShowsCongoForFourSeconds()
	{
		Load(0, ("Reward", 5));
		Click("MainMenu", "ShowAd");
		Assert.Equal(25, PlayerPrefs.GetInt("Reward"));
		Assert.Equal(1, Scale("congo").x);
		// Congo is still up at 3.9 seconds and gone by 4.1.
		Wait(3.9f);
		Assert.Equal(1, Scale("congo").x);
		Wait(0.2f);
		Assert.Equal(0, Scale("congo").x);
	}

	[Fact]
	public void ASkippedFailedOrMissingAdGivesNothing()
	{
		Load(0, ("Reward", 5));
		foreach (var result in new[] { ShowResult.Skipped, ShowResult.Failed })
		{
			EngineHost.adResult = result;
			Click("MainMenu", "ShowAd");
		}
		Assert.Equal(0, Scale("congo").x);
		// With no ad ready the balance stays at 5 and failvideo shows for about 4 seconds instead.
		EngineHost.adReady = false;
		Click("MainMenu", "ShowAd");
		Assert.Equal(5, PlayerPrefs.GetInt("Reward"));
		Assert.Equal(1, Scale("failvideo").x);
		Wait(4.1f);
		Assert.Equal(0, Scale("failvideo").x);
	}

	[Fact]
	public void TheMenuLogsTheBalanceEveryFrame()
	{
		Load(0, ("Reward", 35));
		var log = new StringWriter();
		var console = System.Console.Out;
		System.Console.SetOut(log);
		// 0.1 seconds at Step 0.02 is 5 frames, each logging the balance 35.
		Wait(0.1f);
		// Output is restored before asserting, so a failure does not leave later tests writing
		// into this log.
		System.Console.SetOut(console);
		// Splitting on the logged line gives one more piece than there are lines.
		Assert.Equal(5, log.ToString().Split("35\n").Length - 1);
	}

	[Fact]
	public void TheFirstBackgroundSoundOutlivesSceneLoadsAndASecondDestroysItself()
	{
		Load(0);
		var first = O("BgSound");
		Click("MainMenu", "Play");
		Tap("Back");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Same(first, BgSoundController.Instance.gameObject);
		// Only one BgSound remains after the menu loads again.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), o => o.name == "BgSound");
	}
}
