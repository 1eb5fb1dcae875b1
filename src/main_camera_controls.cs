/*
 * Runs the level's main camera each frame. It zooms the orthographic size down to 5 at level
 * start, shows and fades the level title before enabling the hero's controls, follows the hero
 * horizontally between limits derived from level_start and level_end, and plays a camera shake
 * with a stomp sound. Start must run first: it finds the hero, _GM's GameSetup, the title, the
 * sound and the boundary objects by name. Other code drives this class through public fields:
 * shakeCam, stopShakingCam, numOfEnemiesShakingCam and leftWallVisible are read each frame, and no
 * code here sets shakeCam to true. Every 3.5 seconds the camera's y and z are snapped back unless
 * it is shaking.
 */
using UnityEngine;

[System.Serializable]
public class main_camera_controls : MonoBehaviour
{
	public bool disablePanning;
	public bool isBattleRoom;
	[HideInInspector]public float cachedDeltaTime;
	//Vertical shake variables
	[HideInInspector]public int numOfDurations;
	[HideInInspector]public int durationsIndex;
	/// <summary>
	/// Filled once in Start with 25 random values from 0.05 to 0.15, rounded to hundredths; the
	/// shake reads them in a cycle as both step durations and offset sizes.
	/// </summary>
	private float[] shortTimeDurations = new float[25];
	[HideInInspector]public float shortDuration;
	//End vertical shake variables
	[HideInInspector]public GameObject startBoundary;
	[HideInInspector]public GameObject endBoundary;
	/// <summary>
	/// These are the camera x limits: panning right stops at or beyond stopPoint, and panning left
	/// stops at or below startPoint.
	/// </summary>
	[HideInInspector]public float startPoint;
	[HideInInspector]public float stopPoint;
	[HideInInspector]public float camOffset;
	[HideInInspector]public float camPoint;
	[HideInInspector]public float selectedOrthoSize;
	[HideInInspector]public bool leftWallVisible;
	[HideInInspector]public bool horizontalMovementEnabled;
	[HideInInspector]public bool verticalMovementEnabled;
	[HideInInspector]public bool panRightEnabled;
	[HideInInspector]public bool panLeftEnabled;
	[HideInInspector]public Vector3 targetPos;
	[HideInInspector]public Vector3 delta;
	[HideInInspector]public Vector3 destination;
	[HideInInspector]public float smoothingTime;
	/// <summary>
	/// This SmoothDamp state is shared by every follow call, so consecutive damping steps continue
	/// the same motion.
	/// </summary>
	[HideInInspector]public Vector3 velocity = Vector3.zero;
	[HideInInspector]public GameObject hero;
	[HideInInspector]public hero_lucas_scr heroControls;
	[HideInInspector]public Transform cam;
	[HideInInspector]public Transform target;
	[HideInInspector]public float lastTargetX;
	[HideInInspector]public Vector3 lastTargetScreenPosition;
	[HideInInspector]public bool zoomSet;
	[HideInInspector]public bool shakeCam;
	[HideInInspector]public bool stopShakingCam;
	[HideInInspector]public bool camPositionRecorded;
	[HideInInspector]public Vector3 camPos;
	[HideInInspector]public float horizontalShakeAmount;
	[HideInInspector]public float verticalShakeAmount;
	[HideInInspector]public float shakeTimer;
	[HideInInspector]public float shakeTime;
	[HideInInspector]public int shakeIndex;
	[HideInInspector]public float zoomRate;
	public bool skipZooming;
	public bool disableHorizontalMovement;
	[HideInInspector]public bool gamePaused;
  	[HideInInspector]public bool gameOver;
  	[HideInInspector]public float defaultCamXPos;
  	[HideInInspector]public float defaultCamYPos;
  	[HideInInspector]public float defaultCamZPos;
  	[HideInInspector]public float interval;
	[HideInInspector]public float intervalTimer;
	[HideInInspector]public bool performIntervalUpdates;
	/// <summary>
	/// half serves as a viewport x (the screen centre) and as a factor on delta; one is a tolerance
	/// in screen pixels.
	/// </summary>
	[HideInInspector]public float half;
	[HideInInspector]public float one;
	/// <summary>
	/// Set to 0 in Start and otherwise only read here: outside a battle room, a shake stops on any
	/// frame where this count is 0.
	/// </summary>
	[HideInInspector]public int numOfEnemiesShakingCam;
	//Level Title
	[HideInInspector]public GameSetup gameSetup;
	[HideInInspector]public bool GM_HeroDied;
	[HideInInspector]public GameObject title;
	[HideInInspector]public Transform titleTransform;
	[HideInInspector]public SpriteRenderer titleRenderer;
	[HideInInspector]public bool titleDisplaying;
	[HideInInspector]public float timeSinceTitleDisplay;
	[HideInInspector]public float timeToDisplayTitle;
	[HideInInspector]public bool titleTimeElapsed;

