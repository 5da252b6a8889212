/*
 * Sets this object's backToOrigin clip to play 200 times faster as soon as it loads.
 */
using UnityEngine;

public class Agent : MonoBehaviour {

	public GameObject skeletonGameObject;

	private void Awake() {
		animation["backToOrigin"].speed = 200;
	}
}
