using UnityEngine;

[System.Serializable]
public class tortuga_controls : MonoBehaviour
{
	[HideInInspector]
	public float cachedDeltaTime;
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	[HideInInspector]
	public Animator anim;// enemies that animate themselves

	[HideInInspector]
	public float GM_TimeSinceLevelLoad;
	[HideInInspector] // so we can access the variable from other scripts (Note: need to make sure the GM's script is executed before all others)
	public GameObject hero;
	[HideInInspector]
	public Transform heroTransform;
	[HideInInspector]
	public Rigidbody2D heroRbody;
	[HideInInspector]
	public hero_lucas_scr heroControls;

	[HideInInspector]
	public GameObject _GM;
	[HideInInspector] // Script with certain game variables
	public GameSetup gameSetupControls;
	[HideInInspector]
	public bool GM_HeroDied;

	[HideInInspector]
	public bool destroyedByHero; 		// for giving rewards points
	[HideInInspector]
	public int rewardCounter;			// indicates how many rewards have been rewarded
	[HideInInspector]
	public int enemyValue;				// amount rewarded

	[HideInInspector]
	private	Collider2D[] colls = new Collider2D[2];
	[HideInInspector]
	public PolygonCollider2D bodyColl;
	[HideInInspector]
	public BoxCollider2D stompColl;
	
	[HideInInspector]
	public Transform enemy;
	[HideInInspector]
	public Rigidbody2D rbody;
	
	[HideInInspector] // for switching on/off gravity
	public float defaultMass;
	[HideInInspector]
	public float defaultGravityScale;
	[HideInInspector]
	public float gravityChangeRate;
	[HideInInspector]
	public float angularVelChangeRate;
	[HideInInspector]
	public float fractionalUpdateTimer; // to update at a certain interval, instead of every frame.
	[HideInInspector] 
	public float updateInterval;
	[HideInInspector] // Movement, Speed
	public float movementSpeed;
	[HideInInspector]
	public float defaultMovementSpeed;
	[HideInInspector]
	public float maxMovementSpeed;
	[HideInInspector]
	public float speedChangeRate;
	[HideInInspector]
	public Vector3 defaultMove; // default movement
	[HideInInspector]
	public Vector3 slowMove; // decreased movement (when encounters a dead-end, i.e., no ground)
	[HideInInspector]
	public Vector3 backwards;// switch to backwards movement
	[HideInInspector]
	public float rateOfRotation;
	[HideInInspector]
	public bool ramEnabled; // switch to control the ramming behavior
	[HideInInspector]
	public bool ramTheHero;// rams the hero (causes it to over-run the hero).
	[HideInInspector]
	public float ramTimer; // time spent ramming the hero  
	[HideInInspector]		
	public float timeToRam; // to keep the enemy from ramming the hero forever.
	[HideInInspector]
	public bool rammingCollision; // for detecting the enemy ramming the hero.
	[HideInInspector]
	public float rammingCollisionTimer;
	[HideInInspector]
	public float stuckTimer;
	[HideInInspector]
	public float timeSinceStuck;
	[HideInInspector]
	public bool enemyStuck;
	[HideInInspector]
	public float posXCache1;
	[HideInInspector]
	public float posXCache2;
	[HideInInspector]
	public int directionCache1;
	[HideInInspector]
	public int directionCache2;
	[HideInInspector]
	public float timeInterval;
	[HideInInspector]
	public float movementDifference;
	[HideInInspector]
	public bool ramTemporarilyEnabled;
	[HideInInspector]
	public float tempRamTimer;
	[HideInInspector]
	public float randomIncreaseFraction;
	[HideInInspector]
	public bool slowBackDown;
	[HideInInspector]
	public bool groundDetected; // if ground is detected (in front of enemy)
	[HideInInspector]
	public bool facingRight; // is facing right	
	[HideInInspector]
	public bool facingLeft; // is facing left	
	[HideInInspector]// for doing damage  <-- damage value on 'ApplyDamage' MUST MATCH damage value in this script!  (string things can also be used)
	public int damage; // amount of damage to enemy			
	[HideInInspector]
	public int health;
	[HideInInspector]
	public float timeSinceDeath; 
	[HideInInspector]
	public bool enemyDied;
	[HideInInspector]
	public Vector3 shortRayOrigin;
	[HideInInspector]
	public float shortRayDistance;
	[HideInInspector]
	public RaycastHit2D shortRayHit;
	[HideInInspector]
	public Collider2D shortRayHitColl;
	[HideInInspector]
	public float shortRayOriginOffset;
	[HideInInspector]
	public float originAdjustmentA; // to make sure the enemy is close to the ground (see 'shortRayOrigin')
	[HideInInspector]
	public float originAdjustmentB; // to make sure the enemy is close to the ground (see 'shortRayOrigin')
	[HideInInspector]
	public float originAdjustmentC;
	[HideInInspector]
	public Vector2 rightGroundCheck;
	[HideInInspector]
	public Vector2 leftGroundCheck;
	[HideInInspector]
	public Vector3 rightSideCheck;
	[HideInInspector]
	public Vector3 leftSideCheck;
	[HideInInspector]
	public Vector3 rayTravelingLeftOrigin;
	[HideInInspector]
	public float rayTravelingLeftDistance;
	[HideInInspector]
	public RaycastHit2D rayTravelingLeftHit;
	[HideInInspector]
	public Vector3 rayTravelingRightOrigin;


	[HideInInspector]
	public float horizOriginOffset;
	[HideInInspector]
	public float rayTravelingRightDistance;
	[HideInInspector]
	public RaycastHit2D rayTravelingRightHit;
	[HideInInspector]
	public Collider2D collHit;
	[HideInInspector]
	public Vector3 medRayTravRightOrigin;
	[HideInInspector]
	public RaycastHit2D medRayTravRightHit;
	[HideInInspector]
	public Vector3 medRayTravLeftOrigin;	
	[HideInInspector]
	public float medRayDistance;	
	[HideInInspector]
	public RaycastHit2D medRayTravLeftHit;	
	[HideInInspector]
	public Collider2D medRayTravLeftHitColl;
	[HideInInspector]
	public Collider2D medRayTravRightHitColl;	
	[HideInInspector]
	public bool holdFire;

