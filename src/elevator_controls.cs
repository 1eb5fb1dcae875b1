using UnityEngine;

//this script is for elevator objects used throughout the game, in the city and the castle
//this script also strongly ties in with the elevator_group_controls.cs
public class elevator_controls : MonoBehaviour {

	//boolean variables
	//there are 3 types of elevators in the game:

	//drop elevators: elevators that will drop once Lucas steps on it
	public bool isDropElevator;

	//elevator that constantly goes down
	public bool isGoingDownElevator;

	//elevator that constantly goes up
	public bool isGoingUpElevator;

	//movement variables
	public float elevatorSpeed;

	public float startDelay;
	[HideInInspector]
	public float defaultStartDelay;

	[HideInInspector]
	public bool okayToMove;

	[HideInInspector]
	public float cachedDeltaTime;

	//the transform of this gameobject that is holding the script
	[HideInInspector]
	public Transform platform;

	//these variables are for the drop-elevator, the one that falls when Lucas stands on it
	[HideInInspector]
	public float currentYPos;

	[HideInInspector]
	public bool heroOnPlatform;

	[HideInInspector]
	public Collider2D other;

	[HideInInspector]
	public float fallingSpeed;
	[HideInInspector]
	public float defaultFallingSpeed;

	[HideInInspector]
	public float rateOfIncrease;

	//Lucas's transform
	[HideInInspector]
	public Transform heroTransform;

	//custom vector3 variables
	[HideInInspector]
	public Vector3 up;

	[HideInInspector]
	public Vector3 down;

	//these variables hold the boundary area that Lucas and the enemies can move around the elevator.
	//in other words, the area to kill enemies that fall off
	[HideInInspector]
	public float startingYPos;

	[HideInInspector]
	public float bottomBoundary;

	[HideInInspector]
	public float topBoundary;

	//boolean variable for the group mechanism of these elevator objects
	[HideInInspector]
	public bool temporarilyDeactivated;

	//time variable for the group mechanism of these elevator objects
	[HideInInspector]
	public float timeSinceDeactivated;

	[HideInInspector]
	public float timeToReactivate;

	//boolean variables for the group mechanism of these elevator objects
	[HideInInspector]
	public bool readyToReactivate;

	[HideInInspector]
	public bool reactivate;

	void Start ()
	{
		// A speed left at 0 in the inspector means the default of 2 units per second.
		if (elevatorSpeed == 0)
		{
			elevatorSpeed = 2f;
		}

		if (startDelay == 0)
		{
			startDelay = 0;
		}

		// The inspector's delay is kept so that each group reset can restart the staggered start.
		defaultStartDelay = startDelay;

		cachedDeltaTime = 0.02f;
		platform = GetComponent <Transform>();

		fallingSpeed = 5f;
		defaultFallingSpeed = fallingSpeed;
		rateOfIncrease = 9f;

		up = new Vector3 (0f, 1f, 0f);
		down = new Vector3 (0f, -1f, 0f);

		// The starting height is fixed here; every reset returns to it, and the kill bounds are 20
		// units above and below it.
		startingYPos = platform.position.y;

		bottomBoundary = startingYPos - 20f;
		topBoundary = startingYPos + 20f;

		timeSinceDeactivated = 0;
		// An elevator must stay out of bounds for 0.5 seconds before it reports itself ready.
		timeToReactivate = 0.5f;

		// In scenes with no hero, heroTransform stays null, and the hero-carrying moves are
		// skipped.
		if (GameObject.Find ("hero_lucas"))
		{
			heroTransform = GameObject.Find ("hero_lucas").GetComponent<Transform>();
		}
	}
	
	void Update ()
	{
		cachedDeltaTime = Time.deltaTime;

		currentYPos = platform.position.y;

		//BEHAVIOR FOR THE GROUP MECHANISM
		//behavior when the elevator falls or rises past its boundary
		if (temporarilyDeactivated == false && readyToReactivate == false)
		{
			//bottom boundary 
			if (currentYPos < bottomBoundary || currentYPos > topBoundary)
			{
				temporarilyDeactivated = true;
			}
		}

		//behavior for when the elevator is, in fact, reactivating; it's beginning its journey again
		if (reactivate == true)
		{
			//reset the position of the elevator
			Vector3 positionOfPlatform = platform.position;
			positionOfPlatform.y = startingYPos;
			platform.position = positionOfPlatform;

			//reset variables for time
			timeSinceDeactivated = 0;
			startDelay = defaultStartDelay;

			//reset boolean variables
			readyToReactivate = false;
			temporarilyDeactivated = false;
			reactivate = false;
		}

		//behavior once this elevator is past its boundary - temporarilyDeactivated = true - and a small amount of time has passed
		if (temporarilyDeactivated == true && readyToReactivate == false)
		{
			timeSinceDeactivated += cachedDeltaTime;

			//elevator becomes ready to reset itself, appropriate boolean variable gets turned on
			if (timeSinceDeactivated > timeToReactivate)
			{
				readyToReactivate = true;
			}
		}

		// A deactivated elevator freezes where it is until the group sets reactivate.
		if (temporarilyDeactivated == false)
		{
			//BEHAVIOR FOR THE ELEVATORS
			//start the elevator - effectively creating a delay before each elevator begins its journey for each one of the elevator that gets called upon when this script is initialized. This is to create a staggered effect if more than one elevator needs to instantiated.
			//ex) In the mechanical tower, you will find elevators that are only 1 sprite width apart and are set to go up and down at the same time. if no delay is set, they will move so fast that they can completely pass Lucas and the hanging cell before he gets a chance to jump onto them.
			if (startDelay > 0)
			{
				startDelay -= cachedDeltaTime;
				okayToMove = false;
			}
			else 
			{
				okayToMove = true;
			}

			//behavior for going down
			if (isGoingDownElevator == true && okayToMove == true)
			{
				transform.Translate (down * elevatorSpeed * cachedDeltaTime);
				//if hero's on platform
				if (heroOnPlatform == true && heroTransform)
				{
					// The hero is moved by the same amount, because a moving platform does not
					// carry him by itself.
					heroTransform.Translate (down * elevatorSpeed * cachedDeltaTime);
				}
			}
			//behavior for going up
			else if (isGoingUpElevator == true && okayToMove == true)
			{
				transform.Translate (up * elevatorSpeed * cachedDeltaTime);
				//if hero's on platform
				if (heroOnPlatform == true && heroTransform)
				{
					heroTransform.Translate (up * elevatorSpeed * cachedDeltaTime);
				}
			}
			//behavior for dropping
			//if Lucas steps on it, it falls
			else if (heroOnPlatform == true && isDropElevator == true)
			{
				//increase falling speed
				fallingSpeed += rateOfIncrease * cachedDeltaTime;

				transform.Translate (down * fallingSpeed * cachedDeltaTime);
				//if hero's on platform
				if (heroTransform)
				{
					heroTransform.Translate (down * fallingSpeed * cachedDeltaTime);
				}
			}
		}
	}
	
	void OnTriggerEnter2D (Collider2D other)
	{
		if (heroOnPlatform == false && other.gameObject.CompareTag("hero"))
		{
			heroOnPlatform = true;
		}
	}
	
	void OnTriggerExit2D (Collider2D other)
	{
		if (heroOnPlatform && other.gameObject.CompareTag ("hero"))
		{
			// Leaving resets the drop speed, and the drop stops in mid-air while nobody stands on
			// it.
			fallingSpeed = defaultFallingSpeed;
			heroOnPlatform = false;
		}
	}
}
