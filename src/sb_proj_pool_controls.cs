/*
 * Pools copies of prefabToPool under this object's transform. Start creates poolCount copies at
 * cacheArea, switches them off and stores them in poolObjects, which here is a public field.
 * GetNextClone reactivates the cursor slot or the lowest inactive slot, sets recycle on its
 * sb_projectile_controls component and returns it.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class sb_proj_pool_controls : MonoBehaviour
{
    public GameObject prefabToPool;

    public int poolCount;

    [HideInInspector]
    public GameObject[] poolObjects;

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

    public virtual void Start()
    {
        cacheArea = new Vector3(10f, 10f, 0f);
        // Sized once from poolCount. Changing poolCount after Start does not resize it, and
        // GetNextClone's wraparound and scan both go by poolCount, so the two must stay equal.
        poolObjects = new GameObject[poolCount];
        while (x < poolCount)
        {
            poolObj = (GameObject)Instantiate(prefabToPool, cacheArea, Quaternion.identity);
            poolObjects[x] = poolObj;
            poolObj.SetActive(false);
            poolObj.transform.parent = gameObject.transform;
            x++;
        }
    }

    public virtual GameObject GetNextClone()
    {
        if (!poolObjects[currentAvailableClone].activeSelf)
        {
            x = currentAvailableClone;
            // The cursor wraps at poolCount - 1: with poolCount 2, taking slot 1 resets the cursor
            // to 0.
            if (currentAvailableClone == poolCount - 1) currentAvailableClone = 0;
            else currentAvailableClone++;
            poolObjects[x].SetActive(true);
            ((sb_projectile_controls)poolObjects[x].GetComponent(typeof(sb_projectile_controls))).recycle = true;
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
                    ((sb_projectile_controls)poolObjects[x].GetComponent(typeof(sb_projectile_controls))).recycle = true;
                    clone = poolObjects[x];
                }
                x++;
            }
        }
        if (!matchFound)
        {
            // An extra copy for when all slots are busy. It is not added to poolObjects, so the
            // pool size stays poolCount.
            clone = (UnityEngine.Object.Instantiate(prefabToPool, cacheArea, Quaternion.identity) as GameObject);
            ((sb_projectile_controls)clone.GetComponent(typeof(sb_projectile_controls))).recycle = true;
        }
        return clone;
    }

    public virtual void Main()
    {
    }
}
