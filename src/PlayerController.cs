/*
 * The runner: its character, pickups, power-ups and mistakes. Listeners added with addListener get
 * the runner's events.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerController : MonoBehaviour {

	public bool isCinematicTime;
	public bool shieldMode;

	private List<GameEventReceiver> listeners = new List<GameEventReceiver>();

	public void addListener(GameEventReceiver listener) {
		listeners.Add(listener);
	}

	public void ResetPlayerControllerPositionAndRotation() {
	}

	public void SetNoActiveCinematicTime() {
	}

	public void StopAnimation() {
	}

	public void ExitShieldMode() {
	}

	public void ExitMistakeMode() {
	}

	public void HideMagnetSphere() {
	}

	public void SearchPlayer() {
	}

	public void ResetTexture() {
	}

	public void Jump() {
	}

	public void Slide() {
	}

	public void Throw() {
	}

	public void activateSprint() {
	}

	public void activateSprint1000() {
	}

	private void Kill() {
	}
}
