using System;
using UnityEngine;
using Random = UnityEngine.Random; // For Random disambiguation
using System.Linq;

[Serializable]
public class stats_cam_controls : MonoBehaviour
{
	[HideInInspector]
	public float cachedDeltaTime;
	
	[HideInInspector]
	public int numOfDurations;
	
	[HideInInspector]
	public int durationsIndex;
	
	float[] shortTimeDurations = new float[25];
	
	[HideInInspector]
	public float shortDuration;

	[HideInInspector]
	public GameObject startBoundary;

	[HideInInspector]
	public GameObject endBoundary;
	
	[HideInInspector]
	public float startPoint;
	
	[HideInInspector]
	public float stopPoint;

	[HideInInspector]
	public float camOffset;

	[HideInInspector]
	public float camPoint;
	
	[HideInInspector]
	public float selectedOrthoSize;
	
	public bool disablePanning = false;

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
	public Vector3 velocity = Vector3.zero;

	[HideInInspector]
	public GameObject hero;

	[HideInInspector]
	public hero_lucas_scr heroControls;
	
	[HideInInspector]
	public Transform cam;

	[HideInInspector]
	public Transform target;
	
	[HideInInspector]
	public float lastTargetX;
	
	[HideInInspector]
	public Vector3 lastTargetScreenPosition;
	
	[HideInInspector]
	public bool zoomSet;
	
	[HideInInspector]
	public bool shakeCam;
	
	[HideInInspector]
	public bool stopShakingCam;

	[HideInInspector]
	public bool camPositionRecorded;
	
	[HideInInspector]
	public Vector3 camPos;

	[HideInInspector]
	public float horizontalShakeAmount;
	
	[HideInInspector]
	public float verticalShakeAmount;
	
	[HideInInspector]
	public float shakeTimer;
	
	[HideInInspector]
	public float shakeTime;
	
	[HideInInspector]
	public int shakeIndex;
	
	[HideInInspector]
	public float zoomRate;
	
	public bool isBattleRoom = false;
	
	public bool skipZooming = false;
	
	public bool disableHorizontalMovement = false;
	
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
	public float interval;
	
	[HideInInspector]
	public float intervalTimer;
	
	[HideInInspector]
	public bool performIntervalUpdates;
	
	[HideInInspector]
	public float half;
	
	[HideInInspector]
	public float one;
	
	[HideInInspector]
	public int numOfEnemiesShakingCam;

	[HideInInspector]
	public GameSetup gameSetup;
	
	[HideInInspector]
	public bool GM_HeroDied;
	
	// Use this for initialization
	public virtual void  Start (){
		
		// Perform looping timers, as a way to help the Update function perform checks over a duration.
		cachedDeltaTime = 0.02f;
		
		// First calculate the durations that a switch check will perform.
		numOfDurations = 25;
		durationsIndex = 0;
		
		// Fills the table with 25 values rounded to two decimals, each in 0.05..0.15. For example,
		// 0.1372 becomes 13.72, rounds to 14, and ends as 0.14. Shake durations and shake amounts
		// both read from this table.
		for ( ; durationsIndex < numOfDurations; ++durationsIndex )
			shortTimeDurations[durationsIndex] = Mathf.Round(Random.Range(0.05f, 0.15f) * 100) / 100;
		// The shake code uses durationsIndex as its read cursor into the table, so it must start
		// again at 0 here.
		durationsIndex = 0;
		
		// These are the actual timer variables.
		shortDuration = 0.05f;
		
		// Declare camera zoom and debounce variable.
		selectedOrthoSize = 5.0f;

		// Make check for hero 
		if (GameObject.Find("hero_lucas")) {
			// First find the hero object
			hero = GameObject.Find("hero_lucas");
			
			// Get its hero_lucas_scr component, which holds data for animation and sound.
			heroControls = (hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr));
			
			// Next get his transform component.
			target = (Transform)hero.GetComponent(typeof(Transform));
		}
		
		// Get the camera's transform component.
		cam = (Transform)gameObject.GetComponent(typeof(Transform));
		
		// Assign the camera's panning boundaries.
		// The left boundary offset is determined by how close to the camera you want it to appear.
		// The right boundary offset is determined by how close to the camera is there to the game's end.
		startPoint = camera.ViewportToWorldPoint(new Vector3(camera.WorldToViewportPoint(GameObject.Find("level_start").transform.position).x + 0.5f, cam.position.y, cam.position.z)).x;
		// Half a viewport is added to level_start and subtracted from level_end. The camera centre
		// then stops where the level edges sit at the screen edges. Objects named level_start and
		// level_end must exist in the scene, or reading .transform fails.
		stopPoint = camera.ViewportToWorldPoint(new Vector3(camera.WorldToViewportPoint(GameObject.Find("level_end").transform.position).x - 0.5f, cam.position.y, cam.position.z)).x;
		
