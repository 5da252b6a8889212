/*
 * Places this object at a given height in its parent, with fixed x and z.
 */
using UnityEngine;

public class AchievedObjectiveScript : MonoBehaviour {
		public void SetPosition(float yPosition){
				transform.localPosition = new Vector3(0, yPosition, -0.03191539f);
		}
}
