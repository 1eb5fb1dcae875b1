/*
 * Collects the first numOfEnemies children at startup and, whenever activateGroup is raised, sets
 * activated on each child's buzzy_bee_controls.
 */
using UnityEngine;
using System;

[Serializable]
public class bees_group_controls : MonoBehaviour
{
    [HideInInspector]
    public bool activateGroup;
    [HideInInspector]
    public int groupIndex;
    public int numOfEnemies;
    private GameObject[] enemies;
    public bees_group_controls()
    {
        enemies = new GameObject[3];
    }
    public virtual void Start()
    {
        // The constructor's three-slot array is resized to numOfEnemies, so child order decides
        // which children join the group.
        Array.Resize(ref enemies, numOfEnemies);
        {
            for (groupIndex = 0;groupIndex < numOfEnemies;groupIndex++)
            {
                enemies[groupIndex] = this.transform.GetChild(groupIndex).gameObject;
            }
        }
    }
    public virtual void Update()
    {
        if (activateGroup)
        {
            {
                for (groupIndex = 0;groupIndex < numOfEnemies;groupIndex++)
                {
                    ((buzzy_bee_controls)enemies[groupIndex].GetComponent(typeof(buzzy_bee_controls))).activated = true;
                }
            }
            // Clearing the flag makes activation run in only one frame per request.
            activateGroup = false;
        }
    }
    public virtual void Main()
    {
    }
}