	[HideInInspector] // End of shot raycast detection
	public bool wallDetectedRight;
	[HideInInspector]
	public bool wallDetectedLeft;

	[HideInInspector] // for making the transition to facing other direction
	public bool isTurningRight;
	[HideInInspector]
	public bool isTurningLeft;
	[HideInInspector]
	public float maxTurningTime; // enemy stays in place for this amount of time while facing suddenly changes direction
	[HideInInspector]
	public float turningTimer;
	[HideInInspector]
	public bool movementEnabled;

	[HideInInspector]
	public bool collisionDetected;
	[HideInInspector] // hero stomps enemy
	public bool stompedTriggered; // if enemy stomped
	[HideInInspector]
	public bool enemyStompedRight;
	[HideInInspector]
	public bool enemyStompedLeft;
	[HideInInspector]
	public float gravScaleUponDeath; // used for the stomp
	[HideInInspector]
	public float forceFactor;
	[HideInInspector]
	public float forceChangeRate;
	[HideInInspector]
	public bool heroIsFlashing;
	[HideInInspector]
	public bool heroFlashed;
	[HideInInspector]
	public bool forceRight;
	[HideInInspector]
	public bool forceLeft;
	[HideInInspector]
	public float horizForceBoost;
	[HideInInspector]
	public float vertForceBoost;
	[HideInInspector]
	public Vector3 positionOfDeath; // if position of death exceeds certain threshold, falls behind parent object's sprites
	[HideInInspector] // enemy shot

	public bool enemyShotRight;
	[HideInInspector]
	public bool enemyShotLeft;
	[HideInInspector]
	public string originName;
	[HideInInspector]
	public float movementRate;
	[HideInInspector]
	public int x;
	[HideInInspector]
	public int x2; // to control the wall-detection (i.e., to not go through the dead end, when no ground ahead is found).
	[HideInInspector]
	public int x3;
	[HideInInspector]
	public int y;
	[HideInInspector] // To animate or not (IMPORTANT: just sits in place if animations are disabled)
	public bool animate;
	[HideInInspector]
	public bool activated; // ready to animate
	[HideInInspector]
	public bool deactivated;// for disabling gradually
	[HideInInspector]
	public bool enemyHurt; // hurt when ammo spell is shot	
	[HideInInspector]
	public float hurtTimer;
	[HideInInspector]
	public float timeToHurt;
	[HideInInspector]
	public bool enemyMad; // mad
	[HideInInspector]
	public float madTimer;
	[HideInInspector]
	public float timeToBeMad;
	[HideInInspector]
	public Color defaultColor;
	[HideInInspector]
	public Color hurtColor1;
	[HideInInspector]
	public Color hurtColor2;
	[HideInInspector]
	public Color hurtColor3;	
	[HideInInspector]
	public Color madColor1;
	[HideInInspector]
	public Color madColor2;
	[HideInInspector]
	public Color madColor3;
	[HideInInspector]
	public Color currentColor;
	[HideInInspector]
	private	int[] msgParameters = new int[2]; // message parameters (at the bipedal_enemy_controls.cs), used when taking damage
	public bool uponDeathFallBehindObjs; // falls behind main game objects
	public bool uponDeathFallFarFront; // falls far in front of everything (unlike the sorting layers, which have a limit)
	[HideInInspector]
	public Vector3 enemyStartingPos;
	[HideInInspector]
	public float startingYPos; //  for the 'pointOfOblivion' (see below).
	[HideInInspector]
	public float pointOfOblivion; // measured vertically  (will deactivate when this point is met)
	[HideInInspector]
	public float heroPosX; // for deactivating gradually offscreen
	[HideInInspector]
	public float enemyPosX;
	[HideInInspector]
	public float heroPosY;
	[HideInInspector]
	public float enemyPosY;
	[HideInInspector]
	public float vertDistFromImpactPoint;
	public bool stayActiveOffscreen; // keeps enemy active when offscreen
	[HideInInspector]
	public float maxDistanceAway;
	[HideInInspector] // Fractions
	public float fullRate;
	[HideInInspector]
	public float tenth;
	[HideInInspector]
	public float quarter;
	[HideInInspector]
	public float half;
	[HideInInspector]
	public float one;
	[HideInInspector]
	public float enemyScale;
	[HideInInspector]
	public bool isHidingInShell; // wants to convey turtle hiding in shell when hurt by projectile
	[HideInInspector]
	public float timeSinceHiding;
	[HideInInspector]
	public float timeToHide;
	[HideInInspector]
	public bool heroReadyToPlay;
	[HideInInspector]
	public AudioSource enemyStompedSound;


