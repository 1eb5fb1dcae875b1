using UnityEngine;
using System;

[Serializable]
public class appearing_block_controls : MonoBehaviour
{
	[HideInInspector]
	public float cachedDeltaTime;
	
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	
	[HideInInspector]
	public Animator anim;
	
	[HideInInspector]
	public bool appear; //when true the platform will gradually appear onscreen

	[HideInInspector]
	public bool disappear; //when true the platform will gradually disappear offscreen

	[HideInInspector]
	public bool platformVisible; //signals that the platform does not need to be faded in or out at present
	
	[HideInInspector]
	public bool platformInvisible;
	
	[HideInInspector]
	public bool platformEnabled;
	
	[HideInInspector]
	public bool platformDisabled;
	
	public float interval; //the amount of time that passes before the platform appears or disappears from sight

	[HideInInspector]
	public float intervalTimer; //the counter used against 'interval' to see when to fade

	[HideInInspector]
	public int appearIndex;

	[HideInInspector]
	public int disappearIndex;

	[HideInInspector]
	public BoxCollider2D platformColl; //used to switch collision detection on and off

	[HideInInspector]
	public float fadeRate; //the rate at which their opacity changes)

	[HideInInspector]
	public bool isFading; //prevents animations overlapping.

	[HideInInspector]
	public float quarter;

	[HideInInspector]
	public float opaque; //represents 100% opacity

	[HideInInspector]
	public float transparent; //represents 0% opacity.  This will be used to determine when to disable collisions

	[HideInInspector]
	public bool firstFadeExecuted;

	[HideInInspector]
	public float randomStartTime; // a random time between 0 and 'interval' so the block will not fade or be collidable when the player 

	public bool remainDormant; //indicates whether this block remains collidable or active

	public bool isRandomBlock; //indicates whether this block should randomly either be on or off in the game as it loads
	

	// Use this for initialization
	void Start ()
	{
		cachedDeltaTime = 0.02f; //fixedDeltaTime
		spriteRenderer = renderer as SpriteRenderer;
		anim = (Animator)(GetComponent(typeof(Animator)));
		
		// An interval of 0 in the inspector means use the default of 5 seconds.
		if(interval == 0)
		{
			interval = 5.0f;
		}
		
		intervalTimer = 0;
		appearIndex = 0;
		disappearIndex = 0;
		platformColl = (BoxCollider2D)(GetComponent(typeof(BoxCollider2D)));
		fadeRate = 2.2f;
		quarter = 0.25f;
		opaque = 1;
		transparent = 0;
		
		// The first fade waits a random 0.5 to interval + 1 seconds, so blocks loaded together
		// fall out of step.
		randomStartTime = 
			Mathf.Round(UnityEngine.Random.Range(0.5f, interval + 1) * 100 ) / 100;
		
		if(isRandomBlock == true)
		{
			// A random block stays active only when the rounded roll is below 0.25, about one load
			// in four.
			if(Mathf.Round(UnityEngine.Random.Range(0.01f, 1.0f) * 100 ) / 100 < 
				quarter)
			{
				gameObject.SetActive(true);
			}
			else
			{
				gameObject.SetActive(false);
			}			
		}
	}

	void Update ()
	{
		if(remainDormant == false)
		{
			cachedDeltaTime = Time.deltaTime;
		
			if(isFading == false)
			{
				intervalTimer += cachedDeltaTime;
			
				if(intervalTimer > interval || firstFadeExecuted == false)
				{
					// Both flags start false, so only this first-fade branch can begin the cycle.
					// It needs intervalTimer past randomStartTime only.
					if(firstFadeExecuted == false)
					{
						if(intervalTimer > randomStartTime)
						{
							intervalTimer = 0;
							disappear = true;
							isFading = true;				
							firstFadeExecuted = true;
						}
					}
				
					// After the first fade, each fade direction follows from the collider state
					// that the previous fade left behind.
					if(platformEnabled == true)
					{
						disappear = true;
						intervalTimer = 0;
						isFading = true;
					}
					else if(platformDisabled == true)
					{
						appear = true;
						intervalTimer = 0;
						isFading = true;
					}
				}		
			}
		
			if(appear == true)
			{
				++appearIndex;
			
				// Alpha changes by 2.2 per second, so a full fade takes about 0.45 s.
				spriteRenderer.color = 
					new Color
				(
					spriteRenderer.color.r,
					spriteRenderer.color.g,
					spriteRenderer.color.b,
					spriteRenderer.color.a + (fadeRate * cachedDeltaTime)
				);
						
				if(spriteRenderer.color.a > opaque)
				{
					spriteRenderer.color = 
						new Color
					(
						spriteRenderer.color.r,
						spriteRenderer.color.g,
						spriteRenderer.color.b,
						opaque
					);
				
					appearIndex = 0;
					
					isFading = false;
					appear = false;
				}
				else
				{
					if(platformEnabled == false)
					{
						// The collider switches on as soon as alpha passes 0.25 while fading in,
						// before the block is fully opaque.
						if(spriteRenderer.color.a > quarter)
						{
							platformColl.enabled = true;
							platformEnabled = true;
							platformDisabled = false;
						}					
					}
				}
			}
		
			if(disappear == true)
			{
				++disappearIndex;
			
				spriteRenderer.color = 
					new Color
				(
					spriteRenderer.color.r,
					spriteRenderer.color.g,
					spriteRenderer.color.b,
					spriteRenderer.color.a - (fadeRate * cachedDeltaTime)
				);

				if(spriteRenderer.color.a < transparent)
				{
					spriteRenderer.color = 
						new Color
					(
						spriteRenderer.color.r,
						spriteRenderer.color.g,
						spriteRenderer.color.b,
						transparent
					);
				
					disappearIndex = 0;
					
					isFading = false;
					disappear = false;
				}
				else
				{
					if(platformDisabled == false)
					{
						// It switches off once alpha drops below 0.25 while fading out, so a
						// mostly faded block cannot be stood on.
						if(spriteRenderer.color.a < quarter)
						{
							platformColl.enabled = false;
							platformDisabled = true;
							platformEnabled = false;
						}					
					}		
				}
			}	
		}
	}
}
