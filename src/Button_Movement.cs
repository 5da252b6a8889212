/*
 * Each time it is enabled, the object starts two units above its placed position and eases down
 * into place; disabling puts it back exactly.
 */
using UnityEngine;

public class Button_Movement : MonoBehaviour {
	private Vector3 finalPosition;
	private float startTime;
	
	void OnEnable()
	{
		finalPosition = transform.position;
		this.transform.position = new Vector3( this.transform.position.x, this.transform.position.y + 2.0f, this.transform.position.z );
		startTime = Time.time;
	}
	
	void OnDisable()
	{
		this.transform.position = finalPosition;
	}
	
	void Update()
	{
		// The elapsed time serves as the lerp factor, so after one second it reaches 1 and lands
		// on finalPosition.
		this.transform.position = Vector3.Lerp(this.transform.position, finalPosition, Time.time - startTime);	
	}
}
