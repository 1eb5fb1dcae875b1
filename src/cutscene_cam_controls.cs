using UnityEngine;
using System;
using Random = UnityEngine.Random;

[Serializable]
public class cutscene_cam_controls : MonoBehaviour {

	public bool disablePanning;
	public bool isBattleRoom;
	[HideInInspector]
	public float cachedDeltaTime; //caches Time.deltaTime so that Time.deltaTime doesn't need to be called multiple times.
	[HideInInspector]
	public int numOfDurations; // how many short durations are in the list (there are 25 exactly)
	[HideInInspector]
	public int durationsIndex; //which entry in the list are we looking at
	float[] shortTimeDurations = new float[25]; //short list of short times, turns out less is more :-)
	[HideInInspector]
	public float shortDuration; //for shaking the camera. Description, see below.
	[HideInInspector]
	public GameObject startBoundary; //camera range staring point
	[HideInInspector]
	public GameObject endBoundary; //Camera range end point
	[HideInInspector]
	public float startPoint; //horizontal starting point of gameworld
	[HideInInspector]
	public float stopPoint; //horizontal stopping point of gameworld
	[HideInInspector]
	public float camOffset; // Not used anymore, camera used to be offset from the player, which resulted in jerky movement.
	[HideInInspector]
	public float camPoint; // The position of the camera.
	[HideInInspector]
	public float selectedOrthoSize; // How far the orthographic camera will zoom in on the player
	[HideInInspector]
	public bool leftWallVisible;
	[HideInInspector]
	public bool horizontalMovementEnabled; 
	[HideInInspector]
	public bool verticalMovementEnabled; 
	[HideInInspector]
	public bool panRightEnabled; 
	[HideInInspector]
	public bool panLeftEnabled; 
	[HideInInspector]
	public Vector3 targetPos; 
	[HideInInspector]
	public Vector3 delta; 
	[HideInInspector]
	public Vector3 destination; 
	[HideInInspector]
	public float smoothingTime; 
	[HideInInspector]
	public Vector3 velocity; //this is the velocity of the camera, which is a second way of referring to how fast the camera is moving
	[HideInInspector]
	public GameObject hero; //the player character, hero_lucas.
	[HideInInspector]
	public hero_lucas_scr heroControls; // the controls for the player character, script title = hero_lucas_scr,
	[HideInInspector]
	public Transform cam; // the location of the Camera in 3D space.
	[HideInInspector]
	public Transform target; //the location of the player in 3D space.
	[HideInInspector]
	public float lastTargetX; //default is 0, position of player along the x axis of the game world.
	[HideInInspector]
	public Vector3 lastTargetScreenPosition; // default is 0, position of player in screen space, 0,0,0 of the game stage.
	[HideInInspector]
	public bool zoomSet; // when This is disabled, it means that the camera rapidly zooms into the player during the opening of a level. Used to disable panning.
	[HideInInspector]
	public bool shakeCam; // determines if the camera is shaking or not. Accessed by other scripts like the Level manager and other script for starting and stopping camera shakes.
	[HideInInspector]
	public bool stopShakingCam; // Almost identical to the previous variable.
	[HideInInspector]
	public bool camPositionRecorded; // captures the camera's position when it is shaking. Used for simulating a camera shake.
	[HideInInspector]
	public Vector3 camPos; // camera's current position when the game is shaking. This and others like it are used for simulating a shake. Shaking in 4 directions at the same time can look unpleasing since the camera will just fade out into the distance as if nothing was happening
	[HideInInspector]
	public float horizontalShakeAmount; // how far the camera shakes horizontally when triggered.
	[HideInInspector]
	public float verticalShakeAmount; //how far the camera shakes vertically when triggered.
	[HideInInspector]
	public float shakeTimer; //the time elapsed in the current shake step.
	[HideInInspector]
	public float shakeTime; //how long the current shake step lasts.
	[HideInInspector]
	public int shakeIndex;
	[HideInInspector]
	public float zoomRate; //the rate that the camera will zoom into the player's face upon load.

