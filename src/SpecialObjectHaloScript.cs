/*
 * A MonoBehaviour whose per-frame Update callback runs no code.
 */
using UnityEngine;

public class SpecialObjectHaloScript : MonoBehaviour
{
	void Update ()
	{
	
	}
}
