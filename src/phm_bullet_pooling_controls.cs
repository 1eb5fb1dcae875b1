/*
 * Object pool for prefabToPool: Start creates poolCount copies at cacheArea, turns them off and
 * parents them under this object. GetNextClone returns one reactivated, with recycle set on its
 * bullet_num01_scr component. The slot is the cursor currentAvailableClone if that copy is
 * inactive, or else the first inactive copy from slot 0. The shared field x carries the index in
 * both methods.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class phm_bullet_pooling_controls : MonoBehaviour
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
        // Start must run before GetNextClone, which indexes this array straight away.
        poolObjects = new GameObject[poolCount];
        cacheArea = new Vector3(20f, 10f, 0f);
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
            // x holds the chosen slot because the cursor is advanced before the slot is activated.
            x = currentAvailableClone;
            if (currentAvailableClone == poolCount - 1) currentAvailableClone = 0;
            else currentAvailableClone++;
            poolObjects[x].SetActive(true);
            ((bullet_num01_scr)poolObjects[x].GetComponent(typeof(bullet_num01_scr))).recycle = true;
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
                    ((bullet_num01_scr)poolObjects[x].GetComponent(typeof(bullet_num01_scr))).recycle = true;
                    clone = poolObjects[x];
                }
                x++;
            }
        }
        // Both branches above set matchFound, so this test sees only the result of the current
        // call.
        if (!matchFound)
        {
            clone = (GameObject)UnityEngine.Object.Instantiate(prefabToPool, cacheArea, Quaternion.identity);
            ((bullet_num01_scr)clone.GetComponent(typeof(bullet_num01_scr))).recycle = true;
        }
        return clone;
    }

    public virtual void Main()
    {
    }
}
