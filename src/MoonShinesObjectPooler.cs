/*
 * Keeps one pool of copies of a single prefab. Start creates pooledAmount deactivated instances,
 * and GetPooledObject returns the first one not active in the hierarchy. If none is idle, it
 * creates another when willGrow is set and otherwise returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class MoonShinesObjectPooler : MonoBehaviour
{
	public GameObject pooledObject;

	public List<GameObject> pooledObjects;

	public int pooledAmount = 20;

	public bool willGrow = true;

	// Start is called before the first frame update
	private void Start()
	{
		pooledObjects = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject);
			obj.SetActive(false);
			pooledObjects.Add(obj);
		}
	}

	public GameObject GetPooledObject()
	{
		for (int i = 0; i < pooledObjects.Count; i++)
		{
			if (!pooledObjects[i].activeInHierarchy)
			{
				return pooledObjects[i];
			}
		}
		// A copy made here skips the SetActive(false) step used in Start and keeps the prefab's
		// active state.
		if (willGrow)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject);
			pooledObjects.Add(obj);
			return obj;
		}
		return null;
	}
}
