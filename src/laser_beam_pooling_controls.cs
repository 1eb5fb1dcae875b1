/*
 * Pools copies of prefabToPool and sets recycle on the laser_beam_projectile_controls component of
 * each one handed out. Start creates poolCount inactive copies at cacheArea under this object's
 * transform. GetNextClone picks the free slot at currentAvailableClone, or else the lowest free
 * slot, activates it and returns it. Start must run before the first request, and a poolCount of 0
 * leaves poolObjects empty, so GetNextClone's first index throws.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class laser_beam_pooling_controls : MonoBehaviour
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
        cacheArea = new Vector3(10f, 10f, 0f);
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
            ((laser_beam_projectile_controls)poolObjects[x].GetComponent(typeof(laser_beam_projectile_controls))).recycle = true;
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
                    // The cursor moves past the found slot, not past the old cursor. With
                    // poolCount 5, cursor 2 busy and slot 0 free, slot 0 is returned and the
                    // cursor becomes 1.
                    if (x == poolCount - 1) currentAvailableClone = 0;
                    else currentAvailableClone = x + 1;
                    poolObjects[x].SetActive(true);
                    ((laser_beam_projectile_controls)poolObjects[x].GetComponent(typeof(laser_beam_projectile_controls))).recycle = true;
                    clone = poolObjects[x];
                }
                x++;
            }
        }
        if (!matchFound)
        {
            // The fallback copy also gets recycle set, like pooled ones, but it is neither stored
            // in poolObjects nor parented under pool.
            clone = (GameObject)UnityEngine.Object.Instantiate(prefabToPool, cacheArea, Quaternion.identity);
            ((laser_beam_projectile_controls)clone.GetComponent(typeof(laser_beam_projectile_controls))).recycle = true;
        }
        return clone;
    }

    public virtual void Main()
    {
    }
}
