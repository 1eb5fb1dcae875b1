using UnityEngine;

//this script controls the destruct of the gold blocks in the sewer portion of the underground area
//they are destroyed by the final boss who is trying to escape from a stone enclosure
public class destruct_gold_blocks_scr : MonoBehaviour {

	//time variable
	[HideInInspector]
	public float cachedDeltaTime;

	//animation component
	[HideInInspector]
	public Animator anim;

	//boolean variables
	//self-explanatory
	[HideInInspector]
	public bool animate;

	//the destruction process is a two-phase one with a delay in between
	//this boolean variable controls is this destruction process should occur
	[HideInInspector]
	public bool destructOnDelay;

	//variable concerned with timing the destruction of the block
	[HideInInspector]
	public float delayTimer;
	[HideInInspector]
	public float timeToDestruct;

	//sound effect variables
	[HideInInspector]
	public AudioSource ramBrickWall;
	[HideInInspector]
	public AudioSource crumbleBrickWall;

	void Start ()
	{
		// Placeholder until the first delayed Update overwrites it with the real frame time.
		cachedDeltaTime = 0.02f;
		anim = GetComponent<Animator>();
		
		animate = true;
		
		delayTimer = 0;
		// Seconds between the ram and the crumble; the delay timer must pass 0.25 before the block
		// breaks.
		timeToDestruct = 0.25f;
		
		ramBrickWall = GameObject.Find ("ram_brick_wall").GetComponent<AudioSource>();
		crumbleBrickWall = GameObject.Find ("crumble_brick_wall").GetComponent<AudioSource>();
	}
	
	void Update ()
	{
		//destruct that occurs following a short delay after the dramatic banging on the blocks by the final boss
		if (destructOnDelay)
		{
			// The timer only advances while a destruct is pending, so an idle block costs nothing
			// per frame.
			cachedDeltaTime = Time.deltaTime;
			delayTimer += cachedDeltaTime;
			//when enough time has passed to destruct the blocks
			if (delayTimer > timeToDestruct)
			{
				//play destruction sfx
				crumbleBrickWall.Play();
				//if this gameobject allows animation, play it
				if (animate)
				{
					anim.SetBool ("destruct", true);
				}
				//disable the collider too
				gameObject.collider2D.enabled = false;
				
				//reset timers
				delayTimer = 0;
				// Clearing this flag ends the cycle; the collider is already off, so a second ram
				// cannot register.
				destructOnDelay = false;
			}
		}
	}
	
	//behavior for collisions between the block and another object
	void OnCollisionEnter2D (Collision2D coll)
	{
		//all conditions are met and if the object that collided with this one is the final boss
		if (!destructOnDelay && gameObject.activeSelf == true && coll.gameObject.CompareTag ("boss"))
		{
			//play a sfx
			ramBrickWall.Play();
			//play the "wobble" animation before destroying them with the destruct animation
			if (animate)
			{
				anim.SetBool ("wobble", true);
			}
			
			//start the delay
			destructOnDelay = true;
		}
	}
}
