/*
 * Object pool for prefabToPool: Start creates poolCount copies at cacheArea, deactivates them and
 * parents them under this object. GetNextClone reactivates one, sets recycle on its
 * evil_proj_controls component and returns it. It picks the cursor currentAvailableClone first and
 * falls back to a scan from slot 0, using the field x as the shared index. Start must have run,
 * and poolCount must be at least 1, before GetNextClone is called, because its first step indexes
 * poolObjects.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class evil_proj_pooling_controls : MonoBehaviour
{
    public GameObject prefabToPool;

    public int poolCount;

    [HideInInspector]
    public Transform pool;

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
    public Vector3 cacheArea;

    [HideInInspector]
    private GameObject[] poolObjects;

    public virtual void Start()
    {
        poolObjects = new GameObject[poolCount];
        cacheArea = new Vector3(25f, 10f, 0f);
        pool = (Transform)GetComponent(typeof(Transform));
        // Relies on x being 0 here; afterwards x equals poolCount until GetNextClone reuses it.
        while (x < poolCount)
        {
            poolObj = (GameObject)Instantiate(prefabToPool, cacheArea, Quaternion.identity);
            poolObjects[x] = poolObj;
            poolObj.SetActive(false);
            poolObj.transform.parent = pool;
            x++;
        }
    }

    public virtual GameObject GetNextClone()
    {
        if (!poolObjects[currentAvailableClone].activeSelf)
        {
            x = currentAvailableClone;
            if (currentAvailableClone == poolCount - 1) currentAvailableClone = 0;
            else currentAvailableClone++;
            poolObjects[x].SetActive(true);
            ((evil_proj_controls)poolObjects[x].GetComponent(typeof(evil_proj_controls))).recycle = true;
            clone = poolObjects[x];
            matchFound = true;
        }
        else if (poolObjects[currentAvailableClone].activeSelf)
        {
            matchFound = false;
            x = 0;
            // The loop stops on matchFound, yet x is still incremented once after the match, so x
            // ends one past the chosen slot.
            while (x < poolCount && !matchFound)
            {
                if (!poolObjects[x].activeSelf)
                {
                    matchFound = true;
                    if (x == poolCount - 1) currentAvailableClone = 0;
                    else currentAvailableClone = x + 1;
                    poolObjects[x].SetActive(true);
                    ((evil_proj_controls)poolObjects[x].GetComponent(typeof(evil_proj_controls))).recycle = true;
                    clone = poolObjects[x];
                }
                x++;
            }
        }
        if (!matchFound)
        {
            clone = (GameObject)UnityEngine.Object.Instantiate(prefabToPool, cacheArea, Quaternion.identity);
            ((evil_proj_controls)clone.GetComponent(typeof(evil_proj_controls))).recycle = true;
        }
        return clone;
    }

    public virtual void Main()
    {
    }
}