	public bool skipZooming; 
	public bool disableHorizontalMovement;
	[HideInInspector]
	public bool gamePaused;
	[HideInInspector]
	public bool gameOver;
	[HideInInspector]
	public float defaultCamXPos;
	[HideInInspector]
	public float defaultCamYPos;
	[HideInInspector]
	public float defaultCamZPos;
	[HideInInspector]
	public float interval; //different than global game interval speed. This interval is used to perform calculations in update.
	[HideInInspector]
	public float intervalTimer; // the timer of the secondary interval. 
	[HideInInspector]
	public bool performIntervalUpdates; // when this is enabled, the secondary interval is ready to start performing calculations.
	[HideInInspector]
	public float half;
	[HideInInspector]
	public float one;
	[HideInInspector]
	public int numOfEnemiesShakingCam; // When this reaches 0, the camera will stop shaking after all enemies have died. This is for conveying to the player that he/she has destroyed all the enemies in the area, in a very visually satisfying way.
	[HideInInspector]
	public GameSetup gameSetup;
	[HideInInspector]
	public bool GM_HeroDied ;  // accessed whenever the player dies. Used for not letting the camera follow the player position when the player character is dead.

	// Use this for initialization
	void Start () {
		cachedDeltaTime = 0.02f; //21.02.2013
		numOfDurations = 25;//21.02.2013
		durationsIndex = 0;//21.02.2013
		// Fills all 25 slots with random step lengths rounded to two decimals, e.g. 0.1372 becomes
		// 13.72, then 14, then 0.14. Shakes later read these instead of calling Random each step.
		for(;durationsIndex < numOfDurations;durationsIndex++) shortTimeDurations[durationsIndex] = Mathf.Round(Random.Range(.05f, .15f) * 100) / 100;//21.02.2013
		durationsIndex = 0;//21.02.2013
		shortDuration = 0.05f;//21.02.2013
		selectedOrthoSize = 5f;

		if(GameObject.Find("hero_lucas"))
		{
			hero = GameObject.Find("hero_lucas");
			heroControls = (hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr));
			target = (Transform)hero.GetComponent(typeof(Transform));
		}

