/*
 * Collects the first numOfEnemies children of this object in Start. Once activateGroup is set, the
 * next Update sets activated on each child's firefly_controls and clears the flag, so each request
 * fires once.
 */
using UnityEngine;

[System.Serializable]
public class firefly_group_controls : MonoBehaviour
{
	[HideInInspector]
	public bool activateGroup;
	
	[HideInInspector]
	public int groupIndex;
	public int numOfEnemies;
	
	GameObject[] enemies = new GameObject[3];
	
	public void Start ()
	{
		// numOfEnemies must not exceed the child count, or GetChild fails in the loop below.
		System.Array.Resize(ref this.enemies, this.numOfEnemies);
		
		for (this.groupIndex = 0; this.groupIndex < this.numOfEnemies; this.groupIndex++)
		{
			this.enemies[this.groupIndex] = this.transform.GetChild(this.groupIndex).gameObject;
		}
	}
	
	public void Update ()
	{
		if (this.activateGroup == true)
		{
			for (this.groupIndex = 0; this.groupIndex < this.numOfEnemies; this.groupIndex++)
			{
				// Each collected child needs a firefly_controls component; otherwise
				// fireflyControl is null on the next line.
				firefly_controls fireflyControl = (firefly_controls)this.enemies[this.groupIndex].GetComponent(typeof(firefly_controls));
				fireflyControl.activated = true;
			}
			this.activateGroup = false;
		}
	}
}
