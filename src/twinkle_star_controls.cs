/*
 * Plays a star twinkle by picking sprites from a clock rather than a frame counter. After a random
 * delay of up to 1.4 s, Update derives the frame from seconds since level load and starts drawing
 * only once the frame reaches a randomly chosen sprite.
 */
using UnityEngine;
using System;

[Serializable]
public class twinkle_star_controls : MonoBehaviour
{
	[HideInInspector]
	public float cachedTimeSinceLoad;
	
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	
	[HideInInspector]
	public float framesPerSecond;
	
	[HideInInspector]
	public int index;
	
	[HideInInspector]
	public int numOfSprites;
	
	[HideInInspector]
	public int randomSprite;
	
	[HideInInspector]
	public bool indexPosReady;
	
	public Sprite [] sprites_TwinklingStar;
	
	[HideInInspector]
	public int loopCounter;

	[HideInInspector]
	public bool animationComplete;

	[HideInInspector]
	public int timesToLoop;

	[HideInInspector]
	public bool startAnimation;

	[HideInInspector]
	public float randomStartTime;

	// Use this for initialization
	void Start ()
	{
		spriteRenderer = renderer as SpriteRenderer;
		framesPerSecond = 10;
		// Integer Range excludes the upper bound, so the chosen sprite is 1 to Length - 1.
		randomSprite = UnityEngine.Random.Range(1, sprites_TwinklingStar.Length);
		numOfSprites = sprites_TwinklingStar.Length;
		indexPosReady = false;
		loopCounter = 0;
		animationComplete = false;
		timesToLoop = 3;
		startAnimation = false;
		randomStartTime = UnityEngine.Random.Range(0.01f, 1.4f);

	}

	void Update ()
	{
		cachedTimeSinceLoad = Time.timeSinceLevelLoad;

		if(startAnimation == false)
		{
			if(cachedTimeSinceLoad > randomStartTime)
			{
				startAnimation = true;		
			}
		}

		if(startAnimation == true)
		{
			if(animationComplete == false)
			{
				// At 10 frames per second, 2.37 s gives 23, and with 8 sprites 23 % 8 selects
				// sprite 7.
				index = (int)(cachedTimeSinceLoad * framesPerSecond);

				index %= numOfSprites;

				if(index == randomSprite)
				{
					indexPosReady = true;
				}

				if(indexPosReady == true)
				{
					spriteRenderer.sprite = sprites_TwinklingStar[index];	

					if(index == randomSprite)
					{
						++loopCounter;	
					}
				}
			}
		}
	}
}
