/*
 * Animates a moonshine icon in UI space: each time it is enabled it starts over the player's
 * screen position, eases toward a fixed UI point, then deactivates.
 */
using UnityEngine;

public class FlyingMoonshineScript : MonoBehaviour 
{
	private Transform playerTransform;
	private float startTime;
	private float flyingTime;
	
	private Camera uiCamera;
	private Vector3 finalPosition = new Vector3(-0.7f, 0.07f, 0f);
	
	void Awake()
	{
		playerTransform = GameObject.FindGameObjectWithTag(Tags.playerController).transform;
		uiCamera = GameObject.FindGameObjectWithTag(Tags.uiCamera).camera;
	}
	
	void OnEnable()
	{
		Vector3 axis = playerTransform.position + new Vector3(0, 0.5f, 0) + playerTransform.right * (0.5f);
        // The world point is projected to screen space, then back through the UI camera so the
        // icon appears over the player.
        Vector2 tempCoord = Camera.main.WorldToScreenPoint(axis);
        transform.position = uiCamera.ScreenToWorldPoint(tempCoord);
		
		flyingTime = 0.0f;
		startTime = Time.time;
	}
	
	void Update ()
	{
		flyingTime += Time.deltaTime;
		
		// The factor is elapsed seconds, so steps grow each frame; after one second it reaches 1
		// and snaps to the end.
		transform.position = Vector3.Lerp(transform.position, finalPosition, Time.time - startTime);
		Debug.Log(transform.position);
		
		if (Vector3.Distance(transform.position, finalPosition) <= 0.003f || flyingTime >= 1.25f)
		{
			gameObject.SetActive(false);
		}
	}
}
