using UnityEngine;
using System;

[Serializable]
public class hero_lucas_scr : MonoBehaviour
{
	
	[HideInInspector]
	public float cachedDeltaTime;
	
	public bool specialCamFxRealm;	
	[HideInInspector]
	public cam_w_foreground_fx_controls camControls;
	
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	
	[HideInInspector]
	public bool fadeOutHero;

	[HideInInspector]
	public bool fadeInHero;

	[HideInInspector]
	public float currentOpacity;

	[HideInInspector]
	public float fadeRate;

	[HideInInspector]
	public bool fadeReferencesAttained;

	[HideInInspector]
	public SpriteRenderer itemSpriteRenderer;

	[HideInInspector]
	public Animator anim;
	
	[HideInInspector]
	public GameSetup gameSetup;

	[HideInInspector]
	public GameObject lockDoorExit;

	[HideInInspector]
	public GameObject portalPipe;

	[HideInInspector]
	public GameObject prismPortal;

	[HideInInspector]
	public GameObject prismRainbow;

	[HideInInspector]
	public int startingHealth;

	[HideInInspector]
	public int health;

	[HideInInspector]
	public bool heroHurt;

	[HideInInspector]
	public bool heroDied;

	[HideInInspector]
	public float timeSinceDeath;

	[HideInInspector]
	public float timeToFall;

	[HideInInspector]
	public PolygonCollider2D coll;

	[HideInInspector]
	public CircleCollider2D crouchColl;

	[HideInInspector]
	public BoxCollider2D ceilingDetectionColl;
	
	[HideInInspector]
	public bool disableColliders;
	
	[HideInInspector]
	public Rigidbody2D rbody;

	[HideInInspector]
	public bool rbodyEnabled;
	
	[HideInInspector]
	public Transform heroTransform;
	
	[HideInInspector]
	public float defaultGravityScale;
	
	[HideInInspector]
	public bool controlsEnabled;

	[HideInInspector]
	public bool freezeMovement;

	public KeyCode zipKey;

	public KeyCode moveRight;

	public KeyCode moveLeft;

	public KeyCode jump;

	public KeyCode fire;

	public KeyCode pause;

	public KeyCode crouch;

	public KeyCode openEnter;

	public KeyCode pickUp;

	[HideInInspector]
	public bool paused;
	
	[HideInInspector]
	public bool unpause;
	
	[HideInInspector]
	public float timeOfPause;
	
	[HideInInspector]
	public float timeOfUnpause;
	
	[HideInInspector]
	public bool garbageCollected;

	[HideInInspector]
	public bool zipKeyPressed;

	[HideInInspector]
	public bool moveRightPressed;
	
	[HideInInspector]
	public bool moveLeftPressed;
	
	[HideInInspector]
	public bool jumpPressed;

	[HideInInspector]
	public bool firePressed;

	[HideInInspector]
	public bool crouchPressed;
	
	[HideInInspector]
	public bool openEnterPressed;

	[HideInInspector]
	public bool pickUpPressed;
	
	[HideInInspector]
	public bool fireKeyReleased;

	[HideInInspector]
	public float crouchKeyTimer;

	[HideInInspector]
	public int crouchState;

	[HideInInspector]
	public float openEnterKeyTimer;

	[HideInInspector]
	public int openEnterIndex;
	
	[HideInInspector]
	public bool calculateJumpBoost;

	[HideInInspector]
	public int jumpCount;

	[HideInInspector]
	public float walkingSpeed;
	
	[HideInInspector]
	public float runningStartSpeed;

	[HideInInspector]
	public float currentSpeed;
	
	[HideInInspector]
	public float speedDecreaseMultiplier1;

	[HideInInspector]
	public float speedDecreaseMultiplier2;
	
	[HideInInspector]
	public float speedDecreaseMultiplier3;
	
	[HideInInspector]
	public Vector3 walkPush;
	
	[HideInInspector]
	public Vector3 runPush;
	
	[HideInInspector]
	public Vector3 unstick;
	
	[HideInInspector]
	public bool ableToDie;
	
	[HideInInspector]
	public bool isJumping;

	[HideInInspector]
	public float minimumJumpSpeed;
	
	[HideInInspector]
	public bool facingRight;
	
	[HideInInspector]
	public bool facingLeft;
	
	[HideInInspector]
	public Vector3 right;
	
	[HideInInspector]
	public Vector3 left;
	
	[HideInInspector]
	public Vector3 rayTravelingLeftOrigin;
	
	[HideInInspector]
	public float rayTravelingLeftDistance;
	
	[HideInInspector]
	public RaycastHit2D rayTravelingLeftHit;
	
	[HideInInspector]
	public Vector3 rayTravelingRightOrigin;
	
	[HideInInspector]
	public float rayTravelingRightDistance;
	
	[HideInInspector]
	public RaycastHit2D rayTravelingRightHit;
	
	[HideInInspector]
	public float rayXOriginOffset;
	
	[HideInInspector]
	public float rayYOriginOffset;
	
	[HideInInspector]
	public Collider2D collHit;
	
	[HideInInspector]
	public bool obstructedWhileRunning;
	
	[HideInInspector]
	public float timeSinceObstructed;
	
	[HideInInspector]
	public float maxObstructionTime;
	
	[HideInInspector]
	public Vector3 projectileOrigin_Right;
	
	[HideInInspector]
	public Vector3 projectileOrigin_Left;
	
	[HideInInspector]
	public GameObject projectileClone;
	
	[HideInInspector]
	public int projectileStatus;
	
	[HideInInspector]
	public float projectileReloadTime;
	
	[HideInInspector]
	public float projectileTimer;
	
	[HideInInspector]
	public int directionUponFiring;
	
	[HideInInspector]
	public Vector3 flip;

	[HideInInspector]
	public Vector3 defaultOrientation;
	
	[HideInInspector]
	public bool firedRight;
	
	[HideInInspector]
	public bool firedLeft;

	[HideInInspector]
	public bool playingFiringAnimation;
	
	[HideInInspector]
	public float defaultZPos;
	
	[HideInInspector]
	public float lastYPos;
	
	[HideInInspector]
	public float currentYPos;
	
	[HideInInspector]
	public bool isFalling;
	
	[HideInInspector]
	public bool justLanded;
	
	[HideInInspector]
	public bool unpauseBtnPressed; // used with touch screen joystick
	
	[HideInInspector]
	public float interval;
	
	[HideInInspector]
	public float intervalTimer;
	
	[HideInInspector]
	public bool performIntervalUpdates;
	
	[HideInInspector]
	public GameObject pauseMenu;
	
	[HideInInspector]
	public bool isStandingRight;
	
	[HideInInspector]
	public bool isStandingLeft;
	
	[HideInInspector]
	public bool isWalkingRight;
	
	[HideInInspector]
	public bool isWalkingLeft;
	
	[HideInInspector]
	public bool isRunningRight;

	[HideInInspector]
	public bool isRunningLeft;
	
	[HideInInspector]
	public bool isJumpingRight;
	
	[HideInInspector]
	public bool isJumpingLeft;
	
	[HideInInspector]
	public bool isFiringRight;
	
	[HideInInspector]
	public bool isFiringLeft;
	
	[HideInInspector]
	public bool isCrouchingRight;
	
	[HideInInspector]
	public bool isCrouchingLeft;
	
	[HideInInspector]
	public bool isCrouching;

	[HideInInspector]
	public bool isPickupUpItemRight;
	
	[HideInInspector]
	public bool isPickupUpItemLeft;

	[HideInInspector]
	public bool isCrying;

	[HideInInspector]
	public bool isFallingEarly;
	
	[HideInInspector]
	public bool elgibleToStomp;
	
	
	[HideInInspector]
	public Vector3 crouchMove;
	
	[HideInInspector]
	public Vector3 upwardRayOrigin;
	
	[HideInInspector]
	public RaycastHit2D upwardRayHit;
	
	[HideInInspector]
	public float uncrouchSpaceDetectionRayDistance;
	
	[HideInInspector]
	public bool hasRoomToUncrouch;
	
	[HideInInspector]
	public bool uncrouching;
	
	[HideInInspector]
	public int x;
	
	[HideInInspector]
	public int x2;
	
	[HideInInspector]
	public int x3;

	[HideInInspector]
	public int itemPickUpIndex;
	
	[HideInInspector]
	public int crouchIndex;
	
	[HideInInspector]
	public int firingIndex;
	
	[HideInInspector]
	public bool grounded;
	
	[HideInInspector]
	public Vector3 shortRayOrigin1;
	
	[HideInInspector]
	public Vector3 shortRayOrigin2;
	
	[HideInInspector]
	public float shortRayDistance;
	
	[HideInInspector]
	public RaycastHit2D shortRayHit1;
	
	[HideInInspector]
	public RaycastHit2D shortRayHit2;
	
	[HideInInspector]
	public Vector2 rightGroundCheck;
	
	[HideInInspector]
	public Vector2 leftGroundCheck;
	
	[HideInInspector]
	public Collider2D shortRay1Coll;
	
	[HideInInspector]
	public Collider2D shortRay2Coll;
	
	[HideInInspector]
	public float maxSpeed;
	
	[HideInInspector]
	public float firstTierSpeed;
	
	[HideInInspector]
	public float secondTierSpeed;
	
	[HideInInspector]
	public float thirdTierSpeed;
	
	[HideInInspector]
	public float fourthTierSpeed;
	
	[HideInInspector]
	public float fifthTierSpeed;
	
	[HideInInspector]
	public float sixthTierSpeed;
	
	[HideInInspector]
	public float rateOfSpeedChange;

	[HideInInspector]
	public float verticalJumpForce;

	[HideInInspector]
	public float horizontalJumpForce;

	[HideInInspector]
	public float minVertJumpForce;
	
	[HideInInspector]
	public float defaultVerticalJumpForce;
	
	[HideInInspector]
	public float defaultHorizontalJumpForce;
	
	[HideInInspector]
	public float jumpForceEarlyThreshhold;//This is for reducing the force of the horizontal jump
	
	[HideInInspector]
	public float minHorizontalJumpForce;//This value is for the max reduction to the horizontal jump force
	
	[HideInInspector]
	public float verticalJumpDeceleration;
	
	[HideInInspector]
	public float horizontalJumpDeceleration;
	
	[HideInInspector]
	public Vector3 forwardRayOrigin;
	
	[HideInInspector]
	public RaycastHit2D forwardRayHit;
	
	[HideInInspector]
	public Vector3 downwardRayOrigin;
	
	[HideInInspector]
	public RaycastHit2D downwardRayHit;
	
	[HideInInspector]
	public float itemDetectionRayDistance;
	
	[HideInInspector]
	public Vector2 forward;
	
	[HideInInspector]
	public Vector2 down;
	
	[HideInInspector]
	public Vector2 forwardShort;
	
	[HideInInspector]
	public float smallIncrement;
	
	[HideInInspector]
	public float tenth;
	
	[HideInInspector]
	public float half;
	
	[HideInInspector]
	public float one;
	
	[HideInInspector]
	public float two;
	
	[HideInInspector]
	public bool nextToItem;
	
	[HideInInspector]
	public int itemKeyPressCount;
	
	[HideInInspector]
	public Transform foundItem;
	
	[HideInInspector]
	public bool carryingKey;
	
	[HideInInspector]
	public lock_door_controls lockDoorControls;

	[HideInInspector]
	public portal_pipe_controls portalPipeControls;

	[HideInInspector]
	public prism_portal_controls prismPortalControls;
	
	[HideInInspector]
	public bool itemRetrieved;
	
	[HideInInspector]
	public float timeSincePickUp;
	
	[HideInInspector]
	public float timeSincePutDown;
	
	[HideInInspector]
	public float retrievalInterval;
	
	[HideInInspector]
	public bool delayPickUp;
	
	[HideInInspector]
	public bool delayPutDown;

	[HideInInspector]
	public float retrievedItemMass;
	
	[HideInInspector]
	public float retrievedItemGravity;

	[HideInInspector]
	public Vector3 carryPosition;
	
	[HideInInspector]
	public bool releaseItem;
	
	[HideInInspector]
	public Vector3 releaseSpaceRayOrigin;
	
	[HideInInspector]
	public RaycastHit2D releaseSpaceForwardRayHit;
	
	[HideInInspector]
	public float releaseSpaceDetectionRayDistance;
	
	[HideInInspector]
	public bool hasRoomToRelease;
	
	[HideInInspector]
	public GameObject projectile_pool;
	
	[HideInInspector]
	public danger_sphere_pooling_controls projectilePoolingControls;
	
	[HideInInspector]
	public Vector3 projCheckRayOrigin;
	
	[HideInInspector]
	public RaycastHit2D projCheckRayHit;
	
	[HideInInspector]
	public float projCheckRayDistance;
	
	[HideInInspector]
	public Collider2D projCheckHitColl;
	
	[HideInInspector]
	public bool wallObstructingProj;
	
	[HideInInspector]
	public float firingTimer;
	
	[HideInInspector]
	public float loadTime;
	
	[HideInInspector]
	public float timeToFire;
	
	[HideInInspector]
	public bool animate;
	
	
	// for super boss defeated, will turn off sprite
	[HideInInspector]
	public bool hitBySkullBoss;

	public bool invincibilityMode;



	[HideInInspector]
	public Vector3 posOfHeroEnteringPipe;
	
	[HideInInspector]
	public float posOfFullEntrance;

	[HideInInspector]
	public bool heroEnteringPortalPipe; // used for the boss that has its item as a sphere/switch
	
	
	[HideInInspector]
	public bool gravityIncreased;
	
	[HideInInspector]
	public bool fallingFromScreen;
	
	public bool uponDeathFallBehindObjs;
	
	public bool fallFarFront;

	public bool fallFrontLate;

	// for upon game load
	[HideInInspector]
	public Color defaultColor;
	
	[HideInInspector]
	public Color characterColor1;
	
	[HideInInspector]
	public Color characterColor2;
	
	[HideInInspector]
	public Color characterColor3;
	
	[HideInInspector]
	public Color characterColor4;
	
	[HideInInspector]
	public Color characterColor5;
	
	public bool isAbleToBePossessed;
	
	[HideInInspector]
	public bool isPossessed;
	
	[HideInInspector]
	public bool heroEnteringBlackHole;
	
	[HideInInspector]
	public bool justEnteredBlackHole;
	
	[HideInInspector]
	public bool spinHeroAway;
	
	[HideInInspector]
	public float spinRate;
	
	[HideInInspector]
	public float timeSinceSpinningAway;
	
	[HideInInspector]
	public Color possessedColor1;
	
	[HideInInspector]
	public Color possessedColor2;
	
	[HideInInspector]
	public Color possessedColor3;
	
	[HideInInspector]
	public bool backFire;

	// hero color change from here
	[HideInInspector]
	public Color hitByBackFireColor;
	
	[HideInInspector]
	public Color currentColor;
	
	[HideInInspector]
	public bool flashColors;
	
	[HideInInspector]
	public bool stopFlashingColors;
	
	[HideInInspector]
	public bool cachedFlashColors;
	
	// hero color change to here
	
	[HideInInspector]
	public bool heroBlasted;
	
	[HideInInspector]
	public Color charcoal;
	
	public bool isOnSlipperySurface; // If the hero is currently on top of an ice platform
	
	[HideInInspector]
	public float currentVelocity;
	
	[HideInInspector]
	public float slideFactor;
	
	[HideInInspector]
	public float slideReduction;
	
	[HideInInspector]
	public float defaultSlideFactor;
	
	[HideInInspector]
	public bool resetSlideFactor;
	
	[HideInInspector]
	public bool slideFactorExhausted;
	
	[HideInInspector]
	public float slideMultiplier;
	
	[HideInInspector]
	public int numOfSlideReductions;
	
	[HideInInspector]
	public int reductionsIndex;
	
	private float[] slideReductions = new float[8];
	
	[HideInInspector]
	public int numOfSlideMultipliers;
	
