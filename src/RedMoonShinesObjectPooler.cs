/*
 * Pools copies of one prefab. Start makes pooledAmount inactive instances, and GetPooledObject
 * reuses the earliest inactive one, grows by one copy when allowed, or yields null.
 */
using System.Collections.Generic;
using UnityEngine;

public class RedMoonShinesObjectPooler : MonoBehaviour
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

	/// <summary>
	/// The returned copy is neither activated nor marked as taken, so repeated calls before the
	/// caller activates it return the same object.
	/// </summary>
	public GameObject GetPooledObject()
	{
		for (int i = 0; i < pooledObjects.Count; i++)
		{
			if (!pooledObjects[i].activeInHierarchy)
			{
				return pooledObjects[i];
			}
		}
		if (willGrow)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject);
			pooledObjects.Add(obj);
			return obj;
		}
		return null;
	}
}
