using System;
using UnityEngine;

[Serializable]
public class character_credit_controls : MonoBehaviour
{
	[HideInInspector]
	public float cachedDeltaTime;

	[HideInInspector]
	public SpriteRenderer spriteRenderer;

	public Sprite[] final_credits_sprites;

	[HideInInspector]
	public float timeSinceAnimStart;
	
	[HideInInspector]
	public int index;
	
	[HideInInspector]
	public int cachedIndex;
	
	[HideInInspector]
	public bool enableFade;
	
	[HideInInspector]
	public float timeToStartFadeOut;
	
	[HideInInspector]
	public float transparent;
	
	[HideInInspector]
	public float opaque;
	
	[HideInInspector]
	public float currentOpacity;
	
	[HideInInspector]
	public float fadeOutRate;

	[HideInInspector]
	public bool appear;
	
	[HideInInspector]
	public bool disappear;
	
	[HideInInspector]
	public bool creditVisible;
	
	[HideInInspector]
	public float timeSinceCreditVisible;
	
	[HideInInspector]
	public float timeToBeVisible;
	
	[HideInInspector]
	public int appearIndex;
	
	[HideInInspector]
	public int disappearIndex;
	
	[HideInInspector]
	public float fadeRate;
	
	[HideInInspector]
	public bool isFading;
	
	[HideInInspector]
	public float quarter;

	[HideInInspector]
	public int actionTimesIndex;
	
	[HideInInspector]
	public int numOfActionTimes;
	
	[HideInInspector]
	public float actionInterval;
	
	[HideInInspector]
	public float currentActionTime;
	
	float[] actionTimes = new float[35];
	
	[HideInInspector]
	public GameObject sceneMusic;
	
	public virtual void Start ()
	{
		// First cache the deltaTime.
		cachedDeltaTime = 0.02f;
		
		// Cache sprite renderer.
		spriteRenderer = renderer as SpriteRenderer;
		
		// Clear time since animation start.
		timeSinceAnimStart = 0.0f;
		
		// Clear current index.
		index = 0;
		// The two start equal so no index change is detected on the first frame. appear is set
		// directly at the end of Start instead.
		cachedIndex = index;

		// Assign time to begin fade out.
		timeToStartFadeOut = 266f;
		
		// Assign opague and transparent.
		opaque = 1;
		transparent = 0;

		// Clear and assign current opacity.
		currentOpacity = 1.0f;
		
		// Assign fade rate.
		fadeOutRate = 1.8f;

		// Clear time since credit has been made visible.
		timeSinceCreditVisible = 0.0f;
		
		// Assign time for image to be visible.
		timeToBeVisible = 5.50f;
		
		// Clear appear and disappear indexes.
		appearIndex = 0;
		disappearIndex = 0;
		
		// Assign fade rate.
		fadeRate = 2.7f;

		// Assign quarter.
		quarter = 0.25f;

		// Clear initial opacity for first image in list of credits.
		spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, transparent);

		// Clear action time.
		actionTimesIndex = 0;
		
		// Assign number of action times.
		numOfActionTimes = 35;
		
		// Assign intervals.
		actionInterval = 7.5f;
		
		// Clear current action time.
		currentActionTime = actionInterval;
		
		// For all of the action times, clear them to default values.
		for ( actionTimesIndex = 0; actionTimesIndex < numOfActionTimes; ++actionTimesIndex ) {
			// Action times are 7.5, 15, 22.5 and so on up to 262.5 s, one per index step.
			actionTimes[actionTimesIndex] = currentActionTime;

			currentActionTime += actionInterval;
		}
		
		// The last step gets 3 s extra: 262.5 + 3 = 265.5 s, just before the music fade at 266 s.
		actionTimes[numOfActionTimes - 1] += 3f;
		
		// Clear action time index.
		actionTimesIndex = 0;
		
		// Assign action time to first in array.
		currentActionTime = actionTimes[actionTimesIndex];

		// Intro persists.
		appear = true;

