/*
 * On enable, shrinks the object to a tenth, reparents it under the object tagged
 * ObjectivesEndGameMenu and destroys it after 0.5 s; each frame it eases toward the world origin.
 */
using UnityEngine;

public class AddMultiplierNumberScript : MonoBehaviour {

	private GameObject parentObject;

	void OnEnable () {

		transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		parentObject = GameObject.FindGameObjectWithTag("ObjectivesEndGameMenu");
		transform.parent = parentObject.transform; 
		Destroy (gameObject, 0.5f);	
			

	
	}

	void Update () {
	
		transform.position = Vector3.Lerp(transform.position, new Vector3(0, 0, 0), Time.deltaTime);

	}

}
