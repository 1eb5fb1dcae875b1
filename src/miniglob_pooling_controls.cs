/*
 * Pools copies of prefabToPool and can report how many children of this object are inactive. Start
 * creates poolCount inactive copies at cacheArea parented under pool. GetNextClone activates the
 * cursor slot or the lowest free slot, sets recycle on its mini_glob_controls component and
 * returns it. CountInactiveClones walks pool's children rather than poolObjects, so any other
 * child of this object is counted too, while fallback copies made by GetNextClone are not. Start
 * must run before either method.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class miniglob_pooling_controls : MonoBehaviour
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
        cacheArea = new Vector3(5f, 10f, 0f);
        pool = (Transform)GetComponent(typeof(Transform));
        while (x < poolCount)
        {
            poolObj = (GameObject)Instantiate(prefabToPool, cacheArea, Quaternion.identity);
            poolObjects[x] = poolObj;
            poolObj.SetActive(false);
            poolObj.transform.parent = pool;
            x++;
        }
        // inactiveClones is refreshed only by CountInactiveClones; GetNextClone does not keep it
        // in step.
        inactiveClones = 0;
    }

    public virtual GameObject GetNextClone()
    {
        if (!poolObjects[currentAvailableClone].activeSelf)
        {
            x = currentAvailableClone;
            if (currentAvailableClone == poolCount - 1) currentAvailableClone = 0;
            else currentAvailableClone++;
            poolObjects[x].SetActive(true);
            ((mini_glob_controls)poolObjects[x].GetComponent(typeof(mini_glob_controls))).recycle = true;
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
                    ((mini_glob_controls)poolObjects[x].GetComponent(typeof(mini_glob_controls))).recycle = true;
                    clone = poolObjects[x];
                }
                x++;
            }
        }
        // When all slots are active, the new copy still gets recycle set, but it lives outside
        // both the array and pool.
        if (!matchFound)
        {
            clone = (GameObject)UnityEngine.Object.Instantiate(prefabToPool, cacheArea, Quaternion.identity);
            ((mini_glob_controls)clone.GetComponent(typeof(mini_glob_controls))).recycle = true;
        }
        return clone;
    }

    public virtual int CountInactiveClones()
    {
        // Reset before counting so each call returns a fresh total rather than adding to the last
        // one. For example, 10 children with 3 active gives 7.
        inactiveClones = 0;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(pool);
        while (enumerator.MoveNext())
        {
            object i = enumerator.Current;
            // Looks up activeSelf at run time on the game object of each child.
            if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(((Transform)i).gameObject, "activeSelf"))) inactiveClones++;
        }
        return inactiveClones;
    }

    public virtual void Main()
    {
    }
}