	[HideInInspector]
	public int multipliersIndex;
	
	private float[] slideMultipliers = new float[8];


	[HideInInspector]
	public bool heroElgibleToClimb; // If the hero meets the predifed conditions but not yet climbing
	
	[HideInInspector]
	public bool heroClimbing; // If the hero is currently under his/her own control to climb if he/she is close to a ladder 
	
	[HideInInspector]
	public AudioSource climbSound;
	
	[HideInInspector]
	public bool climbSoundSet;
	
	[HideInInspector]
	public bool climbSoundPlaying;
	
	[HideInInspector]
	public float currentGravityScale;
	
	[HideInInspector]
	public float climbingGravityScale;
	
	
	[HideInInspector]
	public Vector3 climb;
	
	[HideInInspector]
	public Vector3 climbingManeuver;
	
	[HideInInspector]
	public float climbDownSpeed;
	
	[HideInInspector]
	public bool climbStarted;
	
	[HideInInspector]
	public bool climbPaused;
	
	[HideInInspector]
	public bool climbStopped;
	
	[HideInInspector]
	public bool jumpingFromClimb; // If the hero jumps after being on the ladder
	
	[HideInInspector]
	public bool landedFromClimbingJump;
	
	[HideInInspector]
	public bool heroExitedLadder;
	
	// Start: SUPER JUMP
	// Has there been a collision with a superJump object
	[HideInInspector]
	public bool isSuperJumping;
	
	[HideInInspector]
	public float superJumpSpeed;
	
	[HideInInspector]
	public bool superJumpStarted;
	// End SUPER JUMP
	
	
	[HideInInspector]
	public bool hero_WalkRight; // If the hero is supposed to go to walking right (this is used for the super jump override)

	[HideInInspector]
	public bool hero_WalkLeft;   // "" (this is used for the super jump override)

	[HideInInspector]
	public bool hero_RunRight;   // "" (this is used for the super jump override)

	[HideInInspector]
	public bool hero_RunLeft;   // "" (this is used for the super jump override)

	[HideInInspector]
	public bool hero_StandRight;   // "" (this is used for the super jump override)

	[HideInInspector]
	public bool hero_StandLeft;   // "" (this is used for the super jump override)

	
	[HideInInspector]
	public bool isFreeFalling; // if the player just walks off the edge then it will be considered in this state
	
	[HideInInspector]
	public bool isFallingInAction; // If the player is propelled into the air and is picked up by the falling code
	
	[HideInInspector]
	public float cachedYPos;
	
	[HideInInspector]
	public int numOfTimesStuck;
	
	[HideInInspector]
	public int stuckAllowance;
	
	[HideInInspector]
	public bool unstickHero;
	
	[HideInInspector]
	public float minimalMovement;
	
	
	[HideInInspector]
	public bool headBumpedPlatform;  // This variable keeps track of if the hero has bumped his head on a platform
	
	[HideInInspector]
	public float timeSinceHeadBumped; // This keeps track of a interval duration to reset headBumpedPlatform
	
	[HideInInspector]
	public bool updatedUponDeath;

	public bool isFinalBossRealm;

	[HideInInspector]
	public GameObject heroRunOver;
	
	
	// If it is a realm with west wind blowing hero will be pushed east bit by bit
	public bool applyWestWind;

	[HideInInspector]
	public float fullRateOfWind;
	
	[HideInInspector]
	public float reducedRateOfWind;

	public bool isLavaRealm;

	[HideInInspector]
	public bool heroInLava;

	[HideInInspector]
	public bool immuneFromDamage;

	[HideInInspector]
	public damage_effects_controls damageEffect;

	public bool isFiringDS1;

	public bool isFiringDS2;

	public bool isFiringDS3;

	public bool isFiringDS4;

	public bool isFiringDS5;

	[HideInInspector]
	public bool readyToPlay;
	
	[HideInInspector]
	public bool realmCablesCollected;
	
	[HideInInspector]
	public bool isBossBattle;
	
	[HideInInspector]
	public scene_music_controls sceneMusicControls;
	
	// Hero Movements sound effects
	[HideInInspector]
	public bool heroFallenIntoLiquid;

	[HideInInspector]
	public AudioSource heroJump;

	[HideInInspector]
	public AudioSource superJump;

	[HideInInspector]
	public AudioSource buttonClick;

	[HideInInspector]
	public AudioSource heroOw;

	[HideInInspector]
	public AudioSource heroCry;

	[HideInInspector]
	public AudioSource heroFall;

	[HideInInspector]
	public AudioSource pickUpItem;

	[HideInInspector]
	public AudioSource putDownItem;

	[HideInInspector]
	public AudioSource headBump;

	[HideInInspector]
	public bool diedBySpikes;

