using UnityEngine;

//same behavior as destruct_gold_blocks_scr with the exception that it is for the snow-blocks. The enemy that breaks them down is the woolly bully rather than the final boss
public class destruct_snow_blocks_scr : MonoBehaviour {

	//datatypes
	[HideInInspector]
	public float cachedDeltaTime;
	
	[HideInInspector]
	public Animator anim;
	
	[HideInInspector]
	public bool animate;
	
	[HideInInspector]
	public bool destructOnDelay;
	
	[HideInInspector]
	public float delayTimer;
	[HideInInspector]
	public float timeToDestruct;
	
	[HideInInspector]
	public AudioSource ramBrickWall;
	[HideInInspector]
	public AudioSource crumbleBrickWall;
	
	void Start ()
	{
		cachedDeltaTime = 0.02f;
		anim = GetComponent<Animator>();
		
		animate = true;
		
		delayTimer = 0;
		timeToDestruct = 0.25f;
		
		ramBrickWall = GameObject.Find ("ram_brick_wall").GetComponent<AudioSource>();
		crumbleBrickWall = GameObject.Find ("crumble_brick_wall").GetComponent<AudioSource>();
	}

	void Update ()
	{
		//logic for destroying the blocks
		if (destructOnDelay)
		{
			// The delay is measured in real frame time; at 60 fps the 0.25 seconds pass in about
			// 15 frames.
			cachedDeltaTime = Time.deltaTime;
			delayTimer += cachedDeltaTime;
			if (delayTimer > timeToDestruct)
			{
				crumbleBrickWall.Play();
				if (animate)
				{
					anim.SetBool ("destruct", true);
				}
				// With the collider off, the woolly bully can move through and cannot start
				// another destruct.
				gameObject.collider2D.enabled = false;
				
				delayTimer = 0;
				destructOnDelay = false;
			}
		}
	}
	
	void OnCollisionEnter2D (Collision2D coll)
	{
		// Unlike the gold blocks, this matches the exact object name instead of a tag, so a
		// renamed copy of the enemy will not break the blocks.
		if (destructOnDelay == false && gameObject.activeSelf == true && coll.gameObject.name == "enemy_woolly_bully")
		{
			ramBrickWall.Play();
			if ( animate)
			{
				anim.SetBool ("wobble", true);
			}
			
			destructOnDelay = true;
		}
	}
}
