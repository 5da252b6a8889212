/*
 * Each enable snaps the object to y -1.1; every frame it eases toward (0, 2, 0) by 0.5 × deltaTime
 * of the gap and deactivates within 0.1.
 */
using UnityEngine;

public class HighScoreScript : MonoBehaviour {
	
	private float smooth = 0.5F;
	private Vector3 endPosition = new Vector3 (0, 2, 0);
			
	void OnEnable ()
	{		
		transform.position = new Vector3 (0, -1.1f, 0);		
	}
		
	// Update is called once per frame
	void Update () {
				
		transform.position = Vector3.Lerp (transform.position, endPosition, smooth * Time.deltaTime);
				
		if (Vector3.Distance(transform.position, endPosition) < 0.1F)
			gameObject.SetActive(false);

	}
}