	[HideInInspector]
	public bool skipCrying;


	
	
	
	
	
	// Use this for initialization
	public virtual void Start () 
	{
		if(QualitySettings.vSyncCount != 1)
		{
		Application.targetFrameRate = 60;
		}
		
		cachedDeltaTime = 0.02f;
		
		// Both the cast and the legacy renderer property yield null when the renderer is not a
		// SpriteRenderer; every fade and color step below dereferences spriteRenderer, so this
		// object must carry a SpriteRenderer.
		spriteRenderer = renderer as SpriteRenderer;
		
		currentOpacity = 1;
		
		fadeRate = 1.4f;
		
		anim = (Animator)GetComponent(typeof(Animator));	
		
		startingHealth = 30;
		
		health = startingHealth;

		heroHurt = false;

		heroDied = false;

		timeSinceDeath = 0;

		timeToFall = 2.5f;

		coll = (PolygonCollider2D)GetComponent(typeof(PolygonCollider2D));
		crouchColl = (CircleCollider2D)GetComponent(typeof(CircleCollider2D));
		// The crouch collider starts off so only the standing polygon collider is active; the
		// crouch block later swaps them and crouchIndex records which one is active.
		crouchColl.enabled = false;

		ceilingDetectionColl = (BoxCollider2D)GetComponent(typeof(BoxCollider2D));
		
		rbody = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));

		rbodyEnabled = true;
		
		// The inspector gravity scale is captured before any climbing, pipe or death step
		// overwrites rbody.gravityScale, so leaving a climb can restore the value the scene
		// started with.
		defaultGravityScale = rbody.gravityScale;
		
		heroTransform = (Transform)GetComponent(typeof(Transform));

		isJumping = false;

		minimumJumpSpeed = 2;

		facingRight = true;
		facingLeft = false;

		right = new Vector3(1, 0, 0);
		left = new Vector3(-1, 0, 0);
		
		
		rayTravelingLeftOrigin = heroTransform.position;
		rayTravelingRightOrigin = heroTransform.position;
		
		//Where the ray originates from the center of the hero object
		rayXOriginOffset = 0.6f;
		rayYOriginOffset = 0.4f;
		
		//How long the ray shoots out in front of the hero object
		rayTravelingLeftDistance = 0.1f;
		rayTravelingRightDistance = 0.1f;


		//Related to ray detection when running to top of platform
		timeSinceObstructed = 0;
		maxObstructionTime = 0.15f;
		
		controlsEnabled = false;

		jumpCount = 0;

		paused = false;
		
		fireKeyReleased = true;
		crouchKeyTimer = 0;
		crouchState = 0;
		openEnterKeyTimer = 0;

		walkingSpeed = 5.1f;

		runningStartSpeed = 6.0f;

		currentSpeed = walkingSpeed;
		// Every running tier hangs off walkingSpeed: with 5.1 the cap is 10.2 and the tiers are
		// about 9.89, 9.49, 8.98, 7.65, 6.43 and 5.61.
		maxSpeed = walkingSpeed*2;
		firstTierSpeed = maxSpeed*0.97f;
		secondTierSpeed = maxSpeed*0.93f;
		thirdTierSpeed = maxSpeed*0.88f;
		fourthTierSpeed = maxSpeed*0.75f;
		fifthTierSpeed = maxSpeed*0.63f;
		sixthTierSpeed = maxSpeed*0.55f;
		rateOfSpeedChange = 1.1f;
		
		speedDecreaseMultiplier1 = 0.98f;
		speedDecreaseMultiplier2 = 0.8f;
		speedDecreaseMultiplier3 = 0.7f;

		walkPush = new Vector3(0.8f, 0, 0);

		runPush = new Vector3(0.95f, 0, 0);

		unstick = new Vector3(1.5f, 0, 0);


		ableToDie = true;

		projectileStatus = 1;

		projectileReloadTime = 0.3f;

		directionUponFiring = 0;

		flip = new Vector3(0, 180, 0);

		defaultOrientation = new Vector3(0, 0, 0);
		
		defaultZPos = heroTransform.position.z;

		lastYPos = heroTransform.position.y;

		currentYPos = heroTransform.position.y;

		isFalling = false;

		// GameObject.Find returns null when no object of that name is active, so this line throws
		// unless "_GM" is in the scene; the same holds for the pool, music and sound lookups
		// below.
		gameSetup = (GameSetup)GameObject.Find("_GM").GetComponent(typeof(GameSetup));
		
		interval = 0.35f;
		intervalTimer = 0;
		
		crouchMove = new Vector3(1.1f, 0, 0);
		
		pauseMenu = GameObject.Find("pause_menu");
		
		uncrouchSpaceDetectionRayDistance = 0.69f;
		
		grounded = true;
		
		shortRayDistance = 0.1f;

		rightGroundCheck = new Vector2(2, -1);
		leftGroundCheck = new Vector2(-2, -1);
		
		verticalJumpForce = 25.0f;
		horizontalJumpForce = 12.5f;

		minVertJumpForce = -2;
		
		defaultVerticalJumpForce = verticalJumpForce;

		defaultHorizontalJumpForce = horizontalJumpForce;
		
		jumpForceEarlyThreshhold = 8.0f;
		
		minHorizontalJumpForce = 5.4f;
		
		verticalJumpDeceleration = 1.07f;
		horizontalJumpDeceleration = 0.2f;
		
		itemDetectionRayDistance = 0.15f;
		
		forward = new Vector2(1, 0);

		down = new Vector2(0, -1);
		
		forwardShort = new Vector2(0.1f, 0);

		smallIncrement = 0.05f;
		tenth = 0.1f;
		half = 0.5f;
		one = 1f;
		two = 2f;

		releaseSpaceDetectionRayDistance = 0.5f;
		
		projectile_pool = GameObject.Find("danger_sphere_projectile_pool");

		projectilePoolingControls = (danger_sphere_pooling_controls)projectile_pool.GetComponent(typeof(danger_sphere_pooling_controls));

		projCheckRayOrigin = heroTransform.position;
		projCheckRayDistance = 0.2f;

		firingTimer = 0;
		loadTime = 0.6f;
		timeToFire = 0.91f;

		itemKeyPressCount = 0;

		timeSincePickUp = 0;
		
		timeSincePutDown = 0;

		retrievalInterval = 0.75f;
		
		animate = true;


		// Only the first exit found in this order is kept, so a scene holding both a lock door and
		// a pipe gets only lockDoorExit; the exit blocks in Update test the door first for the
		// same reason.
		if(GameObject.Find("lock_door"))
		lockDoorExit = GameObject.Find("lock_door");
		else if(GameObject.Find("portal_pipe"))
		portalPipe = GameObject.Find("portal_pipe");
		else if(GameObject.Find("prism_portal"))
		{
		prismPortal = GameObject.Find("prism_portal");

		// The rainbow is taken as the portal's first child before the portal is switched off,
		// because GameObject.Find cannot locate an inactive object afterwards.
		prismRainbow = prismPortal.GetComponent<Transform>().GetChild(0).gameObject;

		// default state at beginning of scene
		prismPortal.SetActive(false);
		}

		// This runs after health = startingHealth, so invincibility only raises the pool to 930;
		// damage still subtracts from it and a value of zero still kills.
		if(invincibilityMode)
		health = 930;


		defaultColor = spriteRenderer.color;
		
		characterColor1 = new Vector4(0.95f, 0.05f, 0.08f, 1.0f);
		characterColor2 = new Vector4(0.7f, 0.05f, 0.08f, 1.0f);
		characterColor3 = new Vector4(0.5f, 0.6f, 0.95f, 1.0f);
		characterColor4 = new Vector4(1, 1, 1, 1);
		characterColor5 = new Vector4(0.1f, 0.1f, 0.85f, 1);

		if(isAbleToBePossessed)
		{
			spinRate = 1.7f;
			timeSinceSpinningAway = 0;
			
			possessedColor1 = new Vector4(0.7f, 1f, 0.9f, 1);
			possessedColor2 = new Vector4(0.3f, 0.65f, 0.4f, 1);
			possessedColor3 = new Vector4(0.3f, 0.5f, 0.4f, 1);
		}

		// The chained assignment overwrites characterColor5 as well, so the last step of the flash
		// cycle and the backfire tint use the same color.
		hitByBackFireColor = characterColor5 = new Vector4(0.07f, 0.07f, 0.6f, 1);
		
		currentColor = defaultColor;
		
		
		charcoal = new Vector4(0.11f, 0.11f, 0.11f, 1);

		currentGravityScale = rbody.gravityScale;
		
		climbingGravityScale = 0.9f;
		
		climb = new Vector3(0, 2, 0);
		
		climbingManeuver = new Vector3(2.25f, 0, 0);
		
		climbDownSpeed = 1.6f;

		superJumpSpeed = 6.5f;

		cachedYPos = 99.0f;
		
		numOfTimesStuck = 0;
		stuckAllowance = 5;
		
		minimalMovement = 0.2f;
		
		timeSinceHeadBumped = 0;

		readyToPlay = false;
	
		


		if(applyWestWind)
		{
		fullRateOfWind = 90f;
		reducedRateOfWind = 50f;
		}


		// Start oh so slippery
		if(isOnSlipperySurface)
		{
		slideFactor = 1.60f;
		defaultSlideFactor = slideFactor;

		numOfSlideReductions = 8;
		numOfSlideMultipliers = 8;

		// Get small reduction amounts for changes in slide factor
		for (reductionsIndex = 0; reductionsIndex < numOfSlideReductions; reductionsIndex++) 
			slideReductions[reductionsIndex] = Mathf.Round(UnityEngine.Random.Range(1.15f, 3.25f) * 100) / 100;

		// Get small multiplier factors for changes in slide factor
		for (multipliersIndex = 0; multipliersIndex < numOfSlideMultipliers; multipliersIndex++) 
			slideMultipliers[multipliersIndex] = Mathf.Round(UnityEngine.Random.Range(1f, 1.15f) * 100) / 100;
		
		reductionsIndex = 0;
		multipliersIndex = 0;
		
		slideReduction = slideReductions[reductionsIndex];
		slideMultiplier = slideMultipliers[multipliersIndex];
		}

		// The damage effect is optional: ApplyDamage checks damageEffect before use, so scenes
		// without "hero_damage" still work.
		if(GameObject.Find("hero_damage") != null)
		damageEffect = (damage_effects_controls)GameObject.Find("hero_damage").GetComponent(typeof(damage_effects_controls));



		// When no projectile type was ticked in the inspector the first type is the default; with
		// several ticked, the firing code takes DS1 before DS2.
		if(!isFiringDS2 && !isFiringDS3 && !isFiringDS4 && !isFiringDS5)
		isFiringDS1 = true;



		if(isFinalBossRealm)
		heroRunOver = transform.Find("hero_lucas_run_over").gameObject;


		sceneMusicControls = (scene_music_controls)GameObject.Find("scene_music").GetComponent(typeof(scene_music_controls));



		heroJump = (AudioSource)GameObject.Find("hero_jump").GetComponent(typeof(AudioSource));

		superJump = (AudioSource)GameObject.Find("super_jump").GetComponent(typeof(AudioSource));

		buttonClick = (AudioSource)GameObject.Find("button_click").GetComponent(typeof(AudioSource));

		heroOw = (AudioSource)GameObject.Find("hero_ow").GetComponent(typeof(AudioSource));

		heroCry = (AudioSource)GameObject.Find("hero_cry").GetComponent(typeof(AudioSource));

		heroFall = (AudioSource)GameObject.Find("hero_fall").GetComponent(typeof(AudioSource));

		pickUpItem = (AudioSource)GameObject.Find("pick_up_item").GetComponent(typeof(AudioSource));

		putDownItem = (AudioSource)GameObject.Find("put_down_item").GetComponent(typeof(AudioSource));

		headBump = (AudioSource)GameObject.Find("head_bump").GetComponent(typeof(AudioSource));
	}
	
	
	// Update is called once per frame
	public virtual void Update () 
	{
		// Every per-frame amount below is scaled by this frame's delta; the 0.02 set in Start only
		// covers any use before the first Update.
		cachedDeltaTime = Time.deltaTime;


		// unstickHero is raised by the stuck counter further down and cleared once the hero is
		// grounded after a fall or starts to climb; until then the hero is nudged 1.5 units per
		// second along its local negative x.
		if(unstickHero)
		heroTransform.Translate(-unstick*cachedDeltaTime);


		// While fading, the hero can die only above half opacity, so a hero that is mostly faded
		// in or out cannot be killed.
		if((!fadeInHero && !fadeOutHero) || (currentOpacity > half))
		ableToDie = true;
		else
		ableToDie = false;
		
		
		// A running hero on the ground cannot stomp; in the air, or when not running, it can, and
		// never once dead.
		if(!heroDied && ((!isRunningRight && !isRunningLeft) || !grounded))
		elgibleToStomp = true;
		else
		elgibleToStomp = false;
		
		
		if(fadeOutHero)
		{
			spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, (spriteRenderer.color.a - fadeRate*cachedDeltaTime) );
			currentOpacity = spriteRenderer.color.a;
			if(itemRetrieved)
			{
				// The item renderer is fetched once per fade; fade-in and death reuse
				// itemSpriteRenderer and rely on it having been set here or when the key was
				// carried at death.
				if(!fadeReferencesAttained)
				{
				itemSpriteRenderer = foundItem.gameObject.renderer as SpriteRenderer;
				fadeReferencesAttained = true;
				}
				itemSpriteRenderer.color = new Color(itemSpriteRenderer.color.r, itemSpriteRenderer.color.g, itemSpriteRenderer.color.b, spriteRenderer.color.a);
			}
			
		}
		
		
		if(fadeInHero)
		{
			
			currentOpacity = spriteRenderer.color.a;
			
			// Alpha grows by fadeRate per second: at 1.4 a fade from 0 reaches 1 in about 0.71 s,
			// and the first frame at or past 1 takes the else branch.
			if(currentOpacity < 1)
			{
			spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, (spriteRenderer.color.a + fadeRate*cachedDeltaTime) );
				if(itemRetrieved)
				itemSpriteRenderer.color = new Color(itemSpriteRenderer.color.r, itemSpriteRenderer.color.g, itemSpriteRenderer.color.b, spriteRenderer.color.a);
			}
			else
			{
				if(!heroDied)
				controlsEnabled = true;
				
				spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, one);
				if(itemRetrieved)
				itemSpriteRenderer.color = new Color(itemSpriteRenderer.color.r, itemSpriteRenderer.color.g, itemSpriteRenderer.color.b, one);
				fadeInHero = false;
			}
		}
		
		
		if(disableColliders)
		{
			coll.enabled = false;
			crouchColl.enabled = false;
			ceilingDetectionColl.enabled = false;
			// The request is one-shot: all three colliders are switched off once and the flag is
			// cleared, so re-enabling them is left to the crouch and climb blocks.
			disableColliders = false;
		}


		// Update default orientation
		if(!isFiringRight && !isFiringLeft && !heroEnteringBlackHole)
		{
			// While firing, the rotation is left as is, so the hero keeps facing the way it shot
			// even if the keys change.
			if(facingLeft)
			heroTransform.eulerAngles = flip;
			else
			heroTransform.eulerAngles = defaultOrientation;
		}
		
		//if the object that this script applies to isn't active then skip this logic, it will cause a NULL Exception error
		if(!gameObject || !gameObject.activeSelf || !anim.enabled)
		animate = false;
		
		
		// A super jump starts on the first frame that color flashing turns on; cachedFlashColors
		// holds last frame's flag, so this edge fires once per flash.
		if(!isSuperJumping && !cachedFlashColors && flashColors)
		{
			superJump.Play();
			jumpCount = 0;
			// The current running speed is frozen as the super jump speed, which the jump-boost
			// step then copies back into currentSpeed.
			superJumpSpeed = currentSpeed;
			superJumpStarted = true;
			isSuperJumping = true;
		}
		
		if(isSuperJumping && !flashColors)
		isSuperJumping = false;
		
		
		// Falling means dropping more than 0.1 units in one frame, so a slow descent at a high
		// frame rate may never count as a fall.
		lastYPos = currentYPos;
		currentYPos = heroTransform.position.y;
		
		// This uses last frame's isFalling, so landing is seen on the first grounded frame before
		// the flag is recalculated below.
		if(isFalling && grounded)
		{
			justLanded = true;
			if(isFiringRight || isFiringLeft)
			{
				// Pushing the timer past timeToFire makes the firing block end the shot on this
				// same frame, so the hero does not land in the fire pose.
				firingTimer = timeToFire + smallIncrement;
				if(animate)
				{
					anim.SetBool("fall", false);
					anim.SetBool("fire", false);
					anim.SetBool("stand", true);
				}
			}
		}
		
		if((currentYPos < (lastYPos - tenth)) && (!fallingFromScreen && !heroEnteringPortalPipe && !heroClimbing && !climbPaused && !isCrouchingRight && !isCrouchingLeft))
		{
			if(!isFalling)
			{
				if(animate)
				{
					anim.SetBool("fall", true);
					anim.SetBool("stand", false);
					anim.SetBool("walk", false);
					anim.SetBool("run", false);
					anim.SetBool("jump", false);
				}
				isFalling = true;
			}
		}
		else
		isFalling = false;
		
		// At the top of a jump the upward force is cut to zero once; x2 blocks repeats until the
		// grounded reset sets it back to 0.
		if(isJumping && isFalling && x2 < 1)
		{
		verticalJumpForce = 0;
		x2 += 1;
		}
		
		
		if(isFalling)
		isFallingInAction = true;
		
		
		if((!grounded) && (!jumpPressed) && (!moveLeftPressed) && (!moveRightPressed) && (!isCrouchingRight) && (!isCrouchingLeft) && (!heroClimbing) && (!climbPaused) && (isFalling))
		isFreeFalling = true;
		
		// Landing after any fall, or starting to climb, clears the stuck counter and stops the
		// unstick nudge.
		if(((isFreeFalling || isFallingInAction) && grounded) || climbStarted)
		{
		numOfTimesStuck = 0;
		unstickHero = false;
		isFreeFalling = false;
		isFallingInAction = false;
		}
		
		if(Input.GetKey(zipKey) && controlsEnabled && !freezeMovement)
		zipKeyPressed = true;
		else
		zipKeyPressed = false;
		
		if(Input.GetKey(moveRight) && controlsEnabled && !freezeMovement && !paused)
		moveRightPressed = true;
		else
		moveRightPressed = false;
		
		if(Input.GetKey(moveLeft) && controlsEnabled && !freezeMovement && !paused)
		moveLeftPressed = true;
		else
		moveLeftPressed = false;
		
		
		// Jumping off a ladder returns normal gravity; otherwise the climbing gravity is applied
		// only when the interval sample shows it is not yet in place.
		if(climbStarted && isJumping)
		rbody.gravityScale = defaultGravityScale;
		else if(climbStarted && !climbPaused && currentGravityScale != climbingGravityScale  && !freezeMovement)
		{
			if(animate)
			{
				anim.SetBool("climb", true);
				anim.SetBool("climbRest", false);
				anim.SetBool("stand", false);
				anim.SetBool("walk", false);
				anim.SetBool("run", false);
				anim.SetBool("jump", false);
				anim.SetBool("fall", false);
			}
			ceilingDetectionColl.enabled = false;
			rbody.gravityScale = climbingGravityScale;
		}
		
		// The && terms bind before the ||, so the three lines are separate ways in: a grounded
		// jump without the enter key, a jump from a ladder, or a jump during a super jump, each
		// allowed only while jumpCount is 0.
		if(grounded && controlsEnabled && (jumpCount < 1) && (!freezeMovement && !headBumpedPlatform) && (Input.GetKey(jump) && !Input.GetKey(openEnter)) || 
			(controlsEnabled && climbStarted && (jumpCount < 1) && Input.GetKey(jump)) || 
			(isSuperJumping && controlsEnabled && (jumpCount < 1) && Input.GetKey(jump)))
		{
			if(climbStarted)
			jumpingFromClimb = true;
			jumpPressed = true;
			calculateJumpBoost = true;
		}
		
		
		else if(!Input.GetKey(jump))
		jumpCount = 0;		
		
		// A new shot needs the fire key released after the previous shot has finished, so holding
		// fire does not auto-repeat.
		if(!fireKeyReleased && !isFiringRight && !isFiringLeft && !Input.GetKey(fire))
		fireKeyReleased = true;
		
		if(controlsEnabled && !firePressed && fireKeyReleased && !climbStarted && !isCrouchingRight && !isCrouchingLeft && !freezeMovement && Input.GetKey(fire) )
		{
			fireKeyReleased = false;
			firePressed = true;
		}
		
		// crouchState runs 0 standing, 1 crouch requested or held, 2 uncrouch allowed; a new
		// crouch starts only from 0.
		if( controlsEnabled && !crouchPressed && !freezeMovement && !climbStarted && !isFiringRight && !isFiringLeft && Input.GetKey(crouch) && (crouchState == 0) )
		{
			//If the hero is facing right, then show a ray to the right
			if(facingRight && grounded)
			{
				
				//Get the position of the hero, the ray will be check for collisions from the location it is pointing to at the moment the hero presses crouch
				rayTravelingRightOrigin = heroTransform.position;
				
				rayTravelingRightOrigin.x += rayXOriginOffset;
				rayTravelingRightOrigin.y += rayYOriginOffset;
				
				//cast the ray
				rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, right, rayTravelingRightDistance);
				
				
				// Walking into an obstacle blocks the crouch: it starts only when not moving that
				// way, when nothing is ahead, or when the thing ahead is a hero, projectile or
				// trigger.
				if(!moveRightPressed)
				{
					crouchPressed = true;
					crouchState = 1;
				}
				else if(rayTravelingRightHit.collider)
				{
					collHit = rayTravelingRightHit.collider;
					
					if(collHit.CompareTag("hero") || collHit.CompareTag("projectile") || collHit.CompareTag("trigger"))
					{
						crouchPressed = true;
						crouchState = 1;
					}
				}
				else
				{
					crouchPressed = true;
					crouchState = 1;
				}
			}//End if(facingRight && grounded)
			//If the hero is not facing right , then its facing left so send ray to left
			else if(facingLeft && grounded) 
			{
				//Get the position of the hero, the ray will be check for collisions from the location it is pointing to at the moment the hero presses Input
				rayTravelingLeftOrigin = heroTransform.position;
				
				rayTravelingLeftOrigin.x -= rayXOriginOffset;
				rayTravelingLeftOrigin.y += rayYOriginOffset;
				
				
				//cast the ray
				rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin, left, rayTravelingLeftDistance);
				
				
				//If not moving in the left direction then crouch right away
				if(!moveLeftPressed)
				{
					crouchPressed = true;
					crouchState = 1;
				}
				else if(rayTravelingLeftHit.collider)
				{
					//set a Collider2D to the object that was hit
					collHit = rayTravelingLeftHit.collider;
					
					
					//if it's a type that the hero can just bypass/pass through then crouch
					if(collHit.CompareTag("hero") || collHit.CompareTag("projectile") || collHit.CompareTag("trigger"))
					{
						crouchPressed = true;
						crouchState = 1;
					}
				}
				else
				{
					crouchPressed = true;
					crouchState = 1;
				}
				
			}//End if(facingLeft && grounded)
		}
		
		
		//If the hero is crouched and is now wanting to uncrouch
		if(isCrouchingRight || isCrouchingLeft)
		{
			// Pressing crouch again while crouched asks to stand; it is granted only if the ray
			// above finds nothing or only a passable tag, otherwise crouchState stays 1.
			if(!crouchPressed && controlsEnabled && !freezeMovement && (crouchState == 1) && Input.GetKey(crouch))
			{
				crouchPressed = true;
				
				//get the ray origin starting eye level from the crouched position using a little bit of the default hero height to calculate his eyelevel
				upwardRayOrigin = heroTransform.position;
				upwardRayOrigin.y += tenth;
				
				//cast the ray upwards to see if there's room for the hero to stand
				upwardRayHit = Physics2D.Raycast(upwardRayOrigin, new Vector2(0, tenth), uncrouchSpaceDetectionRayDistance);
				
				//If there's no collider present it means there's room for the hero to stand up again
				
				if(!upwardRayHit.collider)
				{
					hasRoomToUncrouch = true;
					crouchState = 2;
				}
				
				//If there is a collider make sure it's an enemy or hero, enemy because he will hurt the hero if there's a collision, hero becsuse this is wanted to support the other players if they wish to stack
				
				else if(upwardRayHit.collider)
				{
					if(upwardRayHit.collider.CompareTag("enemy") || upwardRayHit.collider.CompareTag("trigger") || upwardRayHit.collider.CompareTag("key") || upwardRayHit.collider.CompareTag("projectile") || upwardRayHit.collider.CompareTag("pick_up_item"))
					{
						hasRoomToUncrouch = true;
						crouchState = 2;
					}
					else
					{
						hasRoomToUncrouch = false;
						crouchState = 1;
					}
				}
				
			}
		}
		
		// After the crouchKey is released
		// start a timer that will reset the default
		if(crouchPressed && !Input.GetKey(crouch) && !freezeMovement)
		{
			// crouchPressed stays set for 0.1 s after release so one press is not read as both
			// crouch and uncrouch across frames.
			crouchKeyTimer += cachedDeltaTime;
			if(crouchKeyTimer > tenth)
			{
				crouchPressed = false;
				crouchKeyTimer = 0;
			}
		}
		
		if(controlsEnabled && !openEnterPressed && Input.GetKey(openEnter) && !freezeMovement)
		openEnterPressed = true;
		
		if(openEnterPressed && !Input.GetKey(openEnter) && !freezeMovement)
		{
			openEnterKeyTimer += cachedDeltaTime;
			if(openEnterKeyTimer > tenth)
			{
				openEnterPressed = false;
				openEnterKeyTimer = 0;
				// Clearing openEnterIndex re-arms the level-exit check, which runs once per press
				// of the enter key.
				openEnterIndex = 0;
			}
		}
		
		// Picking up is refused for 0.75 s after a drop, and a held key triggers only once because
		// itemKeyPressCount resets only after release.
		if(!delayPickUp && !delayPutDown && controlsEnabled && (itemKeyPressCount < 1) && !isCrouchingRight && !isCrouchingLeft && !freezeMovement && Input.GetKey(pickUp))
		pickUpPressed = true;
		else if(!Input.GetKey(pickUp))
		itemKeyPressCount = 0;



		
		// If the hero is climbing up and down the ladder/rope
		// start a sound
		if(heroClimbing)
		{
			if(!climbSoundSet)
			{
			// The climb sound is found lazily on the first climb, so scenes without a ladder need
			// no "climb_sound" object.
			climbSound = (AudioSource)GameObject.Find("climb_sound").GetComponent(typeof(AudioSource));
			climbSound.Play();
			climbSoundSet = true;
			}
			
			// If the climbing state is supposed to be paused, then toggle the climbing sound to stop if it's currently playing
			if(climbSoundPlaying && climbPaused)
			{
			climbSound.Stop();
			climbSoundPlaying = false;
			}
			
			// If the climbing state isn't supposed to be paused, then toggle the climbing sound to start playing if it's not already in motion
			if(!climbSoundPlaying && !climbPaused)
			{
			climbSound.Play();
			climbSoundPlaying = true;
			}
		}
		// If the climbing stopped, toggle the sound off
		if(climbSoundPlaying && !heroClimbing)
		{
		climbSound.Stop();
		climbSoundPlaying = false;
		}
		
		
		// If the hero is supposed to stop climbing but not dead
		if(animate && climbStopped && grounded)
		{
			anim.SetBool("stand", true);
			anim.SetBool("climb", false);
			anim.SetBool("climbRest", false);
			anim.SetBool("fall", false);
			
			ceilingDetectionColl.enabled = true;
		}
		
		
		if(!isCrouchingRight && !isCrouchingLeft && !isFiringRight && !isFiringLeft && (openEnterPressed || Input.GetKey(crouch)))
		heroElgibleToClimb = true;
		else
		heroElgibleToClimb = false;
		
		
		// If the hero got killed in the middle of a climbing state, prevent the ceiling detection collider from disabling
		// to allow the hero to respawn at the top if so desired
		if(climbStarted && heroDied)
		climbStopped = true;
		
		
		// If the hero met one of the conditions to exit climbing then start below.
		if(climbStarted || climbPaused)
		{
			if(climbStopped && !freezeMovement)
			{
				anim.SetBool("climb", false);
				anim.SetBool("climbRest", false);
				rbody.gravityScale = defaultGravityScale;
				ceilingDetectionColl.enabled = true;
				climbStarted = false;
				climbPaused = false;
				
				// climbSound is used here without a null check; it is set only once heroClimbing
				// has been true, which is how a climb starts.
				climbSound.Stop();
				climbSoundPlaying = false;
				
				if(heroClimbing)
				heroClimbing = false;
			}
			
			
			else if(climbStarted && !freezeMovement && !openEnterPressed && !Input.GetKey(crouch) )
			{
			if(animate)
			{
			anim.SetBool("climbRest", true);
			anim.SetBool("climb", false);
			}
			rbody.gravityScale = 0;
			climbPaused = true;
			}
		}

		if(!freezeMovement)
		{
			if(climbPaused)
			{
				if(animate)
				{
					// climbingManeuver is always positive x in local space; the hero's 180 degree
					// flip when facing left makes the same translate move left.
					if(moveLeftPressed || moveRightPressed)
					heroTransform.Translate(climbingManeuver*cachedDeltaTime);
				}
			}
			else if(climbStarted)
			{
				if(animate)
				{
					if(moveLeftPressed || moveRightPressed)
					heroTransform.Translate(climbingManeuver*cachedDeltaTime);
				}
			}
		}
		
		
		//If the hero is supposed to maintain a paused state in climbing because he must be pased the freeze movement in order to exit that state the "if" code below will make sure that happens
		else if(freezeMovement && climbStarted && !climbPaused)
		{
			if(animate)
			{
			anim.SetBool("climbRest", true);
			anim.SetBool("climb", false);
			}
			rbody.gravityScale = 0;
			climbPaused = true;
		}
		
		if(climbPaused && !freezeMovement)
		{
			if(openEnterPressed || Input.GetKey(crouch))
			{
				//Change animation to climb here
				if(openEnterPressed && animate)
				{
					anim.SetBool("climb", true);
					anim.SetBool("climbRest", false);
				}
				
				ceilingDetectionColl.enabled = false;
				climbPaused = false;
				
			}
		}
		
		if(heroClimbing)
		{
		//If the hero is currently not under climbing control start below
		if(!climbStarted && !freezeMovement)
		{
			//Reset the movement state variables
			isStandingRight = false;
			isStandingLeft = false;
			isWalkingRight = false;
			isWalkingLeft = false;
			isRunningRight = false;
			isRunningLeft = false;
			isJumpingRight = false;
			isJumpingLeft = false;
			isCrouchingRight = false;
			isCrouchingLeft = false;
			isFalling = false;
			
			if(animate)
			{
			anim.SetBool("climb", true);
			anim.SetBool("climbRest", false);
			anim.SetBool("stand", false);
			anim.SetBool("walk", false);
			anim.SetBool("run", false);
			anim.SetBool("jump", false);
			anim.SetBool("crouch", false);
			anim.SetBool("crouchMove", false);
			anim.SetBool("fall", false);
			}
			
			//Disable the ceiling detection, this will allow the hero to pass through ceilings if he wants as long as he's climbing up the rope/ladder
			ceilingDetectionColl.enabled = false;
			
			//Switch to the climbing gravity value
			rbody.gravityScale = climbingGravityScale;
			
			//finally start the climbing state to begin
			climbStarted = true;
		}//End if initial climb phase
		
		
		//If not freeze movement
		if(!freezeMovement)
		{
			//Continue Climbing Down
			if(climbStarted && !openEnterPressed && Input.GetKey(crouch))
			{
				heroTransform.Translate(-climb*climbDownSpeed*cachedDeltaTime);
			}
			
			//Continue Climbing Up
			else if(climbStarted && openEnterPressed && !Input.GetKey(crouch))
			{
				heroTransform.Translate(climb*cachedDeltaTime);
			}
			
		}
		
		}
		
		// climbStopped is a one-frame request: it is dropped once the climb has actually ended.
		if(!climbStarted && climbStopped)
		climbStopped = false;
		
		
		
		if(isRunningRight && grounded)
		{
			//Get the current position of the hero, the ray will be check for collisions from the location it is pointing to at the moment the hero is running
			rayTravelingRightOrigin = heroTransform.position;
			
			rayTravelingRightOrigin.x += rayXOriginOffset;
			rayTravelingRightOrigin.y -= rayYOriginOffset;
			
			rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, right, rayTravelingRightDistance);
			
			
			if(rayTravelingRightHit.collider)
			{
				collHit = rayTravelingRightHit.collider;
				
				//if it's a type that the hero can just bypass/pass through then continue running
				if(collHit.CompareTag("hero") || collHit.CompareTag("projectile") || collHit.CompareTag("trigger"))
				{
					obstructedWhileRunning = false;
					// maxObstructionTime is zeroed whenever the path is clear, so after the first
					// check the 0.15 s grace from Start is gone and slowing begins on the first
					// blocked frame.
					maxObstructionTime = 0;
				}
				else
				{
					obstructedWhileRunning = true;
				}
			}
			else
			{
				obstructedWhileRunning = false;
				maxObstructionTime = 0;
			}
			
		}
		else if(isRunningLeft && grounded)
		{
			//Get the current position of the hero, the ray will be check for collisions from the location it is pointing to at the moment the hero is running
			rayTravelingLeftOrigin = heroTransform.position;
			
			rayTravelingLeftOrigin.x -= rayXOriginOffset;
			rayTravelingLeftOrigin.y -= rayYOriginOffset;			
			
			
			rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin, left, rayTravelingLeftDistance);
			
			
			
			
			if(rayTravelingLeftHit.collider)
			{
				collHit = rayTravelingLeftHit.collider;
				
				//if it's a type that the hero can just bypass/pass through then continue running
				if(collHit.CompareTag("hero") || collHit.CompareTag("projectile") || collHit.CompareTag("trigger"))
				{
					obstructedWhileRunning = false;
					maxObstructionTime = 0;
				}
				else
				{
					obstructedWhileRunning = true;
				}
			}
			else
			{
				obstructedWhileRunning = false;
				maxObstructionTime = 0;
			}
			
			
		}
		else
		{
			obstructedWhileRunning = false;
			maxObstructionTime = 0;
		}
		
		
		if(obstructedWhileRunning)
		{
			// timeSinceObstructed is never reset here, so once it has passed the limit every later
			// blocked frame loses 1.1 units per second of speed.
			timeSinceObstructed += cachedDeltaTime;
			if(timeSinceObstructed > maxObstructionTime)
				currentSpeed -= rateOfSpeedChange*cachedDeltaTime;
		}
		
		if(calculateJumpBoost)
		{
			if(isSuperJumping)
				currentSpeed = superJumpSpeed;
			
			// The horizontal jump force is scaled once per jump by running speed; with the
			// defaults a run above about 9.89 gives 12.5 × 1.6 = 20, and walking at 5.1 gives no
			// boost.
			if(currentSpeed > firstTierSpeed)
				horizontalJumpForce *= 1.6f;
			else if(currentSpeed > secondTierSpeed)
				horizontalJumpForce *= 1.4f;
			else if(currentSpeed > thirdTierSpeed)
				horizontalJumpForce *= 1.3f;
			else if(currentSpeed > fourthTierSpeed)
				horizontalJumpForce *= 1.2f;
			else if(currentSpeed > fifthTierSpeed)
				horizontalJumpForce *= 1.1f;
			else if(currentSpeed > sixthTierSpeed)
				horizontalJumpForce *= 1.05f;
			
			calculateJumpBoost = false;
		}
		
		
		
		// Any non-running state resets currentSpeed to walking speed, so run acceleration always
		// starts over.
		if(isWalkingRight || isWalkingLeft || isStandingRight || isStandingLeft || isCrouchingRight || isCrouchingLeft) // Decrease the current speed way down when not running it is set to walkingSpeed
		{
			if(currentSpeed != walkingSpeed)
			currentSpeed = walkingSpeed;
		}

		/////////////////////////////////////////////////////////////
		//
		// Start circuitry for ice realms
		//
		/////////////////////////////////////////////////////////////////
	
		// This is the ice/or slippery surface code
		if(isOnSlipperySurface && !heroEnteringPortalPipe)
		{
			
			//Get the current speed in the X direction
			currentVelocity = rbody.velocity.x;

			//Set up factors
			//Reset the slide reductions to default upon these conditions
			//
			//1. Every time the hero just lands from a fall
			//2. The current velocity is greater than the default slide factor
			//3. The current velocity is less than the negative value of the default slide factor

			if(slideFactorExhausted)
			{
			// After the slide runs out it is re-armed by a landing or by a horizontal speed beyond
			// the default factor of 1.6 in either direction.
			if(justLanded || currentVelocity > defaultSlideFactor || currentVelocity < -defaultSlideFactor)
			resetSlideFactor = true;
			}

			// Executed only every time the hero either starts at the mario realm or lands from a fall
			if(resetSlideFactor)
			{
			slideFactor = defaultSlideFactor;
			resetSlideFactor = false;
			slideFactorExhausted = false;
			slideReduction = slideReductions[reductionsIndex];
			slideMultiplier = slideMultipliers[multipliersIndex];

			// Increase the index in order to grab a new variable held in the arrays
			reductionsIndex += 1;
			multipliersIndex += 1;
				
				//Reset the index so the next array variables to be held in slide reductions and multipliers can  
				if(reductionsIndex == numOfSlideReductions)
				{
				reductionsIndex = 0;
				multipliersIndex = 0;
				}
			}
			
			
			// Once the hero is sliding if the factor is exhausted stop subtracting the slide factor 
			if(!slideFactorExhausted)
			// Decrease slide factor until it's below zero but only if the player is in the standing or crouching state
			// if the player is in a stood state then the player is just moving horizontal nothing else
			// if the player is crouched then that's an indication that there was a left or right movement initially so subtracting the slide factor 
			// might take some time depending on how much His HorizontalJumpForce has been changed, but the jump boost calculation will account
			// for that jump force elongation
			if(isStandingRight || isCrouchingRight || 
				isStandingLeft || isCrouchingLeft)
			{
				// The factor shrinks only while standing or crouching and stops before going below
				// one step, so it never turns negative; at 1.6 and a reduction of 2.0 at 60 fps
				// that takes about 48 frames.
				if(!(slideFactor <= slideReduction*cachedDeltaTime))
				slideFactor -= slideReduction*cachedDeltaTime;
				else
				slideFactorExhausted = true;
			}
			
			
			
			if(!freezeMovement)
			{
				// Apply the sliding across the ground with ease out
				heroTransform.Translate(new Vector3(slideFactor*slideMultiplier, 0, 0)*cachedDeltaTime);
			}
		}
		
		
		/////////////////////////////////////////////////////////////////
		//
		// End circuitry for ice realms
		// Start circuitry for all realms
		//
		/////////////////////////////////////////////////////////////////////
		
		//Casting two short rays one to the left to the right to see if either one makes contact with an object that's frontwards facing but below the ground slightly.  Two rays are needed one for the left and one for the right so to check if the charater is running on top and falls off there's a little leway for that danger to be factored into the detection logic.  In other words if the hero is running off of levels built on top then the play logic won't be compromised because the ray is detecting a ground based collider.  Because there's two rays there is no longer a problem with this.  If the character is running off a platforsm and a ray or two is colliding with the castable it won't matter because for the grounded variable the bool true of false expression will dependant on how many of the two rays casted from the right and left side of the character itself.
		
		//let's be sure to set these to null and clear the prevoius values if stored from previous iterations, because we need them to make a decision down below in this logic we are creating.
		shortRay1Coll = null;
		shortRay2Coll = null;
		
		//Get the current position of the hero
		shortRayOrigin1 = heroTransform.position;
		
		
		//Adjust current collider to include the checking for the very close colliders
		shortRayOrigin1.y -= 0.8f;
		
		//set one of the two origins equal to the other and swap accordingly with the if statement blocks immediately following this one here.
		shortRayOrigin2 = shortRayOrigin1;
		
		
		
		if(facingRight)
		{
			//Move the ray origin1 to accomodate for the right pointing ray casting
			shortRayOrigin1.x -= 0.2f;

			//Move ray origin2 to the right to accomodate the left pointing ray casting
			shortRayOrigin2.x += 0.2f;
			
			// A distance of 0 makes these casts test only the origin point, about 0.8 below center
			// and 0.2 to each side; the direction vector has no effect.
			shortRayHit1 = Physics2D.Raycast(shortRayOrigin1, rightGroundCheck, 0);
			shortRayHit2 = Physics2D.Raycast(shortRayOrigin2, leftGroundCheck, 0);
		}
		else
		{
			//Move the ray origin1 to accomodate for the right pointing ray casting
			shortRayOrigin1.x += 0.2f;

			//Move ray origin2 to the right to accomodate the left pointing ray casting
			shortRayOrigin2.x -= 0.2f;

			shortRayHit1 = Physics2D.Raycast(shortRayOrigin1, leftGroundCheck, 0);
			shortRayHit2 = Physics2D.Raycast(shortRayOrigin2, rightGroundCheck, 0);
		}
		
		//grab the collider on the right side
		if(shortRayHit1.collider)
			shortRay1Coll = shortRayHit1.collider;
		
		//grab the collider on the left side
		if(shortRayHit2.collider)
			shortRay2Coll = shortRayHit2.collider;
		
		
		//These next two nested "ifs" determine when we are grounded and floating in the air using these short rays we casting from left to right
		//When are we grounded:
		//When the hero is not floating but touching the ground the value that we are checking for it zero.
		if( ((shortRay1Coll != null) && (shortRayHit1.fraction < tenth)) || ((shortRay2Coll != null) && !(shortRayHit2.fraction >= tenth)) )
		{
			//Return true unless the object were touching with the right ray or with the left ray is tagged with a trigger or a points_obj tag and we don't want the hero to trigger anything or be able to jump off of those types of objects.
			//In english if the two rays detect that the friction coefficient is zero, and also we need to check that the objects being hit or tagged to be not considered when hitting one of these, under that condition set grounded to true and return
			if( ((shortRay1Coll != null) && (shortRay1Coll.CompareTag("trigger") || shortRay1Coll.CompareTag("points_obj") || shortRay1Coll.CompareTag("destroyer"))) || ((shortRay2Coll != null) && (shortRay2Coll.CompareTag("trigger") || shortRay2Coll.CompareTag("points_obj") || shortRay2Coll.CompareTag("destroyer"))) )
			grounded = false;
			else
			grounded = true;
		}
		else
		grounded = false;
		
		
		////////////////////////////////////////////////////////
		//End most recent circuit
		//
		//Start normal circuit
		/////////////////////////////////////////////////////////
		
		
		//Start of the interval code
		intervalTimer += cachedDeltaTime;

		// The timed work below runs about three times a second; with interval 0.35 the timer
		// resets as soon as it passes that.
		if(intervalTimer > interval)
		{
			performIntervalUpdates = true;
			intervalTimer = 0;
		}
		else
			performIntervalUpdates = false;
		
		
		// The game manager is told once per death and memory is collected once; updatedUponDeath
		// keeps this from repeating each frame.
		if(heroDied && !updatedUponDeath)
		{
		gameSetup.GM_HeroDied = true;
		GC.Collect();
		updatedUponDeath = true;
		}
		
		
		
		if(performIntervalUpdates)
		{
			if(!heroDied)
			{
				if(grounded && animate)
					anim.SetBool("fall", false);
				
				
				if(climbStarted)
				{
					// On a ladder with no key held, the interval check forces the hanging state
					// and clears the latched enter and crouch presses.
					if(!Input.GetKey(jump) && animate)
					{
						if(!Input.GetKey(openEnter) && !Input.GetKey(crouch))
						{
							climbPaused = true;
							isJumpingRight = false;
							isJumpingLeft = false;
							openEnterPressed = false;
							crouchPressed = false;
						}
						
						if(!climbPaused)
						{
							if(animate)
							{
								anim.SetBool("climb", true);
								anim.SetBool("jump", false);
							}
						}
						else
						{
							if(animate)
							{
								anim.SetBool("climbRest", true);
								anim.SetBool("climb", false);
								anim.SetBool("jump", false);
							}
						}
					}
				}
			}
			
			
			if(!heroRunOver && !heroEnteringBlackHole)
			if(rbodyEnabled)
			{
				// The gravity sample is taken only on interval frames, which is why the climb
				// check above may take up to 0.35 s to notice a change.
				currentGravityScale = rbody.gravityScale;
			}
		}
		
		if(hitBySkullBoss)
		spriteRenderer.enabled = false;


		
		if(heroDied && heroFallenIntoLiquid && isCrying)
		{
			heroCry.Stop();
			isCrying = false;
		}
		
		
		// ApplyDamage clamps health at 0, so exact equality catches every death; x makes the
		// one-time setup run on the first dead frame only.
		if(health == 0)
		{
			if(x < 1)
			{
				heroDied = true;
				projectileStatus = 0;
				
				controlsEnabled = false;
				
				if(carryingKey)
				{
					itemSpriteRenderer = foundItem.gameObject.renderer as SpriteRenderer;
					// A carried key is drawn behind other sprites so it disappears with the body.
					itemSpriteRenderer.sortingOrder = -8;
				}
				
				if(uponDeathFallBehindObjs)
					spriteRenderer.sortingOrder = -7;
				else
				{
					if(!fallFrontLate)
						spriteRenderer.sortingOrder = 18;
					
					if(fallFarFront)
						spriteRenderer.sortingOrder = 55;
				}
				
				x += 1;
			}
			
			timeSinceDeath += cachedDeltaTime;
			
			// A hero already off-screen skips straight to the falling sound, and isFallingEarly
			// stops the crying that would otherwise start.
			if(!isFallingEarly && !spriteRenderer.isVisible && !diedBySpikes)
			{
				heroCry.Stop();
				if(!heroFallenIntoLiquid && !skipCrying)
					heroFall.Play();
				isFallingEarly = true;
			}
			
			// The hero cries for timeToFall, 2.5 s, before falling off the screen with 30 times
			// gravity and no colliders.
			if(timeSinceDeath < timeToFall)
			{
				if(!isCrying)
				{
					if(!isFallingEarly && !skipCrying)
						heroCry.Play();
					
					if(animate)
						anim.SetBool("cryFront", true);
					
					isCrying = true;
				}
			}
			else if(!fallingFromScreen)
			{
				if(!isFallingEarly)
				{
					if(spriteRenderer.isVisible)
					{
						heroCry.Stop();
						if(!heroFallenIntoLiquid && !skipCrying)
							heroFall.Play();
					}
					else
						heroCry.Stop();
					
					isFallingEarly = true;
				}
				
				
				
				if(!heroRunOver && rbodyEnabled)
				rbody.gravityScale = 30;
				
				coll.enabled = false;
				crouchColl.enabled = false;
				ceilingDetectionColl.enabled = false;
				
				if(fallFrontLate)
					spriteRenderer.sortingOrder = 55;
				
				if(animate)
				anim.SetBool("fallFront", true);
				
				fallingFromScreen = true;
			}
			
			// The object is destroyed 8 s after death; anything holding heroTransform or this
			// script must not use it past that.
			if(timeSinceDeath > 8)
				Destroy(gameObject);
		}
		else if(((float)health/startingHealth <= half) && !heroHurt)
		{
			heroHurt = true;
		}
		
		
		
		
		if(performIntervalUpdates)
		{
			if(isFallingInAction && !jumpPressed)
			{
				// Only downward progress of 0.2 or more per 0.35 s interval counts as moving; more
				// than 5 slow intervals in a row, about 2 s, start the unstick nudge.
				if(cachedYPos - heroTransform.position.y < minimalMovement)
				{
					numOfTimesStuck += 1;
					if(numOfTimesStuck > stuckAllowance)
						unstickHero = true;
				}
				
				cachedYPos = heroTransform.position.y;
			}
			
			
			
			//Set this to control the transition from hero_normal to hero_hurt.
			if(heroHurt)
			gameSetup.GM_HeroHurt = true;
		
			// Health rising back above half clears the hurt state on the next interval frame.
			if(heroHurt && !((float)health/startingHealth <= half))
			{
			heroHurt = false;
			
				if(gameSetup.GM_HeroHurt)
				gameSetup.GM_HeroHurt = false;
			}
		}
		
		// Detection of super jump premature end
		// This is because the slope shaped object leaves a space between the ground so the fall detection only detect
		// as a fall and not as an end jump state so this is for the sake of that
		if((grounded && (isFreeFalling || isFallingInAction)) || superJumpStarted)
		{
			if(animate)
			anim.SetBool("fall", false);
			superJumpStarted = false;
		}
		
		// If a firing animation is currently playing
		if(animate)
		{
			if(anim.GetBool("fire"))
			playingFiringAnimation = true;
			else
			playingFiringAnimation = false;
		}
		
		

		
		
		///////////////////////////////////////////////////////////////////
		//
		// Start hero color changes, color state management
		//
		//////////////////////////////////////////////////////////////////
		if(isPossessed)
		{
			// Colors move one step per frame; the first if covers the default color, and the else
			// chain then steps again, so the default jumps to the second step in a single frame.
			if(currentColor == defaultColor)
				spriteRenderer.color = possessedColor1;
			
			if(currentColor == possessedColor1)
				spriteRenderer.color = possessedColor2;
			else if(currentColor == possessedColor2)
				spriteRenderer.color = possessedColor3;
			else if(currentColor == possessedColor3)
				spriteRenderer.color = possessedColor1;
			
			currentColor = spriteRenderer.color;
		}
		
		
		if(flashColors)
		{
			if(currentColor == defaultColor)
				spriteRenderer.color = characterColor1;
			
			if(currentColor == characterColor1)
				spriteRenderer.color = characterColor2;
			else if(currentColor == characterColor2)
				spriteRenderer.color = characterColor3;
			else if(currentColor == characterColor3)
				spriteRenderer.color = characterColor4;
			else if(currentColor == characterColor4)
				spriteRenderer.color = characterColor5;
			else if(currentColor == characterColor5)
				spriteRenderer.color = characterColor1;
			
			// Matching is by exact Color equality, so a color set anywhere else, such as the
			// charcoal or backfire tint, stops the cycle until stopFlashingColors resets it.
			currentColor = spriteRenderer.color;
		}
		
		if(stopFlashingColors)
		{
			flashColors = false;
			spriteRenderer.color = defaultColor;
			currentColor = defaultColor;
			stopFlashingColors = false;
		}
		
		//////////////////////////////////////////////////////////////////
		//
		// End hero color changes, color state management
		// 
		// Start boss battle camera close up
		//
		//////////////////////////////////////////////////////////////////
		
		
		
		if(isBossBattle)
		{
			// Control the realm depending on the object at the end of it(whether it's a door or a ore pipe.
			if(openEnterPressed && !climbStarted && (openEnterIndex < 1))
			{
				// The door path reads lockDoorExit and foundItem, which are set only when a door
				// was found at start and an item is carried.
				if(carryingKey && lockDoorExit.activeSelf)
				{
					lockDoorControls = (lock_door_controls)lockDoorExit.GetComponent(typeof(lock_door_controls));
		
					if(lockDoorControls.heroInDoorway)
					{
						controlsEnabled = false;
						foundItem.gameObject.SetActive(false);
						// Once the hero is deactivated this Update stops running; the lines after
						// it still finish this frame, which is why they follow the SetActive call.
						gameObject.SetActive(false);
					
						if(lockDoorExit.activeSelf && lockDoorControls.anim.enabled)
						lockDoorControls.anim.SetBool("enter_doorway", true);
						
						animate = false;

						gameSetup.heroCompletedLevel = true;
					}
				}
				else if(grounded && portalPipe && portalPipe.activeSelf)
				{
				portalPipeControls = (portal_pipe_controls)portalPipe.GetComponent(typeof(portal_pipe_controls));

				if(portalPipeControls.heroReadyToEnter)
					{
					posOfHeroEnteringPipe = heroTransform.position;
					// The pipe entrance lies 1.75 units below where the hero stood, and gravity of
					// 35 pulls it down until the check below stops it there.
					posOfFullEntrance = posOfHeroEnteringPipe.y - 1.75f;
					controlsEnabled = false;
					spriteRenderer.sortingOrder = -2;
					rbody.gravityScale = 35;
					coll.enabled = false;
					crouchColl.enabled = false;
					ceilingDetectionColl.enabled = false;
					heroEnteringPortalPipe = true;
					}
				}
				else if(grounded && prismPortal && prismPortal.activeSelf)
				{
				prismPortalControls = (prism_portal_controls)prismPortal.GetComponent(typeof(prism_portal_controls));

				if(prismPortalControls.heroReadyToEnter)
					{
						
					controlsEnabled = false;
					spriteRenderer.enabled = false;
					coll.enabled = false;
					crouchColl.enabled = false;
					ceilingDetectionColl.enabled = false;
						
					// make sure the animator is off so no changes will be detected
					animate = false;

					prismRainbow.SetActive(true);
					gameObject.SetActive(false);
					gameSetup.heroCompletedLevel = true;
					}
				}
				openEnterIndex = 1;
			}
			// Perform the heroEnteringPortalPipe hero actions
			if(heroEnteringPortalPipe)
			if(!(heroTransform.position.y >= posOfFullEntrance))
			{
				rbody.gravityScale = 0;
				// Change the hero position to be centered in the pipe
				posOfHeroEnteringPipe.y = posOfFullEntrance;
				heroTransform.position = posOfHeroEnteringPipe;
				//Toggles off the animations so not change in  sprite will occur
				animate = false;
				//Toggles off the hero completely
				gameObject.SetActive(false);
				gameSetup.heroCompletedLevel = true;
			}
			
		}
		else if(realmCablesCollected)
		{
			// Control the realm depending on the object at the end of it(whether it's a door or a ore pipe.
			if(openEnterPressed && !climbStarted && (openEnterIndex < 1))
			{
				if(carryingKey && lockDoorExit.activeSelf)
				{
					lockDoorControls = (lock_door_controls)lockDoorExit.GetComponent(typeof(lock_door_controls));
		
					if(lockDoorControls.heroInDoorway)
					{
						controlsEnabled = false;
						foundItem.gameObject.SetActive(false);
						gameObject.SetActive(false);
					
						if(lockDoorExit.activeSelf && lockDoorControls.anim.enabled)
						lockDoorControls.anim.SetBool("enter_doorway", true);
						
						animate = false;

						gameSetup.heroCompletedLevel = true;
					}
				}
				else if(grounded && portalPipe && portalPipe.activeSelf)
				{
				portalPipeControls = (portal_pipe_controls)portalPipe.GetComponent(typeof(portal_pipe_controls));

				if(portalPipeControls.heroReadyToEnter)
					{
					posOfHeroEnteringPipe = heroTransform.position;
					posOfFullEntrance = posOfHeroEnteringPipe.y - 1.75f;
					controlsEnabled = false;
					spriteRenderer.sortingOrder = -2;
					rbody.gravityScale = 35;
					coll.enabled = false;
					crouchColl.enabled = false;
					ceilingDetectionColl.enabled = false;
					heroEnteringPortalPipe = true;
					}
				}
				else if(grounded && prismPortal && prismPortal.activeSelf)
				{
				prismPortalControls = (prism_portal_controls)prismPortal.GetComponent(typeof(prism_portal_controls));

				if(prismPortalControls.heroReadyToEnter)
					{
						
					controlsEnabled = false;
					spriteRenderer.enabled = false;
					coll.enabled = false;
					crouchColl.enabled = false;
					ceilingDetectionColl.enabled = false;
						
					// make sure the animator is off so no changes will be detected
					animate = false;

					prismRainbow.SetActive(true);
					gameObject.SetActive(false);
					gameSetup.heroCompletedLevel = true;
					}
				}
				openEnterIndex = 1;
			}
			// Perform the heroEnteringPortalPipe hero actions
			if(heroEnteringPortalPipe)
			if(!(heroTransform.position.y >= posOfFullEntrance))
			{
				rbody.gravityScale = 0;
				// Change the hero position to be centered in the pipe
				posOfHeroEnteringPipe.y = posOfFullEntrance;
				heroTransform.position = posOfHeroEnteringPipe;
				//Toggles off the animations so not change in  sprite will occur
				animate = false;
				//Toggles off the hero completely
				gameObject.SetActive(false);
				gameSetup.heroCompletedLevel = true;
			}
			
		}
		
				
		
		///////////////////////////////////////////////////////////////////
		//
		// Start hero item retrieval and item drop action handling
		//
		///////////////////////////////////////////////////////////////////	
		if(pickUpPressed && !itemRetrieved)
		{
			forwardRayOrigin = heroTransform.position;
			
			//if facing right then cast the forward ray origin x position way right, if not do otherwise
			if(facingRight)
			forwardRayOrigin.x += half;
			else
			forwardRayOrigin.x -= half;
			
			forwardRayOrigin.y -= 0.6f;
			
			downwardRayOrigin = heroTransform.position;
			
			downwardRayOrigin.y -= 0.8f;
			
			
			if(facingRight)
			forwardRayHit = Physics2D.Raycast(forwardRayOrigin, forward, itemDetectionRayDistance);
			else
			forwardRayHit = Physics2D.Raycast(forwardRayOrigin, -forward, itemDetectionRayDistance);
			
			downwardRayHit = Physics2D.Raycast(downwardRayOrigin, down, itemDetectionRayDistance);
			
			
			// Items under the feet are taken before items in front.
			if(downwardRayHit.collider && (downwardRayHit.collider.CompareTag("pick_up_item") || downwardRayHit.collider.CompareTag("key")))
			{
				nextToItem = true;
				foundItem = downwardRayHit.collider.transform;
			}
			else if(forwardRayHit.collider && (forwardRayHit.collider.CompareTag("pick_up_item") || forwardRayHit.collider.CompareTag("key")))
			{
				nextToItem = true;
				foundItem = forwardRayHit.collider.transform;
			}
			else
			nextToItem = false;
			
			
			if(nextToItem && !itemRetrieved)
			{
				// Hold onto the mass and gravity of the object being picked up, then remove its rigidbody while it is carried
				retrievedItemMass = foundItem.rigidbody2D.mass;
				retrievedItemGravity = foundItem.rigidbody2D.gravityScale;
				foundItem.collider2D.enabled = false;
				// With the rigidbody gone and the collider off, physics no longer moves the item,
				// so the position set each frame below is not overruled.
				Destroy(foundItem.rigidbody2D); // We must destroy the rigidbody in order to enable the item to be carried and moved 
				foundItem.renderer.sortingOrder = 2;
				
				if(facingRight)
				{
					carryPosition = heroTransform.position;
					carryPosition.x -= 0.15f;
					carryPosition.y -= tenth;
					foundItem.position = carryPosition;
				}
				else
				{
					carryPosition = heroTransform.position;
					carryPosition.x += 0.15f;
					carryPosition.y -= tenth;
					foundItem.position = carryPosition;
				}
				
				// Marking the key as used stops the same press from dropping the item right away.
				itemKeyPressCount = 1;
				
				pickUpItem.Play();
				
				itemRetrieved = true;
				if(foundItem.CompareTag("key"))
				carryingKey = true;
				
				// A small non-zero start arms the timer below; a value of exactly 0 means idle.
				timeSincePickUp = 0.005f;
				
				
				
			}
			
			pickUpPressed = false;
			
		}
		
		if(itemRetrieved && timeSincePickUp != 0)
		timeSincePickUp += cachedDeltaTime;
		
		// Dropping is refused for the first 0.75 s after a pick-up.
		if(timeSincePickUp > 0 && timeSincePickUp < retrievalInterval)
		delayPutDown = true;
		
		if(timeSincePickUp > retrievalInterval)
		{
			timeSincePickUp = 0;
			delayPutDown = false;
		}
		
		
		
		
		
		if(itemRetrieved)
		{
			// The item sits 0.15 behind the hero's center and tilts 35 degrees toward its back,
			// following the hero every frame.
			if(facingRight)
			{
				carryPosition = heroTransform.position;
				carryPosition.x -= 0.15f;
				carryPosition.y -= tenth;
				foundItem.position = carryPosition;
				foundItem.localEulerAngles = new Vector3(foundItem.localEulerAngles.x, foundItem.localEulerAngles.y, -35);
			}
			else
			{
				carryPosition = heroTransform.position;
				carryPosition.x += 0.15f;
				carryPosition.y -= tenth;
				foundItem.position = carryPosition;
				foundItem.localEulerAngles = new Vector3(foundItem.localEulerAngles.x, foundItem.localEulerAngles.y, 35);
			}
		}
		
		
		
		
		
		
		// A drop needs a fresh key press outside the pick-up delay, and never happens once the
		// game manager has recorded a death.
		if(itemRetrieved && (itemKeyPressCount < 1) && !delayPutDown && Input.GetKey(pickUp) && !gameSetup.GM_HeroDied)
		{
			// Set the initial ray origin point to the center of the hero's current position
			releaseSpaceRayOrigin = heroTransform.position;
			
			// Raise the y by a tenth so it doesn't hit the player himself
			releaseSpaceRayOrigin.y += tenth;
			
			// If the hero is facing right
			if(facingRight)
			{
				// We add half to the position to get out of the heroes bounds
				releaseSpaceRayOrigin.x += half;
				// Cast the ray forward using a the default vector for peering directly in front of the horizontal forward position
				releaseSpaceForwardRayHit = Physics2D.Raycast(releaseSpaceRayOrigin, forwardShort, releaseSpaceDetectionRayDistance);
			}
			// If the hero isn't facing right then default to left
			else
			{
				// Subtract half to get out of the heroes bounds
				releaseSpaceRayOrigin.x -= half;
				// Cast the ray forward using a the default vector for peering directly in front of the horizontal forward position
				releaseSpaceForwardRayHit = Physics2D.Raycast(releaseSpaceRayOrigin, -forwardShort, releaseSpaceDetectionRayDistance);
			}
			
			// If the ray didn't hit a collider then go ahead and release the item
			if(!releaseSpaceForwardRayHit.collider)
			hasRoomToRelease = true;
			// If something was hit then lets begin the check process to see what was hit
			else
			{
				// After the check above, the collider is known to be present here.
				if(releaseSpaceForwardRayHit.collider)
				{
					// If the object hit has any of the released conditions then go ahead and release the item
					if(releaseSpaceForwardRayHit.collider.CompareTag("enemy") || releaseSpaceForwardRayHit.collider.CompareTag("projectile") || releaseSpaceForwardRayHit.collider.CompareTag("trigger"))
					{
						hasRoomToRelease = true;
					}
					// If the object hit has any of the condtions to not go ahead and release due to maybe it being a wall or platform or something
					// then make sure the variable hasRoomToRelease is turned off(just in case it was on at some point in the past)
					else
					hasRoomToRelease = false;
				}
			}
			// If there was room to relase based on the object hit then there's no conditions in the above isolated test for snagging the release so toggle the release bool
			if(hasRoomToRelease)
			releaseItem = true;
		}
		
		if(releaseItem)
		{
			if(itemRetrieved)
			{
				// Check the direction of the hero to determine how far to release the item being carried by the hero.
				if(facingRight)
				{
					carryPosition = heroTransform.position;
					// The item is put down 1.25 in front and 0.3 below center, past the hero's
					// collider.
					carryPosition.x += 1.25f;
					carryPosition.y -= 0.3f;
					foundItem.position = carryPosition;
					
					// reset the orientation of the object so it won't be rotated weird visually upon release
					foundItem.localEulerAngles = new Vector3(foundItem.localEulerAngles.x, foundItem.localEulerAngles.y, 0);
					
					//turn on the collider for the item being released
					foundItem.collider2D.enabled = true;
					
					// Add the Rigidbody back using the information held on to from the initial pick up
					foundItem.gameObject.AddComponent("Rigidbody2D");
					// The item gets the mass and gravity it had when picked up, with rotation
					// locked.
					foundItem.rigidbody2D.mass = retrievedItemMass;
					foundItem.rigidbody2D.gravityScale = retrievedItemGravity;
					foundItem.rigidbody2D.fixedAngle = true;
				}
				else
				{
					carryPosition = heroTransform.position;
					carryPosition.x -= 1.25f;
					carryPosition.y -= 0.3f;
					foundItem.position = carryPosition;
					
					// reset the orientation of the object so it won't be rotated weird visually upon release
					foundItem.localEulerAngles = new Vector3(foundItem.localEulerAngles.x, foundItem.localEulerAngles.y, 0);
					
					//turn on the collider for the item being released
					foundItem.collider2D.enabled = true;
					
					// Add the Rigidbody back using the information held on to from the initial pick up
					foundItem.gameObject.AddComponent("Rigidbody2D");
					foundItem.rigidbody2D.mass = retrievedItemMass;
					foundItem.rigidbody2D.gravityScale = retrievedItemGravity;
					foundItem.rigidbody2D.fixedAngle = true;
				}
				
				// Start the noise
				putDownItem.Play();
				
				// Reset the private variables
				itemRetrieved = false;
				if(carryingKey)
				{
					((key_controls)foundItem.gameObject.GetComponent(typeof(key_controls))).released = true;
					carryingKey = false;
				}
			}
			releaseItem = false;
			// Arms the pick-up delay, the mirror of the drop delay above.
			timeSincePutDown = 0.005f;
		}
		
		
		if(!itemRetrieved && timeSincePutDown != 0)
		timeSincePutDown += cachedDeltaTime;
		
		if(timeSincePutDown > 0 && timeSincePutDown < retrievalInterval)
		delayPickUp = true;
		
		if(timeSincePutDown > retrievalInterval)
		{
			timeSincePutDown = 0;
			delayPickUp = false;
		}
		
		
		///////////////////////////////////////////////////////////////////
		//
		// End hero item retrieval and item drop action handling
		//
		///////////////////////////////////////////////////////////////////
		
		
		
		
		
		// For Walk
		if(hero_WalkRight || (moveRightPressed && !moveLeftPressed && !zipKeyPressed && !jumpPressed && !isCrouchingRight && !isCrouchingLeft && !climbPaused && !climbStarted) )
		{
			
			isWalkingRight = true;
			isStandingRight = false;
			isStandingLeft = false;
			isWalkingLeft = false;
			isRunningRight = false;
			isRunningLeft = false;
			isJumpingRight = false;
			isJumpingLeft = false;
			
			
			
			if(animate && !isFreeFalling && !isFallingInAction)
			{
				anim.SetBool("walk", true);
				anim.SetBool("stand", false);
				anim.SetBool("run", false);
				anim.SetBool("jump", false);
			}
			
			hero_WalkRight = false;
		}
		
		if(isWalkingRight && !moveRightPressed)
		isWalkingRight = false;
		
		
		// For Walk
		if(hero_WalkLeft || (moveLeftPressed && !moveRightPressed && !zipKeyPressed && !jumpPressed && !isCrouchingRight && !isCrouchingLeft && !climbPaused && !climbStarted ) )
		{
			isWalkingLeft = true;
			isStandingRight = false;
			isStandingLeft = false;
			isWalkingRight = false;
			isRunningRight = false;
			isRunningLeft = false;
			isJumpingRight = false;
			isJumpingLeft = false;
			
			
			
			if(animate && !isFreeFalling && !isFallingInAction)
			{
				anim.SetBool("walk", true);
				anim.SetBool("stand", false);
				anim.SetBool("run", false);
				anim.SetBool("jump", false);
			}
			
			hero_WalkLeft = false;
		}
		
		if(isWalkingLeft && !moveLeftPressed)
		isWalkingLeft = false;
		
		
		// For Run
		if(hero_RunRight || (zipKeyPressed && moveRightPressed && !moveLeftPressed && !jumpPressed && !isCrouchingLeft && !isCrouchingRight && !climbPaused && !climbStarted) )
		{
			isRunningRight = true;
			isStandingRight = false;
			isStandingLeft = false;
			isWalkingRight = false;
			isWalkingLeft = false;
			isRunningLeft = false;
			isJumpingRight = false;
			isJumpingLeft = false;
			
			
			
			if(animate && !isFreeFalling && !isFallingInAction)
			{
				anim.SetBool("run", true);
				anim.SetBool("stand", false);
				anim.SetBool("walk", false);
				anim.SetBool("jump", false);
			}
			
			hero_RunRight = false;
		}
		
		if(isRunningRight)
		if(!moveRightPressed || !zipKeyPressed)
		isRunningRight = false;
		
		
		
		// For Run
		if(hero_RunLeft || (zipKeyPressed && moveLeftPressed && !moveRightPressed && !jumpPressed && !isCrouchingRight && !isCrouchingLeft && !climbPaused && !climbStarted) )
		{
			isRunningLeft = true;
			isStandingRight = false;
			isStandingLeft = false;
			isWalkingRight = false;
			isWalkingLeft = false;
			isRunningRight = false;
			isJumpingRight = false;
			isJumpingLeft = false;
			
			
			
			if(animate && !isFreeFalling && !isFallingInAction)
			{
				anim.SetBool("run", true);
				anim.SetBool("stand", false);
				anim.SetBool("walk", false);
				anim.SetBool("jump", false);
			}
			
			hero_RunLeft = false;
		}
		
		if(isRunningLeft)
		if(!moveLeftPressed || !zipKeyPressed)
		isRunningLeft = false;
		
		
		// Running starts at 6.0 and gains 1.1 per second; from 6.0 the cap of 10.2 takes about 3.8
		// s.
		if(isRunningRight || isRunningLeft)
		if(!(currentSpeed >= maxSpeed))
		{
			if(!(currentSpeed >= runningStartSpeed))
				currentSpeed = runningStartSpeed;
			currentSpeed += rateOfSpeedChange*cachedDeltaTime; // Increase speed over time to max speed when running
		}
		
		//When the player is in the jumping stated from pressing a jump key and the player is upon performing his jump and reaches the bottom end of his jump
		//if the conditions match this if statement then set his current position to stand and set all other variables to false in order to keep the parent logic alive
		///so upon pressing another jump he will perform the jump again.
		if(isJumping && grounded)
		{
			if(isFreeFalling || isFallingInAction)
			{
				if(facingRight)
				{
					isStandingRight = true;
					isStandingLeft = false;
					isWalkingRight = false;
					isWalkingLeft = false;
					isRunningRight = false;
					isRunningLeft = false;
					isJumpingRight = false;
					isJumpingLeft = false;
					isFalling = false;
					if(animate)
					{
						anim.SetBool("stand", true);
						anim.SetBool("fall", false);
						anim.SetBool("walk", false);
						anim.SetBool("run", false);
						anim.SetBool("jump", false);
					}
				}
				else
				{
					isStandingLeft = true;
					isStandingRight = false;
					isWalkingRight = false;
					isWalkingLeft = false;
					isRunningRight = false;
					isRunningLeft = false;
					isJumpingRight = false;
					isJumpingLeft = false;
					isFalling = false;
					if(animate)
					{
						anim.SetBool("stand", true);
						anim.SetBool("fall", false);
						anim.SetBool("walk", false);
						anim.SetBool("run", false);
						anim.SetBool("jump", false);
					}
				}
			}// END if(isFreeFalling || isFallingInAction)
		}//End if(isJumping && grounded)
		
		
		// Turning round in the air keeps the jump but lowers horizontal force by 15 percent per
		// turn while it is above 6.
		if(isJumpingRight && facingLeft && !climbStarted)
		{
			if(!(horizontalJumpForce <= 6))
			horizontalJumpForce *= 0.85f;
			isJumpingLeft = true;
			isStandingRight = false;
			isStandingLeft = false;
			isWalkingRight = false;
			isWalkingLeft = false;
			isRunningRight = false;
			isRunningLeft = false;
			isJumpingRight = false;
			
			
			
			if(animate)
			{
			anim.SetBool("jump", true);
			anim.SetBool("stand", false);
			anim.SetBool("walk", false);
			anim.SetBool("run", false);
			}
		}
		
		if(isJumpingLeft && facingRight && !climbStarted)
		{
			if(!(horizontalJumpForce <= 6))
			horizontalJumpForce *= 0.85f;
			isJumpingRight = true;
			isStandingRight = false;
			isStandingLeft = false;
			isWalkingRight = false;
			isWalkingLeft = false;
			isRunningRight = false;
			isRunningLeft = false;
			isJumpingLeft = false;
			
			
			
			if(animate)
			{
				if(isFreeFalling || isFallingInAction)
				{
					anim.SetBool("fall", true);
					anim.SetBool("jump", false);
					anim.SetBool("stand", false);
					anim.SetBool("walk", false);
					anim.SetBool("run", false);
				}
				else
				{
					anim.SetBool("jump", true);
					anim.SetBool("fall", false);
					anim.SetBool("stand", false);
					anim.SetBool("walk", false);
					anim.SetBool("run", false);
				}
			}
		}
		
		
		if(jumpingFromClimb)
		{
			if(!openEnterPressed && !Input.GetKey(crouch))
			climbStopped = true;
		}
		
		if( (jumpingFromClimb && grounded) || (jumpingFromClimb && climbStarted) )
		{
			jumpingFromClimb = false;
			landedFromClimbingJump = true;
		}
		
		
		
		
		
		if(jumpPressed && facingRight && jumpCount < 1 && !isCrouchingRight && !isCrouchingLeft)
		{
			isJumpingRight = true;
			isStandingRight = false;
			isStandingLeft = false;
			isWalkingRight = false;
			isWalkingLeft = false;
			isRunningRight = false;
			isRunningLeft = false;
			isJumpingLeft = false;
			

			if(animate)
			{
				anim.SetBool("jump", true);
				anim.SetBool("stand", false);
				anim.SetBool("walk", false);
				anim.SetBool("run", false);
				anim.SetBool("climb", false);
				anim.SetBool("climbRest", false);
			}
		}
		
																						if(jumpPressed && facingLeft && jumpCount < 1 && !isCrouchingRight && !isCrouchingLeft)
																						{
																							isJumpingLeft = true;
																							isStandingRight = false;
																							isStandingLeft = false;
																							isWalkingRight = false;
																							isWalkingLeft = false;
																							isRunningRight = false;
																							isRunningLeft = false;
																							isJumpingRight = false;
																							
																							
																							if(animate)
																							{
		anim.SetBool("jump", true);
		anim.SetBool("stand", false);
		anim.SetBool("walk", false);
		anim.SetBool("run", false);
		anim.SetBool("climb", false);
		anim.SetBool("climbRest", false);
	}
	}
	
	
	
	
	
	// Jump forces return to their defaults only between jumps while the hero is grounded, just off
	// a ladder, or super jumping; x2 re-arms the top-of-jump cut.
	if(jumpCount < 1)
	{
		if(grounded || landedFromClimbingJump || isSuperJumping)
		{
			if(landedFromClimbingJump)
			landedFromClimbingJump = false;
			
			verticalJumpForce = defaultVerticalJumpForce;
			horizontalJumpForce = defaultHorizontalJumpForce;
			x2 = 0;
		}
	}
	
	
	//Reset the jump booleans so the jump back to stand can be toggled, they wont be reset.
	if(isStandingRight || isStandingLeft || climbStarted || ((isJumpingRight || isJumpingLeft) && !Input.GetKey(jump)) )
	{
		jumpPressed = false;
		isJumpingRight = false;
		isJumpingLeft = false;
	}
	
	
	// For Stand
	if(hero_StandRight || (!jumpPressed && !moveLeftPressed && !moveRightPressed && facingRight && !isCrouchingRight && !isCrouchingLeft && !heroClimbing && !climbPaused && !isFreeFalling && !isFallingInAction) )
	{
		isStandingRight = true;
		isStandingLeft = false;
		isWalkingRight = false;
		isWalkingLeft = false;
		isRunningRight = false;
		isRunningLeft = false;
		isJumpingRight = false;
		isJumpingLeft = false;
		
		
		
		if(animate)
		{
			// A free-falling hero that would stand stays in the fall pose with the standing flag
			// cleared.
			if(isFreeFalling)
			{
				isStandingRight = false;
				anim.SetBool("fall", true);
				anim.SetBool("stand", false);
				anim.SetBool("walk", false);
				anim.SetBool("run", false);
				anim.SetBool("jump", false);
			}
			else
			{
				anim.SetBool("stand", true);
				anim.SetBool("fall", false);
				anim.SetBool("walk", false);
				anim.SetBool("run", false);
				anim.SetBool("jump", false);
			}
		}
		
		
		hero_StandRight = false;
	}
		
		if(hero_StandLeft || (!jumpPressed && !moveLeftPressed && !moveRightPressed && facingLeft && !isCrouchingRight && !isCrouchingLeft && !heroClimbing && !climbPaused && !isFreeFalling && !isFallingInAction) )
		{
			isStandingLeft = true;
			isStandingRight = false;
			isWalkingRight = false;
			isWalkingLeft = false;
			isRunningRight = false;
			isRunningLeft = false;
			isJumpingRight = false;
			isJumpingLeft = false;
			
			
			if(animate)
			{
				if(isFreeFalling)
				{
					isStandingLeft = false;
					anim.SetBool("fall", true);
					anim.SetBool("stand", false);
					anim.SetBool("walk", false);
					anim.SetBool("run", false);
					anim.SetBool("jump", false);
				}
				else
				{
					anim.SetBool("stand", true);
					anim.SetBool("fall", false);
					anim.SetBool("walk", false);
					anim.SetBool("run", false);
					anim.SetBool("jump", false);
				}
			}
			
			
			hero_StandLeft = false;
		}
		
		// A crouch starts only on the ground with empty hands and not on a ladder.
		if(grounded && (crouchState == 1) && facingRight && !itemRetrieved && !isCrouchingRight && !climbStarted)
		{
			isCrouchingRight = true;
			isStandingRight = false;
			isStandingLeft = false;
			isWalkingRight = false;
			isWalkingLeft = false;
			isRunningRight = false;
			isRunningLeft = false;
			isJumpingRight = false;
			isJumpingLeft = false;
			isFiringRight = false;
			isFiringLeft = false;
			isCrouchingLeft = false;
			
			if(animate)
			{
				anim.SetBool("stand", false);
				anim.SetBool("walk", false);
				anim.SetBool("run", false);
				anim.SetBool("jump", false);
				anim.SetBool("fire", false);
				anim.SetBool("climb", false);
				anim.SetBool("climbRest", false);
			}
		}
		
		if(grounded && (crouchState == 1) && facingLeft && !itemRetrieved && !isCrouchingLeft && !climbStarted)
		{
			isCrouchingLeft = true;
			isStandingRight = false;
			isStandingLeft = false;
			isWalkingRight = false;
			isWalkingLeft = false;
			isRunningRight = false;
			isRunningLeft = false;
			isJumpingRight = false;
			isJumpingLeft = false;
			isFiringRight = false;
			isFiringLeft = false;
			isCrouchingRight = false;
			
			if(animate)
			{
				anim.SetBool("stand", false);
				anim.SetBool("walk", false);
				anim.SetBool("run", false);
				anim.SetBool("jump", false);
				anim.SetBool("fire", false);
				anim.SetBool("climb", false);
				anim.SetBool("climbRest", false);
			}
		}
		
		if(isCrouchingRight || isCrouchingLeft)
		{
			isCrouching = true;
		}
		else
		{
			isCrouching = false;
		}
		
		//This logic is used to reduce the size of the hero between states and make transitios smoother
		if(isCrouching && (crouchIndex < 1))
		{
			crouchColl.enabled = true;
			ceilingDetectionColl.enabled = false;
			coll.enabled = false;
			crouchIndex = 1;
		}
		
		
		// If press direction changes while crouching then refleft that
		if(isCrouchingRight && moveLeftPressed && !moveRightPressed && !climbStarted)
		{
			isCrouchingLeft = true;
			isCrouchingRight = false;
		}
		else if(isCrouchingLeft && moveRightPressed && !moveLeftPressed && !climbStarted)
		{
			isCrouchingRight = true;
			isCrouchingLeft = false;
		}
		
		//The math below will move the hero by a tenth if he's crouched, this reads as if he's crawling across the floor when he's crouched
		if(animate)
		{
			if((isCrouchingRight || isCrouchingLeft) && moveRightPressed && !moveLeftPressed)
			{
				// Crouch movement uses the same local vector both ways because the 180 degree flip
				// turns it round.
				heroTransform.Translate(crouchMove*cachedDeltaTime);
				anim.SetBool("crouchMove", true);
				anim.SetBool("crouch", false);
			}
			else if((isCrouchingLeft || isCrouchingRight) && moveLeftPressed && !moveRightPressed)
			{
				heroTransform.Translate(crouchMove*cachedDeltaTime);
				anim.SetBool("crouchMove", true);
				anim.SetBool("crouch", false);
			}
			else if(isCrouchingLeft || isCrouchingRight)
			{
				anim.SetBool("crouch", true);
				anim.SetBool("crouchMove", false);
			}
		}
		
		
		
		// crouchState 2 means the space check above passed; standing up faces the way of the key
		// held.
		if(isCrouchingRight && (crouchState == 2))
		{
			if(!moveRightPressed && moveLeftPressed)
			{
				isStandingLeft = true;
				isStandingRight = false;
				isWalkingRight = false;
				isWalkingLeft = false;
				isRunningRight = false;
				isRunningLeft = false;
				isJumpingRight = false;
				isJumpingLeft = false;
				isFiringRight = false;
				isFiringLeft = false;
				isCrouchingRight = false;
				isCrouchingLeft = false;
				
				if(animate)
				{
					anim.SetBool("stand", true);
					anim.SetBool("fall", false);
					anim.SetBool("walk", false);
					anim.SetBool("run", false);
					anim.SetBool("jump", false);
					anim.SetBool("fire", false);
					anim.SetBool("crouch", false);
					anim.SetBool("crouchMove", false);
				}
			}
			else
			{
				isStandingRight = true;
				isStandingLeft = false;
				isWalkingRight = false;
				isWalkingLeft = false;
				isRunningRight = false;
				isRunningLeft = false;
				isJumpingRight = false;
				isJumpingLeft = false;
				isFiringRight = false;
				isFiringLeft = false;
				isCrouchingRight = false;
				isCrouchingLeft = false;
				
				if(animate)
				{
					anim.SetBool("stand", true);
					anim.SetBool("fall", false);
					anim.SetBool("walk", false);
					anim.SetBool("run", false);
					anim.SetBool("jump", false);
					anim.SetBool("fire", false);
					anim.SetBool("crouch", false);
					anim.SetBool("crouchMove", false);
				}
			}
			
			uncrouching = true;
		}
		
		
		if(isCrouchingLeft && crouchState == 2)
		{ 
			if(!moveLeftPressed && moveRightPressed)
			{
				isStandingRight = true;
				isStandingLeft = false;
				isWalkingRight = false;
				isWalkingLeft = false;
				isRunningRight = false;
				isRunningLeft = false;
				isJumpingRight = false;
				isJumpingLeft = false;
				isFiringRight = false;
				isFiringLeft = false;
				isCrouchingRight = false;
				isCrouchingLeft = false;
				
				if(animate)
				{
					anim.SetBool("stand", true);
					anim.SetBool("walk", false);
					anim.SetBool("run", false);
					anim.SetBool("jump", false);
					anim.SetBool("fire", false);
					anim.SetBool("crouch", false);
					anim.SetBool("crouchMove", false);
				}
				
			}
			else
			{
				isStandingLeft = true;
				isStandingRight = false;
				isWalkingRight = false;
				isWalkingLeft = false;
				isRunningRight = false;
				isRunningLeft = false;
				isJumpingRight = false;
				isJumpingLeft = false;
				isFiringRight = false;
				isFiringLeft = false;
				isCrouchingRight = false;
				isCrouchingLeft = false;
				
				if(animate)
				{
					anim.SetBool("stand", true);
					anim.SetBool("walk", false);
					anim.SetBool("run", false);
					anim.SetBool("jump", false);
					anim.SetBool("fire", false);
					anim.SetBool("crouch", false);
					anim.SetBool("crouchMove", false);
				}
			}
			
			uncrouching = true;
		}
		
		//This logic is used to toggle the crouched collider on and off(the smaller sphere one)
		if(uncrouching && (crouchIndex == 1))
		{
			coll.enabled = true;
			crouchColl.enabled = false;
			ceilingDetectionColl.enabled = true;
			crouchIndex = 0;
			crouchState = 0;
			uncrouching = false;
			hasRoomToUncrouch = false;
		}
		
		//Play the jump sound
		if(isJumpingRight || isJumpingLeft)
		{
			// The jump sound plays once per jump; isJumping stays set until both jump states
			// clear.
			if(!isJumping)
			{
				heroJump.Play();
				isJumping = true;
			}
		}
		else
		isJumping = false;
		
		///////PUSH THE PLAYER OF THE HERO WITH THE AXIS BEING Directly manipulated with enough speed to push him past a wall or snag on an object that would otherwise
		//stop him in his tracks.
		if(!isFiringRight && !isFiringLeft)
		{
			if(isWalkingRight)
				heroTransform.Translate(walkPush*cachedDeltaTime);
			else if(isWalkingLeft)
				heroTransform.Translate(walkPush*cachedDeltaTime);
			else if(isRunningRight)
				heroTransform.Translate(runPush*cachedDeltaTime);
			else if(isRunningLeft)
				heroTransform.Translate(runPush*cachedDeltaTime);
		}
		else if(facingRight && moveRightPressed && !moveLeftPressed)
		{
			heroTransform.Translate(walkPush*cachedDeltaTime);
		}
		else if(facingRight && moveLeftPressed && !moveRightPressed)
		{
			heroTransform.Translate(-walkPush*cachedDeltaTime);
		}
		else if(facingLeft && moveRightPressed && !moveLeftPressed)
		{
			heroTransform.Translate(-walkPush*cachedDeltaTime);
		}
		else if(facingLeft && moveLeftPressed && !moveRightPressed)
		{
			heroTransform.Translate(walkPush*cachedDeltaTime);
		}
		
		
		
		///////////////////////////////////////////////
		//
		// Start handle hero colors
		//
		//////////////////////////////////////////////
		
		// The charcoal color for the hero, this color will overwrite whatever the current color is
		if(heroBlasted)
		{
			// turn off the flashing color
			if(flashColors)
			stopFlashingColors = true;
			
			// Turn on the charcoal color
			spriteRenderer.color = charcoal;
		}
		
		
		// The backfire tint lasts only until the next color change, as the flag is cleared here.
		if(backFire)
		{
			spriteRenderer.color = hitByBackFireColor;
			backFire = false;
		}
		
		
		
		
		
		///////////////////////////////////////////////
		//
		// End handle hero colors
		//
		//////////////////////////////////////////////
		
		
		
		
		
		
		///////////////////////////////////////////////////////////
		//
		// Start handling hero firing
		//
		/////////////////////////////////////////////////////////////
		
		if(firePressed && !isCrouchingRight && !isCrouchingLeft && !climbStarted && (projectileStatus == 1) )
		{
			
			//Continue firing without crouching or climbing
			projCheckHitColl = null;
			projCheckRayOrigin = heroTransform.position;
			
			projCheckRayOrigin.y += tenth;
			
			//Check if a wall is obstructing from firing in the forward direction based on the direction the object facing
			if(facingRight)
			{
				projCheckRayOrigin.x += half;
				
				projCheckRayHit = Physics2D.Raycast(projCheckRayOrigin, forwardShort, projCheckRayDistance);
			}
			else // If not facing right the default to facing left
			{
				projCheckRayOrigin.x -= half;
				
				projCheckRayHit = Physics2D.Raycast(projCheckRayOrigin, -forwardShort, projCheckRayDistance);
			}
			
			if(projCheckRayHit.collider)
			projCheckHitColl = projCheckRayHit.collider;
			
			// A wall or platform right in front is passed to the projectile so it can react at the
			// muzzle.
			if(projCheckHitColl && (projCheckHitColl.CompareTag("platform") || projCheckHitColl.CompareTag("wall")))
			wallObstructingProj = true;
			else
			wallObstructingProj = false;
			
			
			
			
			//For the hero firing projectile graphics
			if(facingLeft)
			{
				isFiringLeft = true;
				isFiringRight = false;
				if(animate)
				{
					anim.SetBool("fire", true);
					anim.SetBool("stand", false);
					anim.SetBool("walk", false);
					anim.SetBool("run", false);
					anim.SetBool("jump", false);
					anim.SetBool("fall", false);
				}
			}
			else
			{
				isFiringRight = true;
				isFiringLeft = false;
				if(animate)
				{
					anim.SetBool("fire", true);
					anim.SetBool("stand", false);
					anim.SetBool("walk", false);
					anim.SetBool("run", false);
					anim.SetBool("jump", false);
					anim.SetBool("fall", false);
				}
			}
			
			projectileStatus = 2;
			
		}// end projectile circuit
		
		
		// The firing timer runs only once it has been started with a non-zero value.
		if(firingTimer != 0)
		firingTimer += cachedDeltaTime;
		
		// The shot pose ends after 0.91 s; the projectile spawns at 0.6 s, inside that window.
		if(firingTimer > timeToFire)
		{
			if(isFiringLeft)
			{
				
			isFiringLeft = false;
			
		if(facingLeft)
		{
			if(grounded)
			{
				isStandingLeft = true;
				if(animate)
				{
				anim.SetBool("stand", true);
				anim.SetBool("fire", false);
				}
			}
			else
			{
				if(animate)
				anim.SetBool("fire", false);
			}
		}
		else
		{
			if(grounded)
			{
				isStandingRight = true;
				if(animate)
				{
				anim.SetBool("stand", true);
				anim.SetBool("fire", false);
				}
			}
			else
			{
				if(animate)
				anim.SetBool("fire", false);
			}
		}
			}
			else if(isFiringRight)
			{
				isFiringRight = false;
				
				if(facingLeft)
				{
					if(grounded)
					{
						isStandingLeft = true;
						if(animate)
					   	{
							anim.SetBool("stand", true);
							anim.SetBool("fire", false);
						}
					}
					else
					{
						if(animate)
						anim.SetBool("fire", false);
					}
				}
				else
				{
					if(grounded)
					{
						isStandingRight = true;
						if(animate)
						{
							anim.SetBool("stand", true);
							anim.SetBool("fire", false);
						}
					}
					else
					{
						if(animate)
						anim.SetBool("fire", false);
					}
				}
			}
			
			firePressed = false;
			
			firingTimer = 0;
		}
		
		
		// Starting at 0.05 arms the timer for the new shot.
		if(projectileStatus == 2 && firingTimer == 0)
		firingTimer = smallIncrement;
		
		
		if(firingTimer > loadTime && projectileStatus == 2)
		{
			
			projectileClone = null;
			
			projectileTimer = 0;
			
			//Method below modified to use projectile pooling
			
			if(facingLeft)
			{
				projectileOrigin_Left = heroTransform.position;
				projectileOrigin_Left.x -= half;
				// GetNextClone may return null; the shot then counts as fired with no projectile,
				// and the reload still runs.
				projectileClone = projectilePoolingControls.GetNextClone();
				
				if(projectileClone)
				{
					// Normal air gun fire if the hero is in ground realms or another realm with ground objects to hit
					if(isFiringDS1)
					{
					((danger_sphere_projectile_controls)projectileClone.GetComponent(typeof(danger_sphere_projectile_controls))).wallObstructingProj = wallObstructingProj;
					((danger_sphere_projectile_controls)projectileClone.GetComponent(typeof(danger_sphere_projectile_controls))).originObjFacingLeft = true;
					((danger_sphere_projectile_controls)projectileClone.GetComponent(typeof(danger_sphere_projectile_controls))).originObjFacingRight = false;
					projectileClone.transform.position = projectileOrigin_Left;
					((danger_sphere_projectile_controls)projectileClone.GetComponent(typeof(danger_sphere_projectile_controls))).audio.Play();
					}
					// Small missile launch toggle this one, mostly for zero gravity environments
					else if(isFiringDS2)
					{
					((ds2_controls)projectileClone.GetComponent(typeof(ds2_controls))).wallObstructingProj = wallObstructingProj;
					((ds2_controls)projectileClone.GetComponent(typeof(ds2_controls))).originObjFacingLeft = true;
					((ds2_controls)projectileClone.GetComponent(typeof(ds2_controls))).originObjFacingRight = false;
					projectileClone.transform.position = projectileOrigin_Left;
					((ds2_controls)projectileClone.GetComponent(typeof(ds2_controls))).audio.Play();
					}
				}
				
				projectileStatus = 4;
				firedLeft = true;
				firedRight = false;
			}
			else
			{
				projectileOrigin_Right = heroTransform.position;
				projectileOrigin_Right.x += half;
				projectileClone = projectilePoolingControls.GetNextClone();
				
				if(projectileClone)
				{
					if(isFiringDS1)
					{
					((danger_sphere_projectile_controls)projectileClone.GetComponent(typeof(danger_sphere_projectile_controls))).wallObstructingProj = wallObstructingProj;
					((danger_sphere_projectile_controls)projectileClone.GetComponent(typeof(danger_sphere_projectile_controls))).originObjFacingRight = true;
					((danger_sphere_projectile_controls)projectileClone.GetComponent(typeof(danger_sphere_projectile_controls))).originObjFacingLeft = false;
					projectileClone.transform.position = projectileOrigin_Right;
					((danger_sphere_projectile_controls)projectileClone.GetComponent(typeof(danger_sphere_projectile_controls))).audio.Play();
					}
					else if(isFiringDS2)
					{
					((ds2_controls)projectileClone.GetComponent(typeof(ds2_controls))).wallObstructingProj = wallObstructingProj;
					((ds2_controls)projectileClone.GetComponent(typeof(ds2_controls))).originObjFacingRight = true;
					((ds2_controls)projectileClone.GetComponent(typeof(ds2_controls))).originObjFacingLeft = false;
					projectileClone.transform.position = projectileOrigin_Right;
					((ds2_controls)projectileClone.GetComponent(typeof(ds2_controls))).audio.Play();
					}
				}
				
				projectileStatus = 3;
				firedRight = true;
				firedLeft = false;
			}
			
		}//end spawn instantiation circuit
		
		if(firedRight || firedLeft)
		projectileTimer += cachedDeltaTime;
		
		
		// A new shot is allowed only once 0.3 s have passed since the spawn and the fire pose is
		// over.
		if(projectileTimer > projectileReloadTime && !isFiringRight && !isFiringLeft)
		projectileStatus = 1;
		
		
		
		///////////////////////////////////////////////////////////
		//
		// End handling hero firing, end firing projectiles
		//
		/////////////////////////////////////////////////////////////
		
		
		
		///////////////////////////////////////////////////////////
		//
		// Handle directional facing values
		//
		/////////////////////////////////////////////////////////////
		if(!isFiringRight && !isFiringLeft)
		{
			// These two branches sit inside a test that both firing flags are false, so they
			// cannot run; facing comes from the key tests after them.
			if(itemRetrieved && isFiringLeft && moveRightPressed)
			{
				facingLeft = true;
				facingRight = false;
			}
			else
		    if(itemRetrieved && isFiringRight && moveLeftPressed)
			{
				facingRight = true;
				facingLeft = false;
			}
			else
			if(moveLeftPressed && !moveRightPressed)
			{
				facingLeft = true;
				facingRight = false;
			}
			else if(moveRightPressed && !moveLeftPressed)
			{
				facingRight = true;
				facingLeft = false;
			}
			else if(isStandingLeft || isWalkingLeft || isRunningLeft || isJumpingLeft || isFiringLeft || isCrouchingLeft)
			{
			if(!climbPaused)
			{
			facingLeft = true;
			facingRight = false;
			}
			}
		}//End circuit for facing direction
		
		

		///////////////////////////////////////////////////////////
		//
		//  Spin away timer and landing reset
		//
		/////////////////////////////////////////////////////////////

		if(spinHeroAway)
		timeSinceSpinningAway += cachedDeltaTime;
		


		if(justLanded)
		justLanded = false;
		
		

		
		// Start handle antigrav jump
		if(isJumpingRight || isJumpingLeft)
		{
			// Leaving the ground in a jump sets jumpCount, which blocks a second jump until the
			// key is released.
			if(!grounded && jumpCount < 1)
			jumpCount = 1;
		}
		
		// End handle antigrav jump
		
			
		

		///////////////////////////////////////////////////////////
		//
		//  Game Pausing
		//
		/////////////////////////////////////////////////////////////
		
		
		if(heroDied && flashColors)
		stopFlashingColors = true;
		
		
		if(flashColors)
		cachedFlashColors = true;
		else
		cachedFlashColors = false;
		
		
		// Game Pausing
		
		if(paused && Input.GetKey(pause) && controlsEnabled && 
			((Time.realtimeSinceStartup - timeOfPause) > half) || unpauseBtnPressed )
		{
			
			buttonClick.Play();
			Time.timeScale = one;
			unpause = true;
			timeOfUnpause = Time.realtimeSinceStartup;
			
			sceneMusicControls.setGamePlayVolume = true;
			
			paused = false;
			
			if(specialCamFxRealm)
			camControls.gamePaused = false;
			
			
			((pause_menu_scr)pauseMenu.GetComponent(typeof(pause_menu_scr))).unpause = true;
			
			if(unpauseBtnPressed)
			unpauseBtnPressed = false;
		}
		
		// The pause menu is opened only during the first 0.5 s of real time after pausing.
		if(paused && ((Time.realtimeSinceStartup - timeOfPause) < half))
		((pause_menu_scr)pauseMenu.GetComponent(typeof(pause_menu_scr))).pause = true;
	}//End update loop
	
	
	// FixedUpdate is called at a fixed interval and is independent of frame rate. Put physics code here.
	public virtual void FixedUpdate () 
	{		
		//Apply velocity to the Rigidbody2D of the player object for walking forward and backward
		if(!playingFiringAnimation)
		{
			if(isWalkingRight)
			{
				// Walking and running set horizontal speed directly; during the fire animation it
				// is zeroed except mid-jump.
				rbody.velocity = new Vector2(walkingSpeed, rbody.velocity.y);
			}
			else if(isWalkingLeft)
			{
				rbody.velocity = new Vector2(-walkingSpeed, rbody.velocity.y);
			}
		}
		else
		{
			if(!isJumpingRight && !isJumpingLeft)
			rbody.velocity = new Vector2(0, rbody.velocity.y);
		}
		
		
		if(!playingFiringAnimation)
		{
			if(isRunningRight)
			{
				rbody.velocity = new Vector2(currentSpeed, rbody.velocity.y);
			}
			else if(isRunningLeft)
			{
				rbody.velocity = new Vector2(-currentSpeed, rbody.velocity.y);
			}
		}
		else
		{
			if(!isJumpingRight && !isJumpingLeft)
			rbody.velocity = new Vector2(0, rbody.velocity.y);
		}
		
		
		if(isJumpingRight || isJumpingLeft)
		{
			if(!grounded) // if it's not touching the ground then decrease the vertical force so it starts to fall
			{
				// If his head has bumped a platform forcefully decrease the vertical speed
				if(headBumpedPlatform)
				{
					// After a head bump the rise is cut by twice the deceleration each step while
					// above -2, and the jump ends at once.
					if(verticalJumpForce > minVertJumpForce)
					verticalJumpForce -= verticalJumpDeceleration*two;

					jumpPressed = false;
					jumpCount = 0;
					isJumpingRight = false;
					isJumpingLeft = false;
					if(animate)
					anim.SetBool("jump", false);
				}
				// If the hero has just re-ascended initially from his head bumping an object then don't subtract anything from the ascend velocity
				// this causes choppy ups and downs in jump
				// Else if the head has not bumped an object, then go ahead and decrease the upward speed to simulate real grav
				else if(!(verticalJumpForce <= verticalJumpDeceleration))
				verticalJumpForce -= verticalJumpDeceleration;
				
				
				// Horizontal force drops by 0.4 per physics step while above 8, then by 0.2 until
				// it reaches 5.4.
				if(!(horizontalJumpForce <= jumpForceEarlyThreshhold))
				{
					horizontalJumpForce -= horizontalJumpDeceleration*two;
				}
				else if(!(horizontalJumpForce <= minHorizontalJumpForce))
				{
					horizontalJumpForce -= horizontalJumpDeceleration;
				}
				
			}// End if(!grounded)
			
			rbody.velocity = new Vector2(rbody.velocity.x, verticalJumpForce);
		}
		
		
		//Jump no matter what as long as the game controls are enabled
		if(!grounded && controlsEnabled && !freezeMovement && !headBumpedPlatform && Input.GetKey(jump) && !Input.GetKey(openEnter))
		{
			if(moveRightPressed) //Start jumping to the right and increasing horizontal movement through the air
				rbody.velocity = new Vector2(horizontalJumpForce, rbody.velocity.y);
			else if(moveLeftPressed)//Start jumping to the left and increasing horizontal movement through the air
				rbody.velocity = new Vector2(-horizontalJumpForce, rbody.velocity.y);
			else //If no button is pressed then just rise straight up so there's no extra movement side to side
				rbody.velocity = new Vector2(0, rbody.velocity.y);
			
		}
		
		
		// In west wind realms the wind pushes the hero with a constant force
		if(readyToPlay && applyWestWind && !heroDied && !heroEnteringPortalPipe)
		{
			if(!isCrouchingRight && !isCrouchingLeft)
			rbody.AddForce(left*fullRateOfWind);
			else
			rbody.AddForce(left*reducedRateOfWind);
		}
		else if(!readyToPlay && applyWestWind)
		rbody.AddForce(left*fullRateOfWind*half);

		
		//Game Pausing
		
		if(!paused && controlsEnabled && !unpause)
		if(Input.GetKey(pause))
		{
			buttonClick.Play();
			sceneMusicControls.setPauseVolume = true;
			paused = true;
			((game_save_controls)GameObject.Find("save").GetComponent(typeof(game_save_controls))).gamePaused = true;
			
			if(!garbageCollected)
			{
				GC.Collect();
				garbageCollected = true;
			}
			
			
			if(specialCamFxRealm)
			camControls.gamePaused = true;
			
			
			timeOfPause = Time.realtimeSinceStartup;
			Time.timeScale = 0;
		}
		
		
		// During the first 0.5 s after unpausing, timeScale is held at 1.
		if(unpause)
		{
			if(!((Time.realtimeSinceStartup - timeOfUnpause) >= half))
			Time.timeScale = 1;
		}
		
		if(unpause)
		{
			if((Time.realtimeSinceStartup - timeOfUnpause) > half)
			unpause = false;
		}
		
		if(headBumpedPlatform)
		timeSinceHeadBumped += Time.deltaTime;
		
		// A head bump clears only after 0.5 s and only on the ground.
		if(grounded && headBumpedPlatform)
		{
			if(timeSinceHeadBumped > half)
			{
				headBumpedPlatform = false;
				timeSinceHeadBumped = 0;
			}
		}
		
		
		
		if(heroEnteringBlackHole)
		{
			if(!justEnteredBlackHole)
			{
				isJumping = false;
				isJumpingRight = false;
				isJumpingLeft = false;
				coll.enabled = false;
				crouchColl.enabled = false;
				
				if(animate)
				{
					anim.SetBool("jump", true);
					anim.SetBool("fall", false);
					anim.SetBool("stand", false);
					anim.SetBool("walk", false);
					anim.SetBool("run", false);
					anim.SetBool("climb", false);
					anim.SetBool("climbRest", false);
					animate = false;
				}
				
				freezeMovement = true;
				
				rbody.fixedAngle = false;
				rbody.gravityScale = 0;
				spinHeroAway = true;
				
				
				justEnteredBlackHole = true;
				
				
				if(transform.Find("possessed_effects"))
				Destroy(transform.Find("possessed_effects").gameObject);
				
			}//End if(!justEnteredBlackHole)
			
			
			if(spinHeroAway)
			{
				spinRate += tenth;
				// The spin speeds up by 0.1 each physics step and the alpha drops by 0.1, so the
				// sprite is gone after about 10 steps; the level completes once more than 1.3 s
				// have passed.
				transform.Rotate(new Vector3(0, 0, -10)*spinRate);
				
				spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, spriteRenderer.color.a - tenth);
				
				if(!(timeSinceSpinningAway <= 1.30f))
				{
					gameSetup.heroCompletedLevel = true;
					spinHeroAway = false;
				}
			}//End if(spinHeroAway)
		}//End if(heroEnteringBlackHole)
		
	}//End FixedUpdate loop






	public virtual void OnTriggerEnter2D(Collider2D otherCollider)
	{
		// Only a solid platform hit during a jump counts as a head bump.
		if(isJumping && otherCollider && otherCollider.CompareTag("platform") && !otherCollider.isTrigger)
		{
		headBump.Play();
		headBumpedPlatform = true;
		}
	}
	
	
	// If the object has a collider it must have this function in order to be damaged for collisions
	public virtual void ApplyDamage(int damage)
	{
	// Health never drops below 0; the hurt sound plays only when the hero survives the hit.
	if(!immuneFromDamage)
	{
	health -= damage;
	
	if(damageEffect)
	damageEffect.enable = true;
	
	if(health <= 0)
	health = 0;
	else  //Play the hurt sound if not Critically Hurt
	heroOw.Play();
	}
	}






	/// <summary>
	/// The engine runs Main once at load, so camControls is set before any pause; special camera
	/// realms need it.
	/// </summary>
	public virtual void Main()
	{
		if(specialCamFxRealm)
		camControls = (cam_w_foreground_fx_controls)GameObject.Find("MainCamera").GetComponent(typeof(cam_w_foreground_fx_controls));
	}
}