	void Start() 
	{	
		cachedDeltaTime = .02f;
		spriteRenderer = renderer as SpriteRenderer; // holds individual sprites
		anim = (Animator)GetComponent( typeof(Animator) );// for enemies that animate
		anim.enabled = false;

		if (GameObject.Find("hero_lucas")) 
		{
			this.hero = GameObject.Find("hero_lucas");  	// you don't have to do this if there is only ONE hero active.
			if (hero.activeInHierarchy) {
				heroTransform = (Transform)hero.GetComponent( typeof(Transform) );
				heroRbody = (Rigidbody2D)hero.GetComponent( typeof(Rigidbody2D) );
				heroControls = (hero_lucas_scr)hero.GetComponent( typeof(hero_lucas_scr) );
			}
		}
		
		this._GM = GameObject.Find("_GM");	
		this.gameSetupControls = (GameSetup)_GM.GetComponent( typeof(GameSetup) );
		GM_TimeSinceLevelLoad = 0;

		// The body and stomp colliders are taken by position in this array, so the
		// PolygonCollider2D must come first and the BoxCollider2D second among this object's and
		// its children's colliders, or the casts below yield null.
		colls = GetComponentsInChildren<Collider2D>();
		this.bodyColl = colls[0] as PolygonCollider2D;	
		this.stompColl = colls[1] as BoxCollider2D;
	
		this.enemy = (Transform)GetComponent( typeof(Transform) );
		this.rbody = (Rigidbody2D)GetComponent( typeof(Rigidbody2D) );
		defaultGravityScale = rbody.gravityScale;
		this.gravityChangeRate = 0.6f;
		this.angularVelChangeRate = 5.0f;
		this.fractionalUpdateTimer = 0;
		this.updateInterval = 0.2f;
		this.rewardCounter = 0;
		this.enemyValue = 135;
		this.movementSpeed = 1.4f;
		this.defaultMovementSpeed = movementSpeed;
		this.maxMovementSpeed = 2.6f;
		this.speedChangeRate = .2f;
		this.defaultMove = new Vector3(-1, 0, 0);
		this.slowMove = new Vector3( (float) -.25f, 0, 0);
		this.backwards = new Vector3(0, 0, -10);
		this.rateOfRotation = 85.0f;
		this.ramEnabled = true;
		this.ramTimer = 0;
		this.timeToRam = 1.75f;
		this.rammingCollisionTimer = 0;
		this.stuckTimer = 0;
		this.timeSinceStuck = 0;
		// The two position caches start different so no movement difference of zero is read before
		// real samples exist.
		this.posXCache1 = 100;
		this.posXCache2 = 500;
		this.directionCache1 = 2;
		this.directionCache2 = 1;
		this.timeInterval = 1.25f;
		// Starts well above the 0.1 stuck threshold so the enemy is not judged stuck before the
		// first position sample.
		this.movementDifference = 10;
		this.tempRamTimer = 0;
		this.randomIncreaseFraction = 0.12f;
		
		this.groundDetected = true;
		this.facingLeft = true;
		this.damage = 30;
		this.health = 20;
		this.timeSinceDeath = 0;
		this.enemyDied = false;
		this.shortRayDistance = 0;
		this.shortRayOriginOffset = 0.4f;
		this.originAdjustmentA = 0.8f;
		this.originAdjustmentB = 1.5f;
		this.originAdjustmentC = 0.2f;
		this.rightGroundCheck = new Vector2(2, -1);
		this.leftGroundCheck = new Vector2(-2, -1);
		this.rightSideCheck = new Vector3(1, 0, 0);
		this.leftSideCheck = new Vector3(-1, 0, 0);
		this.horizOriginOffset = 0.6f;
		this.rayTravelingLeftDistance = .1f;
		this.rayTravelingRightDistance = .1f;
		this.medRayDistance = 4.0f;
		this.maxTurningTime = 0.25f;
		
		this.movementEnabled = true;
		this.gravScaleUponDeath = 45.0f; // you can also use the new gravity scale on instantiation, as part of the force values (in the if statement)
		this.forceFactor = 5.0f;
		this.forceChangeRate = 14.5f;
		this.horizForceBoost = 50;
		this.vertForceBoost = 250;
		this.originName = gameObject.name;
		
		this.movementRate = 2.9f;
		this.defaultColor = spriteRenderer.color;
		this.hurtColor1 = new Color(1f, 1f, 1f, .05f);
		this.hurtColor2 = new Color(1f, 1f, 1f, .4f);
		this.hurtColor3 = new Color(1f, 1f, 1f, .8f);
		this.hurtTimer = 0;
		this.timeToHurt = 0.35f;
		this.madColor1 = new Color(.35f, .2f, 0, 1f);
		this.madColor2 = new Color(.5f, .2f, 0, .9f);
		this.madColor3 = new Color(.15f, .2f, 0, .8f);		
		this.madTimer = 0;
		this.timeToBeMad = 4.0f;
		
		this.enemyStartingPos = enemy.position;
		this.startingYPos = enemy.position.y;  
		// The enemy switches off once it falls 25 units below where it started, e.g. starting at y
		// = 3 it deactivates below y = -22.
		this.pointOfOblivion = startingYPos - (float)25.0f;
		this.heroPosX = 0.1f;
		this.enemyPosX = 0.2f;
		this.heroPosY = 0.1f;
		this.enemyPosY = 0.2f;
		this.vertDistFromImpactPoint = .1f;
		this.maxDistanceAway = 25.0f;
		this.fullRate = 58.0f;
		this.tenth = 0.1f;
		this.quarter = 0.25f;
		this.half = 0.5f;
		this.one = 1.0f;
		
		// Keeps the body upright while alive; a stomp clears this so the corpse can spin under the
		// angular velocity added in FixedUpdate.
		rbody.fixedAngle = true;
		this.enemyScale = enemy.localScale.x;
		this.timeSinceHiding = 0;
		// Hide time is a random 3 to 8 seconds rounded to hundredths, e.g. 5.3614 becomes 536.14,
		// rounds to 536, then 5.36; it is drawn once per enemy, so every hide lasts the same time.
		this.timeToHide = (float) Mathf.Round( Random.Range(3f,8f)*100 )/100; // generates a random range and rounds to a hundredths place (i.e., only takes 2 decimal places). E.g., 5.36
		
		this.enemyStompedSound = (AudioSource)GameObject.Find("enemy_stomped").GetComponent( typeof(AudioSource) ); // **Make sure AudioSource is placed ON THE ENEMIES ROOT OBJECT** 
	}

