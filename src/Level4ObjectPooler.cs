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
	/// empty, which makes TuPutaMadre throw and makes GetPooledObject rely entirely on growth.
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
			GameObject gameObject = (GameObject)Object.Instantiate(pooledObject[0]);
			// Deactivating right away is what marks the copy as idle, since GetPooledObject only
			// hands out objects whose activeInHierarchy is false.
			gameObject.SetActive(value: false);
			pooledObjects_0.Add(gameObject);
		}
		// Same pattern for pool 1; only the list field and the prefab index change, and the two
		// must stay matched or a pool would hold copies of the wrong segment.
		pooledObjects_1 = new List<GameObject>();
		for (int j = 0; j < pooledAmount; j++)
		{
			GameObject gameObject2 = (GameObject)Object.Instantiate(pooledObject[1]);
			gameObject2.SetActive(value: false);
			pooledObjects_1.Add(gameObject2);
		}
		pooledObjects_2 = new List<GameObject>();
		for (int k = 0; k < pooledAmount; k++)
		{
			GameObject gameObject3 = (GameObject)Object.Instantiate(pooledObject[2]);
			gameObject3.SetActive(value: false);
			pooledObjects_2.Add(gameObject3);
		}
		pooledObjects_3 = new List<GameObject>();
		for (int l = 0; l < pooledAmount; l++)
		{
			GameObject gameObject4 = (GameObject)Object.Instantiate(pooledObject[3]);
			gameObject4.SetActive(value: false);
			pooledObjects_3.Add(gameObject4);
		}
		pooledObjects_4 = new List<GameObject>();
		for (int m = 0; m < pooledAmount; m++)
		{
			GameObject gameObject5 = (GameObject)Object.Instantiate(pooledObject[4]);
			gameObject5.SetActive(value: false);
			pooledObjects_4.Add(gameObject5);
		}
		pooledObjects_5 = new List<GameObject>();
		for (int n = 0; n < pooledAmount; n++)
		{
			GameObject gameObject6 = (GameObject)Object.Instantiate(pooledObject[5]);
			gameObject6.SetActive(value: false);
			pooledObjects_5.Add(gameObject6);
		}
		pooledObjects_6 = new List<GameObject>();
		for (int num = 0; num < pooledAmount; num++)
		{
			GameObject gameObject7 = (GameObject)Object.Instantiate(pooledObject[6]);
			gameObject7.SetActive(value: false);
			pooledObjects_6.Add(gameObject7);
		}
		pooledObjects_7 = new List<GameObject>();
		for (int num2 = 0; num2 < pooledAmount; num2++)
		{
			GameObject gameObject8 = (GameObject)Object.Instantiate(pooledObject[7]);
			gameObject8.SetActive(value: false);
			pooledObjects_7.Add(gameObject8);
		}
		pooledObjects_8 = new List<GameObject>();
		for (int num3 = 0; num3 < pooledAmount; num3++)
		{
			GameObject gameObject9 = (GameObject)Object.Instantiate(pooledObject[8]);
			gameObject9.SetActive(value: false);
			pooledObjects_8.Add(gameObject9);
		}
		pooledObjects_9 = new List<GameObject>();
		for (int num4 = 0; num4 < pooledAmount; num4++)
		{
			GameObject gameObject10 = (GameObject)Object.Instantiate(pooledObject[9]);
			gameObject10.SetActive(value: false);
			pooledObjects_9.Add(gameObject10);
		}
		pooledObjects_10 = new List<GameObject>();
		for (int num5 = 0; num5 < pooledAmount; num5++)
		{
			GameObject gameObject11 = (GameObject)Object.Instantiate(pooledObject[10]);
			gameObject11.SetActive(value: false);
			pooledObjects_10.Add(gameObject11);
		}
		pooledObjects_11 = new List<GameObject>();
		for (int num6 = 0; num6 < pooledAmount; num6++)
		{
			GameObject gameObject12 = (GameObject)Object.Instantiate(pooledObject[11]);
			gameObject12.SetActive(value: false);
			pooledObjects_11.Add(gameObject12);
		}
		pooledObjects_12 = new List<GameObject>();
		for (int num7 = 0; num7 < pooledAmount; num7++)
		{
			GameObject gameObject13 = (GameObject)Object.Instantiate(pooledObject[12]);
			gameObject13.SetActive(value: false);
			pooledObjects_12.Add(gameObject13);
		}
		pooledObjects_13 = new List<GameObject>();
		for (int num8 = 0; num8 < pooledAmount; num8++)
		{
			GameObject gameObject14 = (GameObject)Object.Instantiate(pooledObject[13]);
			gameObject14.SetActive(value: false);
			pooledObjects_13.Add(gameObject14);
		}
		pooledObjects_14 = new List<GameObject>();
		for (int num9 = 0; num9 < pooledAmount; num9++)
		{
			GameObject gameObject15 = (GameObject)Object.Instantiate(pooledObject[14]);
			gameObject15.SetActive(value: false);
			pooledObjects_14.Add(gameObject15);
		}
		pooledObjects_15 = new List<GameObject>();
		for (int num10 = 0; num10 < pooledAmount; num10++)
		{
			GameObject gameObject16 = (GameObject)Object.Instantiate(pooledObject[15]);
			gameObject16.SetActive(value: false);
			pooledObjects_15.Add(gameObject16);
		}
		pooledObjects_16 = new List<GameObject>();
		for (int num11 = 0; num11 < pooledAmount; num11++)
		{
			GameObject gameObject17 = (GameObject)Object.Instantiate(pooledObject[16]);
			gameObject17.SetActive(value: false);
			pooledObjects_16.Add(gameObject17);
		}
		pooledObjects_17 = new List<GameObject>();
		for (int num12 = 0; num12 < pooledAmount; num12++)
		{
			GameObject gameObject18 = (GameObject)Object.Instantiate(pooledObject[17]);
			gameObject18.SetActive(value: false);
			pooledObjects_17.Add(gameObject18);
		}
		pooledObjects_18 = new List<GameObject>();
		for (int num13 = 0; num13 < pooledAmount; num13++)
		{
			GameObject gameObject19 = (GameObject)Object.Instantiate(pooledObject[18]);
			gameObject19.SetActive(value: false);
			pooledObjects_18.Add(gameObject19);
		}
		pooledObjects_19 = new List<GameObject>();
		for (int num14 = 0; num14 < pooledAmount; num14++)
		{
			GameObject gameObject20 = (GameObject)Object.Instantiate(pooledObject[19]);
			gameObject20.SetActive(value: false);
			pooledObjects_19.Add(gameObject20);
		}
		pooledObjects_20 = new List<GameObject>();
		for (int num15 = 0; num15 < pooledAmount; num15++)
		{
			GameObject gameObject21 = (GameObject)Object.Instantiate(pooledObject[20]);
			gameObject21.SetActive(value: false);
			pooledObjects_20.Add(gameObject21);
		}
		pooledObjects_21 = new List<GameObject>();
		for (int num16 = 0; num16 < pooledAmount; num16++)
		{
			GameObject gameObject22 = (GameObject)Object.Instantiate(pooledObject[21]);
			gameObject22.SetActive(value: false);
			pooledObjects_21.Add(gameObject22);
		}
		pooledObjects_22 = new List<GameObject>();
		for (int num17 = 0; num17 < pooledAmount; num17++)
		{
			GameObject gameObject23 = (GameObject)Object.Instantiate(pooledObject[22]);
			gameObject23.SetActive(value: false);
			pooledObjects_22.Add(gameObject23);
		}
		// Last pool, index 23; adding a segment needs a new list field, a block here and a branch
		// in GetPooledObject, all with the same index.
		pooledObjects_23 = new List<GameObject>();
		for (int num18 = 0; num18 < pooledAmount; num18++)
		{
			GameObject gameObject24 = (GameObject)Object.Instantiate(pooledObject[23]);
			gameObject24.SetActive(value: false);
			pooledObjects_23.Add(gameObject24);
		}
	}

	/// <summary>
	/// Returns the first object ever created for pool 0, whether it is idle or in use. It reads
	/// index 0 directly, so it throws ArgumentOutOfRangeException when the pool is empty and relies
	/// on Start having filled the list.
	/// </summary>
	public GameObject TuPutaMadre()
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
				GameObject gameObject = (GameObject)Object.Instantiate(pooledObject[0]);
				// Adding it to the list lets later calls reuse it once it has been deactivated
				// again.
				pooledObjects_0.Add(gameObject);
				return gameObject;
			}
		}
		else if (segmentIndex == 1)
		{
			// Branches for indices 1 through 23 repeat the search and growth steps of index 0,
			// each against its own list and prefab entry.
			for (int j = 0; j < pooledObjects_1.Count; j++)
			{
				if (!pooledObjects_1[j].activeInHierarchy)
				{
					return pooledObjects_1[j];
				}
			}
			if (willGrow)
			{
				GameObject gameObject2 = (GameObject)Object.Instantiate(pooledObject[1]);
				pooledObjects_1.Add(gameObject2);
				return gameObject2;
			}
		}
		else if (segmentIndex == 2)
		{
			for (int k = 0; k < pooledObjects_2.Count; k++)
			{
				if (!pooledObjects_2[k].activeInHierarchy)
				{
					return pooledObjects_2[k];
				}
			}
			if (willGrow)
			{
				GameObject gameObject3 = (GameObject)Object.Instantiate(pooledObject[2]);
				pooledObjects_2.Add(gameObject3);
				return gameObject3;
			}
		}
		else if (segmentIndex == 3)
		{
			for (int l = 0; l < pooledObjects_3.Count; l++)
			{
				if (!pooledObjects_3[l].activeInHierarchy)
				{
					return pooledObjects_3[l];
				}
			}
			if (willGrow)
			{
				GameObject gameObject4 = (GameObject)Object.Instantiate(pooledObject[3]);
				pooledObjects_3.Add(gameObject4);
				return gameObject4;
			}
		}
		else if (segmentIndex == 4)
		{
			for (int m = 0; m < pooledObjects_4.Count; m++)
			{
				if (!pooledObjects_4[m].activeInHierarchy)
				{
					return pooledObjects_4[m];
				}
			}
			if (willGrow)
			{
				GameObject gameObject5 = (GameObject)Object.Instantiate(pooledObject[4]);
				pooledObjects_4.Add(gameObject5);
				return gameObject5;
			}
		}
		else if (segmentIndex == 5)
		{
			for (int n = 0; n < pooledObjects_5.Count; n++)
			{
				if (!pooledObjects_5[n].activeInHierarchy)
				{
					return pooledObjects_5[n];
				}
			}
			if (willGrow)
			{
				GameObject gameObject6 = (GameObject)Object.Instantiate(pooledObject[5]);
				pooledObjects_5.Add(gameObject6);
				return gameObject6;
			}
		}
		else if (segmentIndex == 6)
		{
			for (int num = 0; num < pooledObjects_6.Count; num++)
			{
				if (!pooledObjects_6[num].activeInHierarchy)
				{
					return pooledObjects_6[num];
				}
			}
			if (willGrow)
			{
				GameObject gameObject7 = (GameObject)Object.Instantiate(pooledObject[6]);
				pooledObjects_6.Add(gameObject7);
				return gameObject7;
			}
		}
		else if (segmentIndex == 7)
		{
			for (int num2 = 0; num2 < pooledObjects_7.Count; num2++)
			{
				if (!pooledObjects_7[num2].activeInHierarchy)
				{
					return pooledObjects_7[num2];
				}
			}
			if (willGrow)
			{
				GameObject gameObject8 = (GameObject)Object.Instantiate(pooledObject[7]);
				pooledObjects_7.Add(gameObject8);
				return gameObject8;
			}
		}
		else if (segmentIndex == 8)
		{
			for (int num3 = 0; num3 < pooledObjects_8.Count; num3++)
			{
				if (!pooledObjects_8[num3].activeInHierarchy)
				{
					return pooledObjects_8[num3];
				}
			}
			if (willGrow)
			{
				GameObject gameObject9 = (GameObject)Object.Instantiate(pooledObject[8]);
				pooledObjects_8.Add(gameObject9);
				return gameObject9;
			}
		}
		else if (segmentIndex == 9)
		{
			for (int num4 = 0; num4 < pooledObjects_9.Count; num4++)
			{
				if (!pooledObjects_9[num4].activeInHierarchy)
				{
					return pooledObjects_9[num4];
				}
			}
			if (willGrow)
			{
				GameObject gameObject10 = (GameObject)Object.Instantiate(pooledObject[9]);
				pooledObjects_9.Add(gameObject10);
				return gameObject10;
			}
		}
		else if (segmentIndex == 10)
		{
			for (int num5 = 0; num5 < pooledObjects_10.Count; num5++)
			{
				if (!pooledObjects_10[num5].activeInHierarchy)
				{
					return pooledObjects_10[num5];
				}
			}
			// With willGrow false, a pool whose copies are all active skips this block, leaves its
			// branch and reaches the final return null.
			if (willGrow)
			{
				GameObject gameObject11 = (GameObject)Object.Instantiate(pooledObject[10]);
				pooledObjects_10.Add(gameObject11);
				return gameObject11;
			}
		}
		else if (segmentIndex == 11)
		{
			for (int num6 = 0; num6 < pooledObjects_11.Count; num6++)
			{
				if (!pooledObjects_11[num6].activeInHierarchy)
				{
					return pooledObjects_11[num6];
				}
			}
			if (willGrow)
			{
				GameObject gameObject12 = (GameObject)Object.Instantiate(pooledObject[11]);
				pooledObjects_11.Add(gameObject12);
				return gameObject12;
			}
		}
		else if (segmentIndex == 12)
		{
			for (int num7 = 0; num7 < pooledObjects_12.Count; num7++)
			{
				if (!pooledObjects_12[num7].activeInHierarchy)
				{
					return pooledObjects_12[num7];
				}
			}
			if (willGrow)
			{
				GameObject gameObject13 = (GameObject)Object.Instantiate(pooledObject[12]);
				pooledObjects_12.Add(gameObject13);
				return gameObject13;
			}
		}
		else if (segmentIndex == 13)
		{
			for (int num8 = 0; num8 < pooledObjects_13.Count; num8++)
			{
				if (!pooledObjects_13[num8].activeInHierarchy)
				{
					return pooledObjects_13[num8];
				}
			}
			if (willGrow)
			{
				GameObject gameObject14 = (GameObject)Object.Instantiate(pooledObject[13]);
				pooledObjects_13.Add(gameObject14);
				return gameObject14;
			}
		}
		else if (segmentIndex == 14)
		{
			for (int num9 = 0; num9 < pooledObjects_14.Count; num9++)
			{
				if (!pooledObjects_14[num9].activeInHierarchy)
				{
					return pooledObjects_14[num9];
				}
			}
			if (willGrow)
			{
				GameObject gameObject15 = (GameObject)Object.Instantiate(pooledObject[14]);
				pooledObjects_14.Add(gameObject15);
				return gameObject15;
			}
		}
		else if (segmentIndex == 15)
		{
			for (int num10 = 0; num10 < pooledObjects_15.Count; num10++)
			{
				if (!pooledObjects_15[num10].activeInHierarchy)
				{
					return pooledObjects_15[num10];
				}
			}
			if (willGrow)
			{
				GameObject gameObject16 = (GameObject)Object.Instantiate(pooledObject[15]);
				pooledObjects_15.Add(gameObject16);
				return gameObject16;
			}
		}
		else if (segmentIndex == 16)
		{
			for (int num11 = 0; num11 < pooledObjects_16.Count; num11++)
			{
				if (!pooledObjects_16[num11].activeInHierarchy)
				{
					return pooledObjects_16[num11];
				}
			}
			if (willGrow)
			{
				GameObject gameObject17 = (GameObject)Object.Instantiate(pooledObject[16]);
				pooledObjects_16.Add(gameObject17);
				return gameObject17;
			}
		}
		else if (segmentIndex == 17)
		{
			for (int num12 = 0; num12 < pooledObjects_17.Count; num12++)
			{
				if (!pooledObjects_17[num12].activeInHierarchy)
				{
					return pooledObjects_17[num12];
				}
			}
			if (willGrow)
			{
				GameObject gameObject18 = (GameObject)Object.Instantiate(pooledObject[17]);
				pooledObjects_17.Add(gameObject18);
				return gameObject18;
			}
		}
		else if (segmentIndex == 18)
		{
			for (int num13 = 0; num13 < pooledObjects_18.Count; num13++)
			{
				if (!pooledObjects_18[num13].activeInHierarchy)
				{
					return pooledObjects_18[num13];
				}
			}
			if (willGrow)
			{
				GameObject gameObject19 = (GameObject)Object.Instantiate(pooledObject[18]);
				pooledObjects_18.Add(gameObject19);
				return gameObject19;
			}
		}
		else if (segmentIndex == 19)
		{
			for (int num14 = 0; num14 < pooledObjects_19.Count; num14++)
			{
				if (!pooledObjects_19[num14].activeInHierarchy)
				{
					return pooledObjects_19[num14];
				}
			}
			if (willGrow)
			{
				GameObject gameObject20 = (GameObject)Object.Instantiate(pooledObject[19]);
				pooledObjects_19.Add(gameObject20);
				return gameObject20;
			}
		}
		else if (segmentIndex == 20)
		{
			for (int num15 = 0; num15 < pooledObjects_20.Count; num15++)
			{
				if (!pooledObjects_20[num15].activeInHierarchy)
				{
					return pooledObjects_20[num15];
				}
			}
			if (willGrow)
			{
				GameObject gameObject21 = (GameObject)Object.Instantiate(pooledObject[20]);
				pooledObjects_20.Add(gameObject21);
				return gameObject21;
			}
		}
		else if (segmentIndex == 21)
		{
			for (int num16 = 0; num16 < pooledObjects_21.Count; num16++)
			{
				if (!pooledObjects_21[num16].activeInHierarchy)
				{
					return pooledObjects_21[num16];
				}
			}
			if (willGrow)
			{
				GameObject gameObject22 = (GameObject)Object.Instantiate(pooledObject[21]);
				pooledObjects_21.Add(gameObject22);
				return gameObject22;
			}
		}
		else if (segmentIndex == 22)
		{
			for (int num17 = 0; num17 < pooledObjects_22.Count; num17++)
			{
				if (!pooledObjects_22[num17].activeInHierarchy)
				{
					return pooledObjects_22[num17];
				}
			}
			if (willGrow)
			{
				GameObject gameObject23 = (GameObject)Object.Instantiate(pooledObject[22]);
				pooledObjects_22.Add(gameObject23);
				return gameObject23;
			}
		}
		else if (segmentIndex == 23)
		{
			// Highest valid index; any larger or negative segmentIndex skips every branch.
			for (int num18 = 0; num18 < pooledObjects_23.Count; num18++)
			{
				if (!pooledObjects_23[num18].activeInHierarchy)
				{
					return pooledObjects_23[num18];
				}
			}
			if (willGrow)
			{
				GameObject gameObject24 = (GameObject)Object.Instantiate(pooledObject[23]);
				pooledObjects_23.Add(gameObject24);
				return gameObject24;
			}
		}
		// Reached for an unknown index or when a pool is exhausted and willGrow is false; the null
		// result does not tell the caller which of the two happened.
		return null;
	}
}
