using UnityEngine;

//for the effect where the screen fades from clear to black
public class screen_cover_effects_scr : MonoBehaviour {

	//gameobjects
	[HideInInspector]
	public SpriteRenderer cover;

	//global variable for this script holding the delta time
	[HideInInspector]
	public float cachedDeltaTime;

	//variables for the fadeout effect
	[HideInInspector]
	public float colorChangeRate;

	//opacity and state variables
	[HideInInspector]
	public float currentOpacity;
	
	[HideInInspector]
	public bool enable;
	
	[HideInInspector]
	public bool coverEffectEnabled;

	//variables to time the fade out
	[HideInInspector]
	public float timeSinceEffectEnabled;

	//when the fade out happens
	[HideInInspector]
	public bool isFadingOut;

	//variables for time optimization
	[HideInInspector]
	public float one;

	void Start ()
	{
		//for the full screen cover
		cover = renderer as SpriteRenderer;

		//make sure alpha value is 0 first
		Color startColor = cover.color;
		startColor.a = 0;
		cover.color = startColor;
		
		cachedDeltaTime = 0.01f;

		colorChangeRate = 1.2f;

		currentOpacity = cover.color.a;
		
		timeSinceEffectEnabled = 0;

		one = 1f;
	}

	void Update ()
	{
		// A one-shot request; once enabled, the fade cannot be restarted because nothing here
		// clears coverEffectEnabled.
		if (coverEffectEnabled == false && enable == true)
		{
			coverEffectEnabled = true;
			isFadingOut = true;
			enable = false;
		}

		if (coverEffectEnabled == true )
		{
			cachedDeltaTime = Time.deltaTime;

			if (isFadingOut)
			{
				timeSinceEffectEnabled += cachedDeltaTime;

				currentOpacity = cover.color.a;

				if (currentOpacity < one)
				{
					Color colorSmoke = cover.color;
					// At 1.2 per second, clear to fully black takes about 0.83 seconds; the last
					// step may push alpha slightly past 1.
					colorSmoke.a = cover.color.a + colorChangeRate * cachedDeltaTime;
					cover.color = colorSmoke;
				}
				else
				{
					isFadingOut = false;
				}
			}
		}
	}
}
