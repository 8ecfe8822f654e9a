using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example from a fresh install: splash first, commands as a player types them.
public class GameTests
{
	const string Menu = "wait 2\nclick PlayBtn";
	const string Garage = Menu + "\nclick CareerMode";
	const string Levels = Garage + "\nclick SelectButton";
	const string Career = Levels + "\nclick Level";
	const string FreePlay = Menu + "\nclick FreePlay\nclick SelectButton";

	public GameTests()
	{
		Console.SetError(TextWriter.Null);
		PlayerPrefs.DeleteAll();
	}

	// Starts the game anew and plays the commands. Returns what it printed: [0] up to the first
	// show, then each show and what follows it.
	static string[] Play(params string[] commands)
	{
		var screen = new StringWriter();
		Console.SetOut(screen);
		Console.SetIn(new StringReader(""));
		Program.Main();
		Time.timeScale = 1;
		Console.SetIn(new StringReader(string.Join("\n", commands)));
		Program.Main();
		Assert.DoesNotContain("error:", screen.ToString());
		return screen.ToString().Split("scene ");
	}

	static string Times(int count, string command)
	{
		return string.Join("\n", Enumerable.Repeat(command, count));
	}

	static bool Has(string screen, string name)
	{
		return screen.Split('\n').Select(l => l.Trim()).Any(l => l == name || l.StartsWith(name + " "));
	}

	[Fact]
	public void PlayButtonLoadsTheMainMenu()
	{
		Assert.StartsWith("1\n", Play(Menu, "show")[1]);
	}

	[Fact]
	public void LogoGoesAndPlayAppearsAfterTwoSeconds()
	{
		var s = Play("wait 1.9", "show", "wait 0.2", "show");
		Assert.True(Has(s[1], "Logo") && !Has(s[1], "Play"));
		Assert.True(!Has(s[2], "Logo") && Has(s[2], "Play"));
	}

	[Fact]
	public void FirstRunGivesAThousandXp()
	{
		Assert.Contains(" xp=1000", Play(Menu, "show")[1]);
	}

	[Fact]
	public void ModesStoreTheirNumberAndOpenTheGarage()
	{
		var s = Play(Menu, "click CareerMode", "show", "click BackBtn", "click FreePlay", "show");
		Assert.StartsWith("2\nGarage", s[1]);
		Assert.Contains(" mode=1", s[1]);
		Assert.StartsWith("2\nGarage", s[2]);
		Assert.Contains(" mode=2", s[2]);
	}

	[Fact]
	public void QuitEndsTheGame()
	{
		Assert.Single(Play(Menu, "click Quit", "show"));
	}

	[Fact]
	public void MainMenuShowsAnInterstitialAfterOneSecond()
	{
		var s = Play(Menu, "wait 0.9", "show", "wait 0.2");
		Assert.DoesNotContain("Interstitial ad shown", s[0] + s[1].Split("prefs:")[0]);
		Assert.Contains("Interstitial ad shown", s[1]);
	}

	[Fact]
	public void ArrowsStepThroughCarsAndTypes()
	{
		var s = Play(Garage, Times(4, "click RightButton"), "show", Times(4, "click LeftButton"), "show",
			"click RightTypeButton", "show", "click RightTypeButton", "show", Times(2, "click LeftTypeButton"), "show");
		Assert.True(Has(s[1], "Car5") && !Has(s[1], "Car4") && Has(s[1], "LeftButton") && !Has(s[1], "RightButton"));
		Assert.True(Has(s[2], "Car1") && !Has(s[2], "Car5") && !Has(s[2], "LeftButton") && Has(s[2], "RightButton"));
		Assert.True(Has(s[3], "Truck") && !Has(s[3], "Car1") && !Has(s[3], "RightButton") && Has(s[3], "LeftTypeButton"));
		Assert.Contains("Type \"TRUCKS\"", s[3]);
		Assert.True(Has(s[4], "Bus") && !Has(s[4], "RightTypeButton"));
		Assert.Contains("Type \"BUSES\"", s[4]);
		Assert.True(Has(s[5], "Car1") && Has(s[5], "RightButton") && !Has(s[5], "LeftTypeButton"));
		Assert.Contains("Type \"CARS\"", s[5]);
	}

