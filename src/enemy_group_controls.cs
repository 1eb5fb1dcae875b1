/*
 * Caches the first numOfEnemies children in Start; when activateGroup is set, Update sets
 * activated on each child's mythic_bat_controls and then clears the flag.
 */
using System;
using UnityEngine;

/// <summary>
/// Activates the bat enemies held as children of this group.
/// </summary>
[Serializable]
public class enemy_group_controls : MonoBehaviour
{
	[HideInInspector]
	public bool activateGroup;
	[HideInInspector]
	public int groupIndex;
	public int numOfEnemies;
	
	private GameObject[] enemies = new GameObject[3];
	
	public virtual void Start()
	{
		// Resizing first makes the array length match numOfEnemies before the loop fills it by
		// child order.
		System.Array.Resize(ref enemies, numOfEnemies);
		
		for (groupIndex = 0; groupIndex < numOfEnemies; groupIndex++)
		{
			enemies[groupIndex] = this.transform.GetChild(groupIndex).gameObject;
		}
	}
	
	public virtual void Update()
	{
		if (activateGroup)
		{
			for (groupIndex = 0; groupIndex < numOfEnemies; groupIndex++)
			{
				((mythic_bat_controls)enemies[groupIndex].GetComponent(typeof(mythic_bat_controls))).activated = true;
			}
			
			// Clearing the flag runs the activation once per request rather than every frame.
			activateGroup = false;
		}
	}
	
	public virtual void Main()
	{
	}
}
