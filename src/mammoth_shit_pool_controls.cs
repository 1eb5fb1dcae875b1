/*
 * Reuses a fixed set of copies of prefabToPool instead of instantiating on every request. Start
 * spawns poolCount copies at cacheArea, switches them off and parents them under this object.
 * GetNextClone switches one back on and returns it, preferring the cursor slot and otherwise the
 * lowest inactive slot. No component on the returned object is touched.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class mammoth_shit_pool_controls : MonoBehaviour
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
        // poolObjects[i] and the i-th copy created here stay paired; GetNextClone works from the
        // array, not from the transform's children.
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
            clone = poolObjects[x];
            matchFound = true;
        }
        else if (poolObjects[currentAvailableClone].activeSelf)
        {
            matchFound = false;
            x = 0;
            // A full scan is done only when the cursor slot is busy. It costs up to poolCount
            // checks and ends at the first inactive slot.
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
        if (!matchFound) clone = (GameObject)UnityEngine.Object.Instantiate(prefabToPool, cacheArea, Quaternion.identity);
        return clone;
    }

    public virtual void Main()
    {
    }
}