	void Update() 
	{
		
		// to make sure Update doesn't execute before FixedUpdate at the beginning (some NaN InverseTransform errors)  (destory all, if error starts)
		if (!heroReadyToPlay && heroControls.readyToPlay) {
			anim.enabled = true;
			heroReadyToPlay = true;
		}

		if (heroReadyToPlay) 
		{

			cachedDeltaTime = Time.deltaTime;
			// Caps the step at one second so a long frame hitch cannot move, turn or time out the
			// enemy by a huge jump.
			if (cachedDeltaTime > one) { cachedDeltaTime = one; }
		
			if (!enemyDied && facingRight) { // facing right
				// The sprite is drawn facing left, so facing right is shown by a negative X scale;
				// a dead enemy keeps its last scale.
				enemy.localScale = new Vector3( -enemyScale, enemy.localScale.y, enemy.localScale.z);
			} else if (!enemyDied) { // facing left
				enemy.localScale = new Vector3( enemyScale, enemy.localScale.y, enemy.localScale.z);
			}
				
		// ENEMY SHOT ANIMATION	   ( THIS SCRIPT CONTROLS THE ANIMATIONS FOR THIS ENEMY)
			if (anim.enabled) { animate = true; } else { animate = false; }  // animates the sprite


			if (activated) {
				// The distance and fall checks run every 0.2 seconds instead of every frame.
				if (fractionalUpdateTimer < updateInterval) {
					fractionalUpdateTimer = fractionalUpdateTimer + cachedDeltaTime; 

				} else {
					fractionalUpdateTimer = 0; // variables only update at intervals to save processing power.
					GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
					GM_HeroDied = gameSetupControls.GM_HeroDied;

					// DEACTIVATING WHEN HERO IS FAR AWAY & FALLS TOO FAR (offscreen)
					if (!deactivated && !stayActiveOffscreen && !enemyStompedRight && !enemyStompedLeft && !heroFlashed && (bool)hero) { // will deactivate immediately when it is stomped (because positioning is off-screen)
						heroPosX = heroTransform.position.x;
						enemyPosX = enemy.position.x;
						if (heroPosX > enemyPosX + maxDistanceAway) { // to distinguish Left and Right sides
							animate = false;
							deactivated = true;
						}
					}
					if (!deactivated)
						if (enemy.position.y < pointOfOblivion) { // point of oblivion test
							animate = false;
							deactivated = true;
					}
				}
				
			// SHORT RAY (ground detection)
				shortRayHitColl = null; // resetting				
				shortRayOrigin = enemy.position;
				shortRayOrigin.y = shortRayOrigin.y - shortRayOriginOffset;			
		 
				if (facingRight) {
					shortRayOrigin.x = shortRayOrigin.x + half;
					shortRayHit = Physics2D.Raycast( shortRayOrigin, rightGroundCheck, shortRayDistance);
				} else {
					shortRayOrigin.x = shortRayOrigin.x - half;
					shortRayHit = Physics2D.Raycast( shortRayOrigin, leftGroundCheck, shortRayDistance);		
				}
			
				if (shortRayHit.collider) { shortRayHitColl = shortRayHit.collider; }
				// Ground counts as found only when the cast hits within the first tenth of its
				// length; a hit further along is treated as a ledge.
				if (shortRayHitColl && !(shortRayHit.fraction >= tenth))  { // changed from < .1f
					groundDetected = true;
				} else { groundDetected = false; }

		
			// TRAVEL RAY (side collisions)
				collHit = null;   // resetting

			if (facingRight && !enemyDied && !isHidingInShell) {
				rayTravelingRightOrigin = enemy.position;
				rayTravelingRightOrigin.x = rayTravelingRightOrigin.x + horizOriginOffset;
				rayTravelingRightOrigin.y = rayTravelingRightOrigin.y - originAdjustmentC;
				rayTravelingRightHit = Physics2D.Raycast( rayTravelingRightOrigin, rightSideCheck, rayTravelingRightDistance); 
				
				if (rayTravelingRightHit.collider) { collHit = rayTravelingRightHit.collider; }
				if (collHit) {
					// After the hero dies the hero is treated as a wall too, so the enemy turns at
					// the body rather than walking on towards it.
					if (GM_HeroDied) { // this block of code is to keep enemy from moving offscreen, towards the hero's death spot
						if (!collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) {
					// A turn already in progress the other way blocks a new one, so the enemy
					// cannot flip back and forth within one turning window.
					if (!isTurningRight) {
						wallDetectedRight = true;
						wallDetectedLeft = false;
						facingLeft = true;
						facingRight = false;
						isTurningLeft = true;
						turningTimer = 0; // start timer
					}
					}
					} else if (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) { // turn around (not HERO, PROJECTILE, or TRAP (trigger))
						if (!isTurningRight) {
							wallDetectedRight = true;
							wallDetectedLeft = false;
							facingLeft = true;
							facingRight = false;
							isTurningLeft = true;
							turningTimer = 0; // start timer
						}
					}
				} else {
					wallDetectedRight = false;
				}	
			}  else if (facingLeft && !enemyDied && !isHidingInShell) {
				rayTravelingLeftOrigin = enemy.position;
				rayTravelingLeftOrigin.x = rayTravelingLeftOrigin.x - horizOriginOffset;
				rayTravelingLeftOrigin.y = rayTravelingLeftOrigin.y - originAdjustmentC;
				rayTravelingLeftHit = Physics2D.Raycast( rayTravelingLeftOrigin, leftSideCheck, rayTravelingLeftDistance); 					
				
				if (rayTravelingLeftHit.collider) { collHit = rayTravelingLeftHit.collider; }
				if (collHit) {
					if (GM_HeroDied) { // this block of code is to keep enemy from moving offscreen, towards the hero's death spot
						if (!collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) {
					if (!isTurningLeft) {
						wallDetectedLeft = true;
						wallDetectedRight = false;
						facingRight = true;
						facingLeft = false;
						isTurningRight = true;
						turningTimer = 0; // start timer
					}
					}
					} else if (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) { // turn around (not HERO, PROJECTILE, or TRAP (trigger))
						if (!isTurningLeft) {
							wallDetectedLeft = true;
							wallDetectedRight = false;
							facingRight = true;
							facingLeft = false;
							isTurningRight = true;
							turningTimer = 0; // start timer
						}
					}			
				} else {
					wallDetectedLeft = false;
				}
			}
		// END OF TRAVEL RAY (COLLISIONS)




		// MEDIUM RAY (detects enemies, so turrets can hold shot and wait until enemy leaves line of fire)
		// MEDIUM RAY (detects the hero, so an enemy can go after him)			
				medRayTravRightHitColl = null;   // resetting
				medRayTravLeftHitColl = null;
			
			if (facingRight) {
				medRayTravRightOrigin = enemy.position;
				medRayTravRightOrigin.x = medRayTravRightOrigin.x + horizOriginOffset;
				medRayTravRightOrigin.y = medRayTravRightOrigin.y - originAdjustmentC;
				medRayTravRightHit = Physics2D.Raycast( medRayTravRightOrigin, rightSideCheck, medRayDistance);					
				if (medRayTravRightHit.collider) { medRayTravRightHitColl = medRayTravRightHit.collider; }
				// holdFire follows only whether another enemy is in the cast; the hero does not
				// set it.
				if (medRayTravRightHitColl && medRayTravRightHitColl.CompareTag("enemy")) { holdFire = true; } else { holdFire = false; }
				// Ramming starts only when the hero is within the first half of the 4 unit cast,
				// so closer than about 2 units, and not while turning away.
				if (!ramTheHero && medRayTravRightHitColl && !(medRayTravRightHit.fraction >= half) && medRayTravRightHitColl.CompareTag("hero") && !isTurningLeft && !GM_HeroDied) { ramTheHero = true; }				
			} else if (facingLeft) {
				medRayTravLeftOrigin = enemy.position;
				medRayTravLeftOrigin.x = medRayTravLeftOrigin.x - horizOriginOffset;
				medRayTravLeftOrigin.y = medRayTravLeftOrigin.y - originAdjustmentC;
				medRayTravLeftHit = Physics2D.Raycast( medRayTravLeftOrigin, leftSideCheck, medRayDistance);					
				if (medRayTravLeftHit.collider) { medRayTravLeftHitColl = medRayTravLeftHit.collider; }
				if (medRayTravLeftHitColl && medRayTravLeftHitColl.CompareTag("enemy")) { holdFire = true; } else { holdFire = false; }
				if (!ramTheHero && medRayTravLeftHitColl && !(medRayTravLeftHit.fraction >= half) && medRayTravLeftHitColl.CompareTag("hero") && !isTurningRight && !GM_HeroDied) { ramTheHero = true; } // rams the hero, delays for awhile.. then returns to normal speed. 						
			}
		// END OF MEDIUM RAY
			


			// NORMAL MOVEMENT
				if (movementEnabled  &&  groundDetected == true) {  // turn this on/off with lift ammo power
					// Translate uses the object's rotation, not its scale, so the sign of the move
					// vector alone sets the walking direction.
					if (facingLeft) { enemy.Translate( defaultMove * movementSpeed * cachedDeltaTime, Space.Self); } else { enemy.Translate( -defaultMove * movementSpeed * cachedDeltaTime, Space.Self); }
				}
				// MOVE CAREFULLY (DEAD-END)			
				if (movementEnabled  &&  groundDetected == false) {
					// At a ledge the speed falls to a quarter of normal, e.g. 1.4 becomes 0.35
					// units per second, while the turn below takes effect.
					if (facingLeft) { enemy.Translate( slowMove * movementSpeed * cachedDeltaTime, Space.Self); } else { enemy.Translate( -slowMove * movementSpeed * cachedDeltaTime, Space.Self); }
				}
				// TURN AROUND (DEAD-END)
				if (groundDetected == false  &&  movementEnabled  &&  !isHidingInShell) {
					if (facingLeft  &&  !isTurningLeft) {
						isTurningRight = true;
						turningTimer = 0; // start timer
						facingRight = true;
						facingLeft = false;
					} // OK!
					if (facingRight  &&  !isTurningRight) {
						isTurningLeft = true;
						turningTimer = 0; // start timer
						facingLeft = true;
						facingRight = false;
					} // OK!
				}
		
				// KEEP ENEMY FROM TURNING FOREVER
				if (isTurningRight || isTurningLeft) { turningTimer = turningTimer + cachedDeltaTime; }
				// Each turn locks further turns for 0.25 seconds, which stops a ledge or wall from
				// flipping the enemy every frame.
				if (isTurningRight || isTurningLeft) if (turningTimer > maxTurningTime) {
					isTurningRight = false; 
					isTurningLeft = false;
					turningTimer = 0;
				}
						
				if (collisionDetected  &&  !isTurningRight  &&  !isTurningLeft) {
					
					// x2 is set to 1 below and not cleared in this class, so this turn at hero
					// contact happens only on the first contact.
					if (x2 == 0) {
						if (movementSpeed > defaultMovementSpeed) { slowBackDown = true; }
					
						if (facingRight && !isHidingInShell) {
							// TURN AROUND
							facingLeft = true;
							facingRight = false;
							isTurningLeft = true;
							turningTimer = 0; // start timer
						} // OK!
						// Runs only when the block above did not turn the enemy, so a turn started
						// there is not undone.
						else if (facingLeft && !isHidingInShell) {
							// TURN AROUND
							facingRight = true;
							facingLeft = false;
							isTurningRight = true;
							turningTimer = 0; // start timer
						} // OK!
						x2 = 1;
					}		
					collisionDetected = false;
				}
			// END OF NORMAL MOVEMENT
				
				

			// TURTLE HIDING IN SHELL
				if (isHidingInShell) {
				timeSinceHiding = timeSinceHiding + cachedDeltaTime;
					if (timeSinceHiding > timeToHide) {

						if (animate)  anim.SetBool("hideInShell", false); // stops hiding (takes out of its shell)
						// A dead turtle stays still when its hide time ends.
						if (!enemyDied) { movementEnabled = true; } // so it doesn't walk out while dead.  (maybe that's the perfect chance to kick it to death)
						timeSinceHiding = 0;
						isHidingInShell = false;
					}
				}
				
						
				
				// A charge tints the enemy for 4 seconds; the colour steps through the three mad
				// colours once per frame, which only works once currentColor is set to the first
				// of them.
				if (!enemyMad && ramTheHero && !isHidingInShell) {
					enemyMad = true;
					currentColor = madColor1; 
				}
				
				if (enemyMad) {
					madTimer = madTimer + cachedDeltaTime;				
					if (madTimer < timeToBeMad) {
						if (currentColor == madColor1) 		spriteRenderer.color = madColor2; 
						else if (currentColor == madColor2) spriteRenderer.color = madColor3;
						else if (currentColor == madColor3) spriteRenderer.color = madColor1;
					} else { // back to normal
						madTimer = 0;
						spriteRenderer.color = defaultColor;
						enemyMad = false;		
					}
					currentColor = spriteRenderer.color;
				}
				
				
	// HURT WHEN PROJECTILE HITS (APPLY DAMAGE BECOMES TRUE)
			if (!enemyHurt && !enemyDied) if (enemyShotRight || enemyShotLeft)
			{ 
				if (animate)  anim.SetBool("hideInShell", true); // goes into its shell
				movementEnabled = false; // stays stationary, hides in its shell
				isHidingInShell = true; // logic to tell the turtle to stay hiding from the projectile for a certain amount of time, instead of getting out early.
				spriteRenderer.color = hurtColor1;
				enemyHurt = true;
			}
			if (enemyHurt) {
				hurtTimer = hurtTimer + cachedDeltaTime;
					// The hurt flash lasts 0.35 seconds, cycling the three faded colours each
					// frame, and leaves the mad tint in place if that is still running.
					if (hurtTimer < timeToHurt) {
						if (currentColor == hurtColor1) 		spriteRenderer.color = hurtColor2;
						else if (currentColor == hurtColor2) spriteRenderer.color = hurtColor3;
						else if (currentColor == hurtColor3) spriteRenderer.color = hurtColor1;
					
					} else { // back to normal
						hurtTimer = 0;
						if (!enemyMad) spriteRenderer.color = defaultColor;
						enemyHurt = false;
					}
				currentColor = spriteRenderer.color;
			}
		// END OF HURT		
			

		// TURTLE DIES, BECOMES INTERACTIVE (like a ball you can kick around)
			if (enemyShotRight && enemyDied) {
				if (movementEnabled) {
					 // Gravity is raised the first time through only, because movementEnabled is
					 // cleared right after.
					 rbody.gravityScale = gravScaleUponDeath;  // nothing would happen to a turtle stationed below if this was inside the 'if' statement
					movementEnabled = false;
				}      
					if (facingRight) {  
						// backwards has z = -10, so this spins at 10 × 85 = 850 degrees per second
						// around Z, e.g. about 17 degrees in a 0.02 second frame.
						enemy.Rotate( -backwards * rateOfRotation * cachedDeltaTime);  
						enemy.Translate(defaultMove * movementSpeed  * cachedDeltaTime , Space.Self); 
					} else {
						enemy.Rotate( -backwards * rateOfRotation * cachedDeltaTime);  
						enemy.Translate(defaultMove * movementSpeed  * cachedDeltaTime , Space.Self); 
					}
						
				if (uponDeathFallBehindObjs) spriteRenderer.sortingOrder = -7; else if (uponDeathFallFarFront) spriteRenderer.sortingOrder = 15;  // falls behind certain objs
				// The body collider goes off once, and destroyedByHero also gates the one-time
				// score award below.
				if (!destroyedByHero) 
				{ 	
					bodyColl.enabled = false; // so turtle doesn't have its own collider (projectiles contact the stomping collider = destroyed)
					destroyedByHero = true; 
				}		
			}
			if (enemyShotLeft && enemyDied) {
				if (movementEnabled)  {
					 rbody.gravityScale = gravScaleUponDeath;
					movementEnabled = false;
				}      
					if (facingRight) {  
						enemy.Rotate( backwards * rateOfRotation * cachedDeltaTime);  
						enemy.Translate(-defaultMove * movementSpeed  * cachedDeltaTime , Space.Self); 
					} else {
						enemy.Rotate( backwards * rateOfRotation * cachedDeltaTime);  
						enemy.Translate(-defaultMove * movementSpeed  * cachedDeltaTime , Space.Self); 
					}
					
				if (uponDeathFallBehindObjs) spriteRenderer.sortingOrder = -7; else if (uponDeathFallFarFront) spriteRenderer.sortingOrder = 15; // falls behind certain objs
				if (!destroyedByHero) {
					bodyColl.enabled = false; // so turtle doesn't have a body collider
					destroyedByHero = true; 
				}	
			}
		
			
			// TURN AROUND
			if (enemyShotRight && facingLeft && !isTurningLeft && !enemyDied) { 
				if (!isHidingInShell) {
					isTurningRight = true;					
					turningTimer = 0; // start timer
					facingRight = true;
					facingLeft = false;
				}
				// The shot flag is cleared here only for a live enemy; a dead one keeps it so the
				// death spin above keeps running each frame.
				enemyShotRight = false;
			} // OK!
			// TURN AROUND
			if (enemyShotLeft && facingRight && !isTurningRight && !enemyDied) { 
				if (!isHidingInShell) {
					isTurningLeft = true;
					turningTimer = 0; // start timer
					facingLeft = true;
					facingRight = false;
				}
				enemyShotLeft = false;
			} // OK!   -- When getting HIT

			
			// Clears a shot from behind while already facing it, so the next hit can be detected.
			if (enemyShotRight && facingRight && !enemyDied) { enemyShotRight = false;  }  // to reset this variable, in order to detect hits in the future, if facing either direction 
			if (enemyShotLeft && facingLeft && !enemyDied) {  enemyShotLeft = false;  }  // keep this, or it freaks out when projectile hits when facing certain way 
		// END OF TURTLE SHOT

			

		// WHEN THE HERO STOMPS ON THE TURTLE
			if (enemyStompedRight || enemyStompedLeft) {
				// forceFactor starts at 5 and drops by 14.5 per second, so it reaches 0 after
				// about 0.34 seconds, ending the bounce on the hero.
				if (!GM_HeroDied && !(forceFactor <= 0)) {
					if (!heroFlashed) {
						rbody.gravityScale = gravScaleUponDeath;
						heroControls.flashColors = true; // begins flashing
						heroFlashed = true;
						heroIsFlashing = true;
					}
					forceFactor = forceFactor - forceChangeRate * cachedDeltaTime;	
				}
				
				enemyDied = true;
				if (uponDeathFallBehindObjs) spriteRenderer.sortingOrder = -7; else if (uponDeathFallFarFront) spriteRenderer.sortingOrder = 15; // falls behind certain objs
				
				// Runs once per stomp: leaves the shell, drops the body collider and unlocks
				// rotation.
				if (!destroyedByHero) { 
					if (animate) anim.SetBool("hideInShell", false);
					bodyColl.enabled = false;
					rbody.fixedAngle = false; 
					destroyedByHero = true; 
				}
				
				if (enemyStompedRight) { // falls off to the side
					// Drifts sideways at 2.9 units per second, away from the side it faced when
					// stomped.
					enemy.position = new Vector3(enemy.position.x - movementRate * cachedDeltaTime, enemy.position.y, enemy.position.z);
				} else {
					enemy.position = new Vector3(enemy.position.x + movementRate * cachedDeltaTime, enemy.position.y, enemy.position.z);
				}
			}
			
		// END OF TURTLE STOMPED AND KILLED
		// END OF TURTLE DIES
		


		// ``````  ENEMY RAM (ramTheHero)   ``````
			if (ramEnabled) {
				// A charge lasts 1.75 seconds, then speed eases back to normal.
				if (ramTimer > timeToRam) {
					ramTheHero = false;
					slowBackDown = true;
					ramTimer = 0;
					x = 0;
				}
				if (ramTheHero && !GM_HeroDied) {
					if (x == 0) {
					// The boost is picked once per charge, between 0.1 and 0.25, giving 5.8 to
					// 14.5 units per second squared with a rate of 58; from 1.4 to the 2.6 cap
					// takes about 0.08 to 0.2 seconds.
					randomIncreaseFraction = Random.Range(tenth, quarter);
					x = 1;
					}
					ramTimer = ramTimer + cachedDeltaTime;
					// The cap is checked before adding, so speed can pass 2.6 by one frame's step.
					if (ramTimer < timeToRam && movementSpeed < maxMovementSpeed) {
						movementSpeed = movementSpeed + randomIncreaseFraction * fullRate * cachedDeltaTime;
					}
				}
				if (ramTheHero && GM_HeroDied) { // can't ram if hero died
					ramTheHero = false;
					slowBackDown = true;
				}
				if (slowBackDown) {
					if (movementSpeed > defaultMovementSpeed)	{
				// Slowing is 0.2 per second, so from 2.6 back to 1.4 takes about 6 seconds.
				movementSpeed = movementSpeed - speedChangeRate * cachedDeltaTime; 
						} else if (movementSpeed <= defaultMovementSpeed) {
							movementSpeed = defaultMovementSpeed;
							slowBackDown = false;
							x = 0;
						}
				
				// Ends the charge as soon as slowing begins, so a charge cannot restart while
				// speed is above normal.
				if (ramTheHero) ramTheHero = false; // to stop ramming, and so it isn't initiated more than once
				}
			}
			
			if (rammingCollision) { rammingCollisionTimer = rammingCollisionTimer + cachedDeltaTime; } // test for rammingCollision with the hero
		// END OF ENEMY RAM   ``````     ``````     ``````     ``````     

			

			if (enemyDied) {
				// Both colliders go off on the first frame of death only, while timeSinceDeath is
				// still zero.
				if (timeSinceDeath == 0  &&  enemyDied) { bodyColl.enabled = false; stompColl.enabled = false;	 } // geometry disables 	
				timeSinceDeath = timeSinceDeath + cachedDeltaTime;					
				// A shot enemy switches off 7 seconds after death.
				if (!enemyStompedRight && !enemyStompedLeft && !deactivated && gameObject && (timeSinceDeath > 7.0f) ) { // deactivates a short while after shot
					animate = false;
					deactivated = true;
				}

				if (enemyStompedRight || enemyStompedLeft) // stays alive longer if stomped (to do something silly)
				if (forceFactor < quarter || timeSinceDeath > .75f && hero && heroControls.grounded) {
					
					if (hero && heroIsFlashing) { // stops flashing in the hero control script
						heroControls.stopFlashingColors = true;
						heroIsFlashing = false;
					}
						
					if (!deactivated && (timeSinceDeath > 7.0f) ) { // all circumstances (regardless of type of kill) final deactivation
						animate = false;
						deactivated = true;
					}
				}
			}
		// END OF OBJECT DESTRUCTION OR DEACTIVATION
			
			
			
			if (destroyedByHero && rewardCounter < 1) {  // gives hero experience when killed
				gameSetupControls.GM_EnemiesDetroyedCount = gameSetupControls.GM_EnemiesDetroyedCount + 1;
				GameSetup.GM_HeroScore = GameSetup.GM_HeroScore + enemyValue;
				rewardCounter = rewardCounter + 1;
			}
			
			
			
		// MOVEMENT TEST: collision detection (wherever it is, whether wall, other objects ***).. sparks off... WILL ADJUST MOVEMENT SPEED UPWARDS AND POSSIBLY TURN AROUND
			if (movementEnabled) {
				// Every 1.25 seconds the position and facing are sampled; halfway through, about
				// 0.625 seconds in, a second sample is taken once, gated by y.
				if (stuckTimer < timeInterval) {
					stuckTimer = stuckTimer + cachedDeltaTime; 
				} else { // update values
					stuckTimer = 0;
					y = 0;
					posXCache1 = enemy.position.x;
					if (facingLeft) { directionCache1 = 1; } else { directionCache1 = 2; } // directionCache variables are there in case the enemy is like prisoner_robot_destroyed, constantly triggering the up-key (we therefore want to perform a test that involves time-interval...anyway, the enemy will always be facing one direction + posXCache variables)
				}

				if (stuckTimer > timeInterval * half  &&  y < one) { 	 // test every .6f
					posXCache2 = enemy.position.x;
					if (facingLeft) { directionCache2 = 1; } else { directionCache2 = 2; }
	
					// The gap is measured only when facing did not change between samples, so a
					// turn is not read as standing still; otherwise the last gap is kept.
					if (posXCache1 > posXCache2  &&  directionCache1 == directionCache2) {
						movementDifference = posXCache1 - posXCache2;
					} else if (posXCache2 > posXCache1  &&  directionCache1 == directionCache2) {
						movementDifference = posXCache2 - posXCache1;	
					} else if (posXCache1 == posXCache2  &&  directionCache1 == directionCache2) {
						movementDifference = 0;
					}
				
					y++;
				}
			
			
				// Moving less than 0.1 units between samples, e.g. from x = 4.00 to 4.05, counts
				// as stuck.
				if (movementDifference < tenth) { enemyStuck = true; } // if enemy can't move for whatever reason (unless it is turning)
				if (enemyStuck) { 
					timeSinceStuck = timeSinceStuck + cachedDeltaTime;
					// A stuck enemy tries a charge to push free; if charging is off it is switched
					// on for up to 10 seconds.
					if (ramEnabled && !isHidingInShell) {
						ramTheHero = true;
						enemyStuck = false;
					} else { ramTemporarilyEnabled = true; }
					// Stuck for over 4 seconds of counted time turns the enemy around.
					if (timeSinceStuck > 4.0f  &&  !isHidingInShell) 
					if (facingRight) {
						// TURN AROUND, as it might have run into a wall
						timeSinceStuck = 0;
						facingLeft = true;
						facingRight = false;
						isTurningLeft = true;
						turningTimer = 0; // start timer
					
					} else {
						// TURN AROUND, as it might have run into a wall
						timeSinceStuck = 0;
						facingRight = true;
						facingLeft = false;
						isTurningRight = true;
						turningTimer = 0; // start timer
					}
				}

				if (ramTemporarilyEnabled) {
					if (tempRamTimer < 10.0f) ramEnabled = true; else {
						ramEnabled = false;
						ramTemporarilyEnabled = false;
						tempRamTimer = 0;
					}
					tempRamTimer = tempRamTimer + cachedDeltaTime;
				}
			}
		// MOVEMENT TEST
		
		if (GM_HeroDied) slowBackDown = true;  // makes the passive behavior the default if the hero dies
		
			}

	// DEACTIVATION
		if (deactivated) gameObject.SetActive(false);		
	// END OF DEACTIVATION
		} // end of temp holder to make sure Update() doesn't execute before FixedUpdate() (which causes NaN InverseTransformPoint errors)
	}// End of Update()
	
		
		
