/*
 * Plays the game's start through a Commands object over a temp folder, sending typed clicks, waits
 * and key presses and asserting on the screen text each command returns. Each game gets a folder
 * named with a new Guid, so games do not share saves. The first test reuses one folder on purpose,
 * so a setting changed in one game is read back by the next. Running passes the Play click and the
 * cinematic so tests begin on the running HUD. Score reads the score label so tests can compare it
 * across waits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The start: the scene, the frame loop and the screen-changing buttons, played through typed commands.
public class StartTests
{
	static Commands NewGame(string folder = null)
	{
		// A null folder gets a fresh path, so the game starts with no save file; passing one
		// folder twice makes both games share a save.
		return new Commands(folder ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid()));
	}

	static int Score(string screen)
	{
		// A screen without the score label makes int.Parse throw rather than return a number.
		return int.Parse(Regex.Match(screen, @"labels: Score: (\d+)").Groups[1].Value);
	}

	static Commands Running()
	{
		Commands game = NewGame();
		game.Run("click Play");
		// Three seconds cover the cinematic: the Play test still sees it at one second and sees
		// the HUD at three.
		game.Run("wait 3");
		return game;
	}

	[Fact]
	public void StartsOnTheMainMenuWithTheSavedCharacter()
	{
		string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
		// The first game creates the save in the folder; its manager then sets the default
		// character, which the second game in the same folder reads back.
		NewGame(folder);
		GameObject.FindWithTag(Tags.persistentPlayerDataManager).GetComponent<PersistentPlayerDataManager>().SetDefaultCharacter(2);

		// The start's print shows the native rater being started.
		Commands game = NewGame(folder);
		Assert.Contains("[android] com.sbstrm.appirater.Appirater.appLaunched", game.Screen());
		string screen = game.Run("show");
		// Carriage returns are dropped before the multi-line comparison, so the check holds for
		// either line ending.
		Assert.StartsWith("screens: MainMenu\nbuttons: Play, Objectives, Stats, Upgrades, MoreCoins, Options\n", screen.Replace("\r", ""));
		Assert.EndsWith("world: Granny (main screen), music MainMenuMusic at 0.25, sounds at 0.5", screen);

		// A save of an earlier version, without the later keys: those keep their defaults.
		using (FileStream file = File.Create(Path.Combine(folder, "playerInfo.dat")))
			new BinaryFormatter().Serialize(file, new Dictionary<ParameterType, object> { { ParameterType.DefaultCharacter, 0 } });
		// This older save stores key 0, which shows Father, where key 2 showed Granny above.
		Assert.EndsWith("world: Father (main screen), music MainMenuMusic at 0.25, sounds at 0.5", NewGame(folder).Run("show"));
	}

	[Fact]
	public void PlayShowsTheCinematicThenTheRunningHud()
	{
		Commands game = NewGame();
		Assert.Contains("screens: -", game.Run("click Play"));
		Assert.Contains("(cinematic)", game.Run("wait 1"));
		string screen = game.Run("wait 2");
		Assert.Contains("screens: ScorePanel, MoonshineBar\nbuttons: PauseButton", screen.Replace("\r", ""));
		Assert.Contains("music RunningMusic", screen);
		string later = game.Run("wait 1");
		// While running, the score grows with time, so one more second must raise it.
		Assert.True(Score(later) > Score(screen));
		// Play swipes at turns and obstacles, which keeps the runner going for 14.5 seconds and
		// past the first 250 m banner.
		TrackTests.Play(game, 14.5f, "right");
		Assert.Contains("DistancePanel: 250m", game.Run("show"));
		// The next run's banners start again at 250 m.
		game.Run("click PauseButton");
		game.Run("click Restart");
		game.Run("click Yes");
		// No separate wait follows the restart, so this longer play also spans the lead-in before
		// running resumes.
		TrackTests.Play(game, 18.5f, "right");
		Assert.Contains("DistancePanel: 250m", game.Run("show"));
	}

	[Fact]
	public void PauseAndEscapeStopTheRunAndResumeCountsDown()
	{
		Commands game = Running();
		string paused = game.Run("click PauseButton");
		Assert.Contains("screens: PauseMenu\nbuttons: Resume, Restart, Menu", paused.Replace("\r", ""));
		// Resume does not go straight back to the HUD: a three-second countdown runs first.
		Assert.Contains("screens: CountDown", game.Run("click Resume"));
		Assert.Contains("CountDown: 3", game.Run("show"));
		string running = game.Run("wait 3");
		Assert.Contains("ScorePanel", running);
		Assert.True(Score(game.Run("wait 1")) > Score(running));
		// Escape pauses a running game, and while paused it resumes into the countdown just as
		// Resume does.
		Assert.Contains("screens: PauseMenu", game.Run("key escape"));
		Assert.Contains("screens: CountDown", game.Run("key escape"));
	}

	[Fact]
	public void RestartAndMenuAskFirstAndNoGoesBack()
	{
		Commands game = Running();
		game.Run("click PauseButton");
		// Restart and Menu each ask for confirmation first, and No returns to the pause menu
		// rather than to the run.
		Assert.Contains("screens: RestartSureMenu\nbuttons: Yes, No", game.Run("click Restart").Replace("\r", ""));
		Assert.Contains("screens: PauseMenu", game.Run("click No"));
		Assert.Contains("screens: MenuSureMenu\nbuttons: Yes, No", game.Run("click Menu").Replace("\r", ""));
		Assert.Contains("screens: PauseMenu", game.Run("click No"));
		game.Run("click Restart");
		Assert.Contains("screens: -", game.Run("click Yes"));
		Assert.Contains("ScorePanel", game.Run("wait 3"));
		game.Run("click PauseButton");
		game.Run("click Menu");
		Assert.Contains("screens: MainMenu", game.Run("click Yes"));
	}

	[Fact]
	public void MenuScreensOpenAndBackReturns()
	{
		Commands game = NewGame();
		// Each menu button opens its own screen, and Back returns to MainMenu; the labels checked
		// here are a fresh save's defaults.
		Assert.Contains("labels: HighestScore: 0 | LongestRun: 0", game.Run("click Stats"));
		Assert.Contains("screens: MainMenu", game.Run("click Back"));
		Assert.Contains("labels: SliderMusic: 0.25 | SliderSound: 0.5", game.Run("click Options"));
		Assert.Contains("screens: MainMenu", game.Run("click Back"));
		Assert.Contains("labels: NextObjective1: Run 500 m", game.Run("click Objectives"));
		Assert.Contains("screens: MainMenu", game.Run("click Back"));
		Assert.Contains("labels: Cash: 0 | MagnetText:", game.Run("click Upgrades"));
		Assert.Contains("screens: MainMenu", game.Run("click Back"));
		Assert.Contains("screens: MoreCoinsMenu", game.Run("click MoreCoins"));
		Assert.Contains("screens: MainMenu", game.Run("click Back"));
	}
}
