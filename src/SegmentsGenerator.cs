/*
 * Lays the track: segments from the Level pools, one after another, ahead of the runner.
 */
using UnityEngine;
using System.Collections.Generic;

public class SegmentsGenerator : MonoBehaviour {

	public bool tutorialActive;
	public MapTree mapTree = new MapTree();

	public GameObject gameControllerObject;
	private GameController gameController;

	public GameObject segmentsGeneratorPoint;
	private SegmentsGeneratorPointController segmentsGeneratorPointController;

	public GameObject segmentDetectorScriptGameObject;
	private SegmentDetectorScript segmentDetectorScript;

	//Forest, swamp, cave and town
	public GameObject level1ObjectPoolerGameObject;
	public GameObject level2ObjectPoolerGameObject;
	public GameObject level3ObjectPoolerGameObject;
	public GameObject level4ObjectPoolerGameObject;
	private Level1ObjectPooler level1ObjectPooler;
	private Level2ObjectPooler level2ObjectPooler;
	private Level3ObjectPooler level3ObjectPooler;
	private Level4ObjectPooler level4ObjectPooler;

	private GameObject playerFather;

	private const int SEGMENTS_AHEAD = 5;
	// A batch is handed to the listeners two segments a call. ItemsGeneratorScript's coin chain
	// fills two calls and the third closes it, so the fourth comes before the next chain is asked
	// for (every 35 m) and can take a due pickup set. A turn never comes alone, so a chain's first
	// call always has a lane to pick.
	private const int SEGMENTS_PER_BATCH = 8;
	private const int SEGMENTS_PER_CALL = 2;
	// Kept behind the runner so the camera and an extra-life continue still find them.
	private const int SEGMENTS_BEHIND = 2;
	private const int SEGMENTS_PER_LEVEL = 8;
	private const int SEGMENTS_BETWEEN_TURNS = 3;

	/// <summary>
	/// The runner's way, oldest first: the branch not taken at a T intersection is never in it.
	/// </summary>
	private List<GameObject> track = new List<GameObject>();
	/// <summary>
	/// Set while the runner has not yet turned at the last T intersection; nothing more is laid
	/// until it has.
	/// </summary>
	private GameObject leftBranch;
	private GameObject rightBranch;

	private Queue<MapSegmentType> tutorialMapQueue = new Queue<MapSegmentType>();

	private int level;
	private int levelSegments;
	/// <summary>
	/// Quarter turns to the right of the run's start. Random turns never take it past one either
	/// way, so the track never doubles back onto itself.
	/// </summary>
	private int heading;
	private int segmentsSinceTurn;

	private List<SegmentGeneratedListener> segmentGeneratedListeners = new List<SegmentGeneratedListener>();

	void Awake() {
		gameController = gameControllerObject.GetComponent<GameController>();
		segmentsGeneratorPointController = segmentsGeneratorPoint.GetComponent<SegmentsGeneratorPointController>();
		segmentDetectorScript = segmentDetectorScriptGameObject.GetComponent<SegmentDetectorScript>();
		level1ObjectPooler = level1ObjectPoolerGameObject.GetComponent<Level1ObjectPooler>();
		level2ObjectPooler = level2ObjectPoolerGameObject.GetComponent<Level2ObjectPooler>();
		level3ObjectPooler = level3ObjectPoolerGameObject.GetComponent<Level3ObjectPooler>();
		level4ObjectPooler = level4ObjectPoolerGameObject.GetComponent<Level4ObjectPooler>();
		playerFather = GameObject.Find("Player_Father");
	}

	public void addSegmentGeneratedListener(SegmentGeneratedListener listener) {
		segmentGeneratedListeners.Add(listener);
	}

	public void removeSegmentGeneratedListener(SegmentGeneratedListener listener) {
		segmentGeneratedListeners.Remove(listener);
	}