		// Find scene music.
		sceneMusic = GameObject.Find("scene_music");
	}
	
	// Update is called once per frame.
	public virtual void Update ()
	{
		// First cache the deltaTime.
		cachedDeltaTime = Time.deltaTime;
		
		// Add to clock time.
		timeSinceAnimStart += cachedDeltaTime;
		
		/* Decide on what index should be chosen. */
		// Check to see if time since animation start has exceeded the action time primary index array.
		if ( !creditVisible ) {
			
			// The index advances only while no credit is shown, and by at most one step per frame.
			// It reaches at most 34, so final_credits_sprites needs at least 35 sprites.
			if ( index == 0 && timeSinceAnimStart > actionTimes[0] ) {
				index = 1;
			} else if ( index == 1 && timeSinceAnimStart > actionTimes[1] ) {
				index = 2;
			} else if ( index == 2 && timeSinceAnimStart > actionTimes[2] ) {
				index = 3;
			} else if ( index == 3 && timeSinceAnimStart > actionTimes[3] ) {
				index = 4;
			} else if ( index == 4 && timeSinceAnimStart > actionTimes[4] ) {
				index = 5;
			} else if ( index == 5 && timeSinceAnimStart > actionTimes[5] ) {
				index = 6;
			} else if ( index == 6 && timeSinceAnimStart > actionTimes[6] ) {
				index = 7;
			} else if ( index == 7 && timeSinceAnimStart > actionTimes[7] ) {
				index = 8;
			} else if ( index == 8 && timeSinceAnimStart > actionTimes[8] ) {
				index = 9;
			} else if ( index == 9 && timeSinceAnimStart > actionTimes[9] ) {
				index = 10;
			} else if ( index == 10 && timeSinceAnimStart > actionTimes[10] ) {
				index = 11;
			} else if ( index == 11 && timeSinceAnimStart > actionTimes[11] ) {
				index = 12;
			} else if ( index == 12 && timeSinceAnimStart > actionTimes[12] ) {
				index = 13;
			} else if ( index == 13 && timeSinceAnimStart > actionTimes[13] ) {
				index = 14;
			} else if ( index == 14 && timeSinceAnimStart > actionTimes[14] ) {
				index = 15;
			} else if ( index == 15 && timeSinceAnimStart > actionTimes[15] ) {
				index = 16;
			} else if ( index == 16 && timeSinceAnimStart > actionTimes[16] ) {
				index = 17;
			} else if ( index == 17 && timeSinceAnimStart > actionTimes[17] ) {
				index = 18;
			} else if ( index == 18 && timeSinceAnimStart > actionTimes[18] ) {
				index = 19;
			} else if ( index == 19 && timeSinceAnimStart > actionTimes[19] ) {
				index = 20;
			} else if ( index == 20 && timeSinceAnimStart > actionTimes[20] ) {
				index = 21;
			} else if ( index == 21 && timeSinceAnimStart > actionTimes[21] ) {
				index = 22;
			} else if ( index == 22 && timeSinceAnimStart > actionTimes[22] ) {
				index = 23;
			} else if ( index == 23 && timeSinceAnimStart > actionTimes[23] ) {
				index = 24;
			} else if ( index == 24 && timeSinceAnimStart > actionTimes[24] ) {
				index = 25;
			} else if ( index == 25 && timeSinceAnimStart > actionTimes[25] ) {
				index = 26;
			} else if ( index == 26 && timeSinceAnimStart > actionTimes[26] ) {
				index = 27;
			} else if ( index == 27 && timeSinceAnimStart > actionTimes[27] ) {
				index = 28;
			} else if ( index == 28 && timeSinceAnimStart > actionTimes[28] ) {
				index = 29;
			} else if ( index == 29 && timeSinceAnimStart > actionTimes[29] ) {
				index = 30;
			} else if ( index == 30 && timeSinceAnimStart > actionTimes[30] ) {
				index = 31;
			} else if ( index == 31 && timeSinceAnimStart > actionTimes[31] ) {
				index = 32;
			} else if ( index == 32 && timeSinceAnimStart > actionTimes[32] ) {
				index = 33;
			} else if ( index == 33 && timeSinceAnimStart > actionTimes[33] ) {
				index = 34;
			}
		}
		
		spriteRenderer.sprite = final_credits_sprites[index];
		
		
		/* Now perform certain actions if index is updated. */
		if ( index != cachedIndex && !creditVisible ) {
			// A new index triggers a fade-in only when the previous credit is no longer visible.
			appear = true;
		}
		
		// If sprite is visible, at max opacity (1), then start timer.
		if ( creditVisible ) {
			if ( !disappear ) {
				// The visible timer pauses while fading out, so a credit stays fully shown for 5.5
				// s.
				timeSinceCreditVisible += cachedDeltaTime;
			}

			if ( timeSinceCreditVisible > timeToBeVisible ) {
				// Clear timer.
				timeSinceCreditVisible = 0.0f;
				
				// Disable persistence.
				disappear = true;
			}
		}
		
		/* Fade in credit picture logic. */
		if ( appear ) {
			// Fading in at 2.7 per second takes about 0.37 s from 0 to 1.
			++appearIndex;

			// Increase opacity.
			spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, spriteRenderer.color.a + fadeRate * cachedDeltaTime);	


			// When opacity reaches its max, disable fade in and perform appear logic.
			if ( spriteRenderer.color.a > opaque ) {
				// set opaque to whatever opacity the sprite is at.
				spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, opaque);
				
				// Clear index.
				appearIndex = 0;
				
				// Clear flag.
				isFading = false;
				
				// Clear flag.
				appear = false;
				
				// Make credit persist on screen now.
				creditVisible = true;
			}
		}
		
		if ( disappear ) {
			// Fading out also runs at 2.7 per second. Alpha is clamped at 0 once it goes below.
			++disappearIndex;

			// Start lowering opacity.
			spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, spriteRenderer.color.a - fadeRate * cachedDeltaTime);


			// When opacity reaches its minimum, disable fade out and hide the credit.
			if ( spriteRenderer.color.a < transparent ) {
				// set transparent to whatever opacity the sprite is at.
				spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, transparent);
				
				// Clear index.
				disappearIndex = 0;
				
				// Clear flag.
				isFading = false;
				
				// Clear flag.
				disappear = false;
				
				// Clearing creditVisible lets the index checks above advance again.
				creditVisible = false;
			}
		}
		
		/* Fade out logic. */
		if ( !enableFade && timeSinceAnimStart > timeToStartFadeOut ) {
			((scene_music_controls)sceneMusic.GetComponent(typeof(scene_music_controls))).fadeOutMusic = true;
			// At 266 s the music fade is requested once. An object named scene_music with
			// scene_music_controls must exist.
			enableFade = true;
		}
		
		// Alpha is lowered at 1.8 per second while it stays in 0..1. No clamp is applied here, so
		// the last step can take alpha slightly below 0.
		if ( enableFade ) {
			// Get current opacity in a float.
			currentOpacity = spriteRenderer.color.a;
			
			// Check to make sure it's not already transparent.
			if ( currentOpacity > 0 ) {	
				
				// Check to make sure it's not too opaque already.
				if ( currentOpacity <= 1.0f ) {
					// Fade out sprite until its opacity decreases to zero (transparency).
					spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, spriteRenderer.color.a - fadeOutRate * cachedDeltaTime);		
				}
			}
		}

		// Store index into cache.
		cachedIndex = index;
	}

	public virtual void Main ()
	{
	
	}
}