		// Round it to the nearest 2 decimal places
		startPoint = Mathf.Round(startPoint * 100) / 100;
		// For example, 12.346 becomes 1234.6, rounds to 1235, and ends as 12.35.
		stopPoint = Mathf.Round(stopPoint * 100) / 100;
		
		// Now enable horizontal movement.
		if (!disableHorizontalMovement) {
			// The camera starts exactly on startPoint. The strict check camPoint > startPoint is
			// then false at first, so only rightward following is allowed.
			cam.position = new Vector3(startPoint, cam.position.y, cam.position.z);
			horizontalMovementEnabled = true;
		}
		
		// Now disable vertical movement.
		verticalMovementEnabled = false;
		
		// Disable initial pan because it conflicts with limit lock.
		panLeftEnabled = false;

		// Set the smoothing time value.
		smoothingTime = 0.4f;
		
		// Prepare for camera shake. First assign random values to the vertical and horizontal shake amounts.
		horizontalShakeAmount = Random.Range(0.04f, 0.14f);
		// These are only the first shake's amounts. Each later shake period replaces them with
		// values from the duration table.
		verticalShakeAmount = Random.Range(0.04f, 0.14f);
		
		// Next clear and assign durations.
		shakeTimer = 0.0f;
		// Only the first shake period is drawn from 0.10..0.18 s. Later periods come from
		// shortTimeDurations.
		shakeTime = Random.Range(0.10f, 0.18f);
		
		// Next set the switch index to 0 to begin with.
		shakeIndex = 0;

		// Zoom variables.
		zoomRate = 0.3f;
		
		// Clear default y position.
		defaultCamYPos = 0.0f;
		
		// Get default z position.
		defaultCamZPos = cam.position.z;
		
		// Clear and assign interval time.
		interval = 3.5f;
		// Update raises performIntervalUpdates for one frame each time the timer passes 3.5 s.
		intervalTimer = 0.0f;
		
		// The half value is used to smoothen mouse movement.
		half = 0.5f;
		
		// The one value is used to improve subtle mouse movement when the screen is in focus.
		one = 1.0f;
		
		// Clear the number of enemies shaking the cam value for the battle room.
		numOfEnemiesShakingCam = 0;

	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
		// First cache the deltatime.
		cachedDeltaTime = Time.deltaTime;
		
		// Add to the interval timer.
		intervalTimer += cachedDeltaTime;
		
		// Check to see if the interval timer has completed its first iteration.
		if (intervalTimer > interval) {
			
			// If it has, enable the performance of certain checks.
			performIntervalUpdates = true;
			
			// Reset the timer.
			intervalTimer = 0.0f;
		} else {
			// Otherwise, disable those check.
			performIntervalUpdates = false;
		}
		
		/* Instant zoom in and disable zoom in only when gameplay hasn't started. */
		// Fade in from a certain camera size to the selected camera size. Once completed, prevent further fade ins and enable camera x and y movements back at the original positions they were in.
		if ( !zoomSet ) {
			
			// Check to see if the selected ortho size is the current orthographic size.
			if ( camera.orthographicSize > selectedOrthoSize && !skipZooming )
				camera.orthographicSize -= zoomRate * cachedDeltaTime;
			else { // Otherwise, if it is, then enable horizontal and vertical movement by setting the default positions.
				// The y at the end of the zoom becomes the baseline that interval resets and shake
				// endings return to.
				defaultCamYPos = cam.position.y;
				
				// In battle rooms x is remembered as well, because stopping a shake snaps x back
				// to it.
				if ( isBattleRoom )
					defaultCamXPos = cam.position.x;
				
				zoomSet = true;
			}
			
			// Now set current ortho size to the selected value.
			if ( zoomSet ) {
				// Subtracting by frame can overshoot, so the size is snapped to the target. For
				// example, 5.01 - 0.3 * 0.05 = 4.995, then it is set to 5.
				if ( !skipZooming )
					camera.orthographicSize = selectedOrthoSize;
				
				// With disablePanning, following is turned off only once the zoom has finished.
				if ( disablePanning )
					horizontalMovementEnabled = false;
			}
		}
		
		// Return the camera to the start position only if there had been no camera shake.
		if ( performIntervalUpdates && shakeCam == false ) {
			// Every interval (3.5 s), when no shake is running, y and z snap back to their
			// baselines.
			cam.position = new Vector3(cam.position.x, defaultCamYPos, cam.position.z);
			cam.position = new Vector3(cam.position.x, cam.position.y, defaultCamZPos);
		}
		
