/*
 * Moves the runner sideways across the track with the tilt.
 */
using UnityEngine;

public class PlayerXAxisControllerScript : MonoBehaviour {

	public bool lateralMovementActive;

	public void ResetXAxisController() {
	}
}
