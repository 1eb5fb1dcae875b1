using UnityEngine;

[System.Serializable]
public class floating_skull_controls : MonoBehaviour {
	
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
	[HideInInspector] public float defaultPlatformSpeed;
	[HideInInspector] public float speedChangeRate;
	[HideInInspector] public float sinkingSpeed;
	[HideInInspector] public float sinkingChangeRate;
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
	[HideInInspector] public Vector3 wallDetectionRayOrigin;
	public float wallDetectXOriginOffset;
	[HideInInspector] public float wallDetectYOriginOffset;
	[HideInInspector] public float wallDetectionRayDistance;
	[HideInInspector] public Vector3 sideCheck;
	[HideInInspector] public RaycastHit2D wallDetectionRayHit;
	[HideInInspector] public Collider2D collHit;
	[HideInInspector] public bool wallDetectedRight;
	[HideInInspector] public bool wallDetectedLeft;
	[HideInInspector] public Vector3 right; 
	[HideInInspector] public Vector3 left; 
	[HideInInspector] public Vector3 down; 
	
	// platform ride stuff
	[HideInInspector] public bool startMoving;
	[HideInInspector] public bool platformStarted;
	[HideInInspector] public float timeSinceStarted;
	public bool moveRight;
	public bool moveLeft;
	public float timeToLive;
	[HideInInspector] public bool isSinking;
	[HideInInspector] public float timeSinceSinking;
	[HideInInspector] public float timeToSink;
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
	[HideInInspector] public bool isAbleToSink;
	
	// pause and ready to play items
	[HideInInspector] public bool pausePlatform;
	[HideInInspector] public bool heroReadyToPlay;

	public void Start () {
		anim = GetComponent(typeof(Animator)) as Animator;
		// The animator stays off until the hero reports readyToPlay, so the platform does not
		// animate before play begins.
		anim.enabled = false;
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
		sinkingSpeed = 1.5f;
		sinkingChangeRate = 2.5f;
		// Placeholder delta used only before the first ready frame overwrites it with
		// Time.deltaTime.
		cachedDeltaTime = 0.02f;
		platform = GetComponent(typeof(Transform)) as Transform;
		currentXPos = platform.position.x;
		currentYPos = platform.position.y;
		right = new Vector3(1f, 0f, 0f); 
		left = new Vector3(-1f, 0f, 0f); 
		down = new Vector3(0f, -0.1f, 0f);
		
		// platform ride items
		platformStarted = true;
		timeSinceStarted = 0;
		// With neither direction set in the inspector the platform moves right; if both are set,
		// only the right branch ever runs.
		if (!moveRight && !moveLeft) {
			moveRight = true;
		}
		timeSinceSinking = 0;
		timeToSink = 2.6f;
		fifth = 0.05f;
		tenth = 0.1f;
		half = 0.5f;
		intervalTimer = 0;
		interval = 0.2f;
		
		// grab the gamesetup info
		gameSetupControls = GameObject.Find("_GM").GetComponent(typeof(GameSetup)) as GameSetup;
		
		// get the hero
		if (GameObject.Find("hero_lucas")) {
			hero = GameObject.Find("hero_lucas");
			heroControls = hero.GetComponent(typeof(hero_lucas_scr)) as hero_lucas_scr;
			heroTransform = hero.GetComponent(typeof(Transform)) as Transform;
		}
		
		// ray detection origins
		wallDetectYOriginOffset = 0.2f;
		wallDetectionRayDistance = 0.1f;
		sideCheck = new Vector3(1f, 0f, 0f);
		
		timeSinceHeroUndetected = 0;
		exitTime = 3f;
		
		// A zero timeToLive means unset and becomes 5 seconds.
		if (timeToLive == 0) {
			timeToLive = 5f;
		}
		
		// continue while pause platform is false and hero is ready to play
		pausePlatform = false;
	}
	