		cam =  (Transform)this.gameObject.GetComponent(typeof(Transform));
		// Adds half a viewport width to level_start's viewport x. The camera centre can then go no
		// further left than the point where the screen's left edge meets level_start.
		startPoint = camera.ViewportToWorldPoint(new Vector3(camera.WorldToViewportPoint(GameObject.Find("level_start").transform.position).x + .5f, cam.position.y, cam.position.z)).x;
		// This mirrors startPoint, half a viewport left of level_end, so the right screen edge
		// stops at level_end.
		stopPoint = camera.ViewportToWorldPoint(new Vector3(camera.WorldToViewportPoint(GameObject.Find("level_end").transform.position).x - .5f, cam.position.y, cam.position.z)).x;
		// Both bounds are rounded to hundredths, e.g. 12.3456 becomes 12.35, so the comparisons
		// against camPoint below work on stable values.
		startPoint = Mathf.Round(startPoint * 100) / 100;
		stopPoint = Mathf.Round(stopPoint * 100) / 100;
		// The camera snaps to the left bound only when horizontal movement is allowed. Otherwise
		// it keeps its scene position and horizontalMovementEnabled stays false.
		if(!disableHorizontalMovement) 
		{
			cam.position = new Vector3(startPoint, cam.position.y, cam.position.z);
			horizontalMovementEnabled = true;
		}
		verticalMovementEnabled = false;
		panLeftEnabled = false;
		smoothingTime = .4f;
		horizontalShakeAmount = Random.Range(.04f, .14f);
		verticalShakeAmount = Random.Range(.04f, .14f);
		shakeTimer = 0;
		shakeTime = Random.Range(.1f, .18f);
		shakeIndex = 0;
		zoomRate = .3f;
		defaultCamYPos = 0;
		defaultCamZPos = cam.position.z;
		interval = 3.5f;
		intervalTimer = 0;
		half = .5f;
		one = 1f;
		numOfEnemiesShakingCam = 0;
		
	}
	
	// Update is called once per frame
	void Update () 
	{	
		cachedDeltaTime = Time.deltaTime; //21.02.2013
		// performIntervalUpdates is true for exactly one frame each time more than 3.5 s have
		// built up, and false on every other frame.
		intervalTimer += cachedDeltaTime;
		if(intervalTimer > interval) 
		{
			performIntervalUpdates = true;
			intervalTimer = 0;
		}
		else performIntervalUpdates = false;

		// This is the opening zoom. It shrinks by zoomRate per second, e.g. from size 8 to 5 at
		// 0.3/s takes about 10 s. It ends at once when skipZooming is set. The y reached then
		// becomes the baseline for re-levelling and shakes.
		if(zoomSet == false)
		{
			if(camera.orthographicSize > selectedOrthoSize && skipZooming == false) camera.orthographicSize -= (zoomRate * cachedDeltaTime);
			else 
			{
				defaultCamYPos = cam.position.y;
				if(isBattleRoom) defaultCamXPos = cam.position.x;
				zoomSet = true;
			}
			if(zoomSet)
			{
				// The last decrement can overshoot below selectedOrthoSize, so the exact size is
				// set once here.
				if (skipZooming == false) camera.orthographicSize = selectedOrthoSize;
				if(disablePanning) horizontalMovementEnabled = false;
			}
		}
		
		// Every interval, y and z go back to their baselines, but never during a shake. That would
		// fight the shake offsets.
		if(performIntervalUpdates && shakeCam == false)
		{
			cam.position = new Vector3(cam.position.x, defaultCamYPos, cam.position.z);
			cam.position = new Vector3(cam.position.x, cam.position.y, defaultCamZPos);
		}
		
		// Once the hero has died, following is switched off for good. Nothing here turns it back
		// on.
		if(GM_HeroDied && horizontalMovementEnabled) horizontalMovementEnabled = false; 

		camPoint = cam.position.x;
		// If both pan flags are true, the camera is strictly inside the bounds. If one is false,
		// it sits at or past that bound.
		if(camPoint < stopPoint) panRightEnabled = true;
		else panRightEnabled = false;
			
			
		if(GM_HeroDied == false && camPoint > startPoint) panLeftEnabled = true; 
		else panLeftEnabled = false;
			
			
		// Inside both bounds, the camera follows the hero in either direction.
		if(horizontalMovementEnabled == true && panLeftEnabled == true && panRightEnabled == true && target != null)
		{
			targetPos = camera.WorldToViewportPoint(target.position);
			// delta is the world offset from the point at the horizontal screen centre, at the
			// hero's viewport y and depth, to the hero.
			delta = target.position - camera.ViewportToWorldPoint(new Vector3(half, targetPos.y, targetPos.z));
			// Outside a shake, delta's y is replaced by the baseline y rather than by the hero's
			// offset.
			if(shakeCam == false) delta.y = defaultCamYPos - cam.position.y;
			destination = cam.position + delta;
				
			// The full catch-up only runs when the hero's screen x has moved by at least one pixel
			// since last frame. This keeps the camera still against sub-pixel jitter.
			if(camera.WorldToScreenPoint(target.position).x  >= lastTargetScreenPosition.x + one || camera.WorldToScreenPoint(target.position).x  <= lastTargetScreenPosition.x - one)
				cam.position = Vector3.SmoothDamp (cam.position, destination, ref velocity, smoothingTime); 
			
		
			// This is a second, half-size step toward the hero on any world x change. It shares
			// velocity with the step above, so both add to one smoothed motion.
			if(target.position.x != lastTargetX)
				cam.position = Vector3.SmoothDamp(cam.position, cam.position + delta * half, ref velocity, smoothingTime);
		}	
			
			
		// At the left bound, only a hero to the right of centre (delta.x > 0) pulls the camera, so
		// it never moves left past startPoint.
		if(horizontalMovementEnabled == true && panLeftEnabled == false && panRightEnabled == true && target != null)
		{
			targetPos = camera.WorldToViewportPoint(target.position);
			delta = target.position - camera.ViewportToWorldPoint(new Vector3(half, targetPos.y, targetPos.z));
			if(shakeCam == false) delta.y = defaultCamYPos - cam.position.y;
			if(delta.x > 0)
			{
				destination = cam.position + delta;
				cam.position = Vector3.SmoothDamp (cam.position, destination, ref velocity, smoothingTime); 
			}
		}
			
			
		// At the right bound, only leftward pulls are followed.
		if(horizontalMovementEnabled == true && panLeftEnabled == true  && panRightEnabled == false && target != null)
		{
			targetPos = camera.WorldToViewportPoint(target.position);
			delta = target.position - camera.ViewportToWorldPoint(new Vector3(half, targetPos.y, targetPos.z));
			if(shakeCam == false) delta.y = defaultCamYPos - cam.position.y;
			if(delta.x < 0)
			{
				destination = cam.position + delta;
				cam.position = Vector3.SmoothDamp (cam.position, destination, ref velocity, smoothingTime); 
			}
		}	
			
			
		// These are recorded after following, so next frame's pixel and x checks compare against
		// this frame.
		if(target != null)
		{
			lastTargetX = target.position.x;
			lastTargetScreenPosition = camera.WorldToScreenPoint(target.position);
		}
		
		if(shakeCam)
		{
			// The rest position is captured once per shake. All offsets are measured from it, so
			// they don't add up over frames.
			if(camPositionRecorded == false) 
			{
				camPos = cam.position;
				camPositionRecorded = true;	
			}
			shakeTimer += cachedDeltaTime;
			// Each step uses two table entries, one for length and horizontal amount and one for
			// vertical amount. The index wraps at 25, and because 25 is odd, the pairing shifts on
			// every lap.
			if(shakeTimer > shakeTime)
			{	
				cam.position = new Vector3(cam.position.x, defaultCamYPos, cam.position.z);

				shakeTimer = 0;	
				shortDuration = shortTimeDurations[durationsIndex];//21.02.2013
				durationsIndex++;//21.02.2013
				if(durationsIndex == numOfDurations) durationsIndex = 0;//21.02.2013
				shakeTime = shortDuration;//21.02.2013
				horizontalShakeAmount = shortDuration;//21.02.2013
				verticalShakeAmount = shortTimeDurations[durationsIndex];//21.02.2013
				durationsIndex++;
				if(durationsIndex == numOfDurations) durationsIndex = 0;
				// Steps go 0→1→2→3→4→0.
				if(shakeIndex == 0) shakeIndex = 1;
				else if(shakeIndex == 1) shakeIndex = 2;
				else if(shakeIndex == 2) shakeIndex = 3;
				else if(shakeIndex == 3) shakeIndex = 4;
				else if(shakeIndex == 4) shakeIndex = 0;
			}
			
			// Steps 0–3 set absolute positions around camPos, set again every frame.
			if(shakeIndex == 0)
			{
				cam.position = new Vector3(camPos.x - horizontalShakeAmount, cam.position.y, cam.position.z);
				cam.position = new Vector3(cam.position.x, camPos.y + verticalShakeAmount, cam.position.z);
			}
			if(shakeIndex == 1)
			{
				cam.position = new Vector3(camPos.x + horizontalShakeAmount, cam.position.y, cam.position.z);
				cam.position = new Vector3(cam.position.x, camPos.y - verticalShakeAmount, cam.position.z);
			}		

			if(shakeIndex == 2)
			{
				cam.position = new Vector3(camPos.x + horizontalShakeAmount, cam.position.y, cam.position.z);
				cam.position = new Vector3(cam.position.x, camPos.y - verticalShakeAmount, cam.position.z);
			}		

			if(shakeIndex == 3)
			{
				cam.position = new Vector3(camPos.x - horizontalShakeAmount, cam.position.y, cam.position.z);
				cam.position = new Vector3(cam.position.x, camPos.y + verticalShakeAmount, cam.position.z);
			}
			// Step 4 only puts y back to the baseline. x keeps the last step's offset.
			if(shakeIndex == 4)
			{
				cam.position = new Vector3(cam.position.x, defaultCamYPos, cam.position.z);
			}	
			// Outside battle rooms the shake stops by itself once no enemy is shaking the camera.
			// Inside them it waits for stopShakingCam from outside.
			if(numOfEnemiesShakingCam == 0 && isBattleRoom == false) stopShakingCam = true;
			if(stopShakingCam)
			{
				shakeCam = false;
				camPositionRecorded = false;
				shakeIndex = 0;
				shakeTimer = 0;
				cam.position = new Vector3(cam.position.x, defaultCamYPos, cam.position.z);
				cam.position = new Vector3(cam.position.x, cam.position.y, defaultCamZPos);
				// Battle rooms also bring x back to the position recorded when the zoom ended.
				if(isBattleRoom)
				{
					cam.position = new Vector3(defaultCamXPos, cam.position.y, cam.position.z);
				}
				// Shake end also releases the hero's movement.
				if(hero != null) heroControls.freezeMovement = false;
				stopShakingCam = false;
			}		
		}
	
	}
}
