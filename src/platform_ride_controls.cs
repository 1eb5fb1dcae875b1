/*
 * Drives a rideable platform that stays still until the hero first lands on it, then carries him
 * right or up, flipping between those two directions each time he lands again soon after leaving.
 * The trigger callbacks only set flags (startMoving, switchDirections, heroOnPlatform), and Update
 * acts on them on a later frame. Update eases the speed down and back up around each switch, moves
 * the platform and the hero together, and after timeToLive seconds of travel pulses the sprite's
 * alpha before deactivating the object. Start must run first because it fills in the timing
 * constants and finds the game manager, hero and switch sound.
 */
using UnityEngine;

[System.Serializable]
public class platform_ride_controls : MonoBehaviour {
	
	[HideInInspector] public Animator anim;
	[HideInInspector] public bool animate = false;
	
	// standard glow stuff
	[HideInInspector] public SpriteRenderer spriteRenderer;
	[HideInInspector] public Color defaultColor;
	[HideInInspector] public float opacityChangeRate;
	[HideInInspector] public bool increaseOpacity;
	[HideInInspector] public bool decreaseOpacity;
	[HideInInspector] public float minOpacity;
	[HideInInspector] public float maxOpacity;
	[HideInInspector] public float currentOpacity;
	[HideInInspector] public bool okayToMove;
	public float platformSpeed;
	/// <summary>
	/// Copied from platformSpeed before the zero fallback in Start, so an inspector speed of 0
	/// leaves this at 0 and the post-switch recovery in Update never raises the speed.
	/// </summary>
	[HideInInspector] public float defaultPlatformSpeed;
	[HideInInspector] public float speedChangeRate;
	[HideInInspector] public float cachedDeltaTime;
	[HideInInspector] public Transform platform;
	[HideInInspector] public float currentXPos;
	[HideInInspector] public float currentYPos;
	[HideInInspector] public bool heroOnPlatform;
	[HideInInspector] public Collider2D other;
	[HideInInspector] public GameSetup gameSetupControls;
	[HideInInspector] public bool GM_HeroDied;
	[HideInInspector] public GameObject hero;
	[HideInInspector] public hero_lucas_scr heroControls;
	[HideInInspector] public Transform heroTransform;
	[HideInInspector] public Vector3 rayTravelingRightOrigin;
	public float wallDetectXOriginOffset;
	[HideInInspector] public float wallDetectYOriginOffset;
	[HideInInspector] public float rayTravelingRightDistance;
	[HideInInspector] public Vector3 rightSideCheck;
	[HideInInspector] public RaycastHit2D rayTravelingRightHit;
	[HideInInspector] public Collider2D collHit;
	[HideInInspector] public bool wallDetectedRight;
	[HideInInspector] public Vector3 right; 
	[HideInInspector] public Vector3 up; 
	
	// platform ride stuff
	[HideInInspector] public bool temporarilyPaused;
	[HideInInspector] public float timeSincePaused;
	[HideInInspector] public float timeToUnpause;
	[HideInInspector] public bool startMoving;
	[HideInInspector] public bool platformStarted;
	[HideInInspector] public float timeSinceStarted;
	[HideInInspector] public bool moveUp;
	[HideInInspector] public bool moveRight;
	public float timeToLive;
	[HideInInspector] public bool isDying;
	[HideInInspector] public float timeSinceDying;
	[HideInInspector] public float timeToDie;
	[HideInInspector] public bool switchDirections;
	[HideInInspector] public bool isSwitchingDirections;
	[HideInInspector] public float timeSinceSwitching;
	[HideInInspector] public float timeToSwitch;
	[HideInInspector] public float fifth;
	[HideInInspector] public float tenth;
	[HideInInspector] public float half;
	public KeyCode leftKey;
	public KeyCode rightKey;
	[HideInInspector] public float intervalTimer;
	[HideInInspector] public float interval;
	[HideInInspector] public bool heroCrouchingOnPlatform;
	[HideInInspector] public float timeSinceHeroUndetected;
	[HideInInspector] public float exitTime;
	[HideInInspector] public bool heroExited;
	public bool pauseMovement;
	
	// AUDIO
	[HideInInspector] public AudioSource directionSwitch;