	[HideInInspector]public float timeToCollectGarbage;
	[HideInInspector]public bool garbageCollected;
	//Sound Effects
	[HideInInspector]public AudioSource stompSound;

	 void  Start ()
	{
		cachedDeltaTime = 0.02f;
		numOfDurations = 25;
		durationsIndex = 0;
		//Put random short durations in array
		for (; durationsIndex < numOfDurations; durationsIndex++)
			shortTimeDurations[durationsIndex] = Mathf.Round(Random.Range(0.05f,0.15f) * 100)/100;
		durationsIndex = 0;
		shortDuration = 0.05f;
		selectedOrthoSize = 5.0f;
		//Get Hero
		if (GameObject.Find("hero_lucas"))
		{
			hero = GameObject.Find("hero_lucas");
			heroControls = (hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr));
			target = (Transform)hero.GetComponent(typeof(Transform));
		}
		//End Hero Assignment
		gameSetup = (GameSetup)GameObject.Find("_GM").GetComponent(typeof(GameSetup));
		cam = (Transform)this.gameObject.GetComponent(typeof(Transform));

		// Takes level_start's viewport x, adds half a viewport and converts back, giving the
		// camera x at which level_start sits on the left screen edge. For an unrotated
		// orthographic camera this is level_start.x plus the half-width, e.g. -20 + 8.9 = -11.1.
		// Both limits use the orthographic size at Start, before the zoom in Update.
		startPoint = camera.ViewportToWorldPoint(new Vector3(camera.WorldToViewportPoint(GameObject.Find("level_start").transform.position).x + 0.5f,cam.position.y,cam.position.z)).x;
		// Mirrors the line above: this is the camera x at which level_end sits on the right screen
		// edge.
		stopPoint = camera.ViewportToWorldPoint(new Vector3(camera.WorldToViewportPoint(GameObject.Find("level_end").transform.position).x - 0.5f,cam.position.y,cam.position.z)).x;

		startPoint = Mathf.Round(startPoint * 100)/100;
		stopPoint = Mathf.Round(stopPoint * 100)/100;

		// When disableHorizontalMovement is set, the camera keeps its placed x and
		// horizontalMovementEnabled stays false, so it never pans.
		if (!disableHorizontalMovement)
		{
			Vector3 tempPos = cam.position;
			tempPos.x = startPoint;
			cam.position = tempPos;
			horizontalMovementEnabled = true;
		}
		verticalMovementEnabled = false;
		panLeftEnabled = false;
		smoothingTime = 0.4f;
		//Vertical Shake Vars
		horizontalShakeAmount = Random.Range(0.04f,0.14f);
		verticalShakeAmount = Random.Range(0.04f,0.14f);
		shakeTimer = 0;
		shakeTime = Random.Range(0.1f,0.18f);
		shakeIndex = 0;
		zoomRate = 0.3f;
		defaultCamYPos = 0;
		defaultCamZPos = cam.position.z;
		// Seconds between the y/z normalisations in Update.
		interval = 3.5f;
		intervalTimer = 0;

		half = 0.5f;
		one = 1.0f;

		numOfEnemiesShakingCam = 0;
		//Level Title frame
		title = GameObject.Find("title");
		titleTransform = (Transform)title.GetComponent(typeof(Transform));
		titleRenderer = (SpriteRenderer)title.GetComponent(typeof(SpriteRenderer));
		titleDisplaying = true;
		timeSinceTitleDisplay = 0;
		timeToDisplayTitle = 1.1f;

