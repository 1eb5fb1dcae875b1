/*
 * Keeps a fixed set of inactive copies of prefabToPool and hands them out, so callers reuse
 * objects instead of creating new ones. Start fills poolObjects with copies parked at cacheArea
 * under this object's transform. GetNextClone then reactivates one, trying the cursor
 * currentAvailableClone first and otherwise scanning from slot 0. Both methods share the index
 * field x, and Start must run first. Which isPoolingDS flag is on decides which component on the
 * returned object gets recycle set to true.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class danger_sphere_pooling_controls : MonoBehaviour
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

    public bool isPoolingDS1;

    public bool isPoolingDS2;

    public bool isPoolingDS3;

    public bool isPoolingDS4;

    public bool isPoolingDS5;

    public virtual void Start()
    {
        poolObjects = new GameObject[poolCount];
        cacheArea = new Vector3(0f, 10f, 0f);
        pool = (Transform)GetComponent(typeof(Transform));
        while (x < poolCount)
        {
            poolObj = (GameObject)Instantiate(prefabToPool, cacheArea, Quaternion.identity);
            poolObjects[x] = poolObj;
            poolObj.SetActive(false);
            poolObj.transform.parent = pool;
            x++;
        }
        // When no other DS flag is on, DS1 becomes the default, so recycle goes to
        // danger_sphere_projectile_controls. If DS1 and DS2 are both on, DS1 wins. With only DS3,
        // DS4 or DS5 on, no recycle flag is written.
        if (!isPoolingDS2 && !isPoolingDS3 && !isPoolingDS4 && !isPoolingDS5) isPoolingDS1 = true;
    }

    public virtual GameObject GetNextClone()
    {
        if (!poolObjects[currentAvailableClone].activeSelf)
        {
            matchFound = true;
            x = currentAvailableClone;
            // The cursor advances with wraparound: with poolCount 4 and cursor 3, slot 3 is
            // returned and the cursor goes back to 0.
            if (currentAvailableClone == poolCount - 1) currentAvailableClone = 0;
            else currentAvailableClone++;
            poolObjects[x].SetActive(true);
            if (isPoolingDS1)
            {
                ((danger_sphere_projectile_controls)poolObjects[x].GetComponent(typeof(danger_sphere_projectile_controls))).recycle = true;
            }
            else if (isPoolingDS2) ((ds2_controls)poolObjects[x].GetComponent(typeof(ds2_controls))).recycle = true;
            clone = poolObjects[x];
        }
        else if (poolObjects[currentAvailableClone].activeSelf)
        {
            // Reached when the cursor slot is busy. The first inactive slot from 0 is taken and
            // the cursor is put just past it: if slot 1 is the first free one, the cursor becomes
            // 2.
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
                    if (isPoolingDS1)
                    {
                        ((danger_sphere_projectile_controls)poolObjects[x].GetComponent(typeof(danger_sphere_projectile_controls))).recycle = true;
                    }
                    else if (isPoolingDS2) ((ds2_controls)poolObjects[x].GetComponent(typeof(ds2_controls))).recycle = true;
                    clone = poolObjects[x];
                }
                x++;
            }
        }
        if (!matchFound)
        {
            // Every pooled copy is in use, so a new instance is made at cacheArea. It is neither
            // stored nor parented, so the pool never grows and later calls never reuse it.
            clone = (GameObject)UnityEngine.Object.Instantiate(prefabToPool, cacheArea, Quaternion.identity);
            if (isPoolingDS1)
            {
                ((danger_sphere_projectile_controls)clone.GetComponent(typeof(danger_sphere_projectile_controls))).recycle = true;
            }
            else if (isPoolingDS2) ((ds2_controls)clone.GetComponent(typeof(ds2_controls))).recycle = true;
        }
        return clone;
    }

    public virtual void Main()
    {
    }
}