	void Update() {
		// The track follows the runner only while it runs.
		if (gameController.sceneState != (int)GameStateDouble.Estado_Corriendo &&
		    gameController.sceneState != (int)GameStateDouble.Estado_Corriendo_After_Pause) {
			return;
		}

		GameObject closerSegment = segmentDetectorScript.ReturnCloserSegmentGameObject();
		if (leftBranch != null) {
			ChooseBranch(closerSegment);
		}

		int runnerIndex = track.IndexOf(closerSegment);
		if (runnerIndex < 0) {
			return;
		}
		while (runnerIndex > SEGMENTS_BEHIND) {
			RecycleSegment(track[0]);
			track.RemoveAt(0);
			runnerIndex--;
		}
		if (leftBranch == null && track.Count - 1 - runnerIndex < SEGMENTS_AHEAD) {
			LaySegments();
		}
	}

	/// <summary>
	/// On the T intersection the runner's facing tells the branch, once it has turned more than
	/// halfway to one side; an extra-life continue puts the runner straight onto a branch.
	/// </summary>
	private void ChooseBranch(GameObject closerSegment) {
		GameObject tIntersection = track[track.Count - 1];
		float turn = Vector3.Dot(playerFather.transform.forward, tIntersection.transform.right);
		if (closerSegment == rightBranch || (closerSegment == tIntersection && turn > 0.7f)) {
			TakeBranch(rightBranch, leftBranch, 1);
		} else if (closerSegment == leftBranch || (closerSegment == tIntersection && turn < -0.7f)) {
			TakeBranch(leftBranch, rightBranch, -1);
		}
	}

	private void TakeBranch(GameObject branch, GameObject otherBranch, int side) {
		RecycleSegment(otherBranch);
		track.Add(branch);
		leftBranch = null;
		rightBranch = null;
		heading += side;
		segmentsGeneratorPoint.transform.position = branch.transform.position;
		segmentsGeneratorPoint.transform.rotation = branch.transform.rotation;
		TurnPoint(branch.GetComponent<MapSegment>().mapSegmentType);
		segmentsGeneratorPointController.setToNextPoint();
	}

	/// <summary>
	/// Lays a batch at the generator point and hands it to the listeners. A batch ends early at a
	/// T intersection, with one segment laid on each of its sides, all in the last call.
	/// </summary>
	private void LaySegments() {
		List<MapSegment> segments = new List<MapSegment>();
		for (int i = 0; i < SEGMENTS_PER_BATCH && leftBranch == null; i++) {
			MapSegmentType segmentType = NextSegmentType();
			GameObject segment = LaySegment(segmentType, track[track.Count - 1]);
			track.Add(segment);
			segments.Add(segment.GetComponent<MapSegment>());

			if (segmentType == MapSegmentType.SegmentTIntersection) {
				Vector3 position = segmentsGeneratorPoint.transform.position;
				Quaternion rotation = segmentsGeneratorPoint.transform.rotation;
				// Both sides get the same kind: the tutorial's next one, else straight track.
				MapSegmentType branchType = StraightSegmentType();
				if (tutorialActive && tutorialMapQueue.Count > 0) {
					branchType = tutorialMapQueue.Dequeue();
				}
				segmentsGeneratorPoint.transform.Rotate(0f, -90f, 0f);
				segmentsGeneratorPointController.setToNextPoint();
				leftBranch = LaySegment(branchType, segment);

				segmentsGeneratorPoint.transform.position = position;
				segmentsGeneratorPoint.transform.rotation = rotation;
				segmentsGeneratorPoint.transform.Rotate(0f, 90f, 0f);
				segmentsGeneratorPointController.setToNextPoint();
				rightBranch = LaySegment(branchType, segment);

				segments.Add(leftBranch.GetComponent<MapSegment>());
				segments.Add(rightBranch.GetComponent<MapSegment>());
			} else {
				TurnPoint(segmentType);
				segmentsGeneratorPointController.setToNextPoint();
			}

			if (segmentType == MapSegmentType.SegmentTurnLeft || segmentType == MapSegmentType.SegmentTurnRight ||
			    segmentType == MapSegmentType.SegmentTIntersection) {
				segmentsSinceTurn = 0;
			} else {
				segmentsSinceTurn++;
			}

			// A damaged-side long stretch is not split between two levels.
			levelSegments++;
			if (levelSegments >= SEGMENTS_PER_LEVEL && !IsDamagedLongStart(segmentType)) {
				level = (level + 1) % 4;
				levelSegments = 0;
			}

			if (segments.Count >= SEGMENTS_PER_CALL) {
				foreach (SegmentGeneratedListener listener in segmentGeneratedListeners) {
					listener.onSegmentsGenerated(segments);
				}
				segments = new List<MapSegment>();
			}
		}
	}

