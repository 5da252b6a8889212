/*
 * A component whose Start and Update do nothing at all.
 */
using UnityEngine;

public class MountainManStoreManagerListener : MonoBehaviour
{
	void Start()
	{
	}

	void Update()
	{
	}
}
