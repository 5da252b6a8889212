/*
 * Keeps 24 separate pools of reusable scene objects, one for each entry 0 to 23 of the
 * pooledObject prefab array, so callers can reuse inactive copies instead of creating new ones.
 * Start fills every pool with pooledAmount deactivated copies of its prefab.
 * GetPooledObject(segmentIndex) then scans the matching pool for a copy that is not active in the
 * hierarchy and hands it back. A copy counts as free only while it is inactive, so callers
 * activate what they take and deactivate it to give it back; the pooler never changes the active
 * state of a copy it hands out. When a pool has no free copy, willGrow decides between adding a
 * new copy and returning null, and GetFirstPooledObject gives direct access to the first copy in
 * pool 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level3ObjectPooler : MonoBehaviour
{
    /// <summary>
    /// Prefabs indexed by pool number. Start and GetPooledObject read entries 0 through 23, so the
    /// array needs at least 24 entries; otherwise Start throws an IndexOutOfRangeException at the
    /// first missing one whenever pooledAmount is above zero.
    /// </summary>
    public GameObject[] pooledObject;
    /// <summary>
    /// Number of copies Start makes for each of the 24 pools, so Start instantiates 24 ×
    /// pooledAmount objects in total (24 with the default of 1). Zero or a negative value leaves
    /// every pool empty, and the pools then fill only through willGrow.
    /// </summary>
    public int pooledAmount = 1;
    /// <summary>
    /// When true, GetPooledObject adds a fresh copy to a pool that has no inactive one. When false
    /// it returns null instead, and GetPooledObject adds nothing to the pools Start built.
    /// </summary>
    public bool willGrow = true;

    /// <summary>
    /// One list per prefab index: pooledObjects_N holds the copies of pooledObject[N]. They are
    /// public, so other code can read or change them. Start replaces all 24 with new lists,
    /// dropping whatever they held before.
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
    /// <summary>
    /// Last pool, matching pooledObject[23]. There is no pool beyond index 23, so GetPooledObject
    /// returns null for any higher index.
    /// </summary>
    public List<GameObject> pooledObjects_23;

    /// <summary>
    /// Unity calls Start once, before this component's first frame update. Calls to GetPooledObject
    /// made before then see the lists as they were, and anything those calls add is dropped when
    /// Start replaces the lists. Each of the 24 blocks below follows the same steps for its own
    /// index; with pooledAmount = 2 a block makes two inactive copies of pooledObject[N] and stores
    /// them in pooledObjects_N.
    /// </summary>
    private void Start()
    {
        // A new list replaces any existing one, so this block always starts pool 0 from zero
        // copies.
        pooledObjects_0 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            // The non-generic Instantiate returns an Object, hence the cast. With no parent given,
            // the copy is placed at the scene root as a separate object.
            GameObject tmp = (GameObject)Instantiate (pooledObject[0]);
            // Deactivating the copy right away marks it as free, because GetPooledObject only
            // hands out copies whose activeInHierarchy is false.
            tmp.SetActive (false);
            // List order is creation order, which is also the order GetPooledObject scans in, so
            // lower positions are reused first.
            pooledObjects_0.Add (tmp);
        }
        // Same steps for pool 1 and pooledObject[1]. The remaining blocks repeat this pattern for
        // each index up to 23.
        pooledObjects_1 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[1]);
            tmp.SetActive (false);
            pooledObjects_1.Add (tmp);
        }
        pooledObjects_2 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[2]);
            tmp.SetActive (false);
            pooledObjects_2.Add (tmp);
        }
        pooledObjects_3 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[3]);
            tmp.SetActive (false);
            pooledObjects_3.Add (tmp);
        }
        pooledObjects_4 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[4]);
            tmp.SetActive (false);
            pooledObjects_4.Add (tmp);
        }
        pooledObjects_5 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[5]);
            tmp.SetActive (false);
            pooledObjects_5.Add (tmp);
        }
        pooledObjects_6 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[6]);
            tmp.SetActive (false);
            pooledObjects_6.Add (tmp);
        }
        pooledObjects_7 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[7]);
            tmp.SetActive (false);
            pooledObjects_7.Add (tmp);
        }
        pooledObjects_8 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[8]);
            tmp.SetActive (false);
            pooledObjects_8.Add (tmp);
        }
        pooledObjects_9 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[9]);
            tmp.SetActive (false);
            pooledObjects_9.Add (tmp);
        }
        pooledObjects_10 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[10]);
            tmp.SetActive (false);
            pooledObjects_10.Add (tmp);
        }
        pooledObjects_11 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[11]);
            tmp.SetActive (false);
            pooledObjects_11.Add (tmp);
        }
        pooledObjects_12 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[12]);
            tmp.SetActive (false);
            pooledObjects_12.Add (tmp);
        }
        pooledObjects_13 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[13]);
            tmp.SetActive (false);
            pooledObjects_13.Add (tmp);
        }
        pooledObjects_14 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[14]);
            tmp.SetActive (false);
            pooledObjects_14.Add (tmp);
        }
        pooledObjects_15 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[15]);
            tmp.SetActive (false);
            pooledObjects_15.Add (tmp);
        }
        pooledObjects_16 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[16]);
            tmp.SetActive (false);
            pooledObjects_16.Add (tmp);
        }
        pooledObjects_17 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[17]);
            tmp.SetActive (false);
            pooledObjects_17.Add (tmp);
        }
        pooledObjects_18 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[18]);
            tmp.SetActive (false);
            pooledObjects_18.Add (tmp);
        }
        pooledObjects_19 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[19]);
            tmp.SetActive (false);
            pooledObjects_19.Add (tmp);
        }
        pooledObjects_20 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[20]);
            tmp.SetActive (false);
            pooledObjects_20.Add (tmp);
        }
        pooledObjects_21 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[21]);
            tmp.SetActive (false);
            pooledObjects_21.Add (tmp);
        }
        pooledObjects_22 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            GameObject tmp = (GameObject)Instantiate (pooledObject[22]);
            tmp.SetActive (false);
            pooledObjects_22.Add (tmp);
        }
        pooledObjects_23 = new List<GameObject>();
        for(int i = 0; i < pooledAmount; i++)
        {
            // Index 23 is the highest prefab read here, which is why pooledObject needs at least
            // 24 entries when pooledAmount is positive.
            GameObject tmp = (GameObject)Instantiate (pooledObject[23]);
            tmp.SetActive (false);
            pooledObjects_23.Add (tmp);
        }
    }

    /// <summary>
    /// Returns the copy at position 0 of pool 0 without checking whether it is active, so it can
    /// hand back an object already in use. It throws an ArgumentOutOfRangeException if pool 0 is
    /// empty. That happens when pooledAmount is zero or less and no copy has been added through
    /// GetPooledObject(0).
    /// </summary>
    public GameObject GetFirstPooledObject()
    {
        return pooledObjects_0[0];
    }

    /// <summary>
    /// Returns a free copy from the pool chosen by segmentIndex, from 0 to 23. It scans the pool
    /// front to back and returns the first copy whose activeInHierarchy is false. If every copy is
    /// active and willGrow is true, it makes, stores and returns a new one; otherwise it returns
    /// null. Example with pooledAmount = 2: the first two calls for index 3, each result activated
    /// by the caller, return positions 0 and 1. A third call adds and returns a third copy, or
    /// gives null if willGrow is false.
    /// </summary>
    public GameObject GetPooledObject(int segmentIndex)
    {
        // Each index has its own block, and only the block whose number equals segmentIndex runs.
        // A block that finds nothing falls through the others to the final return null.
        if (segmentIndex == 0)
        {
            for (int i = 0; i < pooledObjects_0.Count; i++)
            {
                // activeInHierarchy is false both for a copy that is itself deactivated and for
                // one whose parent is inactive. A copy under an inactive parent therefore also
                // counts as free.
                if (!pooledObjects_0 [i].activeInHierarchy)
                {
                    // The copy is returned still inactive. The caller must activate it, or the
                    // next call for the same index returns this same copy again.
                    return pooledObjects_0 [i];
                }
            }
            // Reached only when every copy in pool 0 is active, including when the pool is empty.
            if (willGrow)
            {
                // Unlike the copies made in Start, this one is not deactivated, so it keeps the
                // active state of the prefab. With an active prefab it is in use as soon as it is
                // returned.
                GameObject obj = (GameObject)Instantiate (pooledObject [0]);
                // Adding it to the list makes the pool one copy larger for good. Nothing here ever
                // removes copies, so a pool only shrinks if other code changes the public list.
                pooledObjects_0.Add (obj);
                return obj;
            }
        }

        // Pool 1 follows the same scan-then-grow steps with pooledObjects_1 and pooledObject[1].
        // The blocks up to index 23 repeat them for their own index.
        if (segmentIndex == 1)
        {
            for (int i = 0; i < pooledObjects_1.Count; i++)
            {
                if (!pooledObjects_1 [i].activeInHierarchy)
                {
                    return pooledObjects_1 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [1]);
                pooledObjects_1.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 2)
        {
            for (int i = 0; i < pooledObjects_2.Count; i++)
            {
                if (!pooledObjects_2 [i].activeInHierarchy)
                {
                    return pooledObjects_2 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [2]);
                pooledObjects_2.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 3)
        {
            for (int i = 0; i < pooledObjects_3.Count; i++)
            {
                if (!pooledObjects_3 [i].activeInHierarchy)
                {
                    return pooledObjects_3 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [3]);
                pooledObjects_3.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 4)
        {
            for (int i = 0; i < pooledObjects_4.Count; i++)
            {
                if (!pooledObjects_4 [i].activeInHierarchy)
                {
                    return pooledObjects_4 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [4]);
                pooledObjects_4.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 5)
        {
            for (int i = 0; i < pooledObjects_5.Count; i++)
            {
                if (!pooledObjects_5 [i].activeInHierarchy)
                {
                    return pooledObjects_5 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [5]);
                pooledObjects_5.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 6)
        {
            for (int i = 0; i < pooledObjects_6.Count; i++)
            {
                if (!pooledObjects_6 [i].activeInHierarchy)
                {
                    return pooledObjects_6 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [6]);
                pooledObjects_6.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 7)
        {
            for (int i = 0; i < pooledObjects_7.Count; i++)
            {
                if (!pooledObjects_7 [i].activeInHierarchy)
                {
                    return pooledObjects_7 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [7]);
                pooledObjects_7.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 8)
        {
            for (int i = 0; i < pooledObjects_8.Count; i++)
            {
                if (!pooledObjects_8 [i].activeInHierarchy)
                {
                    return pooledObjects_8 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [8]);
                pooledObjects_8.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 9)
        {
            for (int i = 0; i < pooledObjects_9.Count; i++)
            {
                if (!pooledObjects_9 [i].activeInHierarchy)
                {
                    return pooledObjects_9 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [9]);
                pooledObjects_9.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 10)
        {
            for (int i = 0; i < pooledObjects_10.Count; i++)
            {
                if (!pooledObjects_10 [i].activeInHierarchy)
                {
                    return pooledObjects_10 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [10]);
                pooledObjects_10.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 11)
        {
            for (int i = 0; i < pooledObjects_11.Count; i++)
            {
                if (!pooledObjects_11 [i].activeInHierarchy)
                {
                    return pooledObjects_11 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [11]);
                pooledObjects_11.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 12)
        {
            for (int i = 0; i < pooledObjects_12.Count; i++)
            {
                if (!pooledObjects_12 [i].activeInHierarchy)
                {
                    return pooledObjects_12 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [12]);
                pooledObjects_12.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 13)
        {
            for (int i = 0; i < pooledObjects_13.Count; i++)
            {
                if (!pooledObjects_13 [i].activeInHierarchy)
                {
                    return pooledObjects_13 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [13]);
                pooledObjects_13.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 14)
        {
            for (int i = 0; i < pooledObjects_14.Count; i++)
            {
                if (!pooledObjects_14 [i].activeInHierarchy)
                {
                    return pooledObjects_14 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [14]);
                pooledObjects_14.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 15)
        {
            for (int i = 0; i < pooledObjects_15.Count; i++)
            {
                if (!pooledObjects_15 [i].activeInHierarchy)
                {
                    return pooledObjects_15 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [15]);
                pooledObjects_15.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 16)
        {
            for (int i = 0; i < pooledObjects_16.Count; i++)
            {
                if (!pooledObjects_16 [i].activeInHierarchy)
                {
                    return pooledObjects_16 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [16]);
                pooledObjects_16.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 17)
        {
            for (int i = 0; i < pooledObjects_17.Count; i++)
            {
                if (!pooledObjects_17 [i].activeInHierarchy)
                {
                    return pooledObjects_17 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [17]);
                pooledObjects_17.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 18)
        {
            for (int i = 0; i < pooledObjects_18.Count; i++)
            {
                if (!pooledObjects_18 [i].activeInHierarchy)
                {
                    return pooledObjects_18 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [18]);
                pooledObjects_18.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 19)
        {
            for (int i = 0; i < pooledObjects_19.Count; i++)
            {
                if (!pooledObjects_19 [i].activeInHierarchy)
                {
                    return pooledObjects_19 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [19]);
                pooledObjects_19.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 20)
        {
            for (int i = 0; i < pooledObjects_20.Count; i++)
            {
                if (!pooledObjects_20 [i].activeInHierarchy)
                {
                    return pooledObjects_20 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [20]);
                pooledObjects_20.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 21)
        {
            for (int i = 0; i < pooledObjects_21.Count; i++)
            {
                if (!pooledObjects_21 [i].activeInHierarchy)
                {
                    return pooledObjects_21 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [21]);
                pooledObjects_21.Add (obj);
                return obj;
            }
        }

        if (segmentIndex == 22)
        {
            for (int i = 0; i < pooledObjects_22.Count; i++)
            {
                if (!pooledObjects_22 [i].activeInHierarchy)
                {
                    return pooledObjects_22 [i];
                }
            }
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [22]);
                pooledObjects_22.Add (obj);
                return obj;
            }
        }

        // Last block. Any segmentIndex below 0 or above 23 matches none of the blocks and ends at
        // the final return null.
        if (segmentIndex == 23)
        {
            for (int i = 0; i < pooledObjects_23.Count; i++)
            {
                if (!pooledObjects_23 [i].activeInHierarchy)
                {
                    return pooledObjects_23 [i];
                }
            }
            // With willGrow false and all copies of pool 23 active, control leaves this block and
            // reaches return null.
            if (willGrow)
            {
                GameObject obj = (GameObject)Instantiate (pooledObject [23]);
                pooledObjects_23.Add (obj);
                return obj;
            }
        }



        // Null means either that segmentIndex is outside 0 to 23, or that the chosen pool had no
        // inactive copy while willGrow was false. Callers that use the result need to check for
        // it.
        return null;
    }
}