		//Garbage Collection
		timeToCollectGarbage = 0.2f;
		//Sound Effects
		stompSound = (AudioSource)GameObject.Find("stomp_sound").GetComponent(typeof(AudioSource));
	}

	 void  Update ()
	{
		cachedDeltaTime = Time.deltaTime;
		GM_HeroDied = gameSetup.GM_HeroDied;

		// performIntervalUpdates is true for a single frame each time the timer passes 3.5
		// seconds.
		intervalTimer += cachedDeltaTime;
		if (intervalTimer > interval)
		{
			performIntervalUpdates = true;
			intervalTimer = 0;
		}
		else{performIntervalUpdates = false;}

		//Level Title shows only at beginning of level
		if (titleDisplaying)
		{
			Vector3 tempTitlePos = titleTransform.position;
			tempTitlePos.x = cam.position.x;
			titleTransform.position = tempTitlePos;
			timeSinceTitleDisplay += cachedDeltaTime;
			// Once 1.1 seconds have passed, the hero is given control a single time, and the title
			// starts fading.
			if (!titleTimeElapsed && timeSinceTitleDisplay > timeToDisplayTitle)
			{
				heroControls.controlsEnabled = true;
				heroControls.readyToPlay = true;
				titleTimeElapsed = true;
			}

			if (titleTimeElapsed)
			{
				if (!(titleRenderer.color.a <= 0))
				{
					// Fades at 1.1 alpha per second, so a fully opaque title is gone in about 0.9
					// seconds, roughly 2 seconds after level start.
					float tempTransparency = titleRenderer.color.a - 1.1f* cachedDeltaTime;
					Color tempColor = titleRenderer.color;
					tempColor.a = tempTransparency;
					titleRenderer.color = tempColor;
				}
				else
				{
					// Clamps the overshoot to exactly 0, hides the title and ends this block for
					// good.
					int newTransparency = 0;
					Color tempColor = titleRenderer.color;
					tempColor.a = newTransparency;
					titleRenderer.color = tempColor;
					title.SetActive(false);
					titleDisplaying = false;
				}
			}
			// Runs once, 0.2 seconds in; because the title block lasts at least 1.1 seconds, this
			// step is always reached before the block ends.
			if (!garbageCollected && timeSinceTitleDisplay > timeToCollectGarbage)
			{
				System.GC.Collect();
				garbageCollected = true;
			}
		}

		if (!zoomSet)
		{
			// Zooms in at 0.3 units per second until the size reaches selectedOrthoSize; starting
			// from 6, that takes about 3.3 seconds. With skipZooming set, the else branch runs on
			// the first frame.
			if (!(camera.orthographicSize <= selectedOrthoSize) && !skipZooming)
				camera.orthographicSize = camera.orthographicSize - zoomRate * cachedDeltaTime;
			else
			{
				// The y where zooming ends becomes the resting height used by the follow,
				// normalisation and shake code; in battle rooms the x is kept too, so it can be
				// restored after a shake.
				defaultCamYPos = cam.position.y;
				if (isBattleRoom)  defaultCamXPos = cam.position.x;
				zoomSet = true;
			}
			if (zoomSet)
			{
				// Snaps away the last step's undershoot below selectedOrthoSize.
				if (!skipZooming) camera.orthographicSize = selectedOrthoSize;
				if (disablePanning) horizontalMovementEnabled = false;
			}
		}
		//Normalize cam y and z values every interval
		if (performIntervalUpdates && !shakeCam)
		{
			// Skipped while shaking, so the shake offsets are not cut off.
			Vector3 tempPos = cam.position;
			tempPos.y = defaultCamYPos;
			cam.position = tempPos;
			tempPos = cam.position;
			tempPos.z = defaultCamZPos;
			cam.position = tempPos;
		}

		//Disable panning if hero died
		if (GM_HeroDied && horizontalMovementEnabled) horizontalMovementEnabled = false;

		camPoint = cam.position.x;
		// Both pan flags are recomputed every frame from the current x; panning left is also
		// blocked once the hero dies or leftWallVisible is set.
		if (!(camPoint >= stopPoint)) panRightEnabled = true;
		else {panRightEnabled = false;}

		if (!GM_HeroDied && !(camPoint <= startPoint) && !leftWallVisible) panLeftEnabled = true;//Disable panning left if hero is died;
		else {panLeftEnabled = false;}

		if (horizontalMovementEnabled)
		{
			//Pan Left and Right
			if (panLeftEnabled && panRightEnabled && target)
			{
				// Between the limits, delta is the world offset from the point at screen-centre x
				// (at the target's own viewport y and depth) to the target, so delta.x is how far
				// the hero stands from the centre.
				targetPos = camera.WorldToViewportPoint(target.position);
				delta = target.position - camera.ViewportToWorldPoint(new Vector3(half,targetPos.y,targetPos.z));
				if (!shakeCam)
				{
					//Freeze camera vertically
					delta.y = defaultCamYPos - cam.position.y; //Keep in line and stabilize screen
				}
				// A full follow happens only when the hero's screen x moved more than one pixel
				// since last frame, and a second, half-strength step happens whenever its world x
				// changed at all. Both steps share velocity, so on a moving frame the camera is
				// damped twice.
				destination = cam.position + delta;
				//Slow camera target vertically
				if (!(camera.WorldToScreenPoint(target.position).x < lastTargetScreenPosition.x + one && camera.WorldToScreenPoint(target.position).x > lastTargetScreenPosition.x - one))
					cam.position = Vector3.SmoothDamp(cam.position, destination, ref velocity, smoothingTime);
				if (target.position.x != lastTargetX)
					cam.position = Vector3.SmoothDamp(cam.position, cam.position + (delta * half), ref velocity, smoothingTime);
			}
			// At the left limit, the camera follows only when the hero is right of centre (delta.x
			// > 0).
			if (!panLeftEnabled && panRightEnabled && target)
			{
				targetPos = camera.WorldToViewportPoint(target.position);
				delta = target.position - camera.ViewportToWorldPoint(new Vector3(half,targetPos.y,targetPos.z));
				if (!shakeCam)
				{
					//Freeze camera vertically
					delta.y = defaultCamYPos - cam.position.y; //Keep in line and stabilize screen
				}
				if (!(delta.x <= 0))
				{
					destination = cam.position + delta;
					cam.position = Vector3.SmoothDamp(cam.position, destination, ref velocity, smoothingTime);
				}
			}
			// At the right limit, the camera follows only when the hero is left of centre (delta.x
			// < 0).
			if (panLeftEnabled && !panRightEnabled && target)
			{
				targetPos = camera.WorldToViewportPoint(target.position);
				delta = target.position - camera.ViewportToWorldPoint(new Vector3(half,targetPos.y,targetPos.z));
				if (!shakeCam)
				{
					//Freeze camera vertically
					delta.y = defaultCamYPos - cam.position.y; //Keep in line and stabilize screen
				}
				if (!(delta.x >= 0))
				{
					destination = cam.position + delta;
					cam.position = Vector3.SmoothDamp(cam.position, destination, ref velocity, smoothingTime);
				}
			}
		}
		if (target)
		{
			// Stored after panning and compared on the next frame to detect hero movement.
			lastTargetX = target.position.x;
			lastTargetScreenPosition = camera.WorldToScreenPoint(target.position);
		}

		if (shakeCam)
		{
	/////Shake Effect///////////////////////////////////////////////////
			if (!camPositionRecorded)
			{
				//Play sound
				stompSound.Play();
				// camPos is the base for all shake offsets. Each step sets x and y from it rather
				// than adding to them, so panning done earlier in the frame is overwritten while
				// shaking, except in step 4, which only resets y.
				camPos = cam.position;
				camPositionRecorded = true;
			}
			shakeTimer += cachedDeltaTime;
			//Move cam back to default
			if (shakeTimer > shakeTime)
			{
				Vector3 tempPos = cam.position;
				tempPos.y = defaultCamYPos;
				cam.position = tempPos;
				shakeTimer = 0;
				// Each step consumes two entries, wrapping at 25: the first sets the next duration
				// and the horizontal offset, and the second sets the vertical offset. Because 25
				// is odd, the pairing shifts by one entry on each pass through the array.
				shortDuration =  shortTimeDurations[durationsIndex];
				durationsIndex++;
				if (durationsIndex == numOfDurations) durationsIndex = 0;
				shakeTime = shortDuration;

				horizontalShakeAmount = shortDuration;

				verticalShakeAmount = shortTimeDurations[durationsIndex];
				durationsIndex++;
				if (durationsIndex == numOfDurations) durationsIndex = 0;
				//Next shake type
				if (shakeIndex == 0) shakeIndex = 1;
				else if (shakeIndex == 1) shakeIndex = 2;
				else if (shakeIndex == 2) shakeIndex = 3;
				else if (shakeIndex == 3) shakeIndex = 4;
				else if (shakeIndex == 4) shakeIndex = 0;
			}
			//Shake level to left
			if (shakeIndex == 0)
			{
				// Steps cycle from 0 to 4: left and up, right and down twice, left and up, then a
				// y reset. For example, camPos (3, 0) with offsets 0.12 and 0.07 gives (2.88,
				// 0.07) in step 0.
				Vector3 tempPos = cam.position;
				tempPos.x = camPos.x - horizontalShakeAmount;
				cam.position = tempPos;
				tempPos = cam.position;
				tempPos.y = camPos.y + verticalShakeAmount;
				cam.position = tempPos;
			}
			//Shake level to right
			if (shakeIndex == 1)
			{
				Vector3 tempPos = cam.position;
				tempPos.x = camPos.x + horizontalShakeAmount;
				cam.position = tempPos;
				tempPos = cam.position;
				tempPos.y = camPos.y - verticalShakeAmount;
				cam.position = tempPos;
			}
			//Shake level to right again
			if (shakeIndex == 2)
			{
				Vector3 tempPos = cam.position;
				tempPos.x = camPos.x + horizontalShakeAmount;
				cam.position = tempPos;
				tempPos = cam.position;
				tempPos.y = camPos.y - verticalShakeAmount;
				cam.position = tempPos;
			}
			//Shake level to left again
			if (shakeIndex == 3)
			{
				Vector3 tempPos = cam.position;
				tempPos.x = camPos.x - horizontalShakeAmount;
				cam.position = tempPos;
				tempPos = cam.position;
				tempPos.y = camPos.y + verticalShakeAmount;
				cam.position = tempPos;
			}
			//Move cam back to default
			if (shakeIndex == 4)
			{
				Vector3 tempPos = cam.position;
				tempPos.y = defaultCamYPos;
				cam.position = tempPos;
			}

			//Stop shaking camera if there are no more enemies left and not in battle yet
			if (numOfEnemiesShakingCam == 0 && !isBattleRoom)
			{
				// Outside a battle room, the shake ends as soon as no enemy is counted, which can
				// be on the frame it started; in a battle room, only stopShakingCam ends it.
				stompSound.Stop();
				stopShakingCam = true;
			}

			//Stop shaking camera when told
			if (stopShakingCam)
			{
				if (isBattleRoom) stompSound.Stop();
				// Resets the shake so the next shakeCam starts at step 0 with a fresh camPos and
				// sound. x returns to defaultCamXPos only in battle rooms; elsewhere it stays at
				// the last offset.
				shakeCam = false;
				camPositionRecorded = false;
				shakeIndex = 0;

				shakeTimer = 0;
				Vector3 tempPos = cam.position;
				tempPos.y = defaultCamYPos;
				cam.position = tempPos;
				tempPos = cam.position;
				tempPos.z = defaultCamZPos;
				cam.position = tempPos;
				if (isBattleRoom)
				{
					tempPos = cam.position;
					tempPos.x = defaultCamXPos;
					cam.position = tempPos;
				}
				if (hero) heroControls.freezeMovement = false;
				stopShakingCam = false;
			}
		}
	}//end Update
}
