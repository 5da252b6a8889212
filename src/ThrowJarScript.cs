/*
 * Tumbles the jar every frame and destroys it after lifeTime seconds. Touching any collider other
 * than the player, the destroyer cube, the three moonshine objects or a magnet box destroys it
 * early and spawns the explosion at its pose.
 */
using UnityEngine;

public class ThrowJarScript : MonoBehaviour {

	public int lifeTime;

	public GameObject explosion;

	// Use this for initialization
	void Start () {
		Destroy (this.gameObject, lifeTime);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (new Vector3 (85.0f, 100.0f, 15.0f) * 10.0f * Time.deltaTime);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag != "PlayerController" && other.name != "ObjectDestroyerCube" &&
		    other.name != "Moonshine" && other.name != "MoonshineBlue" && other.name != "MoonshineRed" && other.tag != "MagnetBox")
		{
			Destroy(this.gameObject);
			Instantiate (explosion, transform.position, transform.rotation);
		}
	}


}
