/*
 * Collects the first numOfEnemies child objects at start, and each time activateGroup is set,
 * marks each child's gumba_controls as activated once and then clears the flag.
 */
using System;
using UnityScript;
using UnityScript.Lang;
using UnityEngine;


[Serializable]
public class phm_group_controls : MonoBehaviour
{
	[HideInInspector]
	public bool activateGroup;

	[HideInInspector]
	public int groupIndex;

	public int numOfEnemies;

	private GameObject[] enemies;

	public phm_group_controls()
	{
		enemies = new GameObject[3];
	}

	public virtual void Start()
	{
		// The array takes its size from numOfEnemies, so the transform needs at least that many
		// children, read in hierarchy order.
		System.Array.Resize<GameObject>(ref enemies, numOfEnemies);
		groupIndex = 0;
		while (groupIndex < numOfEnemies)
		{
			enemies[groupIndex] = base.transform.GetChild(groupIndex).gameObject;
			groupIndex++;
		}
	}

	public virtual void Update()
	{
		if (activateGroup)
		{
			// groupIndex serves as the loop counter here and in Start.
			groupIndex = 0;
			while (groupIndex < numOfEnemies)
			{
				((gumba_controls)enemies[groupIndex].GetComponent(typeof(gumba_controls))).activated = true;
				groupIndex++;
			}
			// Clearing the flag makes each activation request run only once.
			activateGroup = false;
		}
	}
}
