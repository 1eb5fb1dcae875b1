/*
 * Collects the first numOfEnemies children when the scene starts. When activateGroup is set, it
 * marks every collected child's woolly_bully_controls as activated in one frame.
 */
using System;
using UnityEngine;

[System.Serializable]
public class woolly_bully_group_controls : MonoBehaviour
{
		[HideInInspector]
		public bool activateGroup;
		//Controls individual Woolly Bullys
		public int numOfEnemies;

		private GameObject[] enemies = new GameObject[3];

		[HideInInspector]
		public int groupIndex;





		public virtual void Start ()
		{
				// Sizes the array to numOfEnemies, so children are read in order from index zero.
				Array.Resize(ref enemies, numOfEnemies);
				for (groupIndex = 0; groupIndex < numOfEnemies; groupIndex++) {
					
						enemies[groupIndex] = transform.GetChild(groupIndex).gameObject;
				}

		}





		public virtual void Update ()
		{

				if (activateGroup) {
						//activate all the woolly bullies.
						for (groupIndex = 0; groupIndex < numOfEnemies; groupIndex++) {
								((woolly_bully_controls)enemies [groupIndex].GetComponent (typeof(woolly_bully_controls))).activated = true;
						}

						// Clearing the flag makes each activation request run only once.
						activateGroup = false;
				}
		}





}