	[Fact]
	public void GarageShowsSpecsLocksLevelXpAndTurnsTheCar()
	{
		PlayerPrefs.SetInt("level", 3);
		PlayerPrefs.SetInt("xp", 1234);
		PlayerPrefs.SetInt("car2", 1);
		var s = Play(Garage, "show", "wait 1", "show", Times(2, "click RightButton"), "show", "click LeftButton", "show", "click RightTypeButton", "show");
		Assert.Contains("Power \"300 HP\"", s[1]);
		Assert.Contains("Price \"UNLOCKED\"", s[1]);
		Assert.Contains("LevelText \"LEVEL  03\"", s[1]);
		Assert.Contains("XPText \"1234  XP\"", s[1]);
		Assert.Contains("Car1 turned (0, 1, 0)", s[1]);
		Assert.Contains("Car1 turned (0, 16, 0)", s[2]);
		Assert.True(Has(s[3], "SelectButton") && !Has(s[3], "Lock2"));
		Assert.Contains("Price \"9000 XP\"", s[3]);
		Assert.True(!Has(s[4], "SelectButton") && Has(s[4], "Lock1"));
		Assert.Contains("Price \"8000 XP\"", s[4]);
		Assert.True(!Has(s[5], "SelectButton") && Has(s[5], "Lock5") && !Has(s[5], "Lock1"));
		Assert.Contains("Power \"480 HP\"", s[5]);
		Assert.Contains("Price \"20000 XP\"", s[5]);
	}

	[Fact]
	public void UnlockTakesThePriceAndOpensTheCar()
	{
		PlayerPrefs.SetInt("xp", 8000);
		var s = Play(Garage, "click RightButton", "click UnlockButton", "show", "click Okay", "show");
		Assert.True(Has(s[1], "Unlock") && !Has(s[1], "InsufficientXP"));
		Assert.True(!Has(s[2], "Unlock") && !Has(s[2], "Lock1") && Has(s[2], "SelectButton"));
		Assert.Contains(" car1=1", s[2]);
		Assert.Contains(" xp=0\n", s[2]);
	}

	[Fact]
	public void XpBelowThePriceIsNotEnoughAndCancelCloses()
	{
		PlayerPrefs.SetInt("xp", 7999);
		var s = Play(Garage, "click RightButton", "click UnlockButton", "show", "click CancelButton", "show");
		Assert.True(Has(s[1], "InsufficientXP") && !Has(s[1], "Unlock"));
		Assert.False(Has(s[2], "InsufficientXP"));
		Assert.DoesNotContain("car1=", s[2]);
	}

	[Fact]
	public void UnlockOnTheTruckPageUnlocksTheTruck()
	{
		PlayerPrefs.SetInt("xp", 30000);
		var s = Play(Garage, "click RightButton", "click RightTypeButton", "click UnlockButton", "click Okay", "show");
		Assert.Contains(" car5=1", s[1]);
		Assert.Contains(" xp=10000", s[1]);
		Assert.DoesNotContain("car1=", s[1]);
	}

	[Fact]
	public void SelectOpensLevelsInCareerAndTheDriveInFreePlay()
	{
		PlayerPrefs.SetInt("car6", 1);
		var s = Play(Garage, Times(2, "click RightTypeButton"), "click SelectButton", "show", "click Back",
			"click FreePlay", "click BackBtn", "show", "click FreePlay", "click SelectButton", "show");
		Assert.StartsWith("3\n", s[1]);
		Assert.Contains(" car=6", s[1]);
		Assert.StartsWith("1\n", s[2]);
		Assert.StartsWith("4\n", s[3]);
		Assert.Contains(" car=0", s[3]);
	}

	[Fact]
	public void LevelSelectionOpensLocksUpToTheLevelReached()
	{
		var s = Play(Levels, "show", "click Back", "show");
		Assert.Contains("LevelText \"1\"", s[1]);
		Assert.True(new[] { "Lock2", "Lock3", "Lock4", "Lock5", "Lock6" }.All(l => Has(s[1], l)));
		Assert.StartsWith("1\n", s[2]);
		PlayerPrefs.SetInt("level", 3);
		s = Play(Levels, "show", "click Level", "show");
		Assert.Contains("LevelText \"3\"", s[1]);
		Assert.True(!Has(s[1], "Lock2") && !Has(s[1], "Lock3") && Has(s[1], "Lock4"));
		Assert.StartsWith("4\n", s[2]);
	}

	[Fact]
	public void DriveStartsAtTheLevelsSpawnPointWithItsTutorial()
	{
		var s = Play(Career, "show", "click DailogueCancelButton", "show");
		Assert.True(Has(s[1], "Level1") && Has(s[1], "Tutorial") && !Has(s[1], "TestTutorial"));
		Assert.Contains("Car1 at (153.73, 9.97, -239) turned (0, 180, 0)", s[1]);
		Assert.False(Has(s[2], "Tutorial"));
	}

