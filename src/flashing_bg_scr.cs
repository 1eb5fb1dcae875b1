using UnityEngine;

//controls a recurring flash that lights up the background when Lucas is standing in front of the window at the end of the intro scene
public class flashing_bg_scr : MonoBehaviour {

	//gameobject
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	
	//global variable for this script holding the delta time
	[HideInInspector]
	public float cachedDeltaTime;
	
	[HideInInspector]
	public Color defaultColor;
	
	[HideInInspector]
	public float colorChangeRate;

	//boolean variables
	[HideInInspector]
	public bool increaseLightness;
	
	[HideInInspector]
	public bool decreaseLightness;
	
	[HideInInspector]
	public float minLightness;
	
	[HideInInspector]
	public float maxLightness;
	
	[HideInInspector]
	public float currentLightness;

	void Start ()
	{
		cachedDeltaTime = 0.02f;	

		spriteRenderer = renderer as SpriteRenderer;

		defaultColor = spriteRenderer.color;
		
		colorChangeRate = 0.4f;

		//boolean variables
		increaseLightness = true;

		// Only the blue channel pulses; it goes from the sprite's starting blue up to 0.3 above
		// it.
		minLightness = defaultColor.b;
		// With a starting blue of 0.7 the target would be 1.0; any target above 1 can never be
		// reached, so the flash would stop rising for good.
		maxLightness = minLightness + 0.3f;

		currentLightness = spriteRenderer.color.b;
	}
	
	void Update ()
	{
		cachedDeltaTime = Time.deltaTime;
		currentLightness = spriteRenderer.color.b;

		//ICEs for fluctuating the light intensity
		if (increaseLightness == true)
		{
			if (currentLightness < maxLightness)
			{
				Color colorSmoke = spriteRenderer.color;
				// At 0.4 per second, a 0.3 rise takes about 0.75 seconds each way.
				colorSmoke.b = spriteRenderer.color.b + colorChangeRate * cachedDeltaTime;
				spriteRenderer.color = colorSmoke;
			}
			else
			{
				increaseLightness = false;
				decreaseLightness = true;
			}
		}
		else if (decreaseLightness == true)
		{
			if (currentLightness > minLightness)
			{
				Color colorSmoke = spriteRenderer.color;
				colorSmoke.b = spriteRenderer.color.b - colorChangeRate * cachedDeltaTime;
				spriteRenderer.color = colorSmoke;
			}
			else
			{
				decreaseLightness = false;
				increaseLightness = true;
			}
		}
	}
}