		// Disable horizontal movement once hero dies, to ensure he disappears before moving outside the camera's view.
		if ( GM_HeroDied && horizontalMovementEnabled )
			horizontalMovementEnabled = false;
		
		// Now set a camera position to read off of.
		camPoint = cam.position.x;
		
		// Check if camera location is at the far right boundary of the level
		// Make game stop movement past the boundaries.
		if ( camPoint < stopPoint ) {
			// Both bound checks are strict. At exactly stopPoint only leftward following is
			// allowed, and at exactly startPoint only rightward.
			panRightEnabled = true;
		} else {
			panRightEnabled = false;
		}
		
		// Check if camera location is far to the left to prevent camera movement past the left boundary of the level.
		if ( !GM_HeroDied && camPoint > startPoint ) {
			// Once the hero has died, leftward panning is always blocked.
			panLeftEnabled = true;
		} else {
			panLeftEnabled = false;
		}
		
		// Enable the panning to follow the player.
		if ( horizontalMovementEnabled ) {
			
			// First check to see if panning is allowed on both sides (right and left of the screen).
			if ( panLeftEnabled == true && panRightEnabled == true ) {
				
				// Get the target object's position on the screen.
				if ( target ) {
					targetPos = camera.WorldToViewportPoint(target.position);
					// delta is the world offset from the horizontal screen centre to the target,
					// at the target's own viewport height.
					delta = target.position - camera.ViewportToWorldPoint(new Vector3(half, targetPos.y, targetPos.z));
					
					// Check to see if the camera's y position has been set to its default as a result of camera shake.
					if ( !shakeCam )
						delta.y = defaultCamYPos - cam.position.y;
					
					destination = cam.position + delta;
					
					// Follows only if the target moved at least one pixel on screen since the
					// previous frame.
					if ( camera.WorldToScreenPoint(target.position).x >= lastTargetScreenPosition.x + one || camera.WorldToScreenPoint(target.position).x <= lastTargetScreenPosition.x - one )
						cam.position = Vector3.SmoothDamp(cam.position, destination, ref velocity, smoothingTime);
					
					// Check target x position value from last time by grabbing and comparing current position of this frame, with the position
					// of the target on the previous frame.
					if ( target.position.x != lastTargetX )
						cam.position = Vector3.SmoothDamp(cam.position, cam.position + (delta * half), ref velocity, smoothingTime);
				}
				
			}
			
			// However, if right side is made inactive (because the game boundary has been reached), then follow the player
			// when he's on the left side of the screen.
			if ( panLeftEnabled == false && panRightEnabled == true ) {
				if ( target ) {
					targetPos = camera.WorldToViewportPoint(target.position);
					delta = target.position - camera.ViewportToWorldPoint(new Vector3(half, targetPos.y, targetPos.z));
					
					// Check to see if the camera's y position has been set to its default as a result of camera shake.
					if ( !shakeCam )
						delta.y = defaultCamYPos - cam.position.y;
					
					// At the left bound the camera follows only when the target is right of
					// centre, so it never crosses startPoint moving left.
					if ( delta.x > 0 ) {
						destination = cam.position + delta;
						cam.position = Vector3.SmoothDamp(cam.position, destination, ref velocity, smoothingTime);
					}
				}
			}
			
			// Finally, if right pan is enabled but not the left, then pan when the player is on the right side.
			if ( panLeftEnabled == true && panRightEnabled == false ) {
				if ( target ) {
					targetPos = camera.WorldToViewportPoint(target.position);
					delta = target.position - camera.ViewportToWorldPoint(new Vector3(half, targetPos.y, targetPos.z));
					
					// Check to see if the camera's y position has been set to its default as a result of camera shake.
					if ( !shakeCam )
						delta.y = defaultCamYPos - cam.position.y;
					
					// At the right bound the camera follows only when the target is left of
					// centre.
					if ( delta.x < 0 ) {
						destination = cam.position + delta;
						cam.position = Vector3.SmoothDamp(cam.position, destination, ref velocity, smoothingTime);
					}
				}
			}
		}
		