	private void TurnPoint(MapSegmentType segmentType) {
		if (segmentType == MapSegmentType.SegmentTurnLeft) {
			segmentsGeneratorPoint.transform.Rotate(0f, -90f, 0f);
			heading--;
		} else if (segmentType == MapSegmentType.SegmentTurnRight) {
			segmentsGeneratorPoint.transform.Rotate(0f, 90f, 0f);
			heading++;
		}
	}

	private MapSegmentType NextSegmentType() {
		if (tutorialActive && tutorialMapQueue.Count > 0) {
			return tutorialMapQueue.Dequeue();
		}

		MapSegmentType lastSegmentType = track[track.Count - 1].GetComponent<MapSegment>().mapSegmentType;
		if (lastSegmentType == MapSegmentType.SegmentLeftSideDamagedLongStart) {
			return MapSegmentType.SegmentLeftSideDamagedLongEnd;
		}
		if (lastSegmentType == MapSegmentType.SegmentRightSideDamagedLongStart) {
			return MapSegmentType.SegmentRightSideDamagedLongEnd;
		}

		// One segment in eight turns, three are plain straight, the rest have obstacles or holes.
		int draw = Random.Range(0, 8);
		if (draw == 0 && segmentsSinceTurn >= SEGMENTS_BETWEEN_TURNS) {
			if (heading >= 1) {
				return MapSegmentType.SegmentTurnLeft;
			}
			if (heading <= -1) {
				return MapSegmentType.SegmentTurnRight;
			}
			return (MapSegmentType)Random.Range((int)MapSegmentType.SegmentTurnLeft, (int)MapSegmentType.SegmentTIntersection + 1);
		}
		if (draw < 4) {
			return StraightSegmentType();
		}
		MapSegmentType segmentType = (MapSegmentType)Random.Range((int)MapSegmentType.SegmentSlideOnly, (int)MapSegmentType.SegmentBridge + 1);
		if (segmentType == MapSegmentType.SegmentLeftSideDamagedLongEnd) {
			return MapSegmentType.SegmentLeftSideDamagedLongStart;
		}
		if (segmentType == MapSegmentType.SegmentRightSideDamagedLongEnd) {
			return MapSegmentType.SegmentRightSideDamagedLongStart;
		}
		return segmentType;
	}

	private MapSegmentType StraightSegmentType() {
		return (MapSegmentType)Random.Range((int)MapSegmentType.SegmentStraight1, (int)MapSegmentType.SegmentStraight4 + 1);
	}

	private bool IsDamagedLongStart(MapSegmentType segmentType) {
		return segmentType == MapSegmentType.SegmentLeftSideDamagedLongStart ||
			segmentType == MapSegmentType.SegmentRightSideDamagedLongStart;
	}

	/// <summary>
	/// Takes a segment of the current level from its pool and places it at the generator point.
	/// </summary>
	private GameObject LaySegment(MapSegmentType segmentType, GameObject parentSegment) {
		GameObject segment = null;
		switch (level) {
		case 0:
			segment = level1ObjectPooler.GetPooledObject((int)segmentType);
			break;
		case 1:
			segment = level2ObjectPooler.GetPooledObject((int)segmentType);
			break;
		case 2:
			segment = level3ObjectPooler.GetPooledObject((int)segmentType);
			break;
		case 3:
			segment = level4ObjectPooler.GetPooledObject((int)segmentType);
			break;
		}
		segment.transform.position = segmentsGeneratorPoint.transform.position;
		segment.transform.rotation = segmentsGeneratorPoint.transform.rotation;
		segment.SetActive(true);
		mapTree.addSegment(segment, parentSegment);
		return segment;
	}

