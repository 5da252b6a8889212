/*
 * Plays runs through Commands and checks the screen text, the objects in Engine.SceneObjects, the
 * GameController's speed, distance, score and multiplier, and the saved player data. Play prepares
 * a save folder with the tutorial off and any setup applied, relaunches on it and starts a run.
 * Put and Obstacle then place a prefab or a blocking box a set distance ahead along the runner's
 * facing, so each test decides what the runner meets. The Run helper moves time in 0.1 s steps and
 * swipes through each turn, while a plain wait takes no turns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The runner: pickups, jumps, slides, turns, throws, power-ups, mistakes and the end of a run,
// played through typed commands. Coins, pickups and obstacles are laid ahead of the runner as
// the generators would.
public class RunnerTests
{
	/// <summary>
	/// Looked up by tag in the world of the latest Commands, so after a relaunch it finds the new
	/// game's data.
	/// </summary>
	static PersistentPlayerDataManager Data()
	{
		return GameObject.FindWithTag(Tags.persistentPlayerDataManager).GetComponent<PersistentPlayerDataManager>();
	}

	// A run without the tutorial, from saved data set by setup.
	static Commands Play(Action<PersistentPlayerDataManager> setup = null)
	{
		string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
		// The first launch creates the saved data for setup to change, and SaveData writes it
		// before the second launch reads it back.
		new Commands(folder);
		Data().setIsTutorial(false);
		setup?.Invoke(Data());
		Data().SaveData();
		Commands game = new Commands(folder);
		game.Run("click Play");
		game.Run("wait 2.2");
		return game;
	}

	static GameObject Put(Commands game, GameObject prefab, float ahead, float side = 0)
	{
		Transform runner = game.scene.playerFather.transform;
		// The copy goes ahead along the runner's facing, to its right by side (negative for left)
		// and 1 up, and faces the runner's way; ahead 30 and side 3 put a coin 30 m forward and 3
		// m right.
		return (GameObject)UnityEngine.Object.Instantiate(prefab, runner.position + runner.forward * ahead + runner.right * side + Vector3.up, runner.rotation);
	}

	static void Obstacle(Commands game, string name, float ahead)
	{
		GameObject obstacle = new GameObject(name);
		// Turned to the runner's rotation, the box lies across its path, 9 wide, 3 high and 0.5
		// deep, 1 up from the runner's position.
		obstacle.tag = "4";
		obstacle.AddComponent<BoxCollider>().size = new Vector3(9, 3, 0.5f);
		Transform runner = game.scene.playerFather.transform;
		obstacle.transform.position = runner.position + runner.forward * ahead + Vector3.up;
		obstacle.transform.rotation = runner.rotation;
	}

	static GameController Controller(Commands game)
	{
		return game.scene.gameControllerObject.GetComponent<GameController>();
	}

	static string Label(string screen, string name)
	{
		// Takes the text after "name: " up to the next bar or line end, trimmed; a missing label
		// gives an empty string.
		return Regex.Match(screen, name + @": ([^|\n]*)").Groups[1].Value.Trim();
	}

	// The runner line: how far ahead the centre of its segment is, the segment, the agent's distance.
	static Match Runner(string screen)
	{
		return Regex.Match(screen, @"runner: (-?\d+) m to the centre of (.+?), x .*, agent (\d+) m behind");
	}

	static int Ahead(string screen)
	{
		// int.Parse throws a FormatException when the runner line is missing, as the failed match
		// gives an empty group.
		return int.Parse(Runner(screen).Groups[1].Value);
	}

	static int AgentBehind(string screen)
	{
		return int.Parse(Runner(screen).Groups[3].Value);
	}

	// Waits, swiping the way each turn goes as it comes near.
	static string Run(Commands game, float seconds)
	{
		string screen = game.Run("show");
		// seconds * 10 steps of 0.1 s, so Run(game, 3) sends 30 commands; a step that swipes sends
		// the swipe in place of its wait.
		for (int i = 0; i < seconds * 10; i++)
		{
			string segment = Runner(screen).Groups[2].Value;
			// A turn or T intersection is swiped only while its centre is between 0 and 15 m
			// ahead, judged on the previous step's screen; left when the segment's name says left,
			// otherwise right.
			bool turn = (segment.Contains(" turn ") || segment.Contains(" T intersection")) && Ahead(screen) > 0 && Ahead(screen) < 15;
			screen = game.Run(turn ? (segment.Contains("left") ? "swipe left" : "swipe right") : "wait 0.1");
		}
		return screen;
	}

	[Fact]
	public void CoinsCountByColourAndEachHundredInTheJarGivesAMegaMoonshine()
	{
		Commands game = Play();
		Put(game, game.scene.moonshine, 5);
		Put(game, game.scene.moonshineBlue, 7);
		Put(game, game.scene.moonshineRed, 9);
		// The three coins of three colours add up to 6.
		Assert.Equal("6", Label(game.Run("wait 1"), "Moonshines"));

		for (int i = 0; i < 32; i++)
			Put(game, game.scene.moonshineRed, 5 + 1.5f * i);
		string screen = game.Run("wait 3.5");
		// The count reaches 127 and the jar fills once, which shows the jar-full bonus.
		Assert.Equal("127", Label(screen, "Moonshines"));
		Assert.Contains("JarFullBonus", screen);
		Assert.Contains("MoonshineJar: jar 1", screen);
		// The bonus banner flies off and hides.
		screen = Run(game, 7);
		Assert.Contains("MoonshineBar", screen);
		Assert.DoesNotContain("JarFullBonus", screen);
	}

	[Fact]
	public void ATapThrowsAJarThatBurstsOnWhatItHitsAndADragJumpsOnce()
	{
		Commands game = Play();
		// The block 40 m ahead gives the thrown jar something to hit.
		Obstacle(game, "Block", 40);
		Assert.Contains("Father (throw)", game.Run("tap"));
		Assert.Contains(Engine.SceneObjects, o => o.name == "ThrowJar(Clone)");
		game.Run("wait 0.5");
		Assert.Contains(Engine.SceneObjects, o => o.name == "JarExplosion(Clone)");
		// The throw's clip ends into the running one queued after it.
		Assert.Contains("Father (idle)", game.Run("wait 0.5"));

		// A finger that goes on moving up after its swipe, for longer than a jump lasts, jumps once.
		Input.SetTouches(new Touch { position = new Vector2(400, 240), phase = TouchPhase.Began });
		// Each Engine.Step is one frame: the touch begins at y 240, then moves up from 280 to 339
		// over 60 frames, one pixel a frame.
		Engine.Step();
		for (int i = 0; i < 60; i++)
		{
			Input.SetTouches(new Touch { position = new Vector2(400, 280 + i), phase = TouchPhase.Moved });
			Engine.Step();
		}
		// SetTouches with no arguments lifts the finger.
		Input.SetTouches();
		Assert.Contains("Father (idle)", game.Run("show"));
	}

	[Fact]
	public void MagnetShieldAndSpeedBoostLastTheirTime()
	{
		Commands game = Play();
		// Three special pickups at 4, 5 and 6 m, then a coin 30 m ahead and 3 m off to the right,
		// out of the runner's line, for the magnet to pull in.
		Put(game, game.scene.specialObjects[0], 4);
		Put(game, game.scene.specialObjects[1], 5);
		Put(game, game.scene.specialObjects[2], 6);
		Put(game, game.scene.moonshine, 30, 3);
		Assert.Contains("magnet and shield and speed boost on", game.Run("wait 0.5"));
		// While boosted the scene moves at exactly the boost speed; afterwards it falls back to 16
		// to 17.
		Assert.Equal(Config.SPEEDBOST_VELOCITY, Controller(game).sceneVelocity, 0);
		Assert.NotNull(GameObject.Find("MagnetBox"));
		Assert.Equal("1", Label(game.Run("wait 1"), "Moonshines"));
		Run(game, 3);
		Assert.InRange(Controller(game).sceneVelocity, 16, 17);

		// The boost's grace is over; the shield still holds until its 15 s run out.
		Run(game, 7);
		// About 12.5 s after the pickups (0.5 + 1 + 3 + 7 + 1), the shield takes this block and
		// the runner stays idle.
		Obstacle(game, "Block", 5);
		Assert.Contains("Father (idle)", Run(game, 1));
		Assert.NotNull(GameObject.Find("MagnetBox"));
		Run(game, 5);
		// By about 17.5 s the magnet box is gone, and the next block trips the runner.
		Assert.Null(GameObject.Find("MagnetBox"));
		Obstacle(game, "Block", 5);
		Assert.Contains("Father (trip)", game.Run("wait 0.5"));
	}

	// The generators lay a pickup set (one on each segment of a call) about every 300 m, and the
	// map line names each with its lane. The sprint keeps the runner unhurt for 1000 m.
	[Fact]
	public void ARunLaysAPickupSetAboutEvery300Metres()
	{
		Commands game = Play(data => data.SetSprint1000(1));
		// The icon is tapped at once so that the sprint covers the whole 1000 m.
		game.Run("click Sprint1000Icon");
		var pickups = new HashSet<GameObject>();
		bool named = false;
		while (Controller(game).distance < 1000)
		{
			// Each 1 s of running checks the map line for a named pickup, and the set keeps each
			// active Magnet, Shield or SpeedBoost object once however many seconds it stays in
			// view.
			named |= Regex.IsMatch(Run(game, 1), @"map: .*\((magnet|shield|speed boost) (left|middle|right)\)");
			pickups.UnionWith(Engine.SceneObjects.Where(o => o.activeInHierarchy && (o.tag == "Magnet" || o.tag == "Shield" || o.tag == "SpeedBoost")));
		}
		Assert.InRange(pickups.Count, 4, 8);
		Assert.True(named);
	}

	[Fact]
	public void TheAgentClosesInAfterATripAndATripInMistakeModeEndsTheRunThroughTheAd()
	{
		Commands game = Play();
		Put(game, game.scene.moonshine, 5);
		// Before any mistake the agent follows 10 to 12 m behind, and a trip brings it to 4 to 6.
		Assert.InRange(AgentBehind(game.Run("wait 1.5")), 10, 12);
		Obstacle(game, "Block", 5);
		Assert.Contains("Father (trip)", game.Run("wait 0.5"));
		string screen = game.Run("wait 1");
		Assert.InRange(AgentBehind(screen), 4, 6);

		Obstacle(game, "Block", 5);
		screen = game.Run("wait 1");
		// A second obstacle while the agent is close ends in a crash with the agent caught up.
		Assert.Contains("Father (crash)", screen);
		Assert.InRange(AgentBehind(screen), 0, 1);
		screen = game.Run("wait 1");
		Assert.Contains("screens: EndGameMenu", screen);
		// The single coin is the run's whole take and is added to the saved cash.
		Assert.Equal("1", Label(screen, "Moonshines"));
		Assert.Equal(1, Data().GetMoonShineCash());
		Assert.InRange(Data().GetLongestRun(), 40, 80);
		game.Run("click Upgrades");
		game.Run("click Back");
		// After the menus the total distance equals the longest run, as this was the only run.
		Assert.Equal(Data().GetLongestRun(), Data().GetTotalDistance());

		// A lower score leaves the best as it was.
		int best = Data().GetHighestScore();
		game.Run("click PlayAgain");
		game.Run("wait 2.2");
		Obstacle(game, "Wall", 5);
		// The wall ends the second run early with a lower score, so Best still shows the earlier
		// one.
		Assert.Contains("Best: " + best, game.Run("wait 3"));
		Assert.True(Controller(game).scoreValue < best);
	}

	[Fact]
	public void AnExtraLifeContinuesTheRunOnTheNextSegment()
	{
		Commands game = Play(data => data.SetExtraLife(1));
		Obstacle(game, "Wall", 5);
		// A pause or Back after the crash or in the countdown is refused: it would resume the run again.
		game.Run("wait 0.5");
		game.Run("key escape");
		Assert.Contains("CountDown", game.Run("wait 1.5"));
		// The extra life is spent for the countdown.
		Assert.Equal(0, Data().GetExtraLife());
		Vector3 behind = game.scene.playerController.transform.position - GameObject.FindWithTag(Tags.fatherCamera).transform.position;
		// Only x and z count: the camera sits 13 to 15 m behind the player controller on the
		// ground plane.
		Assert.InRange(new Vector2(behind.x, behind.z).magnitude, 13, 15);
		game.Run("click PauseButton");
		game.Run("key escape");
		// Pause and escape are refused in the countdown, so 2.9 s later the run goes on with only
		// the score panel.
		string screen = game.Run("wait 2.9");
		Assert.Contains("screens: ScorePanel", screen);
		Assert.Contains("Father (idle)", screen);
		Assert.InRange(Controller(game).sceneVelocity, 16, 17);
		// The run resumes 40 to 48 m along z, on the next segment rather than at the wall.
		Assert.InRange(game.scene.playerFather.transform.position.z, 40, 48);
		// The continued run counts as the same game, so total games is 1.
		Assert.Equal(1, Data().GetTotalGames());
	}

	[Fact]
	public void ASprintRunsFastAndUnhurtFor500Metres()
	{
		Commands game = Play(data => data.SetSprint500(1));
		// Tapping the icon starts the 500 m sprint and shows it active.
		Assert.Contains("SprintIcon: sprint500_active", game.Run("click SprintIcon"));
		Obstacle(game, "Block", 10);
		// The block 10 m ahead does not stop the sprinting runner.
		Assert.Contains("Father (idle), sprint on", game.Run("wait 1"));
		Assert.Equal(Config.SPEEDBOST_VELOCITY, Controller(game).sceneVelocity, 0);
		Run(game, 12.5f);
		// After 1 s plus 12.5 s the sprint has ended between 500 and 540 m, speed is back to 16 to
		// 17, and the one sprint owned is used up.
		Assert.InRange(Controller(game).distance, 500, 540);
		Assert.InRange(Controller(game).sceneVelocity, 16, 17);
		Assert.Equal(0, Data().GetSprint500());
	}

	[Fact]
	public void ARunPast500MetresAchievesObjective1AndRaisesTheMultiplier()
	{
		Commands game = Play();
		Put(game, game.scene.moonshine, 3);
		for (int i = 0; i < 3; i++)
		{
			// A fresh shield before each 12 s stretch, 36 s in all, carries the runner past 500 m.
			Put(game, game.scene.specialObjects[1], 3);
			Run(game, 12);
		}
		Obstacle(game, "Wall", 5);
		string screen = game.Run("wait 3");
		Assert.Contains("screens: ObjectivesEndGameMenu", screen);
		// The objective screen first shows the old 1X, then 2 s later the raised 2X.
		Assert.Contains("Objective1: Run 500 m | Multiplier: 1X", screen);
		Assert.Contains("Multiplier: 2X", game.Run("wait 2"));
		Assert.Contains("screens: EndGameMenu", game.Run("click Next"));
		game.Run("click PlayAgain");
		// The next run plays at multiplier 2.
		Assert.Equal(2, Controller(game).multiplier);
	}

	[Fact]
	public void Objective5IsAScoreOver500WithoutACoin()
	{
		// Nine added multipliers push the score past 500 within 3 s.
		Commands game = Play(data => data.AddNMultipliers(9));
		// This coin keeps the first run from meeting objective 5.
		Put(game, game.scene.moonshine, 3);
		game.Run("wait 3");
		Assert.True(Controller(game).scoreValue > 500);
		Obstacle(game, "Wall", 5);
		Assert.Contains("screens: EndGameMenu", game.Run("wait 3"));
		Assert.False(Data().GetObjective(ParameterType.Objective5));

		game.Run("click PlayAgain");
		game.Run("wait 2.2");
		// The second run takes no coin, so its score over 500 meets objective 5.
		Run(game, 3);
		Assert.True(Controller(game).scoreValue > 500);
		Obstacle(game, "Wall", 5);
		game.Run("wait 3");
		Assert.True(Data().GetObjective(ParameterType.Objective5));
	}
}
