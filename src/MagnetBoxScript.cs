/*
 * Calls Atract on the MoonshineAtractorScript of each active moonshine, of any of the three tags,
 * that enters this trigger. The field keeps the last script found.
 */
using UnityEngine;

public class MagnetBoxScript : MonoBehaviour {

	public MoonshineAtractorScript moonshineAtractorScript;

	void OnTriggerEnter(Collider other) {
		//    el trigger del aimon cuando colisiona con un Moonshine
		if (other.tag == "Moonshine" || other.tag == "MoonshineBlue" || other.tag == "MoonshineRed") {
			if (other.gameObject.activeSelf) {
				this.moonshineAtractorScript = other.GetComponent<MoonshineAtractorScript>();
				this.moonshineAtractorScript.Atract();

			}


		}
	}
}
