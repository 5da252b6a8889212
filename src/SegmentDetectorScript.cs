/*
 * Finds the active track segment nearest to the runner.
 */
using UnityEngine;

public class SegmentDetectorScript : MonoBehaviour {

	public GameObject ReturnCloserSegmentGameObject() {
		return null;
	}

	public string ReturnCloserSegmentName() {
		return "";
	}
}
