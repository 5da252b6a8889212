/*
 * Keeps twenty-four separate pools of inactive copies, one per entry of the prefab array, and
 * hands out an idle copy of the requested entry on demand. Start fills every pool with
 * pooledAmount deactivated instances, so the prefab array must be assigned before play begins.
 * GetPooledObject then maps a segment index to the matching list and prefab. It scans that list
 * for an object that is not active in the hierarchy and, when none is idle and growing is allowed,
 * instantiates and adds another. The pools and the prefab array are tied by index: list N only
 * ever receives copies of pooledObject[N].
 */
using System.Collections.Generic;
using UnityEngine;

public class Level4ObjectPooler : MonoBehaviour
{
	/// <summary>
	/// Prefab sources, indexed by segment number. Start and GetPooledObject read entries 0 through
	/// 23 by fixed index, so the array needs at least 24 elements. A shorter array makes Start
	/// throw an IndexOutOfRangeException at the first missing index, which leaves every pool after
	/// it unbuilt. Entries beyond 23 are not read by this class.
	/// </summary>
	public GameObject[] pooledObject;

	/// <summary>
	/// Pool for segment 0; each pooledObjects_N list holds copies of pooledObject[N]. Start
	/// replaces whatever list was here with a fresh one, so contents assigned in the Inspector are
	/// discarded. Nothing in this class removes or destroys an entry, so a pool's count is
	/// pooledAmount plus every copy added by growth.
	/// </summary>
	public List<GameObject> pooledObjects_0;

	public List<GameObject> pooledObjects_1;

	public List<GameObject> pooledObjects_2;

	public List<GameObject> pooledObjects_3;

	public List<GameObject> pooledObjects_4;

	public List<GameObject> pooledObjects_5;

	public List<GameObject> pooledObjects_6;

	public List<GameObject> pooledObjects_7;

	public List<GameObject> pooledObjects_8;

	public List<GameObject> pooledObjects_9;

	public List<GameObject> pooledObjects_10;

	public List<GameObject> pooledObjects_11;

	public List<GameObject> pooledObjects_12;

	public List<GameObject> pooledObjects_13;

	public List<GameObject> pooledObjects_14;

	public List<GameObject> pooledObjects_15;

	public List<GameObject> pooledObjects_16;

	public List<GameObject> pooledObjects_17;

	public List<GameObject> pooledObjects_18;

	public List<GameObject> pooledObjects_19;

	public List<GameObject> pooledObjects_20;

	public List<GameObject> pooledObjects_21;

	public List<GameObject> pooledObjects_22;

	public List<GameObject> pooledObjects_23;

	/// <summary>
	/// Number of copies each of the 24 pools starts with, so Start creates 24 × pooledAmount
	/// objects in total (24 with the default of 1). Zero or a negative value leaves every pool
	/// empty, which makes GetFirstPooledObject throw and makes GetPooledObject rely entirely on growth.
	/// </summary>
	public int pooledAmount = 1;

	/// <summary>
	/// When true, GetPooledObject creates one more copy whenever a pool has no idle object; when
	/// false it returns null instead, so callers must handle a null result.
	/// </summary>
	public bool willGrow = true;

