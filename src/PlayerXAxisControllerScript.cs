/*
 * Moves the runner sideways across the track with the tilt.
 */
using UnityEngine;

public class PlayerXAxisControllerScript : MonoBehaviour {

	public bool lateralMovementActive;

	// A tilt of half a g reaches the outer lanes.
	private const float TILT_TO_X = 6f;
	private const float MAX_X = 3f;

	void Update() {
		if(lateralMovementActive) {
			float targetX = Mathf.Clamp(Input.acceleration.x * TILT_TO_X, -MAX_X, MAX_X);
			Vector3 position = transform.localPosition;
			transform.localPosition = new Vector3(Mathf.Lerp(position.x, targetX, 10f * Time.deltaTime), position.y, position.z);
		}
	}

	public void ResetXAxisController() {
		lateralMovementActive = false;
		transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
	}
}
