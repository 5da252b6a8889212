// Stands in for the game's Unity scene: builds every object the scripts in src/ find by tag or by
// name or take in an inspector field, with the components, tags and field values they read. Art,
// sound and animation are blank placeholders; geometry is only what the code reads.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameScene
{
	// GameStateDouble values (GameController.cs) that the screen buttons switch to.
	const int MainScreen = 0, Cinematic = 1, EndOfRun = 3, Pause = 4, Objectives = 5, Stats = 6,
		Upgrades = 7, MoreCoins = 8, Options = 9, SureRestart = 13, SureMenu = 14,
		UpgradesEndGame = 15, CountdownAfterPause = 16, MoreCoinsEndGame = 17;

	/// <summary>
	/// Index i names the segments of levelPools[i]. Segments prefixes each segment's name with it,
	/// as in "swamp1" or "forest turn left", so the map line in Commands shows which level a
	/// segment comes from.
	/// </summary>
	public static readonly string[] levels = { "forest", "swamp", "cave", "town" };
	/// <summary>
	/// The order is relied on in three places. charactersHome gets one child per name,
	/// WireGameController fills characterArray by index, and UpgradeMenu gives button i the label
	/// "&lt;name&gt;Info". Index 0 ("Father") is the only character with no price and the fixed
	/// UpgradeCharacter0 script.
	/// </summary>
	public static readonly string[] characters = { "Father", "Girl", "Granny", "BigFoot", "Teenager" };

	// What the screen print reads: menus, HUD panels and popups, in creation order.
	public readonly List<GameObject> screens = new List<GameObject>();
	/// <summary>
	/// Commands.Screen measures the runner's distance along playerFather's forward axis, reads its
	/// sideways place from playerXAxisController's local x, and asks segmentDetector for the
	/// nearest segment.
	/// </summary>
	public GameObject gameControllerObject, playerFather, playerXAxisController, playerController, segmentDetector;
	public GameObject agentController, agent, segmentsGenerator, segmentsGeneratorPoint, itemsGenerator;
	/// <summary>
	/// Four slots, one per entry of levels, filled in the same order by BuildTrack.
	/// </summary>
	public GameObject[] levelPools = new GameObject[4];
	public GameObject moonshine, moonshineBlue, moonshineRed, throwJar, jarExplosion, flyingMoonshine;
	/// <summary>
	/// Three prefabs tagged Magnet, Shield and SpeedBoost. Commands.Map picks the active copies by
	/// exactly these tags to list pickups on the track.
	/// </summary>
	public GameObject[] specialObjects;
	/// <summary>
	/// The order inside both arrays is fixed. musics[0] is the main-menu music and musics[1] the
	/// running music. sounds[2] to sounds[5] go to GameController as the hey and high-score sounds,
	/// and sounds[6], the mega moonshine sound, goes to the jar in BuildHud.
	/// </summary>
	public AudioSource[] musics, sounds;
	public AudioSource buttonSound, coinSound;

	/// <summary>
	/// Kept so EndGameMenuController and the more-coins controllers can take the component itself
	/// rather than its object.
	/// </summary>
	GameController gameController;
	/// <summary>
	/// Handed as a component to PriceCharacter3 and PriceCharacter4; the other scripts get
	/// persistentPlayerDataManagerObject instead.
	/// </summary>
	PersistentPlayerDataManager persistentPlayerDataManager;
	GameObject persistentPlayerDataManagerObject, objectivesManagerObject;
	MountainManTwitterManager twitterManager;
	FatherCameraMovement cameraMovement;
	GameObject mainCamera, charactersHome;

	/// <summary>
	/// The build order matters because each builder reads fields set by earlier ones. BuildSounds
	/// must come before BuildHud and the options menu, and BuildPrefabs before BuildRunner and
	/// BuildTrack. BuildRunner must come before BuildAgent (playerFather, cameraMovement) and
	/// BuildTrack (segmentDetector). BuildTrack must precede BuildTutorial (generators), and
	/// BuildServices must precede the menus (twitterManager, objectivesManagerObject).
	/// WireGameController comes last. Out of order, a field would be handed out as null.
	/// </summary>
	public GameScene()
	{
		// Awakes only once the rest of the scene has (see Activate), as a late script execution
		// order would have it: its Awake drives the first SetSceneState through the whole scene.
		gameControllerObject = Make("GameController", null, false);
		gameControllerObject.tag = Tags.gameController;
		gameController = gameControllerObject.AddComponent<GameController>();

		// Created active and tagged. Its object, rather than the component, is what most scripts
		// below take in their persistentPlayerDataManagerGameObject fields.
		persistentPlayerDataManagerObject = Make("PersistentPlayerDataManager");
		persistentPlayerDataManagerObject.tag = Tags.persistentPlayerDataManager;
		persistentPlayerDataManager = persistentPlayerDataManagerObject.AddComponent<PersistentPlayerDataManager>();

		BuildSounds();
		BuildPrefabs();
		BuildRunner();
		BuildAgent();
		BuildTrack();
		BuildServices();
		BuildUserInterface();
		WireGameController();
	}

	// After Engine.LoadScene.
	public void Activate()
	{
		// Commands' constructor calls this once, after Engine.LoadScene and before waiting 0.1 s
		// so the character and track can appear.
		gameControllerObject.SetActive(true);
	}

	/// <summary>
	/// Every audio source hangs under one "Sounds" object. buttonSound and coinSound are also the
	/// first two entries of sounds, so the options sound slider, which gets the whole array,
	/// reaches them too. Commands prints buttonSound's volume as "sounds at".
	/// </summary>
	void BuildSounds()
	{
		GameObject folder = Make("Sounds");
		buttonSound = Sound("ButtonSound", folder);
		coinSound = Sound("CoinSound", folder);
		musics = new AudioSource[] { Sound("MainMenuMusic", folder), Sound("RunningMusic", folder) };
		sounds = new AudioSource[] { buttonSound, coinSound, Sound("HeySound", folder), Sound("HighScoreSound", folder),
			Sound("HighScoreGirlSound", folder), Sound("HighScoreBigfootSound", folder), Sound("MegaMoonshineSound", folder) };
	}

	// Assets: the pools and generators instantiate copies of these.
	void BuildPrefabs()
	{
		// Each coin prefab is tagged with its own name. Commands.Map counts active objects whose
		// tag starts with "Moonshine", so plain, blue and red coins all count.
		moonshine = Coin("Moonshine");
		moonshineBlue = Coin("MoonshineBlue");
		moonshineRed = Coin("MoonshineRed");

		specialObjects = new GameObject[] { SpecialObject("MagnetItem", "Magnet"), SpecialObject("ShieldItem", "Shield"),
			SpecialObject("SpeedBoostItem", "SpeedBoost") };

		// Made into an asset at once, because the jar script below keeps it as the explosion to
		// spawn.
		jarExplosion = Prefab("JarExplosion");
		Engine.MakePrefab(jarExplosion);
		// The thrown jar is a parent carrying ThrowJarFatherScript with a child "Jar" carrying
		// ThrowJarScript and the collider. Both lifetimes are 2 s. MakePrefab is called only after
		// the child is attached, as with every prefab here.
		throwJar = Prefab("ThrowJar");
		throwJar.AddComponent<ThrowJarFatherScript>().lifeTime = 2;
		GameObject jar = Make("Jar", throwJar);
		ThrowJarScript jarScript = jar.AddComponent<ThrowJarScript>();
		jarScript.lifeTime = 2;
		jarScript.explosion = jarExplosion;
		Box(jar, Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f));
		Engine.MakePrefab(throwJar);

		// Pooled by the flying-moonshine pooler made in BuildRunner.
		flyingMoonshine = Prefab("FlyingMoonshine");
		flyingMoonshine.tag = "Flying_Moonshine";
		flyingMoonshine.AddComponent<FlyingMoonshineScript>();
		Engine.MakePrefab(flyingMoonshine);
	}

	/// <summary>
	/// One unit trigger cube centred on the coin, with the attractor script, then made an asset.
	/// </summary>
	GameObject Coin(string name)
	{
		GameObject coin = Prefab(name);
		coin.tag = name;
		coin.AddComponent<MoonshineAtractorScript>();
		Box(coin, Vector3.zero, new Vector3(1, 1, 1));
		Engine.MakePrefab(coin);
		return coin;
	}

	/// <summary>
	/// Same as Coin but with a 1.5 unit cube, so a pickup is caught slightly sooner than a coin.
	/// </summary>
	GameObject SpecialObject(string name, string tag)
	{
		GameObject item = Prefab(name);
		item.tag = tag;
		item.AddComponent<SpecialObjectHaloScript>();
		Box(item, Vector3.zero, new Vector3(1.5f, 1.5f, 1.5f));
		Engine.MakePrefab(item);
		return item;
	}

	// Player_Father carries the runner forward, the x-axis controller moves it sideways, and the
	// PlayerController holds the chosen character.
	void BuildRunner()
	{
		// Created first: its Awake finds the agent's body by tag before the agent hides itself.
		GameObject fatherCamera = Make("FatherCamera");
		fatherCamera.tag = Tags.fatherCamera;
		cameraMovement = fatherCamera.AddComponent<FatherCameraMovement>();
		// The camera sits under FatherCamera, so FatherCameraMovement moves it. WireGameController
		// hands it to GameController as camera.
		mainCamera = Make("MainCamera", fatherCamera);
		mainCamera.tag = Tags.mainCamera;
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<Animation>();

		// The runner hierarchy is Player_Father > PlayerXAxisController > PlayerController, and
		// PlayerController holds FollowToNode, MagnetBox, Dust and SegmentDetector. Children move
		// with their parent, so the detector always sits on the runner.
		playerFather = Make("Player_Father");
		playerFather.AddComponent<PlayerFatherController>();
		playerXAxisController = Make("PlayerXAxisController", playerFather);
		playerXAxisController.tag = Tags.playerXAxisController;
		playerXAxisController.AddComponent<PlayerXAxisControllerScript>();
		playerController = Make("PlayerController", playerXAxisController);
		playerController.tag = Tags.playerController;
		PlayerController runner = playerController.AddComponent<PlayerController>();
		playerController.AddComponent<Animation>();
		// The centre is at (0, 1, 0) and the size (1, 2, 1), so the runner fills y 0 to 2 and x
		// -0.5 to 0.5 around its own position.
		Box(playerController, new Vector3(0, 1, 0), new Vector3(1, 2, 1));
		GameObject followToNode = Make("FollowToNode", playerController);
		followToNode.tag = Tags.followToNode;
		// A point 2 up and 10 ahead of the runner, found by tag.
		followToNode.transform.localPosition = new Vector3(0, 2, 10);
		// Starts inactive. Commands.PowerUps reports "magnet" exactly while this object is active
		// in the hierarchy. Its 20 by 6 by 20 box reaches 10 to each side and ahead, which covers
		// all three lanes.
		GameObject magnetBox = Make("MagnetBox", playerController, false);
		magnetBox.tag = "MagnetBox";
		magnetBox.AddComponent<MagnetBoxScript>();
		Box(magnetBox, Vector3.zero, new Vector3(20, 6, 20));
		runner.magnetSphere = magnetBox;
		runner.throwJar = throwJar;
		// A fresh material whose only purpose here is identity: Commands.PowerUps reports "shield"
		// when a character's body renderer holds this very material.
		runner.shieldMaterial = new Material { name = "shield" };
		// A root object, not under the runner, so the pooled flying moonshines do not follow the
		// runner's moves.
		runner.flyingMoonshinesObjectPoolerGameObject = Make("FlyingMoonshinesObjectPooler");
		runner.flyingMoonshinesObjectPoolerGameObject.AddComponent<MoonShinesObjectPooler>().pooledObject = flyingMoonshine;
		GameObject dust = Make("Dust", playerController);
		// Commands calls ReturnCloserSegmentGameObject on this component both for the runner line
		// and as the start of the map.
		segmentDetector = Make("SegmentDetector", playerController);
		segmentDetector.tag = Tags.segmentDetector;
		segmentDetector.AddComponent<SegmentDetectorScript>();

		// Whatever leaves this box behind the runner is taken out of the scene (DestroyByBoundary).
		GameObject destroyerCube = Make("ObjectDestroyerCube", playerFather);
		destroyerCube.AddComponent<DestroyByBoundary>();
		// A child of Player_Father centred 160 ahead and 400 deep, so it reaches from 40 behind
		// the runner to 360 ahead. It is 400 wide and 100 high (y -50 to 50).
		Box(destroyerCube, new Vector3(0, 0, 160), new Vector3(400, 100, 400));

		charactersHome = Make("CharactersHome");
		charactersHome.tag = Tags.charactersHome;
		foreach (string name in characters)
		{
			// All five characters start inactive. Each one's Body is its only renderer, the one
			// Commands.PowerUps compares with shieldMaterial.
			GameObject character = Make(name, charactersHome, false);
			character.AddComponent<Animation>();
			Animations animations = character.AddComponent<Animations>();
			animations.shoulder = Make("Shoulder", character).transform;
			animations.upperBody = Make("UpperBody", character).transform;
			Make("Body", character).AddComponent<Renderer>();
		}

		// A root object tagged "Cinematic_Bottle", placed half a unit right, 1 up and 1 ahead of
		// the origin.
		GameObject cinematicBottle = Make("CinematicBottle");
		cinematicBottle.tag = "Cinematic_Bottle";
		cinematicBottle.transform.localPosition = new Vector3(0.5f, 1, 1);

		// Set here rather than where the camera is made, because segmentDetector and dust only
		// exist by now.
		cameraMovement.gameControllerObject = gameControllerObject;
		cameraMovement.segmentDetectorScriptGameObject = segmentDetector;
		cameraMovement.dust = dust;
	}

	void BuildAgent()
	{
		// AgentController carries the Agent child. AgentController's fields get the runner's
		// Player_Father and x-axis controller, so BuildRunner must have run. Commands measures
		// "agent … m behind" from the Agent object.
		agentController = Make("AgentController");
		agentController.AddComponent<Animation>();
		AgentController controller = agentController.AddComponent<AgentController>();
		agent = Make("Agent", agentController);
		agent.AddComponent<Animation>();
		Agent agentScript = agent.AddComponent<Agent>();
		agentScript.skeletonGameObject = Make("AgentSkeleton", agent);
		GameObject agentBody = Make("AgentBody", agent);
		// Tagged so FatherCameraMovement can find the body by tag.
		agentBody.tag = Tags.agentBody;
		agentBody.AddComponent<Renderer>();

		controller.playerFatherObject = playerFather;
		controller.agentGameObject = agent;
		controller.agentBody = agentBody;
		controller.PlayerXAxisController = playerXAxisController;
		// Filled here because agentController did not exist when the camera was built.
		cameraMovement.agentFather = agentController;
	}

	// The four Level pools hold one prefab per MapSegmentType (index = the type's value).
	void BuildTrack()
	{
		segmentsGenerator = Make("SegmentsGenerator");
		segmentsGenerator.AddComponent<SegmentsGenerator>();
		// A separate root object. Its controller is told the generator as its parent object and
		// reads the segment detector on the runner.
		segmentsGeneratorPoint = Make("SegmentsGeneratorPoint");
		SegmentsGeneratorPointController point = segmentsGeneratorPoint.AddComponent<SegmentsGeneratorPointController>();
		point.parentGameObject = segmentsGenerator;
		point.segmentDetectorScriptGameObject = segmentDetector;

		// Pool i gets the segment prefabs of levels[i], and the generator gets the four pool
		// objects under matching field names.
		levelPools[0] = Make("Level1ObjectPooler");
		levelPools[0].AddComponent<Level1ObjectPooler>().pooledObject = Segments(levels[0]);
		levelPools[1] = Make("Level2ObjectPooler");
		levelPools[1].AddComponent<Level2ObjectPooler>().pooledObject = Segments(levels[1]);
		levelPools[2] = Make("Level3ObjectPooler");
		levelPools[2].AddComponent<Level3ObjectPooler>().pooledObject = Segments(levels[2]);
		levelPools[3] = Make("Level4ObjectPooler");
		levelPools[3].AddComponent<Level4ObjectPooler>().pooledObject = Segments(levels[3]);
		SegmentsGenerator generator = segmentsGenerator.GetComponent<SegmentsGenerator>();
		generator.gameControllerObject = gameControllerObject;
		generator.segmentsGeneratorPoint = segmentsGeneratorPoint;
		generator.segmentDetectorScriptGameObject = segmentDetector;
		generator.level1ObjectPoolerGameObject = levelPools[0];
		generator.level2ObjectPoolerGameObject = levelPools[1];
		generator.level3ObjectPoolerGameObject = levelPools[2];
		generator.level4ObjectPoolerGameObject = levelPools[3];

		// One pool per coin colour, each pooling the matching prefab from BuildPrefabs. The items
		// generator takes all three pools, plus the plain coin prefab directly.
		GameObject moonshinePool = Make("MoonShinesObjectPooler");
		moonshinePool.AddComponent<MoonShinesObjectPooler>().pooledObject = moonshine;
		GameObject bluePool = Make("BlueMoonShinesObjectPooler");
		bluePool.AddComponent<BlueMoonShinesObjectPooler>().pooledObject = moonshineBlue;
		GameObject redPool = Make("RedMoonShinesObjectPooler");
		redPool.AddComponent<RedMoonShinesObjectPooler>().pooledObject = moonshineRed;

		itemsGenerator = Make("ItemsGenerator");
		ItemsGeneratorScript items = itemsGenerator.AddComponent<ItemsGeneratorScript>();
		items.gameControllerObject = gameControllerObject;
		items.segmentDetectorScriptGameObject = segmentDetector;
		items.moonShinesObjectPoolerGameObject = moonshinePool;
		items.blueMoonShinesObjectPoolerGameObject = bluePool;
		items.redMoonShinesObjectPoolerGameObject = redPool;
		items.segmentsGeneratorPoint = segmentsGeneratorPoint;
		// A new, empty root object handed to the items generator as its helper point.
		items.auxiliarItemGeneratorPoint = Make("AuxiliarItemGeneratorPoint");
		items.specialObjects = specialObjects;
		items.moonshinePrefab = moonshine;
		items.segmentGenerator = segmentsGenerator.GetComponent<SegmentsGenerator>();
		items.persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
	}

	/// <summary>
	/// Enum.GetValues lists the values in ascending order, so prefabs[i] belongs to the i-th value.
	/// That matches "index = the type's value" while MapSegmentType's values run 0, 1, 2 and so on
	/// without gaps.
	/// </summary>
	GameObject[] Segments(string level)
	{
		var prefabs = new List<GameObject>();
		foreach (MapSegmentType type in System.Enum.GetValues(typeof(MapSegmentType)))
			prefabs.Add(Segment(level, type));
		return prefabs.ToArray();
	}

	// A segment is 40 long along its own z, centred on its position, 9 wide; the straight ones are
	// named "<level><n>" ("swamp1"), the others "<level> <kind>" ("forest turn left"). Turns and
	// T intersections turn at the centre and end in a wall. The "paths" hold the lanes (the same
	// names on every segment, so a coin chain keeps its lane) and each lane its coin placeholders.
	// Obstacles carry the tag "4", which DestroyByBoundary leaves alone: low ones are jumped over,
	// high ones slid under, the bar at mid height either way; a block stands in one lane, a hole on a
	// damaged side. PlayerController tells them apart by name.
	GameObject Segment(string level, MapSegmentType type)
	{
		string kind = SegmentKind(type);
		// For SegmentStraight1, SegmentKind gives "straight 1". Cutting "straight " (9 characters)
		// leaves "1", so the forest copy is named "forest1". Any other kind keeps a space, as in
		// "forest T intersection".
		GameObject segment = Prefab(kind.StartsWith("straight") ? level + kind.Substring("straight ".Length) : level + " " + kind);
		// Commands.Map treats the segment as a node of the generator's map tree; the tag marks the
		// segment root among its children.
		segment.tag = "Segment";
		segment.AddComponent<MapSegment>().mapSegmentType = type;

		// The lane that gets no coin path: a block's lane or a damaged side. It stays null when
		// every lane gets a path.
		string noLane = null;
		switch (type)
		{
		case MapSegmentType.SegmentTurnLeft:
		case MapSegmentType.SegmentTurnRight:
		case MapSegmentType.SegmentTIntersection:
			// The wall's centre is at (0, 2, 6) and its size (9, 4, 1). It spans the full 9 width,
			// stands 4 high, and covers z 5.5 to 6.5, just past the centre where the runner turns.
			// These kinds get no paths and so no coin placeholders, and they return early.
			Obstacle("Wall", segment, new Vector3(0, 2, 6), new Vector3(9, 4, 1));
			Engine.MakePrefab(segment);
			return segment;
		// A single low or high obstacle at the centre. Double kinds put one 8 before the centre
		// and one 8 after it, and the mixed kinds order jump and slide by which comes at -8.
		case MapSegmentType.SegmentJumpOnly: Low(segment, 0); break;
		case MapSegmentType.SegmentSlideOnly: High(segment, 0); break;
		case MapSegmentType.SegmentSlideOrJump:
			// The bar's centre is 1.2 high and it is 0.4 thick, so it spans y 1.0 to 1.4. It sits
			// inside the runner's 0 to 2 height, but clears a jump or a slide, either way.
			Obstacle("Obstacle Jump Or Slide", segment, new Vector3(0, 1.2f, 0), new Vector3(9, 0.4f, 0.5f));
			break;
		case MapSegmentType.SegmentDoubleJump: Low(segment, -8); Low(segment, 8); break;
		case MapSegmentType.SegmentDoubleSlide: High(segment, -8); High(segment, 8); break;
		case MapSegmentType.SegmentJumpThenSlide: Low(segment, -8); High(segment, 8); break;
		case MapSegmentType.SegmentSlideThenJump: High(segment, -8); Low(segment, 8); break;
		// Block returns its lane, so that lane gets no coin path below.
		case MapSegmentType.SegmentCentralObstacle: noLane = Block(segment, "center"); break;
		case MapSegmentType.SegmentLeftObstacle: noLane = Block(segment, "left"); break;
		case MapSegmentType.SegmentRightObstacle: noLane = Block(segment, "right"); break;
		}
		// A damaged side has no track to carry coins, and a hole to fall in.
		if (kind.StartsWith("left side damaged"))
			noLane = "left";
		else if (kind.StartsWith("right side damaged"))
			noLane = "right";
		// A damaged kind must start with "left side damaged" or "right side damaged", because
		// lanes[noLane] needs a lane name. The hole is 3 wide (one lane, since lanes are 3 apart),
		// 1 high and 40 long, the whole segment.
		if (kind.Contains("damaged"))
			Obstacle("Hole", segment, new Vector3(lanes[noLane], 0, 0), new Vector3(3, 1, 40));

		// Each lane object sits at its lane's x, 1 up. Its five placeholders, named "0" to "4",
		// lie at z = -16 + 8i, that is -16, -8, 0, 8 and 16, inside the segment's -20 to 20.
		GameObject paths = Make("paths", segment);
		foreach (string lane in lanes.Keys)
		{
			if (lane == noLane)
				continue;
			GameObject path = Make(lane, paths);
			path.transform.localPosition = new Vector3(lanes[lane], 1, 0);
			for (int i = 0; i < 5; i++)
				Make(i.ToString(), path).transform.localPosition = new Vector3(0, 0, -16 + 8 * i);
		}
		// Made an asset only after every obstacle and path is attached.
		Engine.MakePrefab(segment);
		return segment;
	}

	/// <summary>
	/// Lanes are 3 apart. Commands.Pickups calls a pickup left below -1.5 and right above 1.5,
	/// halfway between lanes, and takes 4.5 as half the 9 wide segment.
	/// </summary>
	static readonly Dictionary<string, float> lanes = new Dictionary<string, float> { { "left", -3 }, { "center", 0 }, { "right", 3 } };

	// "SegmentTurnLeft" gives "turn left", "SegmentTIntersection" "T intersection",
	// "SegmentStraight1" "straight 1".
	static string SegmentKind(MapSegmentType type)
	{
		// Type names must start with "Segment", whose 7 characters are cut off. A new word begins
		// at the first character, at each capital and at each digit. Words longer than one
		// character are lowercased and single characters kept, so "TIntersection" gives "T" and
		// "Intersection", then "T intersection".
		string name = type.ToString().Substring("Segment".Length);
		var words = new List<string>();
		foreach (char c in name)
		{
			if (words.Count == 0 || char.IsUpper(c) || char.IsDigit(c))
				words.Add("");
			words[words.Count - 1] += c;
		}
		return string.Join(" ", words.Select(w => w.Length > 1 ? w.ToLowerInvariant() : w));
	}

	void Low(GameObject segment, float z)
	{
		// The box's centre is 0.5 high and its height is 1, so it spans y 0 to 1 across all 9
		// width: low enough to jump over.
		Obstacle("Obstacle Jump", segment, new Vector3(0, 0.5f, z), new Vector3(9, 1, 0.5f));
	}

	void High(GameObject segment, float z)
	{
		// The box's centre is 2.6 high and its height is 2.8, so it spans y 1.2 to 4.0. It clears
		// the ground below 1.2, so the runner slides under it.
		Obstacle("Obstacle Slide", segment, new Vector3(0, 2.6f, z), new Vector3(9, 2.8f, 0.5f));
	}

	string Block(GameObject segment, string lane)
	{
		// The box is 3 by 3 by 1, standing on the ground (centre 1.5 up) in one lane at the
		// segment's centre.
		Obstacle("Block", segment, new Vector3(lanes[lane], 1.5f, 0), new Vector3(3, 3, 1));
		return lane;
	}

	void Obstacle(string name, GameObject segment, Vector3 center, Vector3 size)
	{
		GameObject obstacle = Make(name, segment);
		// Every obstacle is a trigger box tagged "4"; PlayerController tells them apart by the
		// names given above.
		obstacle.tag = "4";
		Box(obstacle, center, size);
	}

	/// <summary>
	/// Only StoreManager and FacebookManager are tagged. The Twitter manager is reached through the
	/// twitterManager field by the end-of-run and more-coins controllers.
	/// </summary>
	void BuildServices()
	{
		GameObject storeManager = Make("StoreManager");
		storeManager.tag = Tags.storeManager;
		storeManager.AddComponent<StoreManagerListenerAndroid>();
		storeManager.AddComponent<StoreManagerAndroid>();
		storeManager.AddComponent<MountainManStoreManager>();

		GameObject facebookManager = Make("FacebookManager");
		facebookManager.tag = Tags.facebookManager;
		facebookManager.AddComponent<MountainManFacebookManagerAndroid>();
		facebookManager.AddComponent<MountainManFacebookManager>();

		twitterManager = Make("TwitterManager").AddComponent<MountainManTwitterManager>();

		objectivesManagerObject = Make("ObjectivesManager");
		ObjectivesManager objectivesManager = objectivesManagerObject.AddComponent<ObjectivesManager>();
		objectivesManager.gameControllerObject = gameControllerObject;
		objectivesManager.persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		// 53 flags, one per entry of objectiveTexts, the same count the two objectives menus loop
		// over.
		objectivesManager.achievedList = new bool[53];
		objectivesManager.upgradeAchievedList = new bool[53];

		// Commands' swipe and tap commands feed touches through Input. This script receives the
		// game controller, the player controller, Player_Father and the segment detector.
		TouchInput touchInput = Make("TouchInput").AddComponent<TouchInput>();
		touchInput.gameControllerObject = gameControllerObject;
		touchInput.playerControllerControllerObject = playerController;
		touchInput.playerFatherControllerGameObject = playerFather;
		touchInput.segmentDetectorScriptGameObject = segmentDetector;
	}

	// Fields of GameController that BuildUserInterface fills.
	GameObject mainMenu, endGameMenu, pauseMenu, objectiveMenu, statsMenu, upgradeMenu, upgradeEndGameMenu,
		moreCoinsMenu, moreCoinsEndGameMenu, optionsMenu, restartSureMenu, menuSureMenu, blackScreen,
		notEnoughMoonshines, notEnoughMoonshinesEndGame, objectivesEndGameMenu, menuRemoveAds, countDown,
		highScorePanel, moonShineBarFill, moonshineJar, distancePanel, scorePanel, moonShineBar, pauseButton,
		scoreLabel, moonShinesTokenLabel, tutorial;
	/// <summary>
	/// Set in BuildHud and handed to GameController in WireGameController as its extra-life and
	/// sprint textures.
	/// </summary>
	UITexture extraLifeIcon, sprintIcon, sprint1000Icon;

	/// <summary>
	/// Everything hangs under "UI Root". Objects made with Screen start hidden and join screens in
	/// creation order: HUD, tutorial, menus, popups. Names such as Yes, No, Back, MoreCoins,
	/// Upgrades and Menu repeat across screens. Commands.Click takes the first active object of
	/// that name, so a repeated name resolves to the one on the open screen.
	/// </summary>
	void BuildUserInterface()
	{
		GameObject root = Make("UI Root");
		GameObject uiCamera = Make("UICamera", root);
		uiCamera.tag = Tags.uiCamera;
		uiCamera.AddComponent<Camera>();

		BuildHud(root);
		BuildTutorial(root);

		// Each StateButton carries one of the state constants above, for example Play switches to
		// Cinematic (1).
		mainMenu = Screen("MainMenu", root);
		StateButton("Play", mainMenu, Cinematic);
		StateButton("Objectives", mainMenu, Objectives);
		StateButton("Stats", mainMenu, Stats);
		StateButton("Upgrades", mainMenu, Upgrades);
		StateButton("MoreCoins", mainMenu, MoreCoins);
		StateButton("Options", mainMenu, Options);

		pauseMenu = Screen("PauseMenu", root);
		// Resume goes to CountdownAfterPause (16), not straight back to the run.
		StateButton("Resume", pauseMenu, CountdownAfterPause);
		StateButton("Restart", pauseMenu, SureRestart);
		StateButton("Menu", pauseMenu, SureMenu);

		// Made with Make, not Screen, so the screens line in Commands never lists it.
		blackScreen = Make("BlackScreen", root, false);
		restartSureMenu = Screen("RestartSureMenu", root);
		// Restart's Yes starts a new run through Cinematic (1); both No buttons return to Pause
		// (4).
		StateButton("Yes", restartSureMenu, Cinematic);
		StateButton("No", restartSureMenu, Pause);
		menuSureMenu = Screen("MenuSureMenu", root);
		StateButton("Yes", menuSureMenu, MainScreen);
		StateButton("No", menuSureMenu, Pause);

		BuildEndGameMenu(root);
		BuildObjectivesMenu(root);
		BuildObjectivesEndGameMenu(root);
		BuildStatsMenu(root);
		BuildOptionsMenu(root);

		// The main-menu copy returns to MainScreen (0) and sends MoreCoins to MoreCoins (8).
		upgradeMenu = UpgradeMenu<PowerupsIncreaseMagnet, PowerupsIncreaseShield, PowerupsIncreaseSpeedBoost,
			PowerupsIncreaseMegaMoonshine, PowerupsIncreaseMoonhinesValue,
			UpgradeCharacter1, UpgradeCharacter2, UpgradeCharacter3, UpgradeCharacter4,
			UtilitiesExtraLife, UtilitiesSprint500, UtilitiesSprint1000>("UpgradesMenu", root, MainScreen, MoreCoins);
		// The end-of-run copy uses the EndGame classes, returns to EndOfRun (3) and sends
		// MoreCoins to MoreCoinsEndGame (17).
		upgradeEndGameMenu = UpgradeMenu<PowerupsIncreaseMagnetEndGame, PowerupsIncreaseShieldEndGame, PowerupsIncreaseSpeedBoostEndGame,
			PowerupsIncreaseMegaMoonshineEndGame, PowerupsIncreaseMoonhinesValueEndGame,
			UpgradeCharacter1EndGameMenu, UpgradeCharacter2EndGameMenu, UpgradeCharacter3EndGameMenu, UpgradeCharacter4EndGameMenu,
			UtilitiesExtraLifeEndGame, UtilitiesSprint500EndGame, UtilitiesSprint1000EndGame>("UpgradesEndGameMenu", root, EndOfRun, MoreCoinsEndGame);
		// Each popup offers more coins or a way back to the upgrade screen it came from.
		notEnoughMoonshines = Screen("NotEnoughMoonshines", root);
		StateButton("MoreCoins", notEnoughMoonshines, MoreCoins);
		StateButton("Back", notEnoughMoonshines, Upgrades);
		notEnoughMoonshinesEndGame = Screen("NotEnoughMoonshinesEndGame", root);
		StateButton("MoreCoins", notEnoughMoonshinesEndGame, MoreCoinsEndGame);
		StateButton("Back", notEnoughMoonshinesEndGame, UpgradesEndGame);

		// Only the main-menu copy gets an extra Upgrades button; the end-of-run copy just goes
		// back to EndOfRun.
		moreCoinsMenu = MoreCoinsMenu<GetMoreCoinsMenuController, BuyMoonshines>("MoreCoinsMenu", Tags.getMoreCoinsMenu, root, MainScreen);
		StateButton("Upgrades", moreCoinsMenu, Upgrades);
		moreCoinsEndGameMenu = MoreCoinsMenu<GetMoreCoinsEndGameMenuController, BuyMoonshinesEndGameMenu>("MoreCoinsEndGameMenu", Tags.getMoreCoinsEndGameMenu, root, EndOfRun);

		// Its Yes and No carry their own controllers instead of a scene state.
		menuRemoveAds = Screen("RemoveAdsMenu", root);
		Make("Yes", menuRemoveAds).AddComponent<RemoveAdsYesButtonController>();
		Make("No", menuRemoveAds).AddComponent<RemoveAdsNoButtonController>();

		BuildAppRater(root);
	}

	void BuildHud(GameObject root)
	{
		scorePanel = Screen("ScorePanel", root);
		// WireGameController hands GameController these two label objects, not their UILabel
		// components.
		scoreLabel = Label("Score", scorePanel, "0").gameObject;
		moonShinesTokenLabel = Label("Moonshines", scorePanel, "0").gameObject;
		extraLifeIcon = Picture("ExtraLifeIcon", scorePanel, Tags.extraLifeIcon);
		sprintIcon = Picture("SprintIcon", scorePanel, Tags.sprintIcon);
		sprintIcon.gameObject.AddComponent<SprintIconController>();
		sprint1000Icon = Picture("Sprint1000Icon", scorePanel, Tags.sprint1000Icon);
		sprint1000Icon.gameObject.AddComponent<Sprint1000IconController>();

		moonShineBar = Screen("MoonshineBar", root);
		moonShineBarFill = Make("MoonshineBarFill", moonShineBar);
		moonShineBarFill.AddComponent<MoonshineBarController>();
		moonshineJar = Make("MoonshineJar", moonShineBar);
		moonshineJar.AddComponent<UITexture>();
		MoonshineJarController jar = moonshineJar.AddComponent<MoonshineJarController>();
		// Five one-pixel textures named "jar 0" to "jar 4". Commands prints a picture by its
		// texture's name, so the jar's fill shows as that name.
		jar.imageArray = new Texture[] { Texture("jar 0"), Texture("jar 1"), Texture("jar 2"), Texture("jar 3"), Texture("jar 4") };
		// sounds[6] is MegaMoonshineSound.
		jar.megaMoonshineIncreaseSoundSource = sounds[6].gameObject;
		// A Screen under the bar, so the screens line lists it only while both it and the bar are
		// active.
		jar.MoonshineJarFullBonusFlyingPanel = Screen("JarFullBonus", moonShineBar);
		// It flies off and hides itself as the high-score banner does.
		jar.MoonshineJarFullBonusFlyingPanel.AddComponent<HighScoreScript>();

		// The pause button switches to Pause (4). It starts hidden and is not a Screen, so it
		// appears only in the buttons line once shown.
		pauseButton = StateButton("PauseButton", root, Pause);
		pauseButton.SetActive(false);
		distancePanel = Screen("DistancePanel", root);
		distancePanel.AddComponent<UILabel>();
		highScorePanel = Screen("HighScorePanel", root);
		highScorePanel.AddComponent<HighScoreScript>();
		countDown = Screen("CountDown", root);
		countDown.AddComponent<UILabel>();
		countDown.AddComponent<CountDownScript>();
	}

	// Tutorial's panels in its field order; the lessons show and hide them.
	void BuildTutorial(GameObject root)
	{
		// The tutorial object itself is not a Screen, but each of its panels is. They appear in
		// the screens line only while the tutorial and the panel are both active.
		tutorial = Make("Tutorial", root, false);
		Tutorial script = tutorial.AddComponent<Tutorial>();
		script.swipeToTurnPanel = Screen("SwipeToTurnPanel", tutorial);
		script.swipeRightPanel = Screen("SwipeRightPanel", tutorial);
		script.swipeLeftPanel = Screen("SwipeLeftPanel", tutorial);
		script.wellDonePanel = Screen("WellDonePanel", tutorial);
		script.swipeToJumpPanel = Screen("SwipeToJumpPanel", tutorial);
		script.swipeUpPanel = Screen("SwipeUpPanel", tutorial);
		script.swipeToSlidePanel = Screen("SwipeToSlidePanel", tutorial);
		script.swipeDownPanel = Screen("SwipeDownPanel", tutorial);
		script.tiltPanel = Screen("TiltPanel", tutorial);
		script.tapToThrowJarPanel = Screen("TapToThrowJarPanel", tutorial);
		script.fillUpTheMeterPanel = Screen("FillUpTheMeterPanel", tutorial);
		script.congratulationsPanel = Screen("CongratulationsPanel", tutorial);
		// The tutorial needs both generators, so BuildTrack must have run first.
		script.segmentsGeneratorGameObject = segmentsGenerator;
		script.itemsGeneratorGameObject = itemsGenerator;
	}

	void BuildEndGameMenu(GameObject root)
	{
		endGameMenu = Screen("EndGameMenu", root);
		// Each label's script reads its number from the game controller object, except Best, which
		// reads the persistent data manager.
		Label("Score", endGameMenu, "0").gameObject.AddComponent<LabelScriptGameScore>().gameControllerGameObject = gameControllerObject;
		Label("Distance", endGameMenu, "0").gameObject.AddComponent<LabelScriptDistance>().gameControllerGameObject = gameControllerObject;
		Label("Moonshines", endGameMenu, "0").gameObject.AddComponent<LabelScriptMoonShineToken>().gameControllerGameObject = gameControllerObject;
		Label("Best", endGameMenu, "0").gameObject.AddComponent<LabelScriptHighestScore>().persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		StateButton("PlayAgain", endGameMenu, Cinematic);
		StateButton("Menu", endGameMenu, MainScreen);
		StateButton("Upgrades", endGameMenu, UpgradesEndGame);
		StateButton("MoreCoins", endGameMenu, MoreCoinsEndGame);

		// The controller gets five Twitter popups, each a Screen under the end-of-run menu.
		EndGameMenuController controller = endGameMenu.AddComponent<EndGameMenuController>();
		controller.gameController = gameController;
		controller.tweetScore = Make("TweetScore", endGameMenu).AddComponent<TweetScore>();
		controller.twitterManager = twitterManager;
		controller.popupTwitterLoginFailed = Screen("TwitterLoginFailed", endGameMenu);
		controller.popupLoggingIntoTwitter = Screen("LoggingIntoTwitter", endGameMenu);
		controller.popupPostToTwitterSuccessfull = Screen("PostToTwitterSuccessful", endGameMenu);
		controller.popupPostToTwitterFailed = Screen("PostToTwitterFailed", endGameMenu);
		controller.popupPostingToTwitter = Screen("PostingToTwitter", endGameMenu);
	}

	// The texts say what ObjectivesManager checks for each objective.
	static readonly string[] objectiveTexts = {
		"Run 500 m", "Collect 100 moonshines in a run", "Score 25,000 points", "Run 1,000 m",
		"Score 500 points without a moonshine", "Collect 250 moonshines in a run", "Score 50,000 points",
		"Fill the bonus meter 4 times in a run", "Run 2,500 m", "Collect 500 moonshines in a run", "Use an extra life",
		"Upgrade every power-up once", "Score 100,000 points", "Collect 750 moonshines in a run", "Use a sprint",
		"Score 2,500 points without a mistake", "Score 1,000 points without a moonshine", "Run 5,000 m",
		"Score 5,000 points without a mistake", "Score 250,000 points", "Use 2 extra lives in a run",
		"Collect 1,000 moonshines in a run", "Score 500,000 points", "Upgrade every power-up to the top",
		"Unlock 2 characters", "Score 1,000,000 points", "Collect 2,500 moonshines in a run", "Unlock 3 characters",
		"Run 10,000 m", "Collect 5,000 moonshines in a run", "Play 5,000 games", "Collect 500,000 moonshines in all",
		"Run 1,000,000 m in all", "Take 5 magnets in a run", "Fill 5 mega moonshines in a run", "Take 5 shields in a run",
		"Take 5 speed boosts in a run", "Score 2,500,000 points", "Take 10 magnets in a run",
		"Fill 10 mega moonshines in a run", "Take 10 shields in a run", "Take 10 speed boosts in a run",
		"Score 5,000,000 points", "Score 1,000,000 points without a power-up", "Take 20 magnets in a run",
		"Fill 20 mega moonshines in a run", "Take 20 shields in a run", "Take 20 speed boosts in a run",
		"Score 10,000,000 points", "Play 10,000 games", "Collect 1,000,000 moonshines in all",
		"Run 10,000,000 m in all", "Unlock all 4 characters"
	};

	void BuildObjectivesMenu(GameObject root)
	{
		objectiveMenu = Screen("ObjectivesMenu", root);
		GameObject next = Make("NextObjective", objectiveMenu);
		NextObjectiveScript nextScript = next.AddComponent<NextObjectiveScript>();
		nextScript.persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		// objectiveTexts has 53 entries, so objective i+1 gets label "NextObjective<i+1>" with
		// text objectiveTexts[i]. Each objective also gets an icon "ObjectiveAchieved<i+1>" with
		// no texture, so Commands lists it among the pictures only once something gives it one.
		nextScript.nextObjectiveArray = new GameObject[53];
		Texture achieved = Texture("achieved");
		for (int i = 0; i < 53; i++)
		{
			nextScript.nextObjectiveArray[i] = Label("NextObjective" + (i + 1), next, objectiveTexts[i]).gameObject;
			UITexture icon = Picture("ObjectiveAchieved" + (i + 1), objectiveMenu, null);
			ObjectivesAchieved iconScript = icon.gameObject.AddComponent<ObjectivesAchieved>();
			iconScript.persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
			iconScript.achievedTexture = achieved;
		}
		StateButton("Back", objectiveMenu, MainScreen);
	}

	void BuildObjectivesEndGameMenu(GameObject root)
	{
		objectivesEndGameMenu = Screen("ObjectivesEndGameMenu", root);
		// Tagged with its own name besides being a Screen, so scripts can also find it by tag.
		objectivesEndGameMenu.tag = "ObjectivesEndGameMenu";
		ObjectivesEndGamePanelScript panel = objectivesEndGameMenu.AddComponent<ObjectivesEndGamePanelScript>();
		panel.objectivesManagerGameObject = objectivesManagerObject;
		panel.persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		panel.objectivesList = new GameObject[53];
		for (int i = 0; i < 53; i++)
		{
			// Objective i+1's label is objectivesList[i], each carrying AchievedObjectiveScript.
			panel.objectivesList[i] = Label("Objective" + (i + 1), objectivesEndGameMenu, objectiveTexts[i]).gameObject;
			panel.objectivesList[i].AddComponent<AchievedObjectiveScript>();
		}
		UILabel multiplier = Label("Multiplier", objectivesEndGameMenu, "1X");
		multiplier.gameObject.AddComponent<LabelScriptMultiplier>().persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		panel.labelScriptMultiplierGameObject = multiplier.gameObject;
		// An asset whose label reads "+1"; the panel spawns copies of it when the multiplier
		// grows.
		GameObject plusOne = Prefab("PlusOne");
		plusOne.AddComponent<UILabel>().text = "+1";
		plusOne.AddComponent<AddMultiplierNumberScript>();
		Engine.MakePrefab(plusOne);
		panel.addMultiplierNumberGameObject = plusOne;
		Make("Next", objectivesEndGameMenu).AddComponent<onClickAchievedObjectiveButton>();
	}

	void BuildStatsMenu(GameObject root)
	{
		statsMenu = Screen("StatsMenu", root);
		// Six labels, each starting at "0" and reading its stat from the persistent data manager
		// object.
		Label("HighestScore", statsMenu, "0").gameObject.AddComponent<LabelScriptHighestScore>().persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		Label("LongestRun", statsMenu, "0").gameObject.AddComponent<LabelScriptLongestRun>().persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		Label("MostMoonshines", statsMenu, "0").gameObject.AddComponent<LabelScriptMostMoonshines>().persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		Label("TotalMoonshines", statsMenu, "0").gameObject.AddComponent<LabelScriptTotalMoonshines>().persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		Label("TotalGames", statsMenu, "0").gameObject.AddComponent<LabelScriptTotalGames>().persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		Label("TotalDistance", statsMenu, "0").gameObject.AddComponent<LabelScriptTotalDistance>().persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		StateButton("Back", statsMenu, MainScreen);
	}

	void BuildOptionsMenu(GameObject root)
	{
		optionsMenu = Screen("OptionsMenu", root);
		OptionsMenuController options = optionsMenu.AddComponent<OptionsMenuController>();
		options.sounds = sounds;
		options.musics = musics;

		// Commands' slide command takes these object names ("slide SliderMusic 0.5") and sets
		// sliderValue on the UISlider. The level script gets both music sources, so it can set the
		// volume of either.
		GameObject music = Make("SliderMusic", optionsMenu);
		music.tag = Tags.sliderMusic;
		music.AddComponent<UISlider>();
		LabelScriptMusicLevel musicLevel = music.AddComponent<LabelScriptMusicLevel>();
		musicLevel.persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		musicLevel.menuAudioSource = musics[0];
		musicLevel.runningAudioSource = musics[1];

		GameObject sound = Make("SliderSound", optionsMenu);
		sound.tag = Tags.sliderSound;
		sound.AddComponent<UISlider>();
		LabelScriptSoundLevel soundLevel = sound.AddComponent<LabelScriptSoundLevel>();
		soundLevel.persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		soundLevel.soundSources = sounds;

		// The tutorial switch: its markers show the flag and set it.
		TutorialSwitch("ON", Tags.ON, true);
		TutorialSwitch("OFF", Tags.OFF, false);
		StateButton("Back", optionsMenu, MainScreen);
	}

	void TutorialSwitch(string name, string tag, bool isTutorial)
	{
		// Each marker is a tagged picture that knows the options menu and which flag value it
		// stands for.
		TutorialSwitchButtonController marker = Picture(name, optionsMenu, tag).gameObject.AddComponent<TutorialSwitchButtonController>();
		marker.optionsMenuGameObject = optionsMenu;
		marker.isTutorial = isTutorial;
	}

	// The main-menu and end-of-run upgrade screens: the same layout with each script's own class.
	GameObject UpgradeMenu<TMagnet, TShield, TSpeedBoost, TMegaMoonshine, TMoonshinesValue,
		TCharacter1, TCharacter2, TCharacter3, TCharacter4, TExtraLife, TSprint500, TSprint1000>(
		string name, GameObject root, int back, int moreCoins)
		where TMagnet : MonoBehaviour where TShield : MonoBehaviour where TSpeedBoost : MonoBehaviour
		where TMegaMoonshine : MonoBehaviour where TMoonshinesValue : MonoBehaviour
		where TCharacter1 : MonoBehaviour where TCharacter2 : MonoBehaviour where TCharacter3 : MonoBehaviour
		where TCharacter4 : MonoBehaviour where TExtraLife : MonoBehaviour where TSprint500 : MonoBehaviour
		where TSprint1000 : MonoBehaviour
	{
		// One builder serves both upgrade screens: its twelve type parameters are the script
		// classes for the buttons. Their fields are set by name through Inspector, so each class
		// must have public fields with these exact names.
		GameObject menu = Screen(name, root);
		UILabel cash = Label("Cash", menu, "0");
		// The four cash labels (two upgrade menus, two more-coins menus) share this tag.
		cash.gameObject.tag = Tags.upgradeMenuTotalMoonshines;
		cash.gameObject.AddComponent<LabelScriptMoonShineCash>().persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;

		// All five power-up buttons start with the price "200".
		PowerUp<TMagnet>("Magnet", menu, cash, "Increase duration of \n Magnet to 20 seconds.");
		PowerUp<TShield>("Shield", menu, cash, "Increase duration of \n Shield to 20 seconds.");
		PowerUp<TSpeedBoost>("SpeedBoost", menu, cash, "Increase Speed Boost \n to 200m.");
		PowerUp<TMegaMoonshine>("MegaMoonshine", menu, cash, "Increase Mega Moonshine \n to 50 moonshines.");
		PowerUp<TMoonshinesValue>("MoonshinesValue", menu, cash, "Triple Value moonshines \n after 3,000m.");

		// Each character's button shows its state in its own label; the four bought ones a price.
		UILabel[] info = new UILabel[5];
		GameObject[] buttons = new GameObject[5];
		// Buttons are named after characters and hold a "<name>Info" label that starts as
		// "Inactive". Every character script gets all five labels.
		for (int i = 0; i < 5; i++)
		{
			buttons[i] = Make(characters[i], menu);
			info[i] = Label(characters[i] + "Info", buttons[i], "Inactive");
		}
		// Character 0 has no price and uses the same UpgradeCharacter0 class in both menus.
		Character(buttons[0].AddComponent<UpgradeCharacter0>(), info, null, cash);
		// prices[i] lines up with buttons[i]; slot 0 is null. Price(buttons[1], "1000") makes
		// "GirlPrice" holding the label "GirlCost" that reads "1000".
		GameObject[] prices = { null, Price(buttons[1], "1000"), Price(buttons[2], "10000"), Price(buttons[3], "100000"), Price(buttons[4], "100000") };
		Character(buttons[1].AddComponent<TCharacter1>(), info, prices[1], cash);
		Character(buttons[2].AddComponent<TCharacter2>(), info, prices[2], cash);
		Character(buttons[3].AddComponent<TCharacter3>(), info, prices[3], cash);
		Character(buttons[4].AddComponent<TCharacter4>(), info, prices[4], cash);
		// Characters 1 and 2 take the manager's object, characters 3 and 4 the component itself.
		prices[1].AddComponent<PriceCharacter1>().persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		prices[2].AddComponent<PriceCharacter2>().persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		prices[3].AddComponent<PriceCharacter3>().persistentPlayerDataManager = persistentPlayerDataManager;
		prices[4].AddComponent<PriceCharacter4>().persistentPlayerDataManager = persistentPlayerDataManager;

		// Extra life costs 500, Sprint500 1000, and Sprint1000 5000.
		Utility<TExtraLife>("ExtraLife", menu, cash, "500");
		Utility<TSprint500>("Sprint500", menu, cash, "1000");
		Utility<TSprint1000>("Sprint1000", menu, cash, "5000");

		StateButton("MoreCoins", menu, moreCoins);
		StateButton("Back", menu, back);
		return menu;
	}

	// A power-up's button with its progress bar, description and price (hidden at the top tier).
	void PowerUp<T>(string name, GameObject menu, UILabel cash, string description) where T : MonoBehaviour
	{
		GameObject button = Make(name, menu);
		UITexture bar = Picture(name + "Bar", button, null);
		UILabel text = Label(name + "Text", button, description);
		GameObject price = Price(button, "200");
		// Six tiers, "bar 0/5" to "bar 5/5", one per upgrade level from none to five. Commands
		// prints the current one by name.
		Texture[] tiers = new Texture[6];
		for (int i = 0; i < 6; i++)
			tiers[i] = Texture("bar " + i + "/5");
		// priceInformation is price's child 0, the "<name>Cost" label that Price just made under
		// it, its only child.
		Inspector(button.AddComponent<T>(),
			("gameControllerObject", gameControllerObject),
			("persistentPlayerDataManagerGameObject", persistentPlayerDataManagerObject),
			("LabelScriptMoonShineCashGameObject", cash.gameObject),
			("progressBar", bar.gameObject),
			("progressBarTextures", tiers),
			("price", price),
			("description", text.gameObject),
			("priceInformation", price.transform.GetChild(0).gameObject),
			("objectivesManagerGameObject", objectivesManagerObject),
			("coinSound", coinSound.gameObject));
	}

	/// <summary>
	/// Unlike PowerUp, the cost label sits directly on the button. A "&lt;name&gt;Count" label
	/// starting at "0" is the utilityInformation field.
	/// </summary>
	void Utility<T>(string name, GameObject menu, UILabel cash, string cost) where T : MonoBehaviour
	{
		GameObject button = Make(name, menu);
		Label(name + "Cost", button, cost);
		Inspector(button.AddComponent<T>(),
			("gameControllerObject", gameControllerObject),
			("persistentPlayerDataManagerGameObject", persistentPlayerDataManagerObject),
			("LabelScriptMoonShineCashGameObject", cash.gameObject),
			("utilityInformation", Label(name + "Count", button, "0").gameObject),
			("coinSound", coinSound.gameObject));
	}

	// "<button>Price" holding the label "<button>Cost".
	GameObject Price(GameObject button, string cost)
	{
		// A button named "Shield" gets "ShieldPrice" holding the label "ShieldCost".
		GameObject price = Make(button.name + "Price", button);
		Label(button.name + "Cost", price, cost);
		return price;
	}

	void Character(MonoBehaviour character, UILabel[] info, GameObject price, UILabel cash)
	{
		// character4Information takes the UILabel while the other four take GameObjects.
		// FieldInfo.SetValue throws ArgumentException if a value does not fit its field's type.
		var fields = new List<(string, object)> {
			("character0InformationGameObject", info[0].gameObject), ("character1InformationGameObject", info[1].gameObject),
			("character2InformationGameObject", info[2].gameObject), ("character3InformationGameObject", info[3].gameObject),
			("character4Information", info[4]),
			("persistentPlayerDataManagerGameObject", persistentPlayerDataManagerObject) };
		// Price is null only for character 0, which gets just the five labels and the data
		// manager.
		if (price != null)
		{
			fields.Add(("price", price));
			fields.Add(("LabelScriptMoonShineCashGameObject", cash.gameObject));
			fields.Add(("gameControllerObject", gameControllerObject));
			fields.Add(("objectivesManagerGameObject", objectivesManagerObject));
			fields.Add(("coinSound", coinSound.gameObject));
		}
		Inspector(character, fields.ToArray());
	}

	// The main-menu and end-of-run copies of a script are separate classes with the same fields.
	static void Inspector(MonoBehaviour script, params (string field, object value)[] fields)
	{
		// Type.GetField(name) finds only public fields. An unknown name returns null, and calling
		// SetValue on it throws NullReferenceException, so each name must exist in the class it is
		// used on.
		foreach (var (field, value) in fields)
			script.GetType().GetField(field).SetValue(script, value);
	}

	/// <summary>
	/// TController derives from GetMoreCoinsMenuController, so its fields are set directly; TBuy is
	/// set through Inspector.
	/// </summary>
	GameObject MoreCoinsMenu<TController, TBuy>(string name, string tag, GameObject root, int back)
		where TController : GetMoreCoinsMenuController where TBuy : MonoBehaviour
	{
		GameObject menu = Screen(name, root);
		menu.tag = tag;
		UILabel cash = Label("Cash", menu, "0");
		cash.gameObject.tag = Tags.upgradeMenuTotalMoonshines;
		cash.gameObject.AddComponent<LabelScriptMoonShineCash>().persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		// Four buttons, Buy2500 to Buy200000, each given an int "amount" field.
		foreach (int amount in new[] { 2500, 25000, 75000, 200000 })
			Inspector(Make("Buy" + amount, menu).AddComponent<TBuy>(), ("amount", amount));

		TController controller = menu.AddComponent<TController>();
		controller.gameController = gameController;
		controller.persistentPlayerDataManager = persistentPlayerDataManager;
		controller.twitterManager = twitterManager;
		// The Twitter reward sits under the object GameController looks for by tag.
		Make("FollowUsOnTwitter", menu).AddComponent<FollowUsOnTwitter>().getMoreCoinsMenuController = controller;
		GameObject twitterReward = Make("FollowUsOnTwitterReward", menu);
		twitterReward.tag = "FollowUsOnTwitterMoonshines";
		// The reward label reads "250" and lives under the object tagged
		// "FollowUsOnTwitterMoonshines".
		controller.labelMoonshinesForFollwingTwitterAccount = Label("TwitterMoonshines", twitterReward, "250");
		controller.menuFollowingTwitterAccount = Screen("FollowingTwitterAccount", menu);
		controller.menuLoggingIntoTwitter = Screen("LoggingIntoTwitter", menu);
		controller.menuLoggingIntoTwitterFailed = Screen("LoggingIntoTwitterFailed", menu);
		controller.menuTwitterAccountFollowed = Screen("TwitterAccountFollowed", menu);

		// The Facebook post button shares the same controller, which also gets its reward label
		// and five popups.
		Make("PostToFacebook", menu).AddComponent<LikeMountainMan>().getMoreCoinsMenuController = controller;
		controller.labelMoonshinesForPostingToFacebook = Label("FacebookMoonshines", menu, "250");
		controller.menuLoggingIntoFacebook = Screen("LoggingIntoFacebook", menu);
		controller.menuLoggingIntoFacebookFailed = Screen("LoggingIntoFacebookFailed", menu);
		controller.menuPostingToFacebook = Screen("PostingToFacebook", menu);
		controller.menuPostingToFacebookSucceded = Screen("PostingToFacebookSucceeded", menu);
		controller.menuPostingToFacebookFailed = Screen("PostingToFacebookFailed", menu);

		StateButton("Back", menu, back);
		return menu;
	}

	// The popup's buttons are found by tag when it opens.
	void BuildAppRater(GameObject root)
	{
		GameObject popup = Screen("AppRaterPopup", root);
		AppRaterPopupController controller = popup.AddComponent<AppRaterPopupController>();
		// Both labels start empty. Commands skips blank labels, so they print only once the popup
		// fills them in.
		controller.titleLabel = Label("Title", popup, "");
		controller.messageLabel = Label("Message", popup, "");
		GameObject rateIt = Make("RateIt", popup);
		rateIt.tag = Tags.rateItNowButton;
		rateIt.AddComponent<RateItNowButtonController>();
		GameObject noThanks = Make("NoThanks", popup);
		noThanks.tag = Tags.rateItNoThanksButton;
		noThanks.AddComponent<RateItNoThanksButtonController>();
		GameObject remindMeLater = Make("RemindMeLater", popup);
		remindMeLater.tag = Tags.rateItRemindMeLaterButton;
		remindMeLater.AddComponent<RateItRemindMeLaterButtonController>();

		GameObject appRater = Make("AppRater");
		appRater.tag = Tags.appRater;
		// The rater keeps the popup object; the popup's buttons carry the tags it looks them up
		// by.
		appRater.AddComponent<AppRater>().appRaterPopupGameObject = popup;
	}

	/// <summary>
	/// Runs last, because it hands GameController objects from every builder.
	/// </summary>
	void WireGameController()
	{
		GameController c = gameController;
		c.characterArray = new GameObject[characters.Length];
		for (int i = 0; i < characters.Length; i++)
			c.characterArray[i] = charactersHome.transform.Find(characters[i]).gameObject;
		c.playerControllerGameObject = playerController;
		c.playerFather = playerFather;
		c.playerXAxisControllerGameObject = playerXAxisController;
		c.agentControllerGameObject = agentController;

		c.mainMenu = mainMenu;
		c.endGameMenu = endGameMenu;
		c.pauseMenu = pauseMenu;
		c.objectiveMenu = objectiveMenu;
		c.statsMenu = statsMenu;
		c.upgradeMenu = upgradeMenu;
		c.upgradeEndGameMenu = upgradeEndGameMenu;
		c.moreCoinsMenu = moreCoinsMenu;
		c.moreCoinsEndGameMenu = moreCoinsEndGameMenu;
		c.optionsMenu = optionsMenu;
		c.restartSureMenu = restartSureMenu;
		c.menuSureMenu = menuSureMenu;
		c.blackScreen = blackScreen;
		c.notEnoughMoonshines = notEnoughMoonshines;
		c.notEnoughMoonshinesEndGame = notEnoughMoonshinesEndGame;
		c.objectivesEndGameMenu = objectivesEndGameMenu;
		c.menuRemoveAds = menuRemoveAds;
		c.countDown = countDown;
		c.highScorePanel = highScorePanel;
		c.moonShineBarControllerGameObject = moonShineBarFill;
		c.moonshinejarControllerGameObject = moonshineJar;
		c.distancePanel = distancePanel;
		c.scorePanel = scorePanel;
		c.moonShineBar = moonShineBar;
		c.pauseButton = pauseButton;
		c.scoreLabel = scoreLabel;
		c.moonShinesTokenLabel = moonShinesTokenLabel;

		// Indexes follow BuildSounds: 2 hey, 3 high score, 4 girl high score, 5 Bigfoot high
		// score.
		c.buttonSound = buttonSound.gameObject;
		c.mainMenuSound = musics[0].gameObject;
		c.runningModeSound = musics[1].gameObject;
		c.heySound = sounds[2].gameObject;
		c.highScoreSound = sounds[3].gameObject;
		c.highScoreGirlSound = sounds[4].gameObject;
		c.highScoreBigfootSound = sounds[5].gameObject;
		c.musics = musics;
		c.sounds = sounds;
		c.camera = mainCamera;

		c.persistentPlayerDataManagerGameObject = persistentPlayerDataManagerObject;
		c.segmentsGeneratorGameObject = segmentsGenerator;
		c.objectivesManagerGameObject = objectivesManagerObject;
		c.tutorialGameObject = tutorial;
		c.itemsGeneratorGameObject = itemsGenerator;

		c.extraLifeTexture = extraLifeIcon;
		// Two named textures for the extra-life icon's on and off looks.
		c.extraLifeEnabledTexture = Texture("extra life on");
		c.extraLifeDisabledTexture = Texture("extra life off");
		c.sprint500Texture = sprintIcon;
		c.sprint1000Texture = sprint1000Icon;
	}

	// Building blocks.

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		// The parent is set before the active state, so a child made inactive is hidden under
		// whatever parent it has.
		if (parent != null)
			go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	// Built in the scene, then turned into an asset by Engine.MakePrefab.
	static GameObject Prefab(string name)
	{
		// Unlike Make, it takes no parent, so every prefab is a root. Its children are added with
		// Make, and Engine.MakePrefab is called on it only after they are attached.
		return new GameObject(name);
	}

	GameObject Screen(string name, GameObject parent)
	{
		// Every screen starts hidden and joins screens. Commands lists a screen only while it is
		// active in the hierarchy, so a nested one also needs its parents active.
		GameObject screen = Make(name, parent, false);
		screens.Add(screen);
		return screen;
	}

	GameObject StateButton(string name, GameObject parent, int state)
	{
		GameObject button = Make(name, parent);
		button.AddComponent<SceneStateButtonController>().state = state;
		return button;
	}

	static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UITexture Picture(string name, GameObject parent, string tag)
	{
		// The UITexture starts with no texture, so Commands' pictures line skips it until a script
		// assigns one.
		GameObject picture = Make(name, parent);
		if (tag != null)
			picture.tag = tag;
		return picture.AddComponent<UITexture>();
	}

	static Texture Texture(string name)
	{
		// A one-pixel texture; only its name matters, since Commands prints a picture by its
		// texture's name.
		Texture2D texture = new Texture2D(1, 1);
		texture.name = name;
		return texture;
	}

	static AudioSource Sound(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<AudioSource>();
	}

	static void Box(GameObject go, Vector3 center, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		// Every collider made here is a trigger, so objects overlap rather than collide.
		box.isTrigger = true;
	}
}