	[Fact]
	public void TestLevelTruckAndFreePlayStartTheirOwnWay()
	{
		PlayerPrefs.SetInt("level", 6);
		var s = Play(Career, "show");
		Assert.True(Has(s[1], "Level6") && Has(s[1], "TestTutorial") && !Has(s[1], "Tutorial"));
		Assert.Contains("Car1 at (228.02, 10.17, 24.12) turned (0, 185, 0)", s[1]);
		PlayerPrefs.SetInt("car5", 1);
		s = Play(Menu, "click FreePlay", "click RightTypeButton", "click SelectButton", "show");
		Assert.DoesNotContain("\n  Level", s[1]);
		Assert.Contains("Car6 at (153.3, 10.15, -241.6)", s[1]);
		Assert.Contains("Main Camera camera on at (153.3, 15.65, -230.6)", s[1]);
	}

	[Fact]
	public void IndicatorsBlinkAndHornAndCameraToggle()
	{
		var s = Play(FreePlay, "click LeftIndicator", "show", "wait 0.5", "show", "wait 0.4", "show", "wait 5",
			"click Horn", "click CameraButton", "show", "click Horn", "click CameraButton", "show");
		Assert.Contains("LeftLamp light 0\n", s[1]);
		Assert.Contains("LeftInd color (255, 255, 255, 255)", s[1]);
		Assert.Contains("LeftLamp light 1.5", s[2]);
		Assert.Contains("LeftInd color (0.49, 1, 0, 1)", s[2]);
		Assert.Contains("LeftLamp light 0\n", s[3]);
		Assert.Contains("HornAudio audio on", s[4]);
		Assert.Contains("Main Camera camera off", s[4]);
		Assert.Contains("Cam camera on at (153.73, 14.97, -229) turned (26.56, 180, 0)", s[4]);
		Assert.Contains("HornAudio audio off", s[5]);
		Assert.Contains("Main Camera camera on", s[5]);
		Assert.Contains("Cam camera off", s[5]);
	}

	[Fact]
	public void IndicatorsAndHazardsExcludeEachOther()
	{
		var s = Play(FreePlay, "click LeftIndicator", "click RightIndicator", "show", "click Hazards", "show", "click Hazards", "show");
		Assert.True(Has(s[1], "LeftLamp") && !Has(s[1], "LeftLamp light") && Has(s[1], "RightLamp light"));
		Assert.True(Has(s[2], "LeftLamp light") && Has(s[2], "RightLamp light"));
		Assert.True(!Has(s[3], "LeftLamp light") && !Has(s[3], "RightLamp light"));
	}

	[Fact]
	public void SeatBeltGivesXpAndDrivingUnbeltedCostsOnce()
	{
		var s = Play(Career, "click SeatBelt", "show");
		Assert.False(Has(s[1], "Belt"));
		Assert.Contains("Comment \"Seat Belt on ! \\n 250 XP\"", s[1]);
		Assert.Contains(" xp=1250", s[1]);
		s = Play(Career, "drive 20", "show", "drive 5", "drive 20", "wait 1", "show");
		Assert.Contains("Comment \"No Seat Belt! \\n -50 XP\"", s[1]);
		Assert.Contains(" xp=1200", s[1]);
		Assert.Contains(" xp=1200", s[2]);
	}

	[Fact]
	public void CareerScoresIndicatorsLinesAndCrashes()
	{
		var s = Play(Career, "click SeatBelt", "click LeftIndicator", "enter Leftcheck", "show", "enter Rightcheck", "show",
			"click Hazards", "enter Rightcheck", "show", "enter SolidLineCheck", "hit crashhh", "show");
		Assert.Contains("Comment \"Correct indicator \\n +250 XP\"", s[1]);
		Assert.Contains("XPText \"1500 XP\"", s[1]);
		Assert.Contains("Comment \"Wrong indicator \\n -50 XP\"", s[2]);
		Assert.Contains("Mistakes \"1\"", s[2]);
		Assert.Contains("Comment \"No indicator \\n -50 XP\"", s[3]);
		Assert.Contains(" xp=1400", s[3]);
		Assert.Contains("Comment \"CRASH !\"", s[4]);
		Assert.Contains("Mistakes \"4\"", s[4]);
		Assert.Contains(" xp=1350", s[4]);
		Assert.False(Has(s[4], "LevelFailDialog"));
	}

	[Fact]
	public void OverSpeedCostsOncePerTripAboveSixty()
	{
		var s = Play(Career, "click SeatBelt", "drive 70", "wait 1", "drive 80", "show", "drive 50", "drive 70", "show");
		Assert.Contains(" xp=1200", s[1]);
		Assert.Contains("Comment \"Over Speed ! -50 XP \\n Speed limit 60 KMPH\"", s[1]);
		Assert.Contains(" xp=1150", s[2]);
	}

	[Fact]
	public void PenaltiesStopOnceXpIsNotAboveZero()
	{
		PlayerPrefs.SetInt("xp", 30);
		Assert.Contains(" xp=-20", Play(Career, "drive 20", "enter SolidLineCheck", "drive 70", "show")[1]);
	}

