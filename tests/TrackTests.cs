using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The track: segments laid ahead of the runner, turns and T intersections, the tutorial's map.
public class TrackTests
{
	static Commands NewGame()
	{
		return new Commands(Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid()));
	}

	static string Map(string screen)
	{
		return Regex.Match(screen, @"map: (.*)").Groups[1].Value.TrimEnd();
	}

	static GameObject Under(Commands game)
	{
		return game.scene.segmentDetector.GetComponent<SegmentDetectorScript>().ReturnCloserSegmentGameObject();
	}

	// Plays as a player who turns where the track turns (at a T intersection to the given side),
	// and jumps or slides a few units before an obstacle. Gives the segments run over and the
	// tutorial panels shown, each once in a row, with "trip" where the runner tripped.
	internal static (List<string> segments, List<string> panels) Play(Commands game, float seconds, string tSide)
	{
		var segments = new List<string>();
		var panels = new List<string>();
		GameObject last = null;
		bool moved = false;
		for (int i = 0; i < seconds * 10; i++)
		{
			string screen = game.Run("wait 0.1");
			var shown = Regex.Match(screen, "screens: (.*)").Groups[1].Value.Split(", ").Where(p => p.StartsWith("Swipe") || p.StartsWith("Tap") || p.StartsWith("Tilt") || p.StartsWith("Fill") || p.EndsWith("DonePanel") || p.StartsWith("Congratulations"));
			foreach (string panel in screen.Contains("(trip)") ? shown.Append("trip") : shown)
				if (panels.Count == 0 || panels[panels.Count - 1] != panel)
					panels.Add(panel);
			GameObject segment = Under(game);
			if (segment != last)
			{
				last = segment;
				moved = false;
				segments.Add(segment.name.Replace("(Clone)", ""));
			}
			string name = segment.name;
			float ahead = (segment.transform.position - game.scene.playerController.transform.position).magnitude;
			if (moved)
				continue;
			moved = true;
			if (name.Contains("turn right") || name.Contains("T intersection") && tSide == "right")
				game.Run("swipe right");
			else if (name.Contains("turn left") || name.Contains("T intersection") && tSide == "left")
				game.Run("swipe left");
			else if (name.Contains("jump only") && ahead < 5)
				game.Run("swipe up");
			else if (name.Contains("slide only") && ahead < 5)
				game.Run("swipe down");
			else
				moved = false;
		}
		return (segments, panels);
	}

	[Fact]
	public void TheMenuShowsStraightForestMap()
	{
		Assert.Matches(@"^forest\d > forest\d > forest\d, coins 0$", Map(NewGame().Run("show")));
	}

	[Fact]
	public void TheFirstRunPlaysTheTutorialsMapThenTheNextRunIsRandom()
	{
		Commands game = NewGame();
		game.Run("click Play");
		game.Run("wait 2");
		// A restart starts the tutorial again: only the new start's tilt lesson lays coins.
		game.Run("click PauseButton");
		game.Run("click Restart");
		game.Run("click Yes");
		game.Run("wait 2");
		var (segments, panels) = Play(game, 66, "right");

		string[] kinds = segments.Select(s => Regex.Replace(s, @"^(forest|swamp|cave|town) ?", "")).ToArray();
		Assert.Equal(new[] { "turn right", "T intersection", "turn left", "1", "2", "jump only", "jump only",
			"jump only", "3", "4", "slide only", "slide only", "slide only", "1", "2", "3", "4", "left side damaged long start",
			"left side damaged long end", "right side damaged long start", "right side damaged long end", "1", "2", "3", "4", "1" },
			kinds.Skip(3).Take(26));
		Assert.Equal(new[] { "SwipeToTurnPanel", "SwipeRightPanel", "SwipeLeftPanel", "WellDonePanel", "SwipeToJumpPanel",
			"SwipeUpPanel", "WellDonePanel", "SwipeToSlidePanel", "SwipeDownPanel", "WellDonePanel", "TapToThrowJarPanel",
			"WellDonePanel", "TiltPanel", "WellDonePanel", "FillUpTheMeterPanel", "CongratulationsPanel" }, panels);
		foreach (string level in GameScene.levels)
			Assert.Contains(segments, s => s.StartsWith(level));
		string screen = game.Run("show");
		// Five in the middle lane of each of the four damaged segments.
		Assert.Matches(@"Moonshines: 20\b", screen);
		// Segments left behind went back to their pools.
		Assert.InRange(Engine.SceneObjects.Count(o => o.activeInHierarchy && o.tag == "Segment"), 6, 15);

		game.Run("click PauseButton");
		game.Run("click Menu");
		game.Run("click Yes");
		game.Run("click Play");
		string random = game.Run("wait 6");
		Assert.DoesNotContain("turn right > forest T intersection", Map(random));
		Assert.DoesNotContain("Swipe", random);
		Assert.Matches(@"coins [1-9]", Map(random));
		// No tilt lesson lays coins here: a damaged segment holds no more than a chain's five.
		Play(game, 3, "right");
		GameObject damaged = Engine.SceneObjects.First(o => o.activeInHierarchy && o.name.Contains("damaged long"));
		Assert.InRange(Engine.SceneObjects.Count(o => o.activeInHierarchy && o.tag.StartsWith("Moonshine") && Vector3.Distance(o.transform.position, damaged.transform.position) < 20), 0, 5);
	}

	[Fact]
	public void TurningLeftAtATIntersectionGoesOnOnTheLeft()
	{
		Commands game = NewGame();
		game.Run("click Play");
		game.Run("wait 2");
		Play(game, 12, "left");
		Assert.StartsWith("forest turn left > forest1", Map(game.Run("show")));
		Vector3 runner = game.scene.playerFather.transform.position;
		Assert.True(runner.z > 150, runner.ToString());
		// The right branch is gone; the left one turns left again towards -x.
		Assert.DoesNotContain(Engine.SceneObjects, o => o.activeInHierarchy && o.tag == "Segment" && o.transform.position.z < 100 && o.transform.position.x > 20);
		Play(game, 3, "left");
		Assert.True(game.scene.playerFather.transform.position.x < 20);
	}
}