	// Start is called before the first frame update
	private void Start()
	{
		// Each block builds one pool: a new list, then pooledAmount instances of the matching
		// prefab, in index order 0 to 23.
		pooledObjects_0 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			// The cast is needed because the non-generic Object.Instantiate returns Object; the
			// prefab at index 0 must be a GameObject for it to succeed.
			GameObject obj = (GameObject)Instantiate(pooledObject[0]);
			// Deactivating right away is what marks the copy as idle, since GetPooledObject only
			// hands out objects whose activeInHierarchy is false.
			obj.SetActive(false);
			pooledObjects_0.Add(obj);
		}
		// Same pattern for pool 1; only the list field and the prefab index change, and the two
		// must stay matched or a pool would hold copies of the wrong segment.
		pooledObjects_1 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[1]);
			obj.SetActive(false);
			pooledObjects_1.Add(obj);
		}
		pooledObjects_2 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[2]);
			obj.SetActive(false);
			pooledObjects_2.Add(obj);
		}
		pooledObjects_3 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[3]);
			obj.SetActive(false);
			pooledObjects_3.Add(obj);
		}
		pooledObjects_4 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[4]);
			obj.SetActive(false);
			pooledObjects_4.Add(obj);
		}
		pooledObjects_5 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[5]);
			obj.SetActive(false);
			pooledObjects_5.Add(obj);
		}
		pooledObjects_6 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[6]);
			obj.SetActive(false);
			pooledObjects_6.Add(obj);
		}
		pooledObjects_7 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[7]);
			obj.SetActive(false);
			pooledObjects_7.Add(obj);
		}
		pooledObjects_8 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[8]);
			obj.SetActive(false);
			pooledObjects_8.Add(obj);
		}
		pooledObjects_9 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[9]);
			obj.SetActive(false);
			pooledObjects_9.Add(obj);
		}
		pooledObjects_10 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[10]);
			obj.SetActive(false);
			pooledObjects_10.Add(obj);
		}
		pooledObjects_11 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[11]);
			obj.SetActive(false);
			pooledObjects_11.Add(obj);
		}
		pooledObjects_12 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[12]);
			obj.SetActive(false);
			pooledObjects_12.Add(obj);
		}
		pooledObjects_13 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[13]);
			obj.SetActive(false);
			pooledObjects_13.Add(obj);
		}
		pooledObjects_14 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[14]);
			obj.SetActive(false);
			pooledObjects_14.Add(obj);
		}
		pooledObjects_15 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[15]);
			obj.SetActive(false);
			pooledObjects_15.Add(obj);
		}
		pooledObjects_16 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[16]);
			obj.SetActive(false);
			pooledObjects_16.Add(obj);
		}
		pooledObjects_17 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[17]);
			obj.SetActive(false);
			pooledObjects_17.Add(obj);
		}
		pooledObjects_18 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[18]);
			obj.SetActive(false);
			pooledObjects_18.Add(obj);
		}
		pooledObjects_19 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[19]);
			obj.SetActive(false);
			pooledObjects_19.Add(obj);
		}
		pooledObjects_20 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[20]);
			obj.SetActive(false);
			pooledObjects_20.Add(obj);
		}
		pooledObjects_21 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[21]);
			obj.SetActive(false);
			pooledObjects_21.Add(obj);
		}
		pooledObjects_22 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[22]);
			obj.SetActive(false);
			pooledObjects_22.Add(obj);
		}
		// Last pool, index 23; adding a segment needs a new list field, a block here and a branch
		// in GetPooledObject, all with the same index.
		pooledObjects_23 = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject obj = (GameObject)Instantiate(pooledObject[23]);
			obj.SetActive(false);
			pooledObjects_23.Add(obj);
		}
	}

	/// <summary>
	/// Returns the first object ever created for pool 0, whether it is idle or in use. It reads
	/// index 0 directly, so it throws ArgumentOutOfRangeException when the pool is empty and relies
	/// on Start having filled the list.
	/// </summary>
	public GameObject GetFirstPooledObject()
	{
		return pooledObjects_0[0];
	}

	/// <summary>
	/// Returns an idle copy of pooledObject[segmentIndex], a newly made copy if none is idle and
	/// willGrow is set, or null. Any index outside 0 to 23 matches no branch and falls through to
	/// null. The object is handed out still inactive and is not marked as taken, so the caller must
	/// activate it before the next request; otherwise two calls for the same segment return the
	/// same object.
	/// </summary>
	public GameObject GetPooledObject(int segmentIndex)
	{
		if (segmentIndex == 0)
		{
			// Linear scan from the start of the list, so the earliest-created idle copy is the one
			// reused, and the cost grows with the pool's size.
			for (int i = 0; i < pooledObjects_0.Count; i++)
			{
				// activeInHierarchy is false both when the object itself is deactivated and when
				// any parent is inactive, so a copy placed under an inactive parent also counts as
				// idle here.
				if (!pooledObjects_0[i].activeInHierarchy)
				{
					return pooledObjects_0[i];
				}
			}
			// Reached only when every copy in pool 0 is active. With pooledAmount 1, the first
			// request returns the copy made in Start. Once the caller activates it, a second
			// request finds nothing idle, creates a second copy and leaves the list with a count
			// of 2.
			if (willGrow)
			{
				// Unlike the copies made in Start, this one is not deactivated, so it keeps the
				// active state of the prefab it was cloned from.
				GameObject obj = (GameObject)Instantiate(pooledObject[0]);
				// Adding it to the list lets later calls reuse it once it has been deactivated
				// again.
				pooledObjects_0.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 1)
		{
			// Branches for indices 1 through 23 repeat the search and growth steps of index 0,
			// each against its own list and prefab entry.
			for (int i = 0; i < pooledObjects_1.Count; i++)
			{
				if (!pooledObjects_1[i].activeInHierarchy)
				{
					return pooledObjects_1[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[1]);
				pooledObjects_1.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 2)
		{
			for (int i = 0; i < pooledObjects_2.Count; i++)
			{
				if (!pooledObjects_2[i].activeInHierarchy)
				{
					return pooledObjects_2[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[2]);
				pooledObjects_2.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 3)
		{
			for (int i = 0; i < pooledObjects_3.Count; i++)
			{
				if (!pooledObjects_3[i].activeInHierarchy)
				{
					return pooledObjects_3[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[3]);
				pooledObjects_3.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 4)
		{
			for (int i = 0; i < pooledObjects_4.Count; i++)
			{
				if (!pooledObjects_4[i].activeInHierarchy)
				{
					return pooledObjects_4[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[4]);
				pooledObjects_4.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 5)
		{
			for (int i = 0; i < pooledObjects_5.Count; i++)
			{
				if (!pooledObjects_5[i].activeInHierarchy)
				{
					return pooledObjects_5[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[5]);
				pooledObjects_5.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 6)
		{
			for (int i = 0; i < pooledObjects_6.Count; i++)
			{
				if (!pooledObjects_6[i].activeInHierarchy)
				{
					return pooledObjects_6[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[6]);
				pooledObjects_6.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 7)
		{
			for (int i = 0; i < pooledObjects_7.Count; i++)
			{
				if (!pooledObjects_7[i].activeInHierarchy)
				{
					return pooledObjects_7[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[7]);
				pooledObjects_7.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 8)
		{
			for (int i = 0; i < pooledObjects_8.Count; i++)
			{
				if (!pooledObjects_8[i].activeInHierarchy)
				{
					return pooledObjects_8[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[8]);
				pooledObjects_8.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 9)
		{
			for (int i = 0; i < pooledObjects_9.Count; i++)
			{
				if (!pooledObjects_9[i].activeInHierarchy)
				{
					return pooledObjects_9[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[9]);
				pooledObjects_9.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 10)
		{
			for (int i = 0; i < pooledObjects_10.Count; i++)
			{
				if (!pooledObjects_10[i].activeInHierarchy)
				{
					return pooledObjects_10[i];
				}
			}
			// With willGrow false, a pool whose copies are all active skips this block, leaves its
			// branch and reaches the final return null.
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[10]);
				pooledObjects_10.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 11)
		{
			for (int i = 0; i < pooledObjects_11.Count; i++)
			{
				if (!pooledObjects_11[i].activeInHierarchy)
				{
					return pooledObjects_11[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[11]);
				pooledObjects_11.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 12)
		{
			for (int i = 0; i < pooledObjects_12.Count; i++)
			{
				if (!pooledObjects_12[i].activeInHierarchy)
				{
					return pooledObjects_12[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[12]);
				pooledObjects_12.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 13)
		{
			for (int i = 0; i < pooledObjects_13.Count; i++)
			{
				if (!pooledObjects_13[i].activeInHierarchy)
				{
					return pooledObjects_13[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[13]);
				pooledObjects_13.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 14)
		{
			for (int i = 0; i < pooledObjects_14.Count; i++)
			{
				if (!pooledObjects_14[i].activeInHierarchy)
				{
					return pooledObjects_14[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[14]);
				pooledObjects_14.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 15)
		{
			for (int i = 0; i < pooledObjects_15.Count; i++)
			{
				if (!pooledObjects_15[i].activeInHierarchy)
				{
					return pooledObjects_15[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[15]);
				pooledObjects_15.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 16)
		{
			for (int i = 0; i < pooledObjects_16.Count; i++)
			{
				if (!pooledObjects_16[i].activeInHierarchy)
				{
					return pooledObjects_16[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[16]);
				pooledObjects_16.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 17)
		{
			for (int i = 0; i < pooledObjects_17.Count; i++)
			{
				if (!pooledObjects_17[i].activeInHierarchy)
				{
					return pooledObjects_17[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[17]);
				pooledObjects_17.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 18)
		{
			for (int i = 0; i < pooledObjects_18.Count; i++)
			{
				if (!pooledObjects_18[i].activeInHierarchy)
				{
					return pooledObjects_18[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[18]);
				pooledObjects_18.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 19)
		{
			for (int i = 0; i < pooledObjects_19.Count; i++)
			{
				if (!pooledObjects_19[i].activeInHierarchy)
				{
					return pooledObjects_19[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[19]);
				pooledObjects_19.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 20)
		{
			for (int i = 0; i < pooledObjects_20.Count; i++)
			{
				if (!pooledObjects_20[i].activeInHierarchy)
				{
					return pooledObjects_20[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[20]);
				pooledObjects_20.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 21)
		{
			for (int i = 0; i < pooledObjects_21.Count; i++)
			{
				if (!pooledObjects_21[i].activeInHierarchy)
				{
					return pooledObjects_21[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[21]);
				pooledObjects_21.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 22)
		{
			for (int i = 0; i < pooledObjects_22.Count; i++)
			{
				if (!pooledObjects_22[i].activeInHierarchy)
				{
					return pooledObjects_22[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[22]);
				pooledObjects_22.Add(obj);
				return obj;
			}
		}
		else if (segmentIndex == 23)
		{
			// Highest valid index; any larger or negative segmentIndex skips every branch.
			for (int i = 0; i < pooledObjects_23.Count; i++)
			{
				if (!pooledObjects_23[i].activeInHierarchy)
				{
					return pooledObjects_23[i];
				}
			}
			if (willGrow)
			{
				GameObject obj = (GameObject)Instantiate(pooledObject[23]);
				pooledObjects_23.Add(obj);
				return obj;
			}
		}
		// Reached for an unknown index or when a pool is exhausted and willGrow is false; the null
		// result does not tell the caller which of the two happened.
		return null;
	}
}
