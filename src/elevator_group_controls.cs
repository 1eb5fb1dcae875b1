using UnityEngine;

//controls behavior for a group of elevator gameobjects; comes in play when number of elevators are large
public class elevator_group_controls : MonoBehaviour {

	//self-explanatory: keeps track of time
	[HideInInspector]
	public float cachedDeltaTime;

	[HideInInspector]
	public float intervalTimer;

	[HideInInspector]
	public float interval;

	//to tell if the group of elevators are ready to reacitvate at a given time
	[HideInInspector]
	public int numReadyToReactivate;

	//boolean variable to fire when all the elevators of the group are ready to reactivate
	[HideInInspector]
	public bool activateGroup;

	//for iteration
	[HideInInspector]
	public int groupIndex;

	//set num of elevators in inspector; the elevators are the children of this gameobject, in sequential order from top to bottom
	public int numOfElevators;

	private GameObject[] elevators = new GameObject[3];

	void Start ()
	{
		cachedDeltaTime = 0.02f;
		intervalTimer = 0;
		// Readiness is polled every 1.2 seconds rather than every frame, so a reset can lag by up
		// to one interval.
		interval = 1.2f;

		numReadyToReactivate = 0;

		//resize array
		System.Array.Resize (ref elevators, numOfElevators);

		for (groupIndex = 0; groupIndex < numOfElevators; groupIndex++)
		{
			// Child order is taken as the element order, so the top-to-bottom order in the
			// hierarchy is what counts.
			elevators[groupIndex] = transform.GetChild (groupIndex).gameObject;
		}
	}
	
	void Update ()
	{
		cachedDeltaTime = Time.deltaTime;

		intervalTimer += cachedDeltaTime;
		if (intervalTimer > interval)
		{
			//this event is happening on every interval of time based on the variable named interval above
			//count how many elevators are ready to reactivate - say only 2 out of 5 elevators are ready to reactivate

			for (groupIndex = 0; groupIndex < numOfElevators; groupIndex++)
			{
				if (elevators[groupIndex].GetComponent <elevator_controls>().readyToReactivate)
				{
					numReadyToReactivate += 1;
				}
			} 

			intervalTimer = 0;

			//if all the elevators are ready to reactivate, then the group will be reactivated		
			if (numReadyToReactivate == numOfElevators)
			{
				activateGroup = true;
			}
			// The count is rebuilt from zero at every poll, so readiness from earlier polls is
			// never added up.
			numReadyToReactivate = 0;
		}

		if (activateGroup)
		{
			//iterate through the group of elevators 
			for (groupIndex = 0; groupIndex < numOfElevators; groupIndex++)
			{
				//fire off a script to each one of them
				//they will then reorganize themselves
				elevators[groupIndex].GetComponent <elevator_controls>().reactivate = true;
			}

			groupIndex = 0;
			activateGroup = false;
		}
	}
}
