/*
 * Scene-transition controllers driven by flags that other scripts set. cutscene_setup_controls
 * waits for sceneCompleted, starts the fade once, then after timeToTransition seconds shows the
 * loading graphic and loads the level named in nextLevel on the current_save_data object.
 * gm_game_outro_controls passes animationsComplete on to the outro camera's fade component.
 * master_properties_scr turns MP_HeroDied into showing the main menu. Each flag is cleared once
 * handled, so each action fires one time per setting.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class current_save_data_scr : MonoBehaviour
{
	public string currentLevel;

	public string nextLevel;

	public virtual void Main()
	{
	}
}

[Serializable]
public class cutscene_setup_controls : MonoBehaviour
{
	[HideInInspector]
	public float cachedDeltaTime;

	[HideInInspector]
	public GameObject fadeOutScreen;

	[HideInInspector]
	public bool isFading;

	[HideInInspector]
	public bool sceneCompleted;

	[HideInInspector]
	public float timeSinceSceneComplete;

	[HideInInspector]
	public float timeToTransition;

	[HideInInspector]
	public float intervalUpdateTimer;

	[HideInInspector]
	public float updateInterval;

	[HideInInspector]
	public bool performIntervalUpdates;

	[HideInInspector]
	public current_save_data_scr transitionData;

	[HideInInspector]
	public Transform loadingPlsWaitGraphic;

	public virtual void Start()
	{
		// Only a starting value, since the first Update replaces it with Time.deltaTime.
		cachedDeltaTime = 0.02f;
		fadeOutScreen = GameObject.Find("fade_out");
		timeSinceSceneComplete = 0f;
		timeToTransition = 3f;
		intervalUpdateTimer = 0f;
		updateInterval = 0.5f;
		performIntervalUpdates = true;
		// The objects named here must exist in the scene, or GetComponent is called on null and
		// Start throws.
		transitionData = (current_save_data_scr)GameObject.Find("current_save_data").GetComponent(typeof(current_save_data_scr));
		loadingPlsWaitGraphic = (Transform)GameObject.Find("loading_pls_wait").GetComponent(typeof(Transform));
	}

	public virtual void Update()
	{
		cachedDeltaTime = Time.deltaTime;
		intervalUpdateTimer += cachedDeltaTime;
		if (sceneCompleted)
		{
			timeSinceSceneComplete += cachedDeltaTime;
			// isFading is never reset, so the fade is enabled only once per component lifetime.
			if (!isFading)
			{
				((fade_out_scr)fadeOutScreen.GetComponent(typeof(fade_out_scr))).enableFade = true;
				isFading = true;
			}
			// The comparison is strict, so with timeToTransition at 3 the load happens on the
			// first frame after more than 3 seconds have built up.
			if (timeSinceSceneComplete > timeToTransition)
			{
                loadingPlsWaitGraphic.guiTexture.enabled = true;
				Application.LoadLevel(transitionData.nextLevel);
				// Clearing the flag keeps LoadLevel from being called again on later frames before
				// the new scene takes over.
				sceneCompleted = false;
			}
		}
		if (performIntervalUpdates)
		{
			// The flag starts true, so the first Update zeroes the timer and clears the flag, and
			// nothing here sets it again.
			intervalUpdateTimer = 0f;
			performIntervalUpdates = false;
		}
	}

	public virtual void Main()
	{
	}
}

[Serializable]
public class gm_game_outro_controls : MonoBehaviour
{
	[HideInInspector]
	public bool animationsComplete;

	[HideInInspector]
	public GameObject cam;

	public virtual void Start()
	{
		cam = GameObject.Find("main_camera_game_outro");
	}

	public virtual void Update()
	{
		if (animationsComplete)
		{
			((fade_to_opening_scene)cam.GetComponent(typeof(fade_to_opening_scene))).loadNextScene = true;
			((fade_to_opening_scene)cam.GetComponent(typeof(fade_to_opening_scene))).fadeOut = true;
			// Clearing the flag makes this a one-time hand-off until something sets it again.
			animationsComplete = false;
		}
	}

	public virtual void Main()
	{
	}
}

[Serializable]
public class master_properties_scr : MonoBehaviour
{
	public bool MP_HeroDied;

	public virtual void Start()
	{
		MP_HeroDied = false;
	}

	public virtual void Update()
	{
		if (MP_HeroDied)
		{
			// The bool cast checks that the main-menu manager exists. The hero-died flag below is
			// cleared whether or not the menu was shown.
			if ((bool)GameObject.Find("_GM_opening_scene_main_menu"))
			{
				((master_scr_opening_scene_main_menu)GameObject.Find("_GM_opening_scene_main_menu").GetComponent(typeof(master_scr_opening_scene_main_menu))).displayMainMenu = true;
			}
			MP_HeroDied = false;
		}
	}

	public virtual void Main()
	{
	}
}
