/*
 * Makes a released key harmful to enemies for a limited time and keeps its idle sparkle animation
 * going. Update toggles the sparkle flag, opens a 2.25 s lethal window after something sets
 * released, and, while lethal, sends one ApplyDamage message to the enemy that OnCollisionEnter2D
 * last recorded, then blocks further hits until the damage interval passes.
 */
using UnityEngine;
using System;

[Serializable]
public class key_controls : MonoBehaviour
{
	[HideInInspector]
	public float cachedDeltaTime;
	
	[HideInInspector]
	private int [] msgParameters = new int [2];
	
	[HideInInspector]
	public Animator anim;
	
	[HideInInspector]
	public bool released;
	
	[HideInInspector]
	public float timeSinceRelease;
	
	[HideInInspector]
	public bool itemActivelyLethal;
	
	[HideInInspector]
	public float timeToRemainLethal;
	
	[HideInInspector]
	public int damage;
	
	[HideInInspector]
	public int directionOfForce;
	
	[HideInInspector]
	public bool enemyCollision;
	
	[HideInInspector]
	public float timeSinceDamageApplied;
	
	[HideInInspector]
	public float damageInterval;
	
	[HideInInspector]
	public GameObject hero;
	
	[HideInInspector]
	public hero_lucas_scr heroControls;
	
	[HideInInspector]
	public GameObject enemy;
	
	[HideInInspector]
	public int releaseIndex;
	
	[HideInInspector]
	public int damageIndex;
	
	[HideInInspector]
	public int animIndex;
	
	[HideInInspector]
	public float animTimer;
	
	[HideInInspector]
	public float sparkleTime;

	// Use this for initialization
	void Start ()
	{
		cachedDeltaTime = 0.02f; //fixedDeltaTime
		anim = (Animator)(GetComponent(typeof(Animator)));
		timeSinceRelease = 0;
		timeToRemainLethal = 2.25f;
		damage = 20;
		directionOfForce = 1;
		timeSinceDamageApplied = 0;
		damageInterval = 2.5f;		
		hero = GameObject.Find("hero_lucas");
		heroControls = (hero_lucas_scr)(hero.GetComponent(typeof(hero_lucas_scr)));
		animTimer = 0;
		sparkleTime = 3.5f;
	}

	void Update ()
	{
		cachedDeltaTime = Time.deltaTime;
		
		animTimer += cachedDeltaTime;
		
		// Once 3.5 s pass, one frame sets sparkle true; the timer is still over the limit on the
		// next frame, so that frame sets it false and restarts the count, giving a short pulse
		// each cycle.
		if(animTimer > sparkleTime)
		{
			if(gameObject.activeSelf == true)
			{
				if(anim.enabled == true)
				{
					if(anim.GetBool("sparkle") == true)
					{
						anim.SetBool("sparkle", false);
						animTimer = 0;
					}
					else
					{
						anim.SetBool("sparkle", true);
					}
				}
			}
		}
		
		if(released == true)
		{
			timeSinceRelease += cachedDeltaTime;
		
			// releaseIndex makes the lethal flag get set once per release rather than on every
			// frame.
			if(releaseIndex < 1)
			{
				itemActivelyLethal = true;
				releaseIndex = 1;
			}

			if(timeSinceRelease > timeToRemainLethal)
			{
				itemActivelyLethal = false;
				released = false;
				timeSinceRelease = 0;
				releaseIndex = 0;					
			}		
		}
		
		if(enemyCollision == true)
		{
			if(itemActivelyLethal == true)
			{
				if(damageIndex < 1)
				{
					// Code 1 when the hero is present, active and facing right, otherwise 2; it
					// stays unchanged if the enemy is missing or inactive.
					if(hero != null && hero.activeSelf == true && 
						heroControls.facingRight == true)
					{
						if(enemy != null)
						{
							if(enemy.activeSelf == true)
							{
								directionOfForce = 1;												
							}
						}
					}
					else
					{
						if(enemy != null)
						{
							if(enemy.activeSelf == true)
							{
								directionOfForce = 2;
							}
						}
					}
					
					if(enemy != null)
					{
						if(enemy.activeSelf == true)
						{
							msgParameters[0] = damage;
							msgParameters[1] = directionOfForce;
							enemy.SendMessage("ApplyDamage", msgParameters);						
						}
					}
					
					damageIndex = 1;
					// A value above zero starts the damage clock below; 0.05 plus about 2.45 s of
					// frame time passes damageInterval and allows damage again.
					timeSinceDamageApplied = 0.05f;
				}
			}
			else
			{
				// A collision that happens while the key is not lethal is discarded.
				enemyCollision = false;
			}
		}
		
		if(timeSinceDamageApplied > 0)
		{
			timeSinceDamageApplied += cachedDeltaTime;
		}
		
		if(timeSinceDamageApplied > damageInterval)
		{
			damageIndex = 0;
			enemyCollision = false;
		}
	}

	void OnCollisionEnter2D (Collision2D coll)
	{
		if(gameObject.activeSelf == true)
		{
			if(coll.gameObject.activeSelf == true)
			{
				if(coll.gameObject.CompareTag("enemy"))
				{
					enemy = coll.gameObject;
					enemyCollision = true;
				}
			}	
		}
	}
}
