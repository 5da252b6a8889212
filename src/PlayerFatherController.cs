/*
 * Carries the runner along the track and turns it where the player asked.
 */
using UnityEngine;

public class PlayerFatherController : MonoBehaviour {

	public bool isTurningRight;
	public bool isTurningLeft;
	public bool DidWeTurnInThisSegment;
	public bool rightTurnTrigger;
	public bool leftTurnTrigger;

	// Degrees per second; a turn takes 0.15 s.
	private const float TURN_SPEED = 600f;

	private GameController gameController;
	private SegmentDetectorScript segmentDetector;
	private PlayerController playerController;

	private Vector3 startPosition;
	private Quaternion startRotation;
	// The way the runner moves; during a turn the body rotates towards it.
	private Quaternion direction;
	private GameObject turnSegment;

	private bool hasTargetPosition;
	private Vector3 targetPosition;

	void Start() {
		gameController = GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent<GameController>();
		segmentDetector = GameObject.FindGameObjectWithTag(Tags.segmentDetector).GetComponent<SegmentDetectorScript>();
		playerController = GameObject.FindGameObjectWithTag(Tags.playerController).GetComponent<PlayerController>();
		startPosition = transform.position;
		startRotation = transform.rotation;
		direction = startRotation;
	}

	void Update() {
		float step = gameController.sceneVelocity * Time.deltaTime;

		if(hasTargetPosition) {
			transform.position = Vector3.Lerp(transform.position, targetPosition, 5f * Time.deltaTime);
			if(Vector3.Distance(transform.position, targetPosition) < 0.01f) {
				transform.position = targetPosition;
				hasTargetPosition = false;
			}
		}

		// A swipe can come before the turn segment's centre: the runner goes on to the centre and
		// turns there, keeping what it ran past it.
		if((rightTurnTrigger || leftTurnTrigger) && !isTurningRight && !isTurningLeft) {
			if(turnSegment == null) {
				turnSegment = segmentDetector.ReturnCloserSegmentGameObject();
			}
			Vector3 centre = turnSegment.transform.position;
			centre.y = transform.position.y;
			float ahead = Vector3.Dot(centre - transform.position, direction * Vector3.forward);
			if(ahead <= step) {
				transform.position = centre;
				step -= ahead;
				isTurningRight = rightTurnTrigger;
				isTurningLeft = leftTurnTrigger;
				rightTurnTrigger = false;
				leftTurnTrigger = false;
				direction = Quaternion.Euler(0, direction.eulerAngles.y + (isTurningRight ? 90f : -90f), 0);
				playerController.sendEvent(isTurningRight ? GameEventType.PlayerTurnedRight : GameEventType.PlayerTurnedLeft);
			}
		}

		if(isTurningRight || isTurningLeft) {
			transform.rotation = Quaternion.RotateTowards(transform.rotation, direction, TURN_SPEED * Time.deltaTime);
			if(Quaternion.Angle(transform.rotation, direction) < 0.01f) {
				transform.rotation = direction;
				isTurningRight = false;
				isTurningLeft = false;
			}
		}

		transform.position += direction * Vector3.forward * step;

		if(DidWeTurnInThisSegment && !isTurningRight && !isTurningLeft && !rightTurnTrigger && !leftTurnTrigger &&
		   segmentDetector.ReturnCloserSegmentGameObject() != turnSegment) {
			DidWeTurnInThisSegment = false;
			turnSegment = null;
		}
	}

	public void ResetPositionAndRotationAndParameters() {
		transform.position = startPosition;
		transform.rotation = startRotation;
		direction = startRotation;
		ClearTurn();
		hasTargetPosition = false;
	}

	/// <summary>
	/// The extra-life continue: the runner glides to the position during the countdown.
	/// </summary>
	public void setTargetPosition(Vector3 position) {
		targetPosition = new Vector3(position.x, transform.position.y, position.z);
		hasTargetPosition = true;
		ClearTurn();
	}

	public void setTargetRotation(Quaternion rotation) {
		transform.rotation = rotation;
		direction = rotation;
	}

	private void ClearTurn() {
		isTurningRight = false;
		isTurningLeft = false;
		rightTurnTrigger = false;
		leftTurnTrigger = false;
		DidWeTurnInThisSegment = false;
		turnSegment = null;
	}
}