	public void Start () {
		anim = GetComponent(typeof(Animator)) as Animator;
		animate = true;
		
		// standard glow items
		spriteRenderer = renderer as SpriteRenderer;
		defaultColor = spriteRenderer.color;
		opacityChangeRate = 5f;
		increaseOpacity = true;
		minOpacity = 0.1f;
		maxOpacity = 0.7f;
		currentOpacity = spriteRenderer.color.a;
		okayToMove = true;
		
		// platform items
		defaultPlatformSpeed = platformSpeed;
		speedChangeRate = 2.5f;
		if (platformSpeed == 0) {
			platformSpeed = 2f;	
		}
		cachedDeltaTime = 0.02f;
		platform = GetComponent(typeof(Transform)) as Transform;
		currentXPos = platform.position.x;
		currentYPos = platform.position.y;
		right = new Vector3(1f, 0f, 0f); 
		up = new Vector3(0f, 1f, 0f);
		
		// platform ride items
		timeSincePaused = 0;
		timeToUnpause = 0.1f;
		timeSinceStarted = 0;
		timeSinceDying = 0;
		timeToDie = 2.7f;
		timeSinceSwitching = 0;
		fifth = 0.05f;
		tenth = 0.1f;
		half = 0.5f;
		// The slow-down after a switch lasts the 0.1 s pause plus half a second, 0.6 s in total.
		timeToSwitch = timeToUnpause + half;
		intervalTimer = 0;
		interval = 0.2f;
		
		gameSetupControls = GameObject.Find("_GM").GetComponent(typeof(GameSetup)) as GameSetup;
		
		// get the hero

		if (GameObject.Find("hero_lucas")) {
			hero = GameObject.Find("hero_lucas");
			heroControls = hero.GetComponent(typeof(hero_lucas_scr)) as hero_lucas_scr;
			heroTransform = hero.transform;
		}

		wallDetectYOriginOffset = 0.2f;
		rayTravelingRightDistance = 0.1f;
		rightSideCheck = new Vector3(1f, 0f, 0f);
		timeSinceHeroUndetected = 0;
		// Seconds the hero must stay off the platform before a new landing stops counting as a
		// direction switch.
		exitTime = 3f;
		
		// AUDIO
		directionSwitch = GameObject.Find("direction_switch").GetComponent(typeof(AudioSource)) as AudioSource;
		
		if (timeToLive == 0) {
			timeToLive = 5f;
		}
	}
	
	public void Update () {
		
		cachedDeltaTime = Time.deltaTime;
		
		// check the hero crouch status
		if (intervalTimer > interval) {
			// Sampled only once intervalTimer passes 0.2 s, so the crouch state used when carrying
			// the hero can lag his real pose by about that long.
			if (heroOnPlatform && heroControls.isCrouching) {
				heroCrouchingOnPlatform = true;
			}
			else {
				heroCrouchingOnPlatform = false;
			}
			intervalTimer = 0;
		}
		else {
			intervalTimer += cachedDeltaTime;
		}
		
		GM_HeroDied = gameSetupControls.GM_HeroDied;
		
		// Once the hero is reported dead while riding, movement stops, and nothing here sets
		// okayToMove back to true.
		if (okayToMove && GM_HeroDied && heroOnPlatform) {
			okayToMove = false;
		}
		
		// start platform fade when platform close to disappearing
		if (isDying) {
			timeSinceDying += cachedDeltaTime;
			if (timeSinceDying > timeToDie) {
				// Reached 2.7 s after dying began, which is timeToLive plus 2.7 s after the first
				// landing.
				gameObject.SetActive(false);
			}
			else {
				currentOpacity = spriteRenderer.color.a;
				// Alpha bounces between 0.1 and 0.7 at 5 per second, so each rise or fall takes
				// about 0.12 s. The bound is checked before stepping, so alpha can overshoot it by
				// one frame's step.
				if (increaseOpacity) {
					if (currentOpacity < maxOpacity) {
						spriteRenderer.color = new Color(spriteRenderer.color.r, 
														 spriteRenderer.color.g, 
														 spriteRenderer.color.b, 
														 spriteRenderer.color.a + (opacityChangeRate * cachedDeltaTime));
					}
					else {
						increaseOpacity = false;
						decreaseOpacity = true;
					}
				}
				else if (decreaseOpacity) {
					if (currentOpacity > minOpacity) {
						spriteRenderer.color = new Color(spriteRenderer.color.r, 
														 spriteRenderer.color.g, 
														 spriteRenderer.color.b, 
														 spriteRenderer.color.a - (opacityChangeRate * cachedDeltaTime));
					}
					else {
						decreaseOpacity = false;
						increaseOpacity = true;
					}
				}
			}
		}
		// end platform fade
		
		// start platform ride
		if (platformStarted) {
			// track time while platform is moving
			timeSinceStarted += cachedDeltaTime;
			// if platform has reached time alloted then start the fade out
			if (!isDying && timeSinceStarted > timeToLive) {
				// Only counts once platformStarted is set by the first landing, so an unridden
				// platform never dies.
				isDying = true;
			}
			// if hero isn't on platform then count up to the exit time
			// ... start countdown when hero pops off platform
			if (!heroOnPlatform) {
				timeSinceHeroUndetected += cachedDeltaTime;
				// After 3 s off the platform the next landing only resets this flag and does not
				// switch directions.
				if (!heroExited && timeSinceHeroUndetected > exitTime) {
					heroExited = true;
				}
			}
		}
		
		currentXPos = platform.position.x;
		currentYPos = platform.position.y;
		
		// before we move we need to do collision detection
		collHit = null;
		// check right side
		if (moveRight && okayToMove) {
			rayTravelingRightOrigin = platform.position;
			rayTravelingRightOrigin.x += wallDetectXOriginOffset;
			// The ray starts wallDetectXOriginOffset to the right and 0.2 below the platform's
			// position and reaches 0.1 units further right.
			rayTravelingRightOrigin.y -= wallDetectYOriginOffset;
			rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, rightSideCheck, rayTravelingRightDistance);
			if (rayTravelingRightHit.collider) {
				collHit = rayTravelingRightHit.collider;
			}
		
			if (collHit) {
				// Projectiles and triggers are always ignored, and the hero counts as a wall only
				// after he has died. A hit on an ignored tag leaves wallDetectedRight as it was on
				// the previous frame.
				if (GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) {
					wallDetectedRight = true;
				}
				else if (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) {
					wallDetectedRight = true;
				}
			}
			else {
				wallDetectedRight = false;
			}
		}
		
