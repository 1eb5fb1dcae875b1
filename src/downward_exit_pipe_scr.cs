/*
 * Lets the hero pass through a pipe floor at level start: Start freezes his movement, then Update,
 * timed from level load, disables the pipe floor after 0.5 s and, after 1.15 s, unfreezes him and
 * re-enables the floor.
 */
using UnityEngine;
using System;

[Serializable]
public class downward_exit_pipe_scr : MonoBehaviour
{
	[HideInInspector]
	public Collider2D [] colls = new Collider2D[9];
	
	[HideInInspector]
	public BoxCollider2D pipeFloor;
	
	[HideInInspector]
	public GameObject hero;
	
	[HideInInspector]
	public hero_lucas_scr heroControls;
	
	[HideInInspector]
	public bool heroReleased;
	
	[HideInInspector]
	public bool heroFrozen;

	// Use this for initialization
	void Start ()
	{
		colls = gameObject.GetComponentsInChildren<Collider2D>();
		// Takes the ninth collider found on the object and its children as the floor, so at least
		// nine must exist.
		pipeFloor = colls[8] as BoxCollider2D;
		
		hero = GameObject.Find("hero_lucas");
		heroControls = (hero_lucas_scr)(hero.GetComponent(typeof(hero_lucas_scr)));
		heroControls.freezeMovement = true;
		heroFrozen = true;
	}

	void Update ()
	{
		if(heroReleased == false)
		{
			if(Time.timeSinceLevelLoad > 0.5f)
			{
				pipeFloor.enabled = false;
				heroReleased = true;	
			}
		}
		
		if(heroReleased == true)
		{
			if(heroFrozen == true)
			{
				if(Time.timeSinceLevelLoad > 1.15f)
				{
					heroControls.freezeMovement = false;
					heroFrozen = false;
					pipeFloor.enabled = true;
				}
			}
		}
	}
}
