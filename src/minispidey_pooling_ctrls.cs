/*
 * Keeps poolCount copies of prefabToPool under this object and hands them out one at a time. Start
 * parks the copies, inactive, at cacheArea. GetNextClone takes the cursor slot when free,
 * otherwise the lowest free slot, activates it, sets recycle on its mini_spidey_controls component
 * and returns it. It creates an untracked copy only when every slot is active. CountInactiveClones
 * counts the inactive children of pool, which after Start are the pooled copies plus any other
 * children of this object.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class minispidey_pooling_ctrls : MonoBehaviour
{
    public GameObject prefabToPool;

    public int poolCount;

    [HideInInspector]
    public Transform pool;

    [HideInInspector]
    public GameObject child;

    [HideInInspector]
    public int x;

    [HideInInspector]
    public int currentAvailableClone;

    [HideInInspector]
    public GameObject poolObj;

    [HideInInspector]
    public bool matchFound;

    [HideInInspector]
    public GameObject clone;

    [HideInInspector]
    public int inactiveClones;

    [HideInInspector]
    public Vector3 cacheArea;

    [HideInInspector]
    private GameObject[] poolObjects;

    public virtual void Start()
    {
        poolObjects = new GameObject[poolCount];
        cacheArea = new Vector3(15f, 10f, 0f);
        pool = (Transform)GetComponent(typeof(Transform));
        while (x < poolCount)
        {
            poolObj = (GameObject)Instantiate(prefabToPool, cacheArea, Quaternion.identity);
            poolObjects[x] = poolObj;
            poolObj.SetActive(false);
            poolObj.transform.parent = pool;
            x++;
        }
        inactiveClones = 0;
    }

    public virtual GameObject GetNextClone()
    {
        // matchFound first records whether the cursor slot is free; if it is not, the scan below
        // resets it and searches again.
        matchFound = !poolObjects[currentAvailableClone].activeSelf;
        if (matchFound)
        {
            x = currentAvailableClone;
            // Wraparound example: with poolCount 4 and cursor 3 free, slot 3 is returned and the
            // cursor becomes 0.
            if (currentAvailableClone == poolCount - 1) currentAvailableClone = 0;
            else currentAvailableClone++;
            poolObjects[x].SetActive(true);
            ((mini_spidey_controls)poolObjects[x].GetComponent(typeof(mini_spidey_controls))).recycle = true;
            clone = poolObjects[x];
        }
        else if (poolObjects[currentAvailableClone].activeSelf)
        {
            matchFound = false;
            x = 0;
            while (x < poolCount && !matchFound)
            {
                if (!poolObjects[x].activeSelf)
                {
                    matchFound = true;
                    if (x == poolCount - 1) currentAvailableClone = 0;
                    else currentAvailableClone = x + 1;
                    poolObjects[x].SetActive(true);
                    ((mini_spidey_controls)poolObjects[x].GetComponent(typeof(mini_spidey_controls))).recycle = true;
                    clone = poolObjects[x];
                }
                x++;
            }
        }
        if (!matchFound)
        {
            // Reached only after the scan finds no inactive slot. The new copy is not stored or
            // parented, so CountInactiveClones never sees it.
            clone = (GameObject)UnityEngine.Object.Instantiate(prefabToPool, cacheArea, Quaternion.identity);
            ((mini_spidey_controls)clone.GetComponent(typeof(mini_spidey_controls))).recycle = true;
        }
        return clone;
    }

    public virtual int CountInactiveClones()
    {
        // Cleared first so a call never adds to the previous result.
        inactiveClones = 0;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(pool);
        while (enumerator.MoveNext())
        {
            object i = enumerator.Current;
            // activeSelf is read through a run-time lookup on each child's game object.
            if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(((Transform)i).gameObject, "activeSelf"))) inactiveClones++;
        }
        return inactiveClones;
    }

    public virtual void Main()
    {
    }
}
