/*
 * Keeps one pool of reusable clones for each of 24 prefabs, with each pool held in its own list
 * field that matches a slot of the prefab array. Start fills every list with pooledAmount inactive
 * clones. GetPooledObject(segmentIndex) then hands out the first clone in that list that is not
 * active in the hierarchy. When none is free, it makes a new clone if willGrow is set, and
 * otherwise returns null. A clone counts as in use only while it is active, so callers activate
 * what they receive and deactivate it to give it back. Both getters read lists that Start builds,
 * so they depend on Start having run.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level1ObjectPooler : MonoBehaviour {

    //Declarar objetos
    public GameObject[] pooledObject;

    /// <summary>
    /// These lists are public, so Unity serializes them and shows them in the Inspector. Start
    /// assigns a new list to each one, though, so anything placed in them in the editor is dropped
    /// before play.
    /// </summary>
    public List<GameObject> pooledObjects_0;
    public List<GameObject> pooledObjects_1;
    public List<GameObject> pooledObjects_2;
    public List<GameObject> pooledObjects_3;
    public List<GameObject> pooledObjects_4;
    public List<GameObject> pooledObjects_5;

    /// <summary>
    /// Lists 6 to 11 follow the same rule as the others: list n only ever holds clones of
    /// pooledObject[n].
    /// </summary>
    public List<GameObject> pooledObjects_6;
    public List<GameObject> pooledObjects_7;
    public List<GameObject> pooledObjects_8;
    public List<GameObject> pooledObjects_9;
    public List<GameObject> pooledObjects_10;
    public List<GameObject> pooledObjects_11;

    /// <summary>
    /// Lists 12 to 23 complete the 24 pools. Only segmentIndex values 0 to 23 reach a list in
    /// GetPooledObject.
    /// </summary>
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
    /// This is the number of clones made per prefab in Start, so the total is 24 times this value:
    /// 1 gives 24 objects, and 3 gives 72. With 0 or a negative value every loop is skipped and all
    /// lists start empty. GetFirstPooledObject then throws ArgumentOutOfRangeException, and
    /// GetPooledObject can only hand out newly grown clones.
    /// </summary>
    public int pooledAmount = 1;

    /// <summary>
    /// When this is false and every clone in the requested list is active, GetPooledObject finds no
    /// match and returns null instead of enlarging the pool.
    /// </summary>
    public bool willGrow = true;

    /// <summary>
    /// Unity calls Start once, before this component's first Update. A caller that asks for objects
    /// earlier, for example from another script's Awake, finds the pools not yet filled.
    /// </summary>
    void Start () {
        pooledObjects_0 = new List<GameObject>();
        for (int i=0;i<pooledAmount;i++) {
           // Instantiate copies the prefab as a new scene object with the prefab's own position
           // and rotation. The cast only restates the GameObject type.
           GameObject obj = (GameObject)Instantiate(pooledObject[0]);
           // Deactivating right away is what marks the clone as free. GetPooledObject picks only
           // objects whose activeInHierarchy is false, so a clone left active here could never be
           // handed out.
           obj.SetActive(false);
           pooledObjects_0.Add(obj);

        }

        // Each block below repeats the same build for the next prefab index, using the same
        // pooledAmount, so every pool starts with an equal count.
        pooledObjects_1 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[1]);
            obj.SetActive(false);
            pooledObjects_1.Add(obj);

        }

        pooledObjects_2 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[2]);
            obj.SetActive(false);
            pooledObjects_2.Add(obj);

        }

        pooledObjects_3 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[3]);
            obj.SetActive(false);
            pooledObjects_3.Add(obj);

        }

        pooledObjects_4 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[4]);
            obj.SetActive(false);
            pooledObjects_4.Add(obj);

        }

        pooledObjects_5 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[5]);
            obj.SetActive(false);
            pooledObjects_5.Add(obj);

        }

        pooledObjects_6 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[6]);
            obj.SetActive(false);
            pooledObjects_6.Add(obj);

        }


        // Every block assigns its list before its loop, so a pool is a fresh empty list even when
        // pooledAmount leaves the loop with nothing to add.
        pooledObjects_7 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[7]);
            obj.SetActive(false);
            pooledObjects_7.Add(obj);

        }

        pooledObjects_8 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[8]);
            obj.SetActive(false);
            pooledObjects_8.Add(obj);

        }

        pooledObjects_9 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[9]);
            obj.SetActive(false);
            pooledObjects_9.Add(obj);

        }

        pooledObjects_10 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[10]);
            obj.SetActive(false);
            pooledObjects_10.Add(obj);

        }

        pooledObjects_11 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[11]);
            obj.SetActive(false);
            pooledObjects_11.Add(obj);

        }

        pooledObjects_12 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[12]);
            obj.SetActive(false);
            pooledObjects_12.Add(obj);

        }

        pooledObjects_13 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[13]);
            obj.SetActive(false);
            pooledObjects_13.Add(obj);

        }

        pooledObjects_14 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[14]);
            obj.SetActive(false);
            pooledObjects_14.Add(obj);

        }

        pooledObjects_15 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[15]);
            obj.SetActive(false);
            pooledObjects_15.Add(obj);

        }

        pooledObjects_16 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[16]);
            obj.SetActive(false);
            pooledObjects_16.Add(obj);

        }

        pooledObjects_17 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[17]);
            obj.SetActive(false);
            pooledObjects_17.Add(obj);

        }

        pooledObjects_18 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[18]);
            obj.SetActive(false);
            pooledObjects_18.Add(obj);

        }

        pooledObjects_19 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[19]);
            obj.SetActive(false);
            pooledObjects_19.Add(obj);

        }

        pooledObjects_20 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[20]);
            obj.SetActive(false);
            pooledObjects_20.Add(obj);

        }

        pooledObjects_21 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[21]);
            obj.SetActive(false);
            pooledObjects_21.Add(obj);

        }

        pooledObjects_22 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[22]);
            obj.SetActive(false);
            pooledObjects_22.Add(obj);

        }

        // Index 23 is the last slot Start reads. Its list is filled only if none of the earlier
        // blocks threw.
        pooledObjects_23 = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++) {
            GameObject obj = (GameObject)Instantiate(pooledObject[23]);
            obj.SetActive(false);
            pooledObjects_23.Add(obj);

        }

    }

    /// <summary>
    /// This returns element 0 of pool 0 without checking whether it is active, so the object may
    /// already be in use by another caller. It throws when pool 0 is empty, which happens when
    /// pooledAmount is 0 or less and nothing has grown that pool yet.
    /// </summary>
    public GameObject GetFirstPooledObject()
    {
        return pooledObjects_0[0];
    }

    /// <summary>
    /// At most one of the if blocks below can match segmentIndex, and a matching block returns as
    /// soon as it finds or makes an object. For example, say list 5 holds three clones and the
    /// first two are active. A call with 5 skips blocks 0 to 4, scans list 5, and returns the third
    /// clone. If all three were active and willGrow is true, a fourth clone is made, appended, and
    /// returned, so the count becomes 4.
    /// </summary>
    public GameObject GetPooledObject(int segmentIndex) {



        if (segmentIndex == 0) { 
        // The scan runs in list order and stops at the first free clone. Lower indices are
        // therefore reused first, and each call costs time in proportion to the list length.
        for (int i = 0; i < pooledObjects_0.Count; i++) {
               // activeInHierarchy is also false when the clone itself is enabled but sits under
               // an inactive parent. Such a clone is treated as free here too.
               if (!pooledObjects_0[i].activeInHierarchy){
                        return pooledObjects_0[i];
                }

        }
            // Growing clones the same prefab slot as the list. Unlike the clones made in Start,
            // this one is not deactivated, so it keeps whatever active state the prefab has. If
            // the prefab is active, later scans treat this clone as in use until a caller
            // deactivates it.
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[0]);
                // Appending keeps the new clone in the pool. Once deactivated, it is found by
                // later scans like any clone made in Start.
                pooledObjects_0.Add(obj);
                return obj;
            }
        }

        // The remaining blocks repeat the scan-then-grow pattern for one index each. If willGrow
        // is false and a pool is exhausted, control leaves that block and falls through the later
        // tests. None of them can match the same index, so the call ends at the final return null.
        if (segmentIndex == 1) {
            for (int i = 0; i < pooledObjects_1.Count; i++) {
                if (!pooledObjects_1[i].activeInHierarchy) {
                    return pooledObjects_1[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[1]);
                pooledObjects_1.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 2) {
            for (int i = 0; i < pooledObjects_2.Count; i++) {
                if (!pooledObjects_2[i].activeInHierarchy) {
                    return pooledObjects_2[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[2]);
                pooledObjects_2.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 3) {
            for (int i = 0; i < pooledObjects_3.Count; i++) {
                if (!pooledObjects_3[i].activeInHierarchy) {
                    return pooledObjects_3[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[3]);
                pooledObjects_3.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 4) {
            for (int i = 0; i < pooledObjects_4.Count; i++) {
                if (!pooledObjects_4[i].activeInHierarchy) {
                    return pooledObjects_4[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[4]);
                pooledObjects_4.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 5) {
            for (int i = 0; i < pooledObjects_5.Count; i++) {
                if (!pooledObjects_5[i].activeInHierarchy) {
                    return pooledObjects_5[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[5]);
                pooledObjects_5.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 6) {
            for (int i = 0; i < pooledObjects_6.Count; i++) {
                if (!pooledObjects_6[i].activeInHierarchy) {
                    return pooledObjects_6[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[6]);
                pooledObjects_6.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 7) {
            for (int i = 0; i < pooledObjects_7.Count; i++) {
                if (!pooledObjects_7[i].activeInHierarchy) {
                    return pooledObjects_7[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[7]);
                pooledObjects_7.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 8) {
            for (int i = 0; i < pooledObjects_8.Count; i++) {
                if (!pooledObjects_8[i].activeInHierarchy) {
                    return pooledObjects_8[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[8]);
                pooledObjects_8.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 9) {
            for (int i = 0; i < pooledObjects_9.Count; i++) {
                if (!pooledObjects_9[i].activeInHierarchy) {
                    return pooledObjects_9[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[9]);
                pooledObjects_9.Add(obj);
                return obj;
            }
        }


        // Index 10 follows the same pattern: it searches pooledObjects_10, and if growing, clones
        // pooledObject[10].
        if (segmentIndex == 10) {
            for (int i = 0; i < pooledObjects_10.Count; i++) {
                if (!pooledObjects_10[i].activeInHierarchy) {
                    return pooledObjects_10[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[10]);
                pooledObjects_10.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 11) {
            for (int i = 0; i < pooledObjects_11.Count; i++) {
                if (!pooledObjects_11[i].activeInHierarchy) {
                    return pooledObjects_11[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[11]);
                pooledObjects_11.Add(obj);
                return obj;
            }
        }


        // In each block the list and the prefab slot always share the same number. Changing one
        // without the other would mix clones of different prefabs into one pool.
        if (segmentIndex == 12) {
            for (int i = 0; i < pooledObjects_12.Count; i++) {
                if (!pooledObjects_12[i].activeInHierarchy) {
                    return pooledObjects_12[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[12]);
                pooledObjects_12.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 13) {
            for (int i = 0; i < pooledObjects_13.Count; i++) {
                if (!pooledObjects_13[i].activeInHierarchy) {
                    return pooledObjects_13[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[13]);
                pooledObjects_13.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 14) {
            for (int i = 0; i < pooledObjects_14.Count; i++) {
                if (!pooledObjects_14[i].activeInHierarchy) {
                    return pooledObjects_14[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[14]);
                pooledObjects_14.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 15) {
            for (int i = 0; i < pooledObjects_15.Count; i++) {
                if (!pooledObjects_15[i].activeInHierarchy) {
                    return pooledObjects_15[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[15]);
                pooledObjects_15.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 16) {
            for (int i = 0; i < pooledObjects_16.Count; i++) {
                if (!pooledObjects_16[i].activeInHierarchy) {
                    return pooledObjects_16[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[16]);
                pooledObjects_16.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 17) {
            for (int i = 0; i < pooledObjects_17.Count; i++) {
                if (!pooledObjects_17[i].activeInHierarchy) {
                    return pooledObjects_17[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[17]);
                pooledObjects_17.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 18) {
            for (int i = 0; i < pooledObjects_18.Count; i++) {
                if (!pooledObjects_18[i].activeInHierarchy) {
                    return pooledObjects_18[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[18]);
                pooledObjects_18.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 19) {
            for (int i = 0; i < pooledObjects_19.Count; i++) {
                if (!pooledObjects_19[i].activeInHierarchy) {
                    return pooledObjects_19[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[19]);
                pooledObjects_19.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 20) {
            for (int i = 0; i < pooledObjects_20.Count; i++) {
                if (!pooledObjects_20[i].activeInHierarchy) {
                    return pooledObjects_20[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[20]);
                pooledObjects_20.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 21) {
            for (int i = 0; i < pooledObjects_21.Count; i++) {
                if (!pooledObjects_21[i].activeInHierarchy) {
                    return pooledObjects_21[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[21]);
                pooledObjects_21.Add(obj);
                return obj;
            }
        }

        if (segmentIndex == 22) {
            for (int i = 0; i < pooledObjects_22.Count; i++) {
                if (!pooledObjects_22[i].activeInHierarchy) {
                    return pooledObjects_22[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[22]);
                pooledObjects_22.Add(obj);
                return obj;
            }
        }

        // Block 23 is the highest index handled. Any larger or negative segmentIndex passes every
        // test and reaches the null return.
        if (segmentIndex == 23) {
            for (int i = 0; i < pooledObjects_23.Count; i++) {
                if (!pooledObjects_23[i].activeInHierarchy) {
                    return pooledObjects_23[i];
                }
            }
            if (willGrow) {
                GameObject obj = (GameObject)Instantiate(pooledObject[23]);
                pooledObjects_23.Add(obj);
                return obj;
            }
        }


        // Null comes back in two cases: segmentIndex is outside 0 to 23, or willGrow is false and
        // every clone in that pool is active. Callers have to check for null before activating or
        // positioning the result.
        return null;
    }

}