	private void RecycleSegment(GameObject segment) {
		segment.SetActive(false);
		mapTree.removeSegment(segment);
	}

	/// <summary>
	/// The lessons are timed from the start of the run, so the segments come in their order: a
	/// turn right, a T intersection (right, as the lesson asks) with a turn left on each side,
	/// three jumps, three slides, straight track to throw on, the damaged sides to tilt
	/// past, then straight track to fill the meter.
	/// </summary>
	public void createTutorialMapQueue() {
		tutorialMapQueue.Clear();
		MapSegmentType[] tutorialMap = {
			MapSegmentType.SegmentTurnRight,
			MapSegmentType.SegmentTIntersection,
			MapSegmentType.SegmentTurnLeft,
			MapSegmentType.SegmentStraight1,
			MapSegmentType.SegmentStraight2,
			MapSegmentType.SegmentJumpOnly,
			MapSegmentType.SegmentJumpOnly,
			MapSegmentType.SegmentJumpOnly,
			MapSegmentType.SegmentStraight3,
			MapSegmentType.SegmentStraight4,
			MapSegmentType.SegmentSlideOnly,
			MapSegmentType.SegmentSlideOnly,
			MapSegmentType.SegmentSlideOnly,
			MapSegmentType.SegmentStraight1,
			MapSegmentType.SegmentStraight2,
			MapSegmentType.SegmentStraight3,
			MapSegmentType.SegmentStraight4,
			MapSegmentType.SegmentLeftSideDamagedLongStart,
			MapSegmentType.SegmentLeftSideDamagedLongEnd,
			MapSegmentType.SegmentRightSideDamagedLongStart,
			MapSegmentType.SegmentRightSideDamagedLongEnd,
			MapSegmentType.SegmentStraight1,
			MapSegmentType.SegmentStraight2,
			MapSegmentType.SegmentStraight3,
			MapSegmentType.SegmentStraight4,
			MapSegmentType.SegmentStraight1
		};
		foreach (MapSegmentType segmentType in tutorialMap) {
			tutorialMapQueue.Enqueue(segmentType);
		}
	}

	/// <summary>
	/// Every segment goes back to its pool and every coin leaves the scene.
	/// </summary>
	public void DisableAllTheElementsInTheScene() {
		foreach (GameObject segment in GameObject.FindGameObjectsWithTag("Segment")) {
			segment.SetActive(false);
		}
		foreach (string moonshineTag in new string[] { "Moonshine", "MoonshineBlue", "MoonshineRed" }) {
			foreach (GameObject moonshine in GameObject.FindGameObjectsWithTag(moonshineTag)) {
				moonshine.SetActive(false);
			}
		}
		track.Clear();
		leftBranch = null;
		rightBranch = null;
		mapTree.clear();
	}

	/// <summary>
	/// Straight forest track from one segment behind the runner up to the start point: the menu's
	/// background and the start of a run.
	/// </summary>
	public void MakeDefaultScene() {
		level = 0;
		segmentsGeneratorPointController.setToStartPoint();
		segmentsGeneratorPoint.transform.position = new Vector3(0f, 0f, -Config.DISTANCE_BETWEEN_SEGMENTS);
		while (segmentsGeneratorPoint.transform.position.z < Config.SEGMENT_GENERATOR_POINT_START_DISTANCE) {
			GameObject lastSegment = track.Count > 0 ? track[track.Count - 1] : null;
			track.Add(LaySegment(StraightSegmentType(), lastSegment));
			segmentsGeneratorPointController.setToNextPoint();
		}
	}

	/// <summary>
	/// The run's segments start at the start point, in the first level, heading forward.
	/// </summary>
	public void ResetSegmentsGenerator() {
		segmentsGeneratorPointController.setToStartPoint();
		tutorialMapQueue.Clear();
		level = 0;
		levelSegments = 0;
		heading = 0;
		segmentsSinceTurn = 0;
	}
}
