/*
 * Handles objects leaving this trigger: moonshine pickups are deactivated rather than destroyed,
 * segments and the listed icon tags are kept, and everything else is destroyed.
 */
using UnityEngine;

public class DestroyByBoundary : MonoBehaviour 
{
	void OnTriggerExit (Collider other) 
	{
		if (other.tag != "4" && other.tag != Tags.extraLifeIcon && other.tag != Tags.sprintIcon && other.tag != Tags.sprint1000Icon)
		{
			if (other.tag == "Moonshine" || other.tag == "MoonshineBlue" || other.tag == "MoonshineRed")
			{
				other.gameObject.SetActive(false);
			}
			else
			{
				if (other.tag != "Segment")
				{
					Destroy(other.gameObject);
				}
			}
		}
	}
}
