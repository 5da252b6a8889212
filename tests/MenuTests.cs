/*
 * Drives the menus through a Commands object, which takes typed commands such as click, wait,
 * slide and key and returns a text dump of the screens, buttons, labels and world that the
 * assertions search. Each test gets its own temporary save folder, and building a second Commands
 * on the same folder acts as a relaunch that reads back what the first one saved. Data finds the
 * saved-data component by tag in the world of the latest Commands, so it is called only after that
 * Commands exists. Carriage returns are stripped before matching a trailing newline, so a check
 * such as "screens: MainMenu\n" means no other screen follows.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The menus: rating popup, options, upgrades, characters, utilities and objectives, played through typed commands.
public class MenuTests
{
	/// <summary>
	/// A GUID in the name keeps every test's saves apart; the folder itself is not created here.
	/// </summary>
	static string NewFolder()
	{
		return Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
	}

	// A fresh player holding so many moonshines, as runs would have left them.
	static Commands WithMoonshines(int moonshines, string folder = null)
	{
		// The game is built first so that the tag lookup in Data finds this game's data manager.
		Commands game = new Commands(folder ?? NewFolder());
		Data().AddMoonShineCash(moonshines);
		return game;
	}

	static PersistentPlayerDataManager Data()
	{
		return GameObject.FindWithTag(Tags.persistentPlayerDataManager).GetComponent<PersistentPlayerDataManager>();
	}

	[Fact]
	public void RatingPopupShowsOnTheThirdLaunchAndGoesForGood()
	{
		// Three separate save folders, one for each answer to the popup: rate, decline and remind
		// later.
		string rated = NewFolder(), declined = NewFolder(), later = NewFolder();
		foreach (string folder in new[] { rated, declined, later })
		{
			// Each folder is launched twice here, once with a show that still finds only the main
			// menu and once bare, so the next Commands on it is the third launch.
			Assert.Contains("screens: MainMenu\n", new Commands(folder).Run("show").Replace("\r", ""));
			new Commands(folder);
		}
		Commands game = new Commands(rated);
		string popup = game.Run("show");
		Assert.Contains("screens: MainMenu, AppRaterPopup", popup);
		Assert.Contains("Title: Enjoying the game? | Message: If you like it", popup);
		// Rate it opens the store page.
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game", game.Run("click RateIt"));

		game = new Commands(declined);
		// No thanks hides the popup and leaves only the main menu.
		Assert.Contains("screens: MainMenu\n", game.Run("click NoThanks").Replace("\r", ""));
		new Commands(later).Run("click RemindMeLater");
		// A launch past the hours between prompts (the saved time of the last prompt, its first
		// 8 bytes, put 25 hours back) asks again only after Remind me later.
		foreach (string folder in new[] { rated, declined, later })
		{
			byte[] file = File.ReadAllBytes(Path.Combine(folder, "appRaterConfig.dat"));
			BitConverter.GetBytes(DateTime.Now.AddHours(-25).ToBinary()).CopyTo(file, 0);
			File.WriteAllBytes(Path.Combine(folder, "appRaterConfig.dat"), file);
			Assert.Equal(folder == later, new Commands(folder).Run("show").Contains("AppRaterPopup"));
		}
	}

	[Fact]
	public void TutorialSwitchedOffIsSkippedOnTheNextRun()
	{
		string folder = NewFolder();
		Commands game = new Commands(folder);
		// The tutorial appears three seconds into the first run; pause, Menu and Yes then leave
		// the run for the main menu.
		game.Run("click Play");
		game.Run("wait 3");
		Assert.NotNull(GameObject.Find("Tutorial"));
		game.Run("click PauseButton");
		game.Run("click Menu");
		game.Run("click Yes");

		// The filled thumb picture marks the selected side of the ON/OFF pair, so the second
		// assert checks that OFF took the selection.
		Assert.Contains("ON: slider thumb | OFF: slider thumb empty", game.Run("click Options"));
		Assert.Contains("ON: slider thumb empty | OFF: slider thumb", game.Run("click OFF"));
		game.Run("click Back");
		game.Run("click Play");
		// With the tutorial off, the run shows only the score panel and the moonshine bar.
		Assert.Contains("screens: ScorePanel, MoonshineBar\n", game.Run("wait 3").Replace("\r", ""));
		Assert.Null(GameObject.Find("Tutorial"));
		// A relaunch on the same folder still shows OFF selected, so the choice was saved.
		Assert.Contains("OFF: slider thumb\n", new Commands(folder).Run("click Options").Replace("\r", ""));
	}

	[Fact]
	public void ShortFundsForDoubleValueOpenTheMainMenusNotEnoughScreen()
	{
		// 100 moonshines are too few for the double value upgrade, whose not-enough screen offers
		// MoreCoins and Back.
		Commands game = WithMoonshines(100);
		game.Run("click Upgrades");
		Assert.Contains("screens: NotEnoughMoonshines\nbuttons: MoreCoins, Back", game.Run("click MoonshinesValue").Replace("\r", ""));
		Assert.Contains("screens: MoreCoinsMenu", game.Run("click MoreCoins"));
		// Visiting the More Coins menu buys nothing, so cash is still 100.
		Assert.Contains("Cash: 100", game.Run("click Upgrades"));
	}

	[Fact]
	public void PowerUpTiersRaiseTheBarUntilThePriceGoes()
	{
		// With 7500 cash the first Magnet tier costs 200 (7500 to 7300), and the label then shows
		// the next tier at 400.
		Commands game = WithMoonshines(7500);
		game.Run("click Upgrades");
		string screen = game.Run("click Magnet");
		Assert.Contains("Cash: 7300 | MagnetText: Increase duration of Magnet to 25 seconds. | MagnetCost: 400 |", screen);
		Assert.Contains("MagnetBar: bar 1/5", screen);
		// Three clicks for tiers 2 to 4, and the click after fills the bar at 5/5; the five tiers
		// together cost 7400, leaving 100.
		for (int tier = 2; tier < 5; tier++)
			game.Run("click Magnet");
		screen = game.Run("click Magnet");
		Assert.Contains("Cash: 100 | MagnetText: Magnet increased to 35 seconds and bonus! | ShieldText:", screen);
		Assert.Contains("MagnetBar: bar 5/5", screen);
		// A sixth click at the top tier charges nothing.
		Assert.Contains("Cash: 100 |", game.Run("click Magnet"));
	}

	[Fact]
	public void BoughtCharacterIsChosenAndRuns()
	{
		// 1000 cash buys the Girl exactly, leaving 0.
		Commands game = WithMoonshines(1000);
		game.Run("click Upgrades");
		Assert.Contains("Cash: 0 |", game.Run("click Girl"));
		// Switching back to the Father costs nothing.
		Assert.Contains("FatherInfo: Currently Active | GirlInfo: Inactive", game.Run("click Father"));
		string screen = game.Run("click Girl");
		// Choosing the owned Girl again charges nothing either, so cash stays 0.
		Assert.Contains("Cash: 0 |", screen);
		Assert.Contains("FatherInfo: Inactive | GirlInfo: Currently Active | GrannyInfo: Inactive | BigFootInfo: Inactive | TeenagerInfo: Inactive | GrannyCost:", screen);
		// The chosen character stands in the main screen's world and then runs in the next game.
		Assert.Contains("world: Girl (main screen)", game.Run("click Back"));
		game.Run("click Play");
		Assert.Contains("world: Girl (idle)", game.Run("wait 3"));
	}

	[Fact]
	public void UtilitiesBoughtShowOnTheNextRun()
	{
		// 6500 covers an extra life, a 500 m sprint and a 1000 m sprint: with the sprints at 1000
		// and 5000, the extra life costs 500.
		Commands game = WithMoonshines(6500);
		game.Run("click Upgrades");
		game.Run("click ExtraLife");
		game.Run("click Sprint500");
		string screen = game.Run("click Sprint1000");
		Assert.Contains("Cash: 0 |", screen);
		Assert.Contains("ExtraLifeCount: 1 | Sprint500Cost: 1000 | Sprint500Count: 1 | Sprint1000Cost: 5000 | Sprint1000Count: 1", screen);
		game.Run("click Back");
		game.Run("click Play");
		// The bought items wait on the run's screen as inactive icons until tapped.
		Assert.Contains("pictures: ExtraLifeIcon: extra life off | SprintIcon: sprint500_inactive | Sprint1000Icon: sprint1000_inactive", game.Run("wait 3"));
	}

	[Fact]
	public void UpgradeObjectiveOpensTheObjectivesAndNextReturns()
	{
		Commands game = WithMoonshines(1000);
		// Objective 1 is marked achieved directly, so only the later objectives come up on
		// screens.
		Data().SetObjective(ParameterType.Objective1);
		// Each objectives screen shows only its own check's objectives (a run's, then the upgrade's),
		// and pays their +1 though Next is pressed at once.
		Data().SetTotalMoonShinesCaught(500000);
		// The huge caught total meets objective 32 at the end of this run.
		Assert.Contains("labels: Objective32:", SocialTests.EndRun(game));
		game.Run("click Next");
		game.Run("click Menu");
		game.Run("click Upgrades");
		foreach (string powerUp in new[] { "Magnet", "Shield", "SpeedBoost", "MegaMoonshine" })
			game.Run("click " + powerUp);
		// The upgrade objective's screen comes up on the next upgrades click, MoonshinesValue
		// here, and its Next returns to the upgrades menu rather than to the end of a run.
		Assert.Contains("screens: ObjectivesEndGameMenu\nbuttons: Next\nlabels: Objective12: Upgrade every power-up once | Multiplier", game.Run("click MoonshinesValue").Replace("\r", ""));
		Assert.Contains("screens: UpgradesMenu", game.Run("click Next"));
		Assert.Contains("screens: MainMenu", game.Run("key escape"));
		string screen = game.Run("click Objectives");
		// The objectives list then shows 1, 12 and 32 achieved and names objective 2 as the next.
		Assert.Contains("labels: NextObjective2: Collect 100 moonshines in a run\npictures: ObjectiveAchieved1: achieved | ObjectiveAchieved12: achieved | ObjectiveAchieved32: achieved\n", screen.Replace("\r", ""));
		game.Run("click Back");
		Data().SetTotalDistance(1000000);
		// 3X is the base 1X plus the +1 paid by each of the two objective screens before this one.
		Assert.Matches("labels: Objective33: [^|]*\\| Multiplier: 3X", SocialTests.EndRun(game));
	}

	[Fact]
	public void SliderLevelsAreAppliedAndSaved()
	{
		string folder = NewFolder();
		Commands game = new Commands(folder);
		game.Run("click Options");
		// The music slider sets the main menu music's volume at once, while sound stays at its
		// starting 0.5.
		Assert.Contains("music MainMenuMusic at 0.7, sounds at 0.5", game.Run("slide SliderMusic 0.7"));
		Assert.Contains("SliderMusic: 0.7 | SliderSound: 0.1", game.Run("slide SliderSound 0.1"));
		// The relaunch plays with both saved levels.
		Assert.Contains("music MainMenuMusic at 0.7, sounds at 0.1", new Commands(folder).Run("show"));
	}
}
