// Stands in for the engine's frame loop and the player's hands: runs typed commands against the
// scene and prints what the screen shows. Program.cs and the tests both drive the game through it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Commands
{
	public const int FramesPerSecond = 60;
	const float Frame = 1f / FramesPerSecond;
	// A press lasts this long, so what the game does a moment after it (GameController brings the
	// character in 0.02 s after the main menu opens) is on screen.
	const float Press = 0.1f;

	public GameScene scene;
	public bool quit;
	// Lines the game printed while the last command ran (Debug.Log, plug-in calls, OpenURL), and
	// the engine's reports of scripts' exceptions.
	public readonly List<string> output = new List<string>();
	public readonly List<string> errors = new List<string>();

	// dataPath: the folder that stands in for Application.persistentDataPath (null keeps
	// GAME_DATA_PATH or the engine's default).
	public Commands(string dataPath = null)
	{
		if (dataPath != null)
			Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
		// Config builds its save paths once, on first use; a scene for another folder needs them again.
		Config.CONFIG_FILE = Application.persistentDataPath + "/playerInfo.dat";
		Config.APP_RATER_CONFIG_FILE = Application.persistentDataPath + "/appRaterConfig.dat";
		Engine.Reset();
		UnityEngine.Random.InitState(1);
		Capture(() => {
			scene = new GameScene();
			Engine.LoadScene();
			scene.Activate();
			// The character and the default track come a little after start (GameController.Awake).
			Wait(0.1f);
		});
	}

	public bool Finished { get { return quit || Engine.quitRequested; } }

	// Runs one command line and gives back the screen after it, or a short message.
	public string Run(string line)
	{
		string[] words = line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return Screen();
		string command = words[0].ToLowerInvariant();
		string argument = words.Length > 1 ? words[1].Trim() : "";
		string message = null;
		try
		{
			Capture(() => message = Do(command, argument));
		}
		catch (Exception e)
		{
			return "error: " + e.GetType().Name + ": " + e.Message;
		}
		return message ?? Screen();
	}

	string Do(string command, string argument)
	{
		float number;
		switch (command)
		{
		case "show":
			return null;
		case "quit":
			quit = true;
			return "bye";
		case "click":
			return Click(argument);
		case "slide":
			return Slide(argument);
		case "swipe":
			Vector2 direction;
			switch (argument.ToLowerInvariant())
			{
			case "up": direction = new Vector2(0, 100); break;
			case "down": direction = new Vector2(0, -100); break;
			case "left": direction = new Vector2(-100, 0); break;
			case "right": direction = new Vector2(100, 0); break;
			default: return "swipe up, down, left or right";
			}
			// TouchInput reads Began, then Moved past 35 pixels, then Ended.
			Finger(TouchPhase.Began, Vector2.zero);
			Finger(TouchPhase.Moved, direction);
			Finger(TouchPhase.Ended, direction);
			Input.SetTouches();
			Wait(Press);
			return null;
		case "tap":
			// Ended within 15 pixels of Began is a tap.
			Finger(TouchPhase.Began, Vector2.zero);
			Finger(TouchPhase.Ended, Vector2.zero);
			Input.SetTouches();
			Wait(Press);
			return null;
		case "tilt":
			if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number) || Math.Abs(number) > 1)
				return "tilt takes a number from -1 to 1";
			Input.acceleration = new Vector3(number, 0, 0);
			Wait(Frame);
			return null;
		case "key":
			if (argument.ToLowerInvariant() != "escape")
				return "key escape is the only key";
			Input.PressKey(KeyCode.Escape);
			Wait(Press);
			return null;
		case "wait":
			if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number) || number < 0 || number > 3600)
				return "wait takes seconds from 0 to 3600";
			Wait(number);
			return null;
		default:
			return "unknown command: " + command + " (click NAME, slide NAME LEVEL, swipe up|down|left|right, tap, tilt X, key escape, wait SECONDS, show, quit)";
		}
	}

	// NGUI sends OnClick to the widget under the finger: here, the active object of that name
	// that has an OnClick.
	string Click(string name)
	{
		GameObject button = Shown().FirstOrDefault(o => o.name == name && Clickable(o));
		if (button == null)
			return "no button " + name + " on the screen";
		button.SendMessage("OnClick");
		Wait(Press);
		return null;
	}

	// A drag on the slider of that name leaves it at the level (0 to 1); NGUI then calls its handlers.
	string Slide(string argument)
	{
		string[] words = argument.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		float level;
		if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out level) || level < 0 || level > 1)
			return "slide takes a slider's name and a level from 0 to 1";
		UISlider slider = Shown().Where(o => o.name == words[0]).Select(o => o.GetComponent<UISlider>()).FirstOrDefault(s => s != null);
		if (slider == null)
			return "no slider " + words[0] + " on the screen";
		slider.sliderValue = level;
		Wait(Press);
		return null;
	}

	// One frame with the finger at the centre of the screen, moved by so much.
	void Finger(TouchPhase phase, Vector2 moved)
	{
		Input.SetTouches(new Touch { position = new Vector2(400, 240) + moved, phase = phase });
		Engine.Step(Frame);
	}

	public void Wait(float seconds)
	{
		int frames = (int)Math.Round(seconds * FramesPerSecond);
		for (int i = 0; i < frames && !Finished; i++)
			Engine.Step(Frame);
	}

	// What the screen shows: the open menus and panels, the buttons on them, the texts of the
	// labels, slider levels and pictures, then the runner, the music, any address opened and the
	// plug-ins' answers.
	public string Screen()
	{
		List<GameObject> shown = Shown().ToList();
		var lines = new List<string>();
		lines.Add("screens: " + List(scene.screens.Where(s => s.activeInHierarchy).Select(Name)));
		lines.Add("buttons: " + List(shown.Where(Clickable).Select(Name)));
		var texts = new List<string>();
		foreach (GameObject o in shown)
		{
			UILabel label = o.GetComponent<UILabel>();
			if (label != null && !string.IsNullOrWhiteSpace(label.text))
				texts.Add(Name(o) + ": " + string.Join(" ", label.text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)));
			UISlider slider = o.GetComponent<UISlider>();
			if (slider != null)
				texts.Add(Name(o) + ": " + Level(slider.sliderValue));
		}
		if (texts.Count > 0)
			lines.Add("labels: " + string.Join(" | ", texts));
		var pictures = shown.Select(o => o.GetComponent<UITexture>()).Where(t => t != null && t.mainTexture != null)
			.Select(t => Name(t.gameObject) + ": " + t.mainTexture.name).ToList();
		if (pictures.Count > 0)
			lines.Add("pictures: " + string.Join(" | ", pictures));

		// How far the centre of the runner's segment is (where it turns), its sideways place and the
		// agent's distance, so a player can time swipes.
		GameObject segment = scene.segmentDetector.GetComponent<SegmentDetectorScript>().ReturnCloserSegmentGameObject();
		if (segment != null && scene.agent.activeInHierarchy)
		{
			Transform father = scene.playerFather.transform;
			Transform lateral = scene.playerXAxisController.transform;
			lines.Add("runner: " + Mathf.RoundToInt(Vector3.Dot(segment.transform.position - father.position, father.forward)) + " m to the centre of "
				+ Name(segment) + ", x " + lateral.localPosition.x.ToString("0.0", CultureInfo.InvariantCulture) + ", agent "
				+ Mathf.RoundToInt(Vector3.Distance(scene.agent.transform.position, lateral.position + Vector3.up * scene.agent.transform.position.y)) + " m behind");
		}

		Animations runner = scene.playerController.GetComponentInChildren<Animations>();
		AudioSource music = scene.musics.FirstOrDefault(m => m.isPlaying);
		lines.Add(Map());
		lines.Add("world: " + (runner != null ? Name(runner.gameObject) + " (" + runner.animation.lastPlayed + ")" + PowerUps(runner) : "no runner")
			+ ", music " + (music != null ? Name(music.gameObject) + " at " + Level(music.volume) : "off")
			+ ", sounds at " + Level(scene.buttonSound.volume));
		// The plug-ins' answers stand for their dialogs and ads on the screen.
		lines.AddRange(output.Where(l => new[] { "OpenURL ", "[ad] ", "[twitter] ", "[facebook] ", "[billing] ", "[android] " }.Any(l.StartsWith)));
		lines.AddRange(errors.GroupBy(l => l).Select(g => g.Key + (g.Count() > 1 ? " (" + g.Count() + " times)" : "")));
		return string.Join(Environment.NewLine, lines);
	}

	// The map: the segment under the runner, the next ones as the generator's tree links them (both
	// sides of a T intersection) with the pickups laid on them, and the coins laid on the track.
	string Map()
	{
		GameObject segment = scene.segmentDetector.GetComponent<SegmentDetectorScript>().ReturnCloserSegmentGameObject();
		if (segment == null)
			return "map: -";
		MapTree tree = scene.segmentsGenerator.GetComponent<SegmentsGenerator>().mapTree;
		List<GameObject> pickups = Shown().Where(o => o.tag == "Magnet" || o.tag == "Shield" || o.tag == "SpeedBoost").ToList();
		var names = new List<string> { Name(segment) + Pickups(segment, pickups) };
		for (List<MapTreeNode> next = tree.getChildSegmentNodes(segment); next.Count > 0 && names.Count < 5; next = tree.getChildSegmentNodes(segment))
		{
			if (next.Count > 1)
			{
				GameObject left = next[0].getData().getGameObject(), right = next[1].getData().getGameObject();
				names.Add("(left " + Name(left) + Pickups(left, pickups) + ", right " + Name(right) + Pickups(right, pickups) + ")");
				break;
			}
			segment = next[0].getData().getGameObject();
			names.Add(Name(segment) + Pickups(segment, pickups));
		}
		return "map: " + string.Join(" > ", names) + ", coins " + Shown().Count(o => o.tag.StartsWith("Moonshine"));
	}

	// Those of the pickups lying on a segment (40 long, 9 wide) by kind, each with its lane: " (magnet left)".
	static string Pickups(GameObject segment, List<GameObject> all)
	{
		var pickups = new List<string>();
		foreach (GameObject pickup in all)
		{
			Vector3 offset = pickup.transform.position - segment.transform.position;
			float side = Vector3.Dot(offset, segment.transform.right);
			if (Math.Abs(Vector3.Dot(offset, segment.transform.forward)) <= 20 && Math.Abs(side) <= 4.5f)
				pickups.Add((pickup.tag == "SpeedBoost" ? "speed boost" : pickup.tag.ToLowerInvariant()) + (side < -1.5f ? " left" : side > 1.5f ? " right" : " middle"));
		}
		return pickups.Count > 0 ? " (" + string.Join(", ", pickups) + ")" : "";
	}

	// What is on while it lasts, as the game keeps it: the magnet's sphere, the shield's look on the
	// runner, the boost a pickup or a sprint gives.
	string PowerUps(Animations runner)
	{
		PlayerController player = scene.playerController.GetComponent<PlayerController>();
		var on = new List<string>();
		if (player.magnetSphere.activeInHierarchy)
			on.Add("magnet");
		if (runner.GetComponentInChildren<Renderer>().sharedMaterial == player.shieldMaterial)
			on.Add("shield");
		if (player.sprint500Mode || player.sprint1000Mode)
			on.Add("sprint");
		else if (player.boostMode)
			on.Add("speed boost");
		return on.Count > 0 ? ", " + string.Join(" and ", on) + " on" : "";
	}

	static IEnumerable<GameObject> Shown()
	{
		return Engine.SceneObjects.Where(o => o.activeInHierarchy);
	}

	static bool Clickable(GameObject o)
	{
		foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
			for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				if (type.GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) != null)
					return true;
		return false;
	}

	static string Name(GameObject o)
	{
		return o.name.Replace("(Clone)", "");
	}

	static string List(IEnumerable<string> names)
	{
		string list = string.Join(", ", names);
		return list.Length > 0 ? list : "-";
	}

	static string Level(float value)
	{
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}

	// Keeps what the game prints for this command in output and errors, off the console.
	void Capture(Action action)
	{
		output.Clear();
		errors.Clear();
		TextWriter console = Console.Out, errorConsole = Console.Error;
		var writer = new StringWriter();
		var errorWriter = new StringWriter();
		Console.SetOut(writer);
		Console.SetError(errorWriter);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
			Console.SetError(errorConsole);
			output.AddRange(Lines(writer));
			errors.AddRange(Lines(errorWriter));
		}
	}

	static string[] Lines(StringWriter writer)
	{
		return writer.ToString().Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
	}
}
