/*
 * Keeps obstacles hidden inside a box until the hero enters its trigger, then releases them once.
 * Start hides the first numOfContainedObstacles children; OnTriggerEnter2D sets dropObstacles, and
 * the next Update shows those children and disables the four side colliders and the activator,
 * with obstaclesDropped stopping a repeat.
 */
using UnityEngine;
using System;

[Serializable]
public class trigger_obstacle_drop : MonoBehaviour
{
	[HideInInspector]
	private Collider2D [] colls = new Collider2D [5];
	
	[HideInInspector]
	public BoxCollider2D boxSide1;
	
	[HideInInspector]
	public BoxCollider2D boxSide2;
	
	[HideInInspector]
	public BoxCollider2D boxSide3;
	
	[HideInInspector]
	public BoxCollider2D boxSide4;
	
	[HideInInspector]
	public BoxCollider2D activator;
	
	[HideInInspector]
	public bool dropObstacles;
	
	[HideInInspector]
	public bool obstaclesDropped;
	
	public int numOfContainedObstacles;
	
	[HideInInspector]
	public int containedObstaclesIndex;
	
	private GameObject [] containedObstacles = new GameObject [2];

	// Use this for initialization
	void Start ()
	{
		// Relies on collider order: the first four found become the sides and the fifth the
		// activator.
		colls = GetComponentsInChildren<Collider2D>();
		
		boxSide1 = colls[0] as BoxCollider2D;
		boxSide2 = colls[1] as BoxCollider2D;
		boxSide3 = colls[2] as BoxCollider2D;
		boxSide4 = colls[3] as BoxCollider2D;
		activator = colls[4] as BoxCollider2D;
		
		// Sized to the inspector count; the first that many child transforms must be the
		// obstacles, and GetChild throws if there are fewer children.
		Array.Resize(ref containedObstacles, numOfContainedObstacles);
		
		containedObstaclesIndex = 0;
		
		while(containedObstaclesIndex < numOfContainedObstacles)
		{
			containedObstacles[containedObstaclesIndex] = 
				transform.GetChild(containedObstaclesIndex).gameObject;
			
			containedObstacles[containedObstaclesIndex].SetActive(false);
			
			++containedObstaclesIndex;
		}
			
		containedObstaclesIndex = 0;
	}

	void Update ()
	{
		if(obstaclesDropped == false && dropObstacles == true)
		{
			containedObstaclesIndex = 0;
			
			while(containedObstaclesIndex < numOfContainedObstacles)
			{
				containedObstacles[containedObstaclesIndex].SetActive(true);
					
				++containedObstaclesIndex;
			}
			
			boxSide1.enabled = false;
			boxSide2.enabled = false;
			boxSide3.enabled = false;
			boxSide4.enabled = false;
			
			activator.enabled = false;
			
			obstaclesDropped = true;
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		// Only the first hero entry counts.
		if(dropObstacles == false)
		{
			if(other.CompareTag("hero"))
			{
				dropObstacles = true;
			}
		}
	}
}
