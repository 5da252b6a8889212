/*
 * A MonoBehaviour whose per-frame Update callback runs no code.
 */
using UnityEngine;
using Extensions;

public class SpecialObjectHaloScript : MonoBehaviour
{
	void Update ()
	{
	
	}
}
