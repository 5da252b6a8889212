/*
 * Finds the active track segment nearest to the runner.
 */
using UnityEngine;

public class SegmentDetectorScript : MonoBehaviour {

	private Transform playerTransform;

	void Awake() {
		playerTransform = GameObject.FindGameObjectWithTag(Tags.playerController).transform;
	}

	/// <summary>
	/// Goes by the segments' centres, so the runner's segment changes halfway between two of them.
	/// Null while no segment is laid.
	/// </summary>
	public GameObject ReturnCloserSegmentGameObject() {
		GameObject closerSegment = null;
		float closerDistance = Mathf.Infinity;
		foreach (GameObject segment in GameObject.FindGameObjectsWithTag("Segment")) {
			float distance = (segment.transform.position - playerTransform.position).sqrMagnitude;
			if (distance < closerDistance) {
				closerDistance = distance;
				closerSegment = segment;
			}
		}
		return closerSegment;
	}

	public string ReturnCloserSegmentName() {
		GameObject closerSegment = ReturnCloserSegmentGameObject();
		if (closerSegment == null) {
			return "";
		}
		return closerSegment.name;
	}
}
