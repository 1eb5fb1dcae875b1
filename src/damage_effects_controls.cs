/*
 * Shows a red full-screen flash by pulsing the alpha of a GUI texture found by name. Another
 * script sets enable; Update then activates the texture object and ramps alpha up toward
 * maxLightness and back down toward minLightness. The effect ends once damageEffectTime has passed
 * and alpha has dropped below fifth. It reads GameSetup's GM_HeroDied flag to decide whether the
 * texture object is deactivated when the effect ends.
 */
using UnityEngine;

//controls the effects of the red damage flash when Lucas is attacked by an enemy
public class damage_effects_controls : MonoBehaviour {

	//game objects
	
	[HideInInspector]
	public GameObject damageObj;
	
	[HideInInspector]
	public GUITexture damageTexture;

	//these game object's fields are self-explanatory
	[HideInInspector]
	public float cachedDeltaTime;
	
	[HideInInspector]
	public Color defaultColor;
	
	[HideInInspector]
	public float colorChangeRate;
	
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
	
	[HideInInspector]
	public bool enable;
	
	[HideInInspector]
	public bool damageEffectEnabled;
	
	[HideInInspector]
	public float timeSinceEffectEnabled;
	
	[HideInInspector]
	public float damageEffectTime;
	
	[HideInInspector]
	public float fifth;
	
	[HideInInspector]
	public GameSetup gameSetup;

	void Start ()
	{		
		//for the red full screen
		damageObj = GameObject.Find ("damage_texture");
		damageTexture = damageObj.guiTexture;
		
		//make sure that it's made to be the full screen size
		//width
		Rect inset = damageTexture.pixelInset;
		inset.width = Screen.width;
		damageTexture.pixelInset = inset;
		//height
		inset = damageTexture.pixelInset;
		inset.height = Screen.height;
		damageTexture.pixelInset = inset;
		//position x
		inset = damageTexture.pixelInset;
		// Width was just set to Screen.width, so this works out to 0. For example, 800/2 - 800/2 =
		// 0, so the texture fills the screen from the left edge.
		inset.x = Screen.width / 2 - damageTexture.pixelInset.width / 2;
		damageTexture.pixelInset = inset;
		//position y
		inset = damageTexture.pixelInset;
		inset.y = Screen.height / 2 - damageTexture.pixelInset.height/ 2;
		damageTexture.pixelInset = inset;

		//set alpha to 0
		damageTexture.color = new Color (1, 1, 1, 0);
		//disable at the start
		damageObj.SetActive (false);
		
		cachedDeltaTime = 0.01f;
		
		defaultColor = damageTexture.color;
		
		colorChangeRate = 0.3f;

		increaseLightness = true;
		minLightness = 0.01f;
		maxLightness = 0.1f;
	
		currentLightness = damageTexture.color.a;
		
		timeSinceEffectEnabled = 0;
		damageEffectTime = 0.5f;
		
		fifth = 0.05f;
		
		gameSetup = GameObject.Find ("_GM").GetComponent<GameSetup>();
	}
	
	void Update ()
	{
		//run damage effect
		if (enable && damageEffectEnabled)
		{
			// A request that arrives while a flash is already running is dropped, so repeated hits
			// don't restart the timer.
			enable = false;
		}
		
		if (!damageEffectEnabled && enable)
		{
			damageObj.SetActive (true);
			damageEffectEnabled = true;
			enable = false;
		}
		
		if (damageEffectEnabled)
		{
			cachedDeltaTime = Time.deltaTime;
			timeSinceEffectEnabled += cachedDeltaTime;
			// Alpha is re-read every frame, so the up/down switches below react to the value
			// actually on the texture.
			currentLightness = damageTexture.color.a;
			
			if (increaseLightness)
			{
				if (currentLightness < maxLightness)
				{
					Color colorSmoke = damageTexture.color;
					// At 60 fps this adds about 0.3 × 0.0167 ≈ 0.005 per frame. Rising from 0 to
					// 0.1 takes roughly a third of a second, and the last step can overshoot
					// slightly.
					colorSmoke.a = damageTexture.color.a + colorChangeRate * cachedDeltaTime;
					damageTexture.color = colorSmoke;
				}
				else
				{
					increaseLightness = false;
					decreaseLightness = true;
				}
			}
			else if (decreaseLightness)
			{
				if (currentLightness > minLightness)
				{
					Color colorSmoke = damageTexture.color;
					colorSmoke.a = damageTexture.color.a - colorChangeRate * cachedDeltaTime;
					damageTexture.color = colorSmoke;
				}
				else
				{
					decreaseLightness = false;
					increaseLightness = true;
				}
			}

			// Both conditions must hold. After 0.5 s the flash still waits until the pulse falls
			// below 0.05 before it snaps to 0 and resets for the next hit.
			if (timeSinceEffectEnabled > damageEffectTime && currentLightness < fifth)
			{
				decreaseLightness = false;
				increaseLightness = true;
				Color colorSmoke = damageTexture.color;
				colorSmoke.a = 0;
				damageTexture.color = colorSmoke;
				currentLightness = 0;
				
				damageEffectEnabled = false;	
				timeSinceEffectEnabled = 0;
				
				if (gameSetup.GM_HeroDied)
				{
					damageObj.SetActive (false);
				}
			}
		}
	}
}