	[Fact]
	public void FreePlayScoresNothing()
	{
		var s = Play(FreePlay, "drive 80", "enter Leftcheck", "enter SolidLineCheck", "enter WrongWay", "enter MissionComplete", "show");
		Assert.Contains(" xp=1000", s[1]);
		Assert.Contains("Mistakes \"0\"", s[1]);
		Assert.False(Has(s[1], "LevelFailDialog") || Has(s[1], "MissionCompleteDialog"));
	}

	[Fact]
	public void TimerShowsMinutesAndSecondsRoundedUp()
	{
		var s = Play(FreePlay, "show", "wait 60.2", "show");
		Assert.Contains("Time \"00:01\"", s[1]);
		Assert.Contains("Time \"01:01\"", s[2]);
	}

	[Fact]
	public void MissionCompleteRewardsAdvancesAndStops()
	{
		var s = Play(Career, "enter MissionComplete", "show", "wait 2", "show", "click NextLevel", "show");
		Assert.Contains("Interstitial ad shown", s[0]);
		Assert.True(Has(s[1], "MissionCompleteDialog"));
		Assert.Contains(" level=2\n openLevels=2\n xp=2000", s[1].Split("prefs:")[1].Replace(" car=0\n", "").Replace(" mode=1\n", ""));
		Assert.Contains("Time \"00:01\"", s[2]);
		Assert.StartsWith("3\n", s[3]);
		Assert.Contains("LevelText \"2\"", s[3]);
	}

	[Fact]
	public void ProgressOnlyWhenTheHighestOpenMissionIsDoneAndUpToSeven()
	{
		PlayerPrefs.SetInt("level", 2);
		PlayerPrefs.SetInt("openLevels", 3);
		var s = Play(Career, "enter MissionComplete", "show");
		Assert.Contains(" level=2\n", s[1]);
		Assert.Contains(" openLevels=3\n", s[1]);
		PlayerPrefs.SetInt("level", 7);
		PlayerPrefs.SetInt("openLevels", 1);
		s = Play(Career, "enter MissionComplete", "show");
		Assert.Contains(" level=7\n", s[1]);
		Assert.Contains(" openLevels=1\n", s[1]);
	}

	[Fact]
	public void WrongWayFailsAndRestartRunsAgain()
	{
		var s = Play(Career, "enter WrongWay", "show", "wait 1", "show", "click Restart", "wait 1", "show", "enter WrongWay", "click MainMenu", "show");
		Assert.True(Has(s[1], "LevelFailDialog"));
		Assert.Contains("Comment \"Wrong Way !\"", s[1]);
		Assert.Contains("Time \"00:01\"", s[2]);
		Assert.StartsWith("4\n", s[3]);
		Assert.False(Has(s[3], "LevelFailDialog"));
		Assert.Contains("Time \"00:02\"", s[3]);
		Assert.StartsWith("1\n", s[4]);
	}

	[Fact]
	public void ThreeMistakesFailTheTestLevel()
	{
		PlayerPrefs.SetInt("level", 6);
		var s = Play(Career, Times(2, "hit crashhh"), "show", "hit crashhh", "show");
		Assert.False(Has(s[1], "LevelFailDialog"));
		Assert.True(Has(s[2], "LevelFailDialog"));
	}

	[Fact]
	public void PauseStopsTimeAndTheCarUntilResume()
	{
		var s = Play(Career, "click SeatBelt", "click Pause", "drive 80", "wait 2", "show", "click Resume", "wait 1", "show");
		Assert.True(Has(s[1], "PauseDialog"));
		Assert.Contains("Time \"00:01\"", s[1]);
		Assert.Contains(" xp=1250", s[1]);
		Assert.False(Has(s[2], "PauseDialog"));
		Assert.Contains("Time \"00:02\"", s[2]);
		Assert.Contains(" xp=1200", s[2]);
	}

	[Fact]
	public void OnlyAPaidTestPurchaseIsFinished()
	{
		var s = Play(Menu, "buy android.test.purchased", "buy gems");
		Assert.Contains("Purchase not paid: android.test.purchased", s[0]);
		Assert.Contains("Purchase refused: gems", s[0]);
		Assert.Null(InAppPurchaseResult.finished);
		InAppPurchaseResult.paid = true;
		try
		{
			Assert.Contains("Purchase Succeeded! Credit user here.", Play(Menu, "buy android.test.purchased")[0]);
			Assert.Equal("android.test.purchased", InAppPurchaseResult.finished);
		}
		finally
		{
			InAppPurchaseResult.paid = false;
			InAppPurchaseResult.finished = null;
		}
	}
}
