using UnityEngine;

//this script controls the sequence of lines that appear and wait before fading away
//say during the "THE END" sequence in the end game credits
public class screen_text_scr : MonoBehaviour {
	//global variable for this script holding the time since the level loaded
	[HideInInspector]
	public float cachedTimeSinceLevelLoad;

	//gameobject
	[HideInInspector]
	public SpriteRenderer spriteRenderer;

	//array containing the lines of text (sprites) to be displayed
	public Sprite[] text_sprites;

	//for the animation of the text
	[HideInInspector]
	public bool animateText;
	
	[HideInInspector]
	public float timeSinceAnimStart;
	
	[HideInInspector]
	public int index;

	//boolean variable for fading, self-explanatory
	[HideInInspector]
	public bool enableFade;

	//time to fade
	[HideInInspector]
	public float timeToFadeOut;

	//variables for fade
	[HideInInspector]
	public Color transparent;
	
	[HideInInspector]
	public float currentOpacity;
	
	[HideInInspector]
	public float fadeOutRate;

	//access to camera fade out script
	[HideInInspector]
	public final_credits_transition_scr exitControls;
	
	[HideInInspector]
	public screen_cover_effects_scr coverControls;

	//boolean variable for fade to black effect
	[HideInInspector]
	public bool coverEnabled;
	
	void Start ()
	{
		cachedTimeSinceLevelLoad = 0;

		// Text timing runs off time since the level loaded, so it restarts when the level is
		// reloaded.
		spriteRenderer = renderer as SpriteRenderer;
		
		//for the animation method of this script
		timeSinceAnimStart = 0;
		
		index = 0;

		// timeToFadeOut is never read; the exit is triggered at the fixed 60-second mark below.
		timeToFadeOut = 65f;

		//variables for the fading effect
		transparent = new Color (1, 1, 1, 0);
		currentOpacity = 1f;
		
		fadeOutRate = 1.8f;
		
		exitControls = GameObject.Find ("main_camera_realm_intro").GetComponent<final_credits_transition_scr>();
		coverControls = GameObject.Find ("screen_cover").GetComponent<screen_cover_effects_scr>();

		//make sure that the lines are not visible to start.
		Color startColor = spriteRenderer.color;
		startColor.a = 0;
		spriteRenderer.color = startColor;
	}
	
	void Update ()
	{
		cachedTimeSinceLevelLoad = Time.timeSinceLevelLoad;

		//fade to black
		if (coverEnabled == false && cachedTimeSinceLevelLoad > 6f)
		{
			coverControls.enable = true;
			coverEnabled = true;
		}

		//start animation
		if (animateText == false && cachedTimeSinceLevelLoad > 8f)
		{
			// The first line becomes fully visible at 8 seconds; the branch below does not run on
			// this same frame.
			Color visibleColor = spriteRenderer.color;
			visibleColor.a = 1f;
			spriteRenderer.color = visibleColor;
			animateText = true;
		}

		//fade in and out
		else if (animateText == true)
		{
			timeSinceAnimStart += Time.deltaTime;
			// At most one step is taken per frame, and each line is shown for 5 seconds: line k
			// appears at 5k seconds after the start. text_sprites must hold at least 12 sprites,
			// because index reaches 11.
			if (timeSinceAnimStart > 5 && index == 0)
			{
				index = 1;
			}
			else if (timeSinceAnimStart > 10 && index == 1)
			{
				index = 2;
			}
			else if (timeSinceAnimStart > 15 && index == 2)
			{
				index = 3;
			}
			else if (timeSinceAnimStart > 20 && index == 3)
			{
				index = 4;
			}
			else if (timeSinceAnimStart > 25 && index == 4)
			{
				index = 5;
			}
			else if (timeSinceAnimStart > 30 && index == 5)
			{
				index = 6;
			}
			else if (timeSinceAnimStart > 35 && index == 6)
			{
				index = 7;
			}
			else if (timeSinceAnimStart > 40 && index == 7)
			{
				index = 8;
			}
			else if (timeSinceAnimStart > 45 && index == 8)
			{
				index = 9;
			}
			else if (timeSinceAnimStart > 50 && index == 9)
			{
				index = 10;
			}
			else if (timeSinceAnimStart > 55 && index == 10)
			{
				index = 11;
			}
			else if (enableFade == false && timeSinceAnimStart > 60)
			{
				exitControls.startExit = true;
				enableFade = true;
			}
				
			spriteRenderer.sprite = text_sprites[index];
		}
		if (enableFade == true)
		{
			currentOpacity = spriteRenderer.color.a;
			// At 1.8 per second the line fades out in about 0.56 seconds. Alpha can fall slightly
			// below 0, and fading then stops.
			if (currentOpacity > 0 && currentOpacity <= 1f)
			{
				Color colorSmoke = spriteRenderer.color;
				colorSmoke.a = spriteRenderer.color.a - fadeOutRate * Time.deltaTime;
				spriteRenderer.color = colorSmoke;
			}
		}
	}
}