	public void Update () {
	
		// heroControls is only assigned when "hero_lucas" exists at Start, so this line requires
		// the hero to be present.
		if (!heroReadyToPlay && heroControls.readyToPlay) {
			anim.enabled = true;
			heroReadyToPlay = true;
		}
		
		if (heroReadyToPlay) {
			
			cachedDeltaTime = Time.deltaTime;
			
			if (!pausePlatform) {
				
				GM_HeroDied = gameSetupControls.GM_HeroDied;
				
				// Hero state is refreshed about every 0.2 seconds, so death and crouching can be
				// seen up to one interval late.
				if (intervalTimer > interval) {
					
				// an interval is used to only check this intermittently for
				// ... just being conservative with the cpu resource used
				// if on moving platform and hero dies then set him to false
				if (heroOnPlatform && GM_HeroDied) {
					heroOnPlatform = false;
				}
				
				// if on moving platform and hero is crouching then set 
				// ... heroCrouchingOnPlatform to true; used later to determine how 
				// ... hero should move when direction key is pressed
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
				
				// start platform ride where this is the moving solid
				// ... ie, like an elevator
				// if isSinking and it's been too long then get rid of platform
				// ... insides of both these function result in temporary blocks
				if (isSinking) {
					// Sinking accelerates: speed grows by 2.5 per second from 1.5, and down is 0.1
					// units long, so after 2 s the step is about 0.65 units per second; at 2.6 s
					// the object is disabled.
					timeSinceSinking += cachedDeltaTime;
					if (timeSinceSinking > timeToSink) {
						gameObject.SetActive(false);
					}
					else {
						sinkingSpeed += sinkingChangeRate * cachedDeltaTime;
						platform.Translate(down * sinkingSpeed * cachedDeltaTime);
					}
				}
				// if platform has started moving
				if (platformStarted) {
					// track time while platform is moving
					timeSinceStarted += cachedDeltaTime;
					// if platform hasn't been set to sink but is allowed to sink and has reached time alloted then start sinking
					if (!isSinking && isAbleToSink && timeSinceStarted > timeToLive) {
						isSinking = true;
					}
					// if hero isn't on platform then count up to the exit time
					// ... start countdown when hero pops off platform
					if (!heroOnPlatform) {
						timeSinceHeroUndetected += cachedDeltaTime;
						if (!heroExited && timeSinceHeroUndetected > exitTime) {
							heroExited = true;
						}
					}
				}
				// end platform ride where this is the moving solid
				
				// calculate X and Y current position
				// ... utilize current X position for collision detection
				currentXPos = platform.position.x;
				currentYPos = platform.position.y;
				
				// before we move we need to do collision detection
				collHit = null;
				// check right side
				if (moveRight && okayToMove) {
					wallDetectionRayOrigin = platform.position;
					wallDetectionRayOrigin.x += wallDetectXOriginOffset;
					wallDetectionRayOrigin.y += wallDetectYOriginOffset;
					wallDetectionRayHit = Physics2D.Raycast(wallDetectionRayOrigin, sideCheck, wallDetectionRayDistance);
					// The ray is only 0.1 units long, starting wallDetectXOriginOffset to the side
					// and 0.2 above the pivot, so the offset must reach the platform edge or the
					// ray can hit the platform's own collider.
					if (wallDetectionRayHit.collider) {
						collHit = wallDetectionRayHit.collider;
					}
				
					if (collHit) {
						// After the hero dies the hero collider counts as a wall too, so the
						// platform stops against his body; projectiles and triggers never count.
						if (GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) {
							wallDetectedRight = true;
						}
						else if (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) {
							wallDetectedRight = true;
						}
					}
					else {
						// A hit that matches no wall rule leaves the previous flag as it was, so a
						// wall once detected stays set while the ray keeps hitting something.
						wallDetectedRight = false;
					}
				}
				// check left side
				else if (moveLeft && okayToMove) {
					wallDetectionRayOrigin = platform.position;
					wallDetectionRayOrigin.x -= wallDetectXOriginOffset;
					wallDetectionRayOrigin.y += wallDetectYOriginOffset;
					wallDetectionRayHit = Physics2D.Raycast(wallDetectionRayOrigin, sideCheck*-1, wallDetectionRayDistance);
					if (wallDetectionRayHit.collider) {
						collHit = wallDetectionRayHit.collider;
					}
				
					if (collHit) {
						if (GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) {
							wallDetectedLeft = true;
						}
						else if (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) {
							wallDetectedLeft = true;
						}
					}
					else {
						wallDetectedLeft = false;
					}
				}
				
				// once a wall is hit in the moving direction the platform is allowed to sink
				if (!isAbleToSink) {
					if (moveRight && wallDetectedRight || moveLeft && wallDetectedLeft) {
						isAbleToSink = true;
					}
				}
				
				// stop movement if a collision is detected
				if (isSinking) {
					// Movement is only switched off for good while sinking; before that a wall
					// just blocks the translate below each frame.
					if (moveRight && wallDetectedRight || moveLeft && wallDetectedLeft) {
						okayToMove = false;
					}
				}
				
				// start movement if no collisions were detected
				if (okayToMove) {
					
					if (moveRight && !wallDetectedRight) {
						
						// update moving platform's position first so hero can be updated to stay on platform
						platform.Translate(right * platformSpeed * cachedDeltaTime);
						// if hero is on platform then update hero's position based upon platform speed
						if (heroOnPlatform && heroTransform) {
							// if hero is on the platform but is NOT crouching and is moving in the same direction, then
							// ... only half of platform speed is added to hero speed
							if (!heroCrouchingOnPlatform && Input.GetKey(rightKey)) {
								// Hero walking with the platform gets only half the platform speed
								// added, e.g. speed 2 adds 1 unit per second on top of his own
								// walk.
								heroTransform.Translate(right * platformSpeed * half * cachedDeltaTime);
							}
							// if hero is crouching but is moving on platform then hero speed equals platform speed
							// ... OR if hero is not crouching but is not moving in the other direction then hero speed equals platform speed
							else if (heroCrouchingOnPlatform || (!heroCrouchingOnPlatform && !Input.GetKey(leftKey))) {
								heroTransform.Translate(right * platformSpeed * cachedDeltaTime);
							}
						}	
					}
					else if (moveLeft && !wallDetectedLeft) {
						
						// update moving platform's position first so hero can be update to stay on platform								
						platform.Translate(left * platformSpeed * cachedDeltaTime);
						if (heroOnPlatform && heroTransform) {
							if (!heroCrouchingOnPlatform && Input.GetKey(leftKey)) {
								heroTransform.Translate(left * platformSpeed * half * cachedDeltaTime);
							}
							else if (heroCrouchingOnPlatform || (!heroCrouchingOnPlatform && !Input.GetKey(rightKey))) {
								heroTransform.Translate(left * platformSpeed * cachedDeltaTime);
							}
						}
					}
				}
			}
		}
	}
	
	public void OnTriggerEnter2D (Collider2D other) {
		// Landing only counts once play has started; each landing resets the exit countdown.
		if (heroReadyToPlay && !heroOnPlatform && other.gameObject.CompareTag("hero")) {
			if (!isAbleToSink) {
				isAbleToSink = true;
			}
			timeSinceHeroUndetected = 0;
			heroExited = false;
			heroOnPlatform = true;
		}
	}
	
	public void OnTriggerExit2D (Collider2D other) {
		if (heroReadyToPlay && heroOnPlatform && other.gameObject.CompareTag("hero")) {
			heroOnPlatform = false;
		}
	}
	
}