	void FixedUpdate() 
	{
		// The stomp force is applied in physics steps; it pushes the hero away from the way the
		// hero faced, e.g. 5 × 50 = 250 sideways and 5 × 250 = 1250 up at first, shrinking as
		// forceFactor drops.
		if (heroReadyToPlay && !deactivated)
			if (enemyStompedRight || enemyStompedLeft) { // WHEN THE HERO STOMPS ON THE TURTLE
				if (!GM_HeroDied  &&  heroRbody  &&  forceFactor > 0)
				if (forceRight)     heroRbody.AddForce( new Vector2(forceFactor * horizForceBoost, forceFactor * vertForceBoost) ); else
				if (forceLeft)      heroRbody.AddForce( new Vector2(-forceFactor * horizForceBoost, forceFactor * vertForceBoost) );
				// Adds 5 to the spin each physics step, in the direction set by the side it was
				// stomped from.
				if (enemyStompedRight) rbody.angularVelocity = rbody.angularVelocity + angularVelChangeRate; else 
				rbody.angularVelocity = rbody.angularVelocity - angularVelChangeRate;
			}
	}
	/// <summary>
	/// activated is never cleared here, so the enemy counts as active from its first appearance on
	/// camera.
	/// </summary>
	void OnBecameVisible() { if (!activated) {  activated = true;  } } // fires only the first time it becomes visible to the camera, and then NEVER AGAIN
	
	
	/// <summary>
	/// msgParameters[0] is the damage and msgParameters[1] equal to 1 marks a hit from the left;
	/// hits are ignored while offscreen or in the shell. Health starts at 20, so one hit of 20 or
	/// more kills.
	/// </summary>
	void ApplyDamage( int[] msgParameters ) 
	{
		if (spriteRenderer.isVisible && !isHidingInShell) { 
			if (msgParameters[1] == 1) enemyShotLeft = true; else enemyShotRight = true; 
			health = health - msgParameters[0]; 
			
			if (health <= 0) { // kills immediately	
				if (animate) anim.SetBool("hideInShell", false);
				enemyDied = true; 
			}
		}
	}	
	
	
	void OnTriggerEnter2D(Collider2D otherCollider) 
	{
		// The stomp trigger counts only while the hero is alive; the push direction is the reverse
		// of the hero's facing.
		if (heroReadyToPlay && gameObject.activeSelf && otherCollider.CompareTag("hero") && !heroControls.heroDied) {
			if (hero) if (heroControls.facingRight) { forceRight = true; forceLeft = false; } // forceRight because it is opposite (force is applied opposite of hero's facing direction)
			else {forceLeft = true; forceRight = false; }		 // forceLeft because it is opposite (force is applied opposite of hero's facing direction)
			
			stompedTriggered = true;
			movementEnabled = false;
			enemyStompedSound.Play(); // audio
			
			if (facingRight) { // saved the position (for special purposes)
				positionOfDeath = enemy.position;
				enemyStompedRight = true; 
			} else { 
				positionOfDeath = enemy.position;
				enemyStompedLeft = true; 
			} // basically everything needed for death
		}
	}
	
	
	void OnCollisionEnter2D(Collision2D coll) 
	{
		// Body contact after a stomp is ignored. x3 allows the hero to be damaged by contact only
		// once per enemy.
		if (heroReadyToPlay && gameObject.activeSelf && !stompedTriggered && coll.gameObject.CompareTag("hero")) {  
			if (ramTheHero) rammingCollision = true;
			collisionDetected = true;
			if (collisionDetected  &&  x3 < 1) {
				enemyMad = true;
				spriteRenderer.color = madColor1;
				coll.gameObject.SendMessage( "ApplyDamage", damage );
				x3++;
			}
		}	
	}
}