		// These are stored after following so that next frame's pixel and x comparisons see this
		// frame's values.
		if ( target ) {
			// Assign the target's current x and screen positions for the next frame's check.
			lastTargetX = target.position.x;
			lastTargetScreenPosition = camera.WorldToScreenPoint(target.position);
		}
		
		
		/*
		 * Section for camera shake.
		 */
		// Check if camera is supposed to shake.
		if (shakeCam) {
			// Now check if specific camera position has been recorded.
			if ( !camPositionRecorded ) {
				// store camera position for reference point
				camPos = cam.position;
				
				// The reference point is taken once per shake, so each pose is an offset from
				// camPos and offsets do not pile up.
				camPositionRecorded = true;
			}
			
			// Add to shakeTimer variable.
			shakeTimer += cachedDeltaTime;

			// Each time a period elapses the camera moves to the next pose and a new period and
			// new amounts are chosen.
			if ( shakeTimer > shakeTime ) {
				
				// Make the camera return to its original position.
				cam.position = new Vector3(cam.position.x, defaultCamYPos, cam.position.z);
				
				// Now clear the shake timer.
				shakeTimer = 0.0f;
				
				// Now pick assign a new shake time.
				shortDuration = shortTimeDurations[durationsIndex];
				// Two table entries are used per period. The wrap check after each increment keeps
				// durationsIndex within 0..24.
				++durationsIndex;
				
				// If the durationsIndex reaches the last position in the durations array, then reset it to zero.
				if ( durationsIndex == numOfDurations )
					durationsIndex = 0;
				
				// Now apply the new shake duration.
				shakeTime = shortDuration;
				
				// Now generate a new vertical and horizontal shake amounts for the next shake.
				horizontalShakeAmount = shortDuration;
				// The vertical amount comes from the entry after the one used for duration and
				// horizontal amount.
				verticalShakeAmount = shortTimeDurations[durationsIndex];
				
				++durationsIndex;
				
				if ( durationsIndex == numOfDurations )
					durationsIndex = 0;
				
				// Now update shake index.
				if ( shakeIndex == 0 ) {
					// Poses cycle 0, 1, 2, 3, 4, then back to 0.
					shakeIndex = 1;
				} else if ( shakeIndex == 1 ) {
					shakeIndex = 2;
				} else if ( shakeIndex == 2 ) {
					shakeIndex = 3;
				} else if ( shakeIndex == 3 ) {
					shakeIndex = 4;
				} else if ( shakeIndex == 4 ) {
					shakeIndex = 0;
				}
			}
			
			// Perform the camera shake based on the switch index.
			if ( shakeIndex == 0 ) {
				// Pan left with vertical pan up.
				cam.position = new Vector3(camPos.x - horizontalShakeAmount, cam.position.y, cam.position.z);
				cam.position = new Vector3(cam.position.x, camPos.y + verticalShakeAmount, cam.position.z);
			}
			
			if ( shakeIndex == 1 ) {
				// Pan right with vertical pan down.
				cam.position = new Vector3(camPos.x + horizontalShakeAmount, cam.position.y, cam.position.z);
				cam.position = new Vector3(cam.position.x, camPos.y - verticalShakeAmount, cam.position.z);
			}
			
			if ( shakeIndex == 2 ) {
				// Pan right with vertical pan down.
				cam.position = new Vector3(camPos.x + horizontalShakeAmount, cam.position.y, cam.position.z);
				cam.position = new Vector3(cam.position.x, camPos.y - verticalShakeAmount, cam.position.z);
			}
			
			if ( shakeIndex == 3 ) {
				// Pan left with vertical pan up.
				cam.position = new Vector3(camPos.x - horizontalShakeAmount, cam.position.y, cam.position.z);
				cam.position = new Vector3(cam.position.x, camPos.y + verticalShakeAmount, cam.position.z);
			}
			
			// Pose 4 resets y only. x keeps whatever the previous pose left.
			if ( shakeIndex == 4 ) {
				// Keep camera the same.
				cam.position = new Vector3(cam.position.x, defaultCamYPos, cam.position.z);
			}
			
			// Check if no enemies are shaking the camera.
			if ( numOfEnemiesShakingCam == 0 && !isBattleRoom ) {
				// Enable the camera to stop shaking.
				stopShakingCam = true;
			}
			
			// When this flag is enabled, restore camera to its original position and reset variables.
			if ( stopShakingCam ) {
				// Stopping returns y and z to their baselines, and in battle rooms x as well.
				// Outside battle rooms this happens as soon as no enemy is counted. In battle
				// rooms the count is ignored, so stopShakingCam has to be set directly.
				shakeCam = false;
				camPositionRecorded = false;
				shakeIndex = 0;
				shakeTimer = 0.0f;
				cam.position = new Vector3(cam.position.x, defaultCamYPos, cam.position.z);
				cam.position = new Vector3(cam.position.x, cam.position.y, defaultCamZPos);
				
				if ( isBattleRoom )
					cam.position = new Vector3(defaultCamXPos, cam.position.y, cam.position.z);
				
				// The hero check guards heroControls, which is assigned only when hero_lucas was
				// found in Start.
				if ( hero )
					heroControls.freezeMovement = false;
				
				stopShakingCam = false;
			}
		}
	}
	
	public virtual void Main (){
	
	}
}
