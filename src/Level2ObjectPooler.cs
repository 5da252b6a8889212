/*
 * Keeps 24 separate pools of deactivated copies, one pool per prefab in the pooledObject array,
 * and hands out a spare copy of a chosen prefab on request. Start fills every pool with
 * pooledAmount inactive clones. GetPooledObject(segmentIndex) then scans the pool for that index
 * and returns the first clone that is not active in the hierarchy. When none is free and willGrow
 * is set, it creates and adds a new one. Pool n is always filled from pooledObject[n], and an
 * object counts as free only by its active state, so callers take one by activating it and give it
 * back by deactivating it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level2ObjectPooler : MonoBehaviour {

	/// <summary>
	/// Prefabs indexed by segment number. Start reads indices 0 through 23, so the array needs at
	/// least 24 entries; otherwise Start throws IndexOutOfRangeException at the first missing index
	/// and the blocks after it do not run.
	/// </summary>
	public GameObject[] pooledObject;
	/// <summary>
	/// Pool for pooledObject[0]; each numbered list n holds only clones of pooledObject[n]. Start
	/// replaces every list with a new one, so anything assigned to these lists in the Inspector is
	/// discarded at startup. The lists only grow, since GetPooledObject adds to them and nothing
	/// here removes.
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
	/// Clones made per prefab in Start, so 24 × pooledAmount objects exist before any request; with
	/// the default 1 that is 24. At 0 or below the loops do not run and the pools start empty, so
	/// GetFirstPooledObject then has no element to return.
	/// </summary>
	public int pooledAmount = 1;
	/// <summary>
	/// When true, a request that finds no inactive clone instantiates one more and keeps it in the
	/// pool, so pools can grow without limit under demand. When false, such a request returns null.
	/// </summary>
	public bool willGrow = true;

	/// <summary>
	/// Unity calls this once before the component's first frame update. It fills the pools in index
	/// order 0 to 23 with the same block each time: create a new list, then instantiate
	/// pooledObject[n] pooledAmount times.
	/// </summary>
	void Start ()
	{

		pooledObjects_0 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp0 = (GameObject)Instantiate (pooledObject [0]);
			// Deactivated right away so the clone counts as free for GetPooledObject, which only
			// hands out objects that are not active in the hierarchy.
			temp0.SetActive (false);
			pooledObjects_0.Add (temp0);
		}


		// Same pattern as pool 0; the blocks differ only in the index n used for both the list and
		// the prefab.
		pooledObjects_1 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp1 = (GameObject)Instantiate (pooledObject [1]);
			temp1.SetActive (false);
			pooledObjects_1.Add (temp1);
		}

		pooledObjects_2 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp2 = (GameObject)Instantiate (pooledObject [2]);
			temp2.SetActive (false);
			pooledObjects_2.Add (temp2);
		}

		pooledObjects_3 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp3 = (GameObject)Instantiate (pooledObject [3]);
			temp3.SetActive (false);
			pooledObjects_3.Add (temp3);
		}

		pooledObjects_4 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp4 = (GameObject)Instantiate (pooledObject [4]);
			temp4.SetActive (false);
			pooledObjects_4.Add (temp4);
		}

		pooledObjects_5 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp5 = (GameObject)Instantiate (pooledObject [5]);
			temp5.SetActive (false);
			pooledObjects_5.Add (temp5);
		}

		pooledObjects_6 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp6 = (GameObject)Instantiate (pooledObject [6]);
			temp6.SetActive (false);
			pooledObjects_6.Add (temp6);
		}

		pooledObjects_7 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp7 = (GameObject)Instantiate (pooledObject [7]);
			temp7.SetActive (false);
			pooledObjects_7.Add (temp7);
		}

		pooledObjects_8 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp8 = (GameObject)Instantiate (pooledObject [8]);
			temp8.SetActive (false);
			pooledObjects_8.Add (temp8);
		}

		pooledObjects_9 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp9 = (GameObject)Instantiate (pooledObject [9]);
			temp9.SetActive (false);
			pooledObjects_9.Add (temp9);
		}

		pooledObjects_10 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp10 = (GameObject)Instantiate (pooledObject [10]);
			temp10.SetActive (false);
			pooledObjects_10.Add (temp10);
		}

		pooledObjects_11 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp11 = (GameObject)Instantiate (pooledObject [11]);
			temp11.SetActive (false);
			pooledObjects_11.Add (temp11);
		}

		pooledObjects_12 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp12 = (GameObject)Instantiate (pooledObject [12]);
			temp12.SetActive (false);
			pooledObjects_12.Add (temp12);
		}

		pooledObjects_13 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp13 = (GameObject)Instantiate (pooledObject [13]);
			temp13.SetActive (false);
			pooledObjects_13.Add (temp13);
		}

		pooledObjects_14 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp14 = (GameObject)Instantiate (pooledObject [14]);
			temp14.SetActive (false);
			pooledObjects_14.Add (temp14);
		}

		pooledObjects_15 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp15 = (GameObject)Instantiate (pooledObject [15]);
			temp15.SetActive (false);
			pooledObjects_15.Add (temp15);
		}

		pooledObjects_16 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp16 = (GameObject)Instantiate (pooledObject [16]);
			temp16.SetActive (false);
			pooledObjects_16.Add (temp16);
		}

		pooledObjects_17 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp17 = (GameObject)Instantiate (pooledObject [17]);
			temp17.SetActive (false);
			pooledObjects_17.Add (temp17);
		}

		pooledObjects_18 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp18 = (GameObject)Instantiate (pooledObject [18]);
			temp18.SetActive (false);
			pooledObjects_18.Add (temp18);
		}

		pooledObjects_19 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp19 = (GameObject)Instantiate (pooledObject [19]);
			temp19.SetActive (false);
			pooledObjects_19.Add (temp19);
		}

		pooledObjects_20 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp20 = (GameObject)Instantiate (pooledObject [20]);
			temp20.SetActive (false);
			pooledObjects_20.Add (temp20);
		}

		pooledObjects_21 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp21 = (GameObject)Instantiate (pooledObject [21]);
			temp21.SetActive (false);
			pooledObjects_21.Add (temp21);
		}

		pooledObjects_22 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp22 = (GameObject)Instantiate (pooledObject [22]);
			temp22.SetActive (false);
			pooledObjects_22.Add (temp22);
		}

		// Last pool; a segment index above 23 has no list, and GetPooledObject returns null for
		// it.
		pooledObjects_23 = new List<GameObject>();

		for (int i = 0; i < pooledAmount; i++) {
			GameObject temp23 = (GameObject)Instantiate (pooledObject [23]);
			temp23.SetActive (false);
			pooledObjects_23.Add (temp23);
		}




	}

	/// <summary>
	/// Returns the first clone in pool 0 without checking whether it is active, so repeated calls
	/// give the same object. Needs Start to have run with pooledAmount at least 1; on an empty list
	/// the indexer throws ArgumentOutOfRangeException.
	/// </summary>
	public GameObject GetFirstPooledObject(){
		return pooledObjects_0 [0];
	}

	/// <summary>
	/// Picks the pool whose number equals segmentIndex and returns its first inactive clone. If
	/// there is none, it returns a fresh clone when willGrow is set, or null otherwise. The
	/// returned object is not activated here, so until the caller activates it, the next call for
	/// the same index returns it again. Example with pooledAmount 1 and segmentIndex 3: the first
	/// call returns the clone made in Start. Once the caller activates it, a second call finds
	/// nothing free, instantiates a second clone, appends it so the list count becomes 2, and
	/// returns it.
	/// </summary>
	public GameObject GetPooledObject (int segmentIndex)
	{
		// Indices are matched one by one down this chain. Any value outside 0 to 23, including
		// negatives, matches no branch and falls through to the final return null.
		if (segmentIndex == 0) {
			for (int i = 0; i < pooledObjects_0.Count; i++) {
				// activeInHierarchy is false also for an object that is active itself but sits
				// under an inactive parent, so such an object counts as free too.
				if (!pooledObjects_0 [i].activeInHierarchy) {
					return pooledObjects_0 [i];
				} 
			} 

			// Reached only when every clone in this pool is active. The new clone is added and
			// returned without SetActive(false), so its active state is whatever Instantiate gives
			// it from the prefab.
			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject [0]);
				// Kept in the list so later calls can reuse it once it is deactivated; the pool
				// size never goes back down.
				pooledObjects_0.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 1) {
			// The scan runs from the front, so earlier clones are reused first and later ones stay
			// idle until all before them are active.
			for (int i = 0; i < pooledObjects_1.Count; i++) {
				if (!pooledObjects_1 [i].activeInHierarchy) {
					return pooledObjects_1 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject [1]);
				pooledObjects_1.Add (obj);
				return obj;
			}
		}
		else if (segmentIndex == 2) {
			for (int i = 0; i < pooledObjects_2.Count; i++) {
				if (!pooledObjects_2 [i].activeInHierarchy) {
					return pooledObjects_2 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject [2]);
				pooledObjects_2.Add (obj);
				return obj;
			}
		}
		else if (segmentIndex == 3) {
			for (int i = 0; i < pooledObjects_3.Count; i++) {
				if (!pooledObjects_3 [i].activeInHierarchy) {
					return pooledObjects_3 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject [3]);
				pooledObjects_3.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 4) {
			for (int i = 0; i < pooledObjects_4.Count; i++) {
				if (!pooledObjects_4 [i].activeInHierarchy) {
					return pooledObjects_4 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject [4]);
				pooledObjects_4.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 5) {
			for (int i = 0; i < pooledObjects_5.Count; i++) {
				if (!pooledObjects_5 [i].activeInHierarchy) {
					return pooledObjects_5 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject [5]);
				pooledObjects_5.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 6) {
			for (int i = 0; i < pooledObjects_6.Count; i++) {
				if (!pooledObjects_6 [i].activeInHierarchy) {
					return pooledObjects_6 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[6]);
				pooledObjects_6.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 7) {
			for (int i = 0; i < pooledObjects_7.Count; i++) {
				if (!pooledObjects_7 [i].activeInHierarchy) {
					return pooledObjects_7 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject [7]);
				pooledObjects_7.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 8) {
			for (int i = 0; i < pooledObjects_8.Count; i++) {
				if (!pooledObjects_8 [i].activeInHierarchy) {
					return pooledObjects_8 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[8]);
				pooledObjects_8.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 9) {
			for (int i = 0; i < pooledObjects_9.Count; i++) {
				if (!pooledObjects_9 [i].activeInHierarchy) {
					return pooledObjects_9 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[9]);
				pooledObjects_9.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 10) {
			for (int i = 0; i < pooledObjects_10.Count; i++) {
				if (!pooledObjects_10 [i].activeInHierarchy) {
					return pooledObjects_10 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[10]);
				pooledObjects_10.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 11) {
			for (int i = 0; i < pooledObjects_11.Count; i++) {
				if (!pooledObjects_11 [i].activeInHierarchy) {
					return pooledObjects_11 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[11]);
				pooledObjects_11.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 12) {
			for (int i = 0; i < pooledObjects_12.Count; i++) {
				if (!pooledObjects_12 [i].activeInHierarchy) {
					return pooledObjects_12 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[12]);
				pooledObjects_12.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 13) {
			for (int i = 0; i < pooledObjects_13.Count; i++) {
				if (!pooledObjects_13 [i].activeInHierarchy) {
					return pooledObjects_13 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[13]);
				pooledObjects_13.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 14) {
			for (int i = 0; i < pooledObjects_14.Count; i++) {
				if (!pooledObjects_14 [i].activeInHierarchy) {
					return pooledObjects_14 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[14]);
				pooledObjects_14.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 15) {
			for (int i = 0; i < pooledObjects_15.Count; i++) {
				if (!pooledObjects_15 [i].activeInHierarchy) {
					return pooledObjects_15 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[15]);
				pooledObjects_15.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 16) {
			for (int i = 0; i < pooledObjects_16.Count; i++) {
				if (!pooledObjects_16 [i].activeInHierarchy) {
					return pooledObjects_16 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[16]);
				pooledObjects_16.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 17) {
			for (int i = 0; i < pooledObjects_17.Count; i++) {
				if (!pooledObjects_17 [i].activeInHierarchy) {
					return pooledObjects_17 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[17]);
				pooledObjects_17.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 18) {
			for (int i = 0; i < pooledObjects_18.Count; i++) {
				if (!pooledObjects_18 [i].activeInHierarchy) {
					return pooledObjects_18 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[18]);
				pooledObjects_18.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 19) {
			for (int i = 0; i < pooledObjects_19.Count; i++) {
				if (!pooledObjects_19 [i].activeInHierarchy) {
					return pooledObjects_19 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[19]);
				pooledObjects_19.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 20) {
			for (int i = 0; i < pooledObjects_20.Count; i++) {
				if (!pooledObjects_20 [i].activeInHierarchy) {
					return pooledObjects_20 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[20]);
				pooledObjects_20.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 21) {
			for (int i = 0; i < pooledObjects_21.Count; i++) {
				if (!pooledObjects_21 [i].activeInHierarchy) {
					return pooledObjects_21 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[21]);
				pooledObjects_21.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 22) {
			for (int i = 0; i < pooledObjects_22.Count; i++) {
				if (!pooledObjects_22 [i].activeInHierarchy) {
					return pooledObjects_22 [i];
				} 
			} 

			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[22]);
				pooledObjects_22.Add (obj);
				return obj;
			}
		}

		else if (segmentIndex == 23) {
			for (int i = 0; i < pooledObjects_23.Count; i++) {
				if (!pooledObjects_23 [i].activeInHierarchy) {
					return pooledObjects_23 [i];
				} 
			} 

			// As in every branch, growth uses the prefab with the same index as the list, so a
			// clone is never filed in another prefab's pool.
			if (willGrow) {
				GameObject obj = (GameObject)Instantiate (pooledObject[23]);
				pooledObjects_23.Add (obj);
				return obj;
			}
		}

		// Reached for an index outside 0 to 23, or when the chosen pool has no inactive clone and
		// willGrow is false; callers must handle null.
		return null;

	}

}