		// start platform movement
		if (!platformStarted && startMoving) {
			// The first direction is always right, and it takes effect one frame after the
			// landing.
			moveRight = true;
			platformStarted = true;
			startMoving = false;
		}
		
		// start platform speed movement from default
		if (isSwitchingDirections) {
			timeSinceSwitching += cachedDeltaTime;
			// Drops by 2.5 per second but only while above 2.5. For example, a speed of 4 falls by
			// 1.5 over the 0.6 s switch to reach 2.5, then climbs back to 4 over the next 0.6 s.
			if (platformSpeed > speedChangeRate) {
				platformSpeed = platformSpeed - (speedChangeRate * cachedDeltaTime);
			}
			if (timeSinceSwitching > timeToSwitch) {
				timeSinceSwitching = 0;
				isSwitchingDirections = false;
			}
		}
		else if (platformSpeed < defaultPlatformSpeed) {
			platformSpeed = platformSpeed + (speedChangeRate * cachedDeltaTime);
		}	
		
		// During the first 0.1 s of a switch neither the platform nor the hero moves.
		if (temporarilyPaused) {
			timeSincePaused += cachedDeltaTime;
			if (timeSincePaused > timeToUnpause) {
				timeSincePaused = 0;
				temporarilyPaused = false;
			}
		}
		
		if (!temporarilyPaused) {
			if (okayToMove) {
			if (moveUp) {
				// Moving up carries the hero at the full platform speed, whatever keys are held.
				platform.Translate(up * platformSpeed * cachedDeltaTime);
				if (heroOnPlatform && heroTransform) {
					heroTransform.Translate(up * platformSpeed * cachedDeltaTime);
				}	
			}
			else if (moveRight) {
				platform.Translate(right * platformSpeed * cachedDeltaTime);
				if (heroOnPlatform && heroTransform) {
					if (!heroCrouchingOnPlatform && Input.GetKey(rightKey)) {
						// The hero is already walking right on his own, so he gets only half the
						// platform speed on top. At speed 2 that adds 1 unit per second.
						heroTransform.Translate(right * platformSpeed * half * cachedDeltaTime);
					}
					else if (heroCrouchingOnPlatform || !Input.GetKey(rightKey) && !Input.GetKey(leftKey)) {
						heroTransform.Translate(right * platformSpeed * cachedDeltaTime);
					}
				}
			}
			}
			
			// only switch directions if allowed to with the switchDirections operator and collision detection
			if (!isSwitchingDirections && switchDirections) {
				// Flips between up and right. The switch is handled inside the unpaused branch, so
				// it waits until any earlier pause has ended.
				if (moveUp) {
					if (animate) {
						anim.SetBool("moveRight", true);
						anim.SetBool("moveUp", false);
					};
					moveRight = true;
					moveUp = false;
				}
				else {
					if (animate) { 
						anim.SetBool("moveUp", true);
						anim.SetBool("moveRight", false);
					};
					moveUp = true;
					moveRight = false;
				}
				// The pause starts the next frame's 0.1 s standstill, and isSwitchingDirections
				// starts the 0.6 s slow-down and blocks any further switch until it ends.
				temporarilyPaused = true;
				isSwitchingDirections = true;
				switchDirections = false;
			}
		}
		// end platform ride
	}
	
	public void OnTriggerEnter2D (Collider2D other) {
		// if hero lands on the platform and it hasn't started then start it
		// ... otherwise switch directions
		if (!heroOnPlatform && other.gameObject.CompareTag("hero")) {
			// The first landing only requests the start; later landings are candidates for a
			// direction switch.
			if (!platformStarted && !startMoving) {
				startMoving = true;
			}
			// if hero has not left the platform for awhile
			// ... and platform is not already switching directions
			else if (!heroExited && !isSwitchingDirections 
				   && !switchDirections) {
				// AUDIO
				directionSwitch.Play();
				// The sound plays at once, but the flip waits for Update.
				switchDirections = true;
			}
			// Resetting the counter and heroExited means a quick hop off and back on within 3 s
			// can trigger another switch.
			timeSinceHeroUndetected = 0;
			heroExited = false;
			heroOnPlatform = true;
		}
	}
	
	public void OnTriggerExit2D (Collider2D other) {
		// Only clears the flag; Update then starts counting the time off the platform.
		if (heroOnPlatform && other.gameObject.CompareTag("hero")) {
			heroOnPlatform = false;
		}
	}
	
}
