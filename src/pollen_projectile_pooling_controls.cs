/*
 * Pools copies of prefabToPool for reuse. Start instantiates poolCount of them at cacheArea,
 * deactivates them and makes them children of this object's transform. GetNextClone reactivates
 * the copy at currentAvailableClone if it is free, or else the first free one from slot 0, sets
 * recycle on its pollen_projectile_controls component and returns it. When every copy is active,
 * it creates and returns an extra copy that the pool does not keep.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class pollen_projectile_pooling_controls : MonoBehaviour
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
        // pool is this object's own transform, so destroying this object also destroys every
        // pooled copy parented under it.
        pool = (Transform)GetComponent(typeof(Transform));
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
            ((pollen_projectile_controls)poolObjects[x].GetComponent(typeof(pollen_projectile_controls))).recycle = true;
            clone = poolObjects[x];
            matchFound = true;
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
                    // Example: with poolCount 5, the cursor slot busy and slot 4 found free, slot
                    // 4 is returned and the cursor wraps to 0.
                    if (x == poolCount - 1) currentAvailableClone = 0;
                    else currentAvailableClone = x + 1;
                    poolObjects[x].SetActive(true);
                    ((pollen_projectile_controls)poolObjects[x].GetComponent(typeof(pollen_projectile_controls))).recycle = true;
                    clone = poolObjects[x];
                }
                // Still runs after a match, leaving x one past the chosen slot; the loop then
                // exits on matchFound.
                x++;
            }
        }
        if (!matchFound)
        {
            clone = (GameObject)UnityEngine.Object.Instantiate(prefabToPool, cacheArea, Quaternion.identity);
            ((pollen_projectile_controls)clone.GetComponent(typeof(pollen_projectile_controls))).recycle = true;
        }
        return clone;
    }

    public virtual void Main()
    {
    }
}
