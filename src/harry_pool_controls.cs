/*
 * Hands out reusable, initially inactive copies of prefabToPool. Start builds poolCount of them at
 * cacheArea as children of this object. GetNextClone activates the cursor slot if it is free, or
 * else the first free slot found from 0, and returns it without touching any component on it.
 * Start must run first.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class harry_pool_controls : MonoBehaviour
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
            // Wraps the cursor: with poolCount 3 and cursor 2, slot 2 is taken and the cursor
            // becomes 0.
            if (currentAvailableClone == poolCount - 1) currentAvailableClone = 0;
            else currentAvailableClone++;
            poolObjects[x].SetActive(true);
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
                    if (x == poolCount - 1) currentAvailableClone = 0;
                    else currentAvailableClone = x + 1;
                    poolObjects[x].SetActive(true);
                    clone = poolObjects[x];
                }
                x++;
            }
        }
        // With every slot active, a fresh copy is created at cacheArea and returned. It is kept
        // nowhere, so later calls never hand it out again.
        if (!matchFound) clone = (GameObject)UnityEngine.Object.Instantiate(prefabToPool, cacheArea, Quaternion.identity);
        return clone;
    }

    public virtual void Main()
    {
    }
}
