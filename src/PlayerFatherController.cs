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

	public void ResetPositionAndRotationAndParameters() {
	}

	public void setTargetPosition(Vector3 position) {
	}

	public void setTargetRotation(Quaternion rotation) {
	}
}
