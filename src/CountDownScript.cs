/*
 * Counts down 3, 2, 1 on the attached label after each enable, then shows GO!.
 */
using UnityEngine;

public class CountDownScript : MonoBehaviour {

	public float startTime;
	public UILabel lbl;
	
	private void OnEnable() {
		lbl = GetComponent <UILabel> ();
		lbl.text = "3";
		startTime = Time.timeSinceLevelLoad;
	}

	private void Update() {
		var seconds = Time.timeSinceLevelLoad - startTime;
		// Elapsed time is truncated, so 1.7s shows 2 and anything from 3s on shows GO!.
		var countDown = 3 - (int) seconds;
		if (countDown > 0) {
			lbl.text = countDown.ToString ();
		} else {
			lbl.text = "GO!";
		}
	}
}
