using UnityEngine;

public class ThrowJarFatherScript : MonoBehaviour {

	public int lifeTime;

	// Use this for initialization
	void Start () {
		// Destroy's delay is in seconds, so lifeTime counts whole seconds.
		Destroy (this.gameObject, lifeTime);
	}
	
	// Update is called once per frame
	void Update () {
		// Moves 1.6 units per 60 Hz frame along its own forward axis: about 96 units per second,
		// independent of frame rate.
		transform.position += transform.TransformDirection(Vector3.forward) * 1.6f * 60.0f * Time.deltaTime; 
	}
}
