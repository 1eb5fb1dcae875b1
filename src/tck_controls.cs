using UnityEngine;

[System.Serializable]
public class tck_controls : MonoBehaviour {

	[HideInInspector]
public float cachedDeltaTime;
	[HideInInspector]
public SpriteRenderer spriteRenderer;
	[HideInInspector]
public Animator anim;
	[HideInInspector]
public float GM_TimeSinceLevelLoad;
	[HideInInspector]
public GameObject hero;
	[HideInInspector]
public Transform heroTransform;
	[HideInInspector]
public Rigidbody2D heroRbody;
	[HideInInspector]
public hero_lucas_scr heroControls;
	[HideInInspector]
public GameObject _GM;
	[HideInInspector]
public GameSetup gameSetupControls; //not readonly
	[HideInInspector]
public bool GM_HeroDied;
	[HideInInspector]
public bool destroyedByHero;
	[HideInInspector]
public int rewardCounter;
	[HideInInspector]
public int enemyValue;
	[HideInInspector]
private Collider2D[] colls = new Collider2D[3];
	[HideInInspector]
public PolygonCollider2D bodyColl;
	[HideInInspector]
public CircleCollider2D stompColl;
	[HideInInspector]
public PolygonCollider2D spearTip;
	[HideInInspector]
public spear_tip_controls spearTipControls;
	[HideInInspector]
public Transform enemy;
	[HideInInspector]
public Rigidbody2D rbody;
	[HideInInspector]
public float defaultMass;
	[HideInInspector]
public float defaultGravityScale;
	[HideInInspector]
public float gravityChangeRate; //each enemy has a special gravityChangeRate, so do not make it readonly
	[HideInInspector]
public float angularVelChangeRate; //set to six for all enemies
	[HideInInspector]
public float fractionalUpdateTimer;
	[HideInInspector]
public float updateInterval;
	[HideInInspector]
public float walkingSpeed;
	[HideInInspector]
public float defaultWalkingSpeed;
	[HideInInspector]
public float maxWalkingSpeed;
	[HideInInspector]
public float speedChangeRate;
	[HideInInspector]
public Vector3 defaultWalk;
	[HideInInspector]
public Vector3 slowWalk;
	[HideInInspector]
public Vector3 backwards;
	[HideInInspector]
public float rateOfRotation;
	[HideInInspector]
public bool ramEnabled;
	[HideInInspector]
public bool ramTheHero;
	[HideInInspector]
public float ramTimer;
	[HideInInspector]
public float timeToRam;
	[HideInInspector]
public bool rammingCollision;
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
public bool groundDetected;
	[HideInInspector]
public bool facingRight;
	[HideInInspector]
public bool facingLeft;
	[HideInInspector]
public int damage; //on each hit
	[HideInInspector]
public int health;
	[HideInInspector]
public float timeSinceDeath;
	[HideInInspector]
public bool enemyDied;
	[HideInInspector]
public Vector3 shortRayOrigin; //not readonly
	[HideInInspector]
public float shortRayDistance;
	[HideInInspector]
public RaycastHit2D shortRayHit;
	[HideInInspector]
public Collider2D shortRayHitColl;
	[HideInInspector]
public float shortRayOriginOffset;
	[HideInInspector]
public float originAdjustmentA;
	[HideInInspector]
public float originAdjustmentB;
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
public float rayTravelingRightDistance;
	[HideInInspector]
public RaycastHit2D rayTravelingRightHit;
	[HideInInspector]
public Collider2D collHit;
	[HideInInspector]
public Vector3 mediumRayTravelingRightOrigin;
	[HideInInspector]
public RaycastHit2D mediumRayTravelingRightHit;
	[HideInInspector]
public Vector3 mediumRayTravelingLeftOrigin;
	[HideInInspector]
public float medRayDistance;
	[HideInInspector]
public RaycastHit2D mediumRayTravelingLeftHit;
	[HideInInspector]
public Collider2D medRayTravLeftHitColl;
	[HideInInspector]
public Collider2D medRayTravRightHitColl;
	[HideInInspector]
public bool holdFire;
	[HideInInspector]
public bool wallDetectedRight;
	[HideInInspector]
public bool wallDetectedLeft;
	[HideInInspector]
public bool isTurningRight;
	[HideInInspector]
public bool isTurningLeft;
	[HideInInspector]
public float maxTurningTime;
	[HideInInspector]
public float turningTimer;
	[HideInInspector]
public bool movementEnabled;
	[HideInInspector]
public bool collisionDetected;
	[HideInInspector]
public bool stompedTriggered;
	[HideInInspector]
public bool enemyStompedRight;
	[HideInInspector]
public bool enemyStompedLeft;
	[HideInInspector]
public float forceFactor;
	[HideInInspector]
public float forceChangeRate; //dictates how fast hero stops flashing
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
public Vector3 positionOfDeath;
	[HideInInspector]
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
public int x2;
	[HideInInspector]
public int x3;
	[HideInInspector]
public int y;
	[HideInInspector]
public bool animate; //determines if the enemy's animations are updated
	[HideInInspector]
public bool activated;
	[HideInInspector]
public bool deactivated;
	[HideInInspector]
public bool enemyHurt;
	[HideInInspector]
public float hurtTimer;
	[HideInInspector]
public float timeToHurt;
	[HideInInspector]
public Color defaultColor;
	[HideInInspector]
public Color hurtColor1;
	[HideInInspector]
public Color hurtColor2;
	[HideInInspector]
public Color hurtColor3;
	[HideInInspector]
public Color currentColor;
	[HideInInspector]
private int[] msgParameters = new int[2]; //we declare a new int array with two elements: [0] for damage amounts, and [1] for the direction of the hero's projectile - left or right

public bool uponDeathFallBehindObjs;
	[HideInInspector]
public Vector3 enemyStartingPos;
	[HideInInspector]
public float startingYPos;
	[HideInInspector]
public float pointOfOblivion;
	[HideInInspector]
public bool sillySkate;
	[HideInInspector]
public float randomFloat;
	[HideInInspector]
public float heroPosX;
	[HideInInspector]
public float enemyPosX;
	[HideInInspector]
public float heroPosY;
	[HideInInspector]
public float enemyPosY;
	[HideInInspector]
public float vertDistFromImpactPoint;
public bool stayActiveOffscreen;
	[HideInInspector]
public bool spearingHero;
	[HideInInspector]
public bool cachedSpearingHero;
	[HideInInspector]
public bool spearingRight;
	[HideInInspector]
public bool changedSpearingDir;
	[HideInInspector]
public bool spearingLeft;
	[HideInInspector]
public float timeSinceSpearing;
	[HideInInspector]
public float spearingDuration;
	[HideInInspector]
public bool isAwayFromHero;
	[HideInInspector]
public float spearImpactYPoint;
	[HideInInspector]
public float heroImpactYPoint;
	[HideInInspector]
public float maxDistanceAway;
	[HideInInspector]
public float fullRate;
//The float below allows us to divide by ten, a useful trick for easy calculations, 
//replaces (rate * Time.deltaTime * 0.1f) with (rate * cachedDeltaTime * tenth)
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
public bool isBabyKnight;

public bool isAbleToSpawn;
	[HideInInspector]
public bool spawn;
	[HideInInspector]
public bool recycleSpawn;
	[HideInInspector]
public bool readyToSpawn; //to prevent internal respawning and keep knight's externally manipulated position intact
public bool preventInternalRespawning;
	[HideInInspector]
public bool heroReadyToPlay;

	[HideInInspector]
public AudioSource enemyStompedSound;

	void Start()
	{
		cachedDeltaTime = 0.02f; //because deltaTime is always set to 0.02s in the first frame
		spriteRenderer = this.renderer as SpriteRenderer;
		anim = this.GetComponent(typeof(Animator)) as Animator;
		anim.enabled = false;//to freeze animations until hero is ready to play
		if(GameObject.Find("hero_lucas"))
		{
			hero = GameObject.Find("hero_lucas");
			if(hero.activeInHierarchy)
			{
				heroTransform = hero.GetComponent(typeof(Transform)) as Transform;
				heroRbody = hero.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D;
				heroControls = hero.GetComponent(typeof(hero_lucas_scr)) as hero_lucas_scr;
			}
		}

		_GM = GameObject.Find("_GM");
		gameSetupControls = _GM.GetComponent(typeof(GameSetup)) as GameSetup;
		
		GM_TimeSinceLevelLoad = 0;

		colls = GetComponentsInChildren<Collider2D>(); //each child has one attached collider - child 0 is the bodyColl, child 1 is the stompColl, and child 2 is the spearTip
		bodyColl = colls[0] as PolygonCollider2D;
		// Children are assumed to return colliders in the order body, stomp, spear tip; reordering
		// the child objects in the prefab would make these casts return null.
		stompColl = colls[1] as CircleCollider2D;
		spearTip = transform.Find("spear_tip").GetComponent(typeof(PolygonCollider2D)) as PolygonCollider2D;
		spearTipControls = transform.Find("spear_tip").gameObject.GetComponent(typeof(spear_tip_controls)) as spear_tip_controls;
		enemy = this.GetComponent(typeof(Transform)) as Transform; //all enemies have a transform component
		rbody = this.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D; //all enemies have a rigidbody2D
		defaultGravityScale = rbody.gravityScale;
		gravityChangeRate = 0.6f;
		angularVelChangeRate = 6f;
		fractionalUpdateTimer = 0;
		updateInterval = 0.2f;
		
		rewardCounter = 0;
		enemyValue = 195;
		walkingSpeed = 2.7f;
		if(isBabyKnight)
			walkingSpeed = 3.0f;
		defaultWalkingSpeed = walkingSpeed;
		maxWalkingSpeed = 5.5f;
		speedChangeRate = 4.3f;
		defaultWalk = new Vector3(-1, 0, 0); //default walk direction is left
		slowWalk = new Vector3(-0.25f, 0, 0);
		backwards = new Vector3(0, 0, -10);
		rateOfRotation = 85f;
		ramEnabled = true;
		ramTimer = 0;
		timeToRam = 1.75f;
		rammingCollisionTimer = 0;
		stuckTimer = 0;
		timeSinceStuck = 0;
		posXCache1 = 100;
		posXCache2 = 500;
		directionCache1 = 2;
		directionCache2 = 1;
		timeInterval = 1.25f;
		movementDifference = 10f;
		tempRamTimer = 0;
		randomIncreaseFraction = 0.12f;
		groundDetected = true;
		facingLeft = true; //default direction is toward the left
		damage = 30;
		health = 20;
		timeSinceDeath = 0;
		enemyDied = false;
		
		shortRayDistance = 0;
		shortRayOriginOffset = 1.3f; //extra distance from the foot of the character (separate from originAdjustmentA)
		originAdjustmentA = 0.8f;
		originAdjustmentB = 1.2f;
		originAdjustmentC = 0.2f; //allows us to accommodate smaller enemies, where rayTravelingRightOrigin.y = enemy.position.y - 0.2f;
		rightGroundCheck = new Vector2( 2, -1 );
		leftGroundCheck = new Vector2( -2, -1 );
		rightSideCheck = new Vector3( 1, 0, 0 );
		leftSideCheck = new Vector3( -1, 0, 0 );
		rayTravelingLeftDistance = 0.1f;
		rayTravelingRightDistance = 0.1f;
		medRayDistance = 4f;
		maxTurningTime = 0.25f;
		movementEnabled = true;
		
		forceFactor = 5f;
		forceChangeRate = 14.5f; //dictates how long it takes for the hero to stop flashing
		horizForceBoost = 70f; //70
		vertForceBoost = 285f; //285
		originName = this.gameObject.name;
		movementRate = 2.9f; //2.9
		
		defaultColor = spriteRenderer.color;
		hurtColor1 = new Vector4(0.6f, 0.3f, 0.7f, 0.8f);
		hurtColor2 = new Vector4(0.2f, 0.3f, 0.4f, 1);
		hurtColor3 = new Vector4(0.8f, 0.5f, 0.2f, 0.3f);
		hurtTimer = 0;
		timeToHurt = 1.75f;
		
		enemyStartingPos = enemy.position; //where the enemy was first spawned
		startingYPos = enemy.position.y;
		pointOfOblivion = startingYPos - 25f;
		
		heroPosX = 0.1f;
		enemyPosX = 0.2f;
		heroPosY = 0.1f;
		enemyPosY = 0.2f;
		vertDistFromImpactPoint = 0.1f;
		
		spearingHero = false;
		cachedSpearingHero = false;
		timeSinceSpearing = 0;
		spearingDuration = 1.75f;
		spearImpactYPoint = 0;
		heroImpactYPoint = 0;
		
		maxDistanceAway = 25f;

		fullRate = 58f;
		tenth = 0.1f; //For dividing by 10
		quarter = 0.25f; //For dividing by 4
		half = 0.5f; //For dividing by 2
		one = 1f;
		
		rbody.fixedAngle = true; //allows us to control angular velocity ourselves
		
		enemyScale = enemy.localScale.x;
		enemyStompedSound = GameObject.Find("enemy_stomped").GetComponent(typeof(AudioSource)) as AudioSource;
	}
	
	void Update () 
	{	
		// A knight spawning after the hero already died would otherwise wait forever for
		// readyToPlay.
		if(!heroReadyToPlay && gameSetupControls.GM_HeroDied) //temporary solution, disable animations if spawning in and hero already died
		{
			anim.enabled = true;
			heroReadyToPlay = true;
		}
		
		if(!heroReadyToPlay && heroControls.readyToPlay) //waiting for the hero to finish intro animations
		{
			anim.enabled = true;
			heroReadyToPlay = true;
		}
		if(heroReadyToPlay) //when hero has finished intro animations
		{
			cachedDeltaTime = Time.deltaTime; //even when TimeScale = 1, deltaTime is still set to 0.02s in the first frame - must calculate it each frame to avoid errors
			// Clamps a long frame to one second so timers and movement cannot jump far after a
			// stall.
			if(cachedDeltaTime > one) cachedDeltaTime = one;
			
			if(isAbleToSpawn && spawn)
			{
				rbody.gravityScale = defaultGravityScale;
				enemy.position = enemyStartingPos;
				spawn = false; //stops this code from running continually
				recycleSpawn = true;
			}
			
			// Restores the full per-life state; note respawned knights get health 10 while Start
			// sets 20.
			if(recycleSpawn) //only run the below code block when an enemy is respawning, stops the below code from running internally
			{
				destroyedByHero = false;
		    	rewardCounter = 0;
				bodyColl.enabled = true;
				stompColl.enabled = true;
				spearTip.enabled = true;
				fractionalUpdateTimer = 0;
				rbody.gravityScale = 0;
				Quaternion rot = enemy.rotation; //caches the rotation of the enemy
				rot.z = 0;
				enemy.rotation = rot; //applies the rotation
				rbody.fixedAngle = true; //Make sure rbody.fixedAngle is always set to true unless a special case, such as a baby knight portraying a dead body or similar.
				ramEnabled = true;
				ramTheHero = false;
				ramTimer = 0;
				timeToRam = 1.75f;
				rammingCollision = false;
				rammingCollisionTimer = 0;
				stuckTimer = 0;
				timeSinceStuck = 0;
				enemyStuck = false;
				posXCache1 = 100;
				posXCache2 = 500; //chosen to be opposing to posX1 variable
				directionCache1 = 2; //set to opposing direction caches
				directionCache2 = 1;
				timeInterval = 1.25f;
				movementDifference = 10f;
				ramTemporarilyEnabled = false;
				tempRamTimer = 0;
				slowBackDown = false;
				groundDetected = true;
				facingLeft = true;
				facingRight = false;
				anim.SetBool("die", false);
				health = 10;
				timeSinceDeath = 0;
				enemyDied = false;
				shortRayHitColl = null;
				collHit = null;
				medRayTravLeftHitColl = null;
				medRayTravRightHitColl = null;
				wallDetectedRight = false;
				wallDetectedLeft = false;
				isTurningRight = false;
				isTurningLeft = false;
				turningTimer = 0;
				movementEnabled = true;
				collisionDetected = false;
				stompedTriggered = false;
				enemyStompedRight = false;
				enemyStompedLeft = false;
				forceFactor = 5f;
				heroIsFlashing = false;
				heroFlashed = false;
				forceRight = false;
				forceLeft = false;
				spriteRenderer.color = defaultColor; //ensure enemy is not still portraying hurt colors
				enemyShotRight = false;
				enemyShotLeft = false;
				x = 0;
				x2 = 0;
				x3 = 0;
				y = 0;
				animate = true;
				activated = true;
				deactivated = false;
				enemyHurt = false;
				hurtTimer = 0;
				currentColor = defaultColor;
				
				sillySkate = false;
				heroPosX = 0.1f;
				enemyPosX = 0.2f;
				heroPosY = 0.1f;
				enemyPosY = 0.2f;
				vertDistFromImpactPoint = 0.1f;
				spearingHero = false;
				cachedSpearingHero = false;
				spearingRight = false;
				changedSpearingDir = false;
				spearingLeft = false;
				timeSinceSpearing = 0;
				isAwayFromHero = false;
				spearImpactYPoint = 0;
				heroImpactYPoint = 0;
				
				recycleSpawn = false;
			}
			
			// While readyToSpawn is set, the whole AI is frozen so an externally placed position
			// is not changed.
			if(!readyToSpawn) //prevents internal respawning and keeps knight's externally manipulated position intact from the below code block
			{
				// Runs only on the first frame of a spear hit (rising edge against
				// cachedSpearingHero), recording both heights as the impact reference.
				if(spearingHero && !cachedSpearingHero)
				{
					spearImpactYPoint = enemy.position.y;
					heroImpactYPoint = heroTransform.position.y;
					
					if(facingRight) 
						spearingRight = true;
					else 
						spearingLeft = true;
				}
				
				if(spearingHero)
				{
					timeSinceSpearing += cachedDeltaTime; 
				
					// The spear hit ends after spearingDuration, on death, when either body drifts
					// vertically from the impact point, or when the knight turns away.
					if(timeSinceSpearing > spearingDuration || enemyDied || isAwayFromHero || changedSpearingDir)
					{
						spearTipControls.bloodSplatter.SetActive(false);
						spearingHero = false;
					}
				
					enemyPosY = enemy.position.y;
					heroPosY = heroTransform.position.y;
				
					// Absolute vertical distance of the knight from the impact height; more than a
					// quarter unit counts as separated.
					if(enemyPosY > spearImpactYPoint)
						vertDistFromImpactPoint = (enemyPosY - spearImpactYPoint);
					else if(spearImpactYPoint > enemyPosY)
						vertDistFromImpactPoint = (spearImpactYPoint - enemyPosY);
					
					if(!isAwayFromHero && vertDistFromImpactPoint > quarter)
						isAwayFromHero = true;
					
					// Same distance for the hero, with a looser half unit threshold.
					if(heroPosY > spearImpactYPoint)
						vertDistFromImpactPoint = (heroPosY - spearImpactYPoint);
					else if(spearImpactYPoint > heroPosY)
						vertDistFromImpactPoint = (spearImpactYPoint - heroPosY);
					
					if(!isAwayFromHero && vertDistFromImpactPoint > half)
						isAwayFromHero = true;
					
					if((spearingRight && facingLeft) || (spearingLeft && facingRight))
						changedSpearingDir = true;
				}
								
				if(!enemyDied && facingRight) //no flipping if already died
				{
					float scale = enemyScale; //face right (no turn), if the sprite's transform scale x is positive (default)
					Vector3 theScale = enemy.localScale;
					theScale.x = scale;
					enemy.localScale = theScale; //reapplies the inital scale
				}
				else if(!enemyDied) //no flipping if already died
				{
					float scale = -enemyScale; //face left (turn), reversed x scale
					Vector3 theScale = enemy.localScale;
					theScale.x = scale;
					enemy.localScale = theScale; //reapplies the inital scale
				}
			
				if(anim.enabled)
					animate = true;
				else 
					animate = false;
				
				if(activated)
				{
					// Offscreen and fall-out checks run only every updateInterval (0.2s) rather
					// than each frame.
					if(fractionalUpdateTimer >= updateInterval)
					{
						fractionalUpdateTimer = 0;
						GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
						GM_HeroDied = gameSetupControls.GM_HeroDied;
						if(!deactivated && !stayActiveOffscreen && !enemyStompedRight && !enemyStompedLeft && !heroFlashed && hero)
						{
							heroPosX = heroTransform.position.x;
							enemyPosX = enemy.position.x;
							
							// Only a hero more than maxDistanceAway (25) to the right deactivates
							// the knight; a hero far to the left does not.
							if(heroPosX > (enemyPosX + maxDistanceAway))
							{
								animate = false; //do not update it's animations each frame
								if(!isAbleToSpawn)
									this.gameObject.SetActive(false); //stops AI Update() from running if not able to respawn
								else
									recycleSpawn = true;
								deactivated = true;							
							}
						}
						if(!deactivated)
						{
							// pointOfOblivion is 25 units below the spawn height; falling past it
							// removes or recycles the knight.
							if(enemy.position.y < pointOfOblivion)
							{
								animate = false;
								if(!isAbleToSpawn)
									this.gameObject.SetActive(false); //stops AI Update() from running if not able to respawn
								else
									recycleSpawn = true;
								deactivated = true;
							}
						}
					}
					else
						fractionalUpdateTimer += cachedDeltaTime;
			
					shortRayHitColl = null; //clears the previous frame's result
					
					shortRayOrigin = enemy.position;
					shortRayOrigin.y = shortRayOrigin.y - shortRayOriginOffset;
					
					if(facingRight)
					{
						shortRayOrigin.x = shortRayOrigin.x + originAdjustmentA;
						shortRayHit = Physics2D.Raycast( shortRayOrigin, rightGroundCheck, shortRayDistance );
					}
					else
					{
						shortRayOrigin.x = shortRayOrigin.x - originAdjustmentA;
						shortRayHit = Physics2D.Raycast( shortRayOrigin, leftGroundCheck, shortRayDistance );
					}
							
					if(shortRayHit.collider)
						shortRayHitColl = shortRayHit.collider;
					
					// Ground counts as present only when the diagonal ray hits within the first
					// tenth of its length.
					if( (shortRayHitColl) && (shortRayHit.fraction < tenth) )
						groundDetected = true;
					else
						groundDetected = false;
					//the groundDetected needs to be independent of the other raycasts below,
					//which only fire when a collider is detected
			
					collHit = null; //clears the previous frame's result
					
					// Wall rays are skipped while dead or spearing, so no turn can be triggered in
					// those states.
					if(facingRight && !enemyDied && !spearingHero) //dramatically increases performance, raycasts aren't always in process
					{
						rayTravelingRightOrigin = enemy.position;
						rayTravelingRightOrigin.x = rayTravelingRightOrigin.x + originAdjustmentB;
						rayTravelingRightOrigin.y = rayTravelingRightOrigin.y - originAdjustmentC;
						rayTravelingRightHit = Physics2D.Raycast(rayTravelingRightOrigin, rightSideCheck, rayTravelingRightDistance);
					
						if(rayTravelingRightHit.collider)
							collHit = rayTravelingRightHit.collider;
						
						if(collHit)
						{
							// Once the hero has died, the hero's own collider also counts as a
							// wall so the knight turns away from him.
							if(GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) //if the hero died turn around in his direction
							{
								if(!isTurningRight) 
								{
									wallDetectedRight = true;
									wallDetectedLeft = false;
									facingLeft = true;
									facingRight = false;
									isTurningLeft = true;
									turningTimer = 0;
								}
							}
							else if(!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
							{
								// The isTurning guards stop a wall hit from reversing the knight
								// again in the 0.25s right after it turned.
								if(!isTurningRight) //Be sure collision is detected when turning right (from left)
								{
									wallDetectedRight = true;
									wallDetectedLeft = false;
									
									facingLeft = true;
									facingRight = false;
							
									isTurningLeft = true;
									turningTimer = 0;
								}
							}
						}
						else wallDetectedRight = false;
								
					}
					else if(facingLeft && !enemyDied && !spearingHero)
					{
						rayTravelingLeftOrigin = enemy.position;
						rayTravelingLeftOrigin.x = rayTravelingLeftOrigin.x - originAdjustmentB;
						rayTravelingLeftOrigin.y = rayTravelingLeftOrigin.y - originAdjustmentC;
						rayTravelingLeftHit = Physics2D.Raycast(rayTravelingLeftOrigin, leftSideCheck, rayTravelingLeftDistance);
					
						if(rayTravelingLeftHit.collider)
							collHit = rayTravelingLeftHit.collider;
					
						if(collHit)
						{
							if(GM_HeroDied && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger")) //if the hero died turn around in his direction
							{
								if(!isTurningLeft) 
								{
									wallDetectedLeft = true;
									wallDetectedRight = false;
									facingRight = true;
									facingLeft = false;
									isTurningRight = true;
									turningTimer = 0;
								}
							}
								
							else if(!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
							{
								if(!isTurningLeft) //Be sure collision is detected when turning left (from right)
								{
									wallDetectedLeft = true;
									wallDetectedRight = false;
									
									facingRight = true;
									facingLeft = false;
							
									isTurningRight = true;
									turningTimer = 0;
								}
							}
						}
						else wallDetectedLeft = false;
					}
			
					medRayTravRightHitColl = null; //clears the result of the previous frame
					medRayTravLeftHitColl = null; //clears the result of the previous frame	
			
					if(facingRight)
					{
						mediumRayTravelingRightOrigin = enemy.position;
						mediumRayTravelingRightOrigin.x = mediumRayTravelingRightOrigin.x + originAdjustmentA;
						mediumRayTravelingRightHit = Physics2D.Raycast(mediumRayTravelingRightOrigin, rightSideCheck, medRayDistance);
					
						if(mediumRayTravelingRightHit.collider)
							medRayTravRightHitColl = mediumRayTravelingRightHit.collider;
						
						if(medRayTravRightHitColl && medRayTravRightHitColl.CompareTag("enemy")) //the spear boss enemy has no projectiles so it can be handled here, and this only works when guns are enabled, or holdFire = false
							holdFire = true;
						else
							holdFire = false;
						
						// Ramming starts only when the hero is within the first half of the 4-unit
						// ray, i.e. closer than 2 units.
						if(!ramTheHero && medRayTravRightHitColl && mediumRayTravelingRightHit.fraction < half)
							if(medRayTravRightHitColl.CompareTag("hero"))
								if(!isTurningLeft && !GM_HeroDied) //only register ramming the hero if the hero just entered the radar, not if just finished turning around
									ramTheHero = true;
					}
					
					if(facingLeft)
					{
						mediumRayTravelingLeftOrigin = enemy.position;
						mediumRayTravelingLeftOrigin.x = mediumRayTravelingLeftOrigin.x - originAdjustmentA;
						mediumRayTravelingLeftHit = Physics2D.Raycast(mediumRayTravelingLeftOrigin, leftSideCheck, medRayDistance);
						
						if(mediumRayTravelingLeftHit.collider)
							medRayTravLeftHitColl = mediumRayTravelingLeftHit.collider;
						
						if(medRayTravLeftHitColl && medRayTravLeftHitColl.CompareTag("enemy"))
							holdFire = true;
						else
							holdFire = false;
						
						if(!ramTheHero && medRayTravLeftHitColl && mediumRayTravelingLeftHit.fraction < half)
							if(medRayTravLeftHitColl.CompareTag("hero"))
								if(!isTurningRight && !GM_HeroDied) //only register ramming the hero if the hero just entered the radar, not if just finished turning around
									ramTheHero = true;
					}	
					
					// Walking on ground uses full speed; without ground the knight creeps at a
					// quarter speed while it turns back.
					if(movementEnabled && groundDetected)
					{
						if(facingLeft)
							enemy.Translate(defaultWalk * walkingSpeed * cachedDeltaTime);
						else
							enemy.Translate(-defaultWalk * walkingSpeed * cachedDeltaTime);	
					}
					
					if(movementEnabled && !groundDetected)
					{
						if(facingLeft)
							enemy.Translate(slowWalk * walkingSpeed * cachedDeltaTime);
						else
							enemy.Translate(-slowWalk * walkingSpeed * cachedDeltaTime);								
					}
					
					// A missing ground ray reverses direction; the turning flags keep the two
					// branches below from undoing each other in one frame.
					if(!groundDetected && movementEnabled)
					{
							if(facingLeft && !isTurningLeft) 
							{
								isTurningRight = true;
								turningTimer = 0;
								facingRight = true;
								facingLeft = false;
							}
							
							if(facingRight && !isTurningRight) 
							{
								isTurningLeft = true;
								turningTimer = 0;
								facingLeft = true;
								facingRight = false;
							}
					}
					
					if(isTurningRight || isTurningLeft)
						turningTimer += cachedDeltaTime;
					
					if(isTurningRight || isTurningLeft)
						if(turningTimer > maxTurningTime)
						{
							isTurningRight = false;
							isTurningLeft = false;
							turningTimer = 0;
						}
			
					if(collisionDetected && !isTurningRight && !isTurningLeft && !spearingHero)
					{
						//int x2 is used to ensure one shot hits the hero when ramming mode initiated
						if(x2 == 0) 
						{
							if(walkingSpeed > defaultWalkingSpeed)
								slowBackDown = true;
							
							if(facingRight)
							{
								facingLeft = true;
								facingRight = false;
								
								isTurningLeft = true;
								turningTimer = 0;
							}
							else if(facingLeft)
							{
								facingRight = true;
								facingLeft = false;
								
								isTurningRight = true;
								turningTimer = 0;
							}
							x2 = 1;
						}
						collisionDetected = false;
					}
			
					//For now, GM_HeroDied does not stop the knight from being hurt
					if(!enemyHurt && !enemyDied)
						if(enemyShotRight || enemyShotLeft)
						{
							enemyHurt = true;
							spriteRenderer.color = hurtColor1;
						}
						
					if(enemyHurt) //flashes through the hurt colors until reaching a default color
					{
						hurtTimer += cachedDeltaTime;
						if(hurtTimer < timeToHurt)
						{
							// Cycles colour 1 to 2 to 3 to 1 each frame for timeToHurt (1.75s),
							// then restores the default colour.
							if(currentColor == hurtColor1)
								spriteRenderer.color = hurtColor2;
							else if(currentColor == hurtColor2)
								spriteRenderer.color = hurtColor3;
							else if(currentColor == hurtColor3)
								spriteRenderer.color = hurtColor1;
						}
						else 
						{
							hurtTimer = 0;
							spriteRenderer.color = defaultColor;
							enemyHurt = false;
						}
						
						currentColor = spriteRenderer.color;
					}
					
					if(enemyShotRight && enemyDied) //used if hit by a projectile
					{
						if(movementEnabled)
						{
							// Heavy gravity makes a shot knight drop quickly while rotating off
							// screen.
							rbody.gravityScale = 30f;
							movementEnabled = false;
						}
						
						if(facingRight)
						{
							enemy.Rotate(-backwards * rateOfRotation * cachedDeltaTime); //CW
							enemy.Translate(defaultWalk * walkingSpeed * cachedDeltaTime); 
						}
						else //not really used because hit by spear variables do not render for each frame
						{
							enemy.Rotate(-backwards * rateOfRotation * cachedDeltaTime); //CW
							enemy.Translate(defaultWalk * walkingSpeed * cachedDeltaTime); 
						}
						
						if(uponDeathFallBehindObjs)
							spriteRenderer.sortingOrder = -7;
						
						if(!destroyedByHero)
						{
							bodyColl.enabled = false;
							spearTip.enabled = false;
							destroyedByHero = true;
						}
					}
					if(enemyShotLeft && enemyDied) //used if hit by a projectile
					{
						if(movementEnabled)
						{
							rbody.gravityScale = 30f;
							movementEnabled = false;
						}
						
						if(facingRight)
						{
							enemy.Rotate(backwards * rateOfRotation * cachedDeltaTime); //CCW
							enemy.Translate(-defaultWalk * walkingSpeed * cachedDeltaTime); 
						}
						else //not really used because hit by spear variables do not render for each frame
						{
							enemy.Rotate(backwards * rateOfRotation * cachedDeltaTime); //CCW
							enemy.Translate(-defaultWalk * walkingSpeed * cachedDeltaTime); 
						}
						
						if(uponDeathFallBehindObjs)
							spriteRenderer.sortingOrder = -7;
						
						if(!destroyedByHero)
						{
							bodyColl.enabled = false;
							spearTip.enabled = false;
							destroyedByHero = true;
						}
					}
					
					if(enemyShotRight && facingLeft && !isTurningLeft && !enemyDied && !spearingHero)
					{
						isTurningRight = true;
						turningTimer = 0;
						facingRight = true;
						facingLeft = false;
						enemyShotRight = false;
					}
					if(enemyShotLeft && facingRight && !isTurningRight && !enemyDied && !spearingHero)
					{
						isTurningLeft = true;
						turningTimer = 0;
						facingLeft = true;
						facingRight = false;
						enemyShotLeft = false;
					}
					
					if(enemyShotRight && facingRight && !enemyDied)
						enemyShotRight = false;
					if(enemyShotLeft && facingLeft && !enemyDied)
						enemyShotLeft = false;
					
					if(enemyStompedRight || enemyStompedLeft)
					{
						if(!GM_HeroDied)
						{
							// forceFactor starts at 5 and drops by forceChangeRate 14.5 per
							// second, so the push on the hero fades out after about a third of a
							// second.
							if(forceFactor > 0)
							{
								if(!heroFlashed)
								{
									heroControls.flashColors = true;
									heroFlashed = true;
									heroIsFlashing = true;
								}
								forceFactor -= forceChangeRate * cachedDeltaTime;
							}
						}

						enemyDied = true;
						if(uponDeathFallBehindObjs)
							spriteRenderer.sortingOrder = -7;
						
						// destroyedByHero gates this one-time death setup so it does not repeat on
						// later frames.
						if(!destroyedByHero)
						{
							//If the collider is disabled with OnTriggerEnter, the bool destroyedByHero will run twice (because of HeroControls attachProjectile())
							bodyColl.enabled = false;
							spearTip.enabled = false;
							rbody.fixedAngle = false;
							anim.SetBool("die", true);
							rbody.gravityScale = 33f; //when enemy legs hit beneath the ground, still falls
							destroyedByHero = true;
						}
						
						if(enemyStompedRight)
						{
							float posX = enemy.position.x - movementRate * cachedDeltaTime;
							Vector3 pos = enemy.position;
							pos.x = posX;
							enemy.position = pos;
						}
						else
						{
							float posX = enemy.position.x + movementRate * cachedDeltaTime;
							Vector3 pos = enemy.position;
							pos.x = posX;
							enemy.position = pos;
						}
					}
			
					if(ramEnabled) //if the knight is tricked into turning around when the player's direction changes, he will turn back around since ramming is still enabled
					{
						// A ram lasts at most timeToRam (1.75s); afterwards speed eases back to
						// default at speedChangeRate 4.3 units/s per second.
						if(ramTimer > timeToRam)
						{
							ramTheHero = false;
							slowBackDown = true;
							ramTimer = 0;
							x = 0;
						}
						if(ramTheHero && !GM_HeroDied)
						{
							if(x == 0)
							{
								// The ram acceleration is picked once per ram (x guards it):
								// between 0.1 and 0.25 of fullRate 58, i.e. about 5.8 to 14.5
								// units/s of speed gain per second, capped near maxWalkingSpeed
								// 5.5.
								randomIncreaseFraction = Random.Range(tenth, quarter);
								x = 1;
							}
							ramTimer += cachedDeltaTime;
							if(ramTimer < timeToRam)
								if(walkingSpeed < maxWalkingSpeed)
									walkingSpeed += randomIncreaseFraction * fullRate * cachedDeltaTime;	
						}
						if(ramTheHero && GM_HeroDied)
						{
							ramTheHero = false;
							slowBackDown = true;
						}
						
						if(slowBackDown)
						{
							if(walkingSpeed > defaultWalkingSpeed)
								walkingSpeed -= speedChangeRate * cachedDeltaTime;
							else if(walkingSpeed <= defaultWalkingSpeed)
							{
								walkingSpeed = defaultWalkingSpeed;
								slowBackDown = false;
								x = 0;
							}
							
							if(ramTheHero)
								ramTheHero = false;
						}
					}
			
					if(rammingCollision)
						rammingCollisionTimer += cachedDeltaTime;
			
					if(enemyDied)
					{
						// Colliders are disabled only on the first death frame, while
						// timeSinceDeath is still exactly zero.
						if(timeSinceDeath == 0)
						{
							bodyColl.enabled = false;
							stompColl.enabled = false;
							spearTip.enabled = false;
						}
						timeSinceDeath += cachedDeltaTime;
						// Dead knights that were not stomped are removed or recycled 7 seconds
						// after death.
						if(!enemyStompedRight && !enemyStompedLeft && !deactivated && this.gameObject && timeSinceDeath > 7)
						{
							animate = false; //do not update it's animations each frame
							if(!isAbleToSpawn)
								this.gameObject.SetActive(false); //stops AI Update() from running if not able to respawn
							else
								recycleSpawn = true;
							deactivated = true;
						}
						if(enemyStompedRight || enemyStompedLeft)
							if(forceFactor < quarter || (timeSinceDeath > 0.75f && hero && heroControls.grounded)) //when ready to retrieve control of the hero
							{
								if(hero && heroIsFlashing)
								{
									heroControls.stopFlashingColors = true;
									heroIsFlashing = false;
								}
								if(!deactivated && timeSinceDeath > 7)
								{
									animate = false; //do not update it's animations each frame
									if(!isAbleToSpawn)
										this.gameObject.SetActive(false); //stops AI Update() from running if not able to respawn
									else
										recycleSpawn = true;
									deactivated = true;
								}
							}
					}
			
					// rewardCounter ensures score and kill count are awarded once per life; it is
					// reset only on respawn.
					if(destroyedByHero && rewardCounter < 1)
					{
						gameSetupControls.GM_EnemiesDetroyedCount = gameSetupControls.GM_EnemiesDetroyedCount + 1;
						GameSetup.GM_HeroScore += enemyValue;
						rewardCounter++;
					}
					
					// Stuck check: every timeInterval (1.25s) the x position is sampled, then
					// sampled again once past half the interval; less than half a unit of travel
					// means stuck.
					if(movementEnabled)
					{
						if(stuckTimer < timeInterval)
							stuckTimer += cachedDeltaTime;
						else
						{
							stuckTimer = 0;
							y = 0; //sets the counter on movement difference check to zero
							posXCache1 = enemy.position.x;
							if(facingLeft)
								directionCache1 = 1;
							else
								directionCache1 = 2;
						}
				
						if(stuckTimer > (timeInterval * half))
						{
							if(y <= 0)
							{
								posXCache2 = enemy.position.x;
								if(facingLeft)
									directionCache2 = 1;
								else
									directionCache2 = 2;
								
								// Distance is only measured when both samples were taken facing
								// the same way; if the knight turned between samples, the previous
								// movementDifference is kept.
								if(posXCache1 > posXCache2 && directionCache1 == directionCache2)
									movementDifference = posXCache1 - posXCache2;
								else if(posXCache2 > posXCache1 && directionCache1 == directionCache2)
									movementDifference = posXCache2 - posXCache1;
								else if(posXCache1 == posXCache2 && directionCache1 == directionCache2)
									movementDifference = 0;
								
								y++;
							}
						}
				
						// Initial caches of 100 and 500 with opposing directions keep
						// movementDifference at its starting value of 10 until two real samples
						// exist, so a fresh knight is not flagged as stuck.
						if(movementDifference < half)
							enemyStuck = true; //independent of groundDetected and everything above/below it
				
						if(enemyStuck)
						{
							timeSinceStuck += cachedDeltaTime;
							// Being stuck forces a ram (speed-up plus forward push in FixedUpdate)
							// to try to break free; after 5s stuck the knight also turns around.
							if(ramEnabled)
							{
								ramTheHero = true;
								enemyStuck = false;
							}	
							else
								ramTemporarilyEnabled = true;
							
							if(!spearingHero && timeSinceStuck > 5f)
							{
								timeSinceStuck = 0;
								if(facingRight)
								{
									facingLeft = true;
									facingRight = false;
									
									isTurningLeft = true;
									turningTimer = 0;
								}
								else
								{
									facingRight = true;
									facingLeft = false;
									
									isTurningRight = true;
									turningTimer = 0;
								}
							}
						}
				
						if(ramTemporarilyEnabled)
						{
							// Ramming stays enabled for 10 seconds of temporary enablement, then
							// is switched off along with the temporary flag.
							if(tempRamTimer < 10)
								ramEnabled = true;
							else
							{
								ramEnabled = false;
								ramTemporarilyEnabled = false;
								tempRamTimer = 0;
							}
							
							tempRamTimer += cachedDeltaTime;
						}
				
					}
			
					if(GM_HeroDied)
						slowBackDown = true;
			
				}
				
				// Must run after the spearing logic so the rising-edge check above sees last
				// frame's value.
				cachedSpearingHero = spearingHero;
			}
		}
	}
	
	void FixedUpdate()
	{
		if(heroReadyToPlay && !deactivated && !readyToSpawn) //hero pushing means that the hero has awoken and should be active
		{
			if(enemyStompedRight || enemyStompedLeft) 
			{
				rbody.gravityScale += gravityChangeRate;
				
				// The push scales with forceFactor, so it shrinks each frame as Update decays it.
				if(!GM_HeroDied && heroRbody && forceFactor > 0) //only push when heroRbody is yet to equal the jetpack rigidbody
				{
					if(forceRight)
						heroRbody.AddForce(new Vector2(forceFactor * horizForceBoost, forceFactor * vertForceBoost));
		
					else if(forceLeft)
						heroRbody.AddForce(new Vector2(-forceFactor * horizForceBoost, forceFactor * vertForceBoost));
				}
				
				if(enemyStompedRight)
					rbody.angularVelocity += angularVelChangeRate; //6
				else
					rbody.angularVelocity -= angularVelChangeRate; //only for the fall death animation (backflip)	
			}
			
			if(enemyShotRight || enemyShotLeft)
				if(enemyDied)
					rbody.gravityScale += gravityChangeRate; //only for the fall death animation (backflip)
			
			// While ramming, a small forward and upward force is added every physics step.
			if(ramEnabled && ramTheHero)
			{
				if(facingRight)
					rbody.AddForce(new Vector2(1f, 0.5f));
				else
					rbody.AddForce(new Vector2(-1f, 0.5f));
			}
		}
	}
	
	void OnBecameVisible()
	{
		if(!activated)
			activated = true;
	}
	
	void ApplyDamage(int[] msgParameters)
	{
		// Hits only count while the sprite is on screen.
		if(spriteRenderer.isVisible) //extra precaution, attacks hero spear or hero when enemy is facing wrong direction seems to have no practical/visual use
		{
			// Direction 1 marks a shot from the left side; any other value counts as from the
			// right.
			if(msgParameters[1] == 1)
				enemyShotLeft = true;
			else
				enemyShotRight = true;
			
			health -= msgParameters[0];
	
			if(health <= 0)
				enemyDied = true;
		}
	}
	
	void OnTriggerEnter2D(Collider2D otherCollider)
	{
		// Any hero contact with a trigger collider on this object counts as a stomp and starts the
		// death sequence.
		if(heroReadyToPlay && this.gameObject.activeSelf && otherCollider.CompareTag("hero") && !heroControls.heroDied)
		{
			if(hero)
			{
				if(heroControls.facingRight)
				{
					forceRight = true;
					forceLeft = false;
				}
				else
				{
					forceLeft = true;
					forceRight = false;
				}
			}
				
			stompedTriggered = true;
			movementEnabled = false;
			
			enemyStompedSound.Play();

			if(facingRight)
			{
				positionOfDeath = enemy.position;
				enemyStompedRight = true;
			}
			else 
			{
				positionOfDeath = enemy.position;
				enemyStompedLeft = true;
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(heroReadyToPlay && this.gameObject.activeSelf && !stompedTriggered)
		{
			if(coll.gameObject.CompareTag("hero"))
			{
				if(ramTheHero)
					rammingCollision = true;
			
				collisionDetected = true;
			
				// x3 limits contact damage to the hero to one hit per life; it is reset only on
				// respawn.
				if(collisionDetected && x3 < 1)
				{
					coll.gameObject.SendMessage("ApplyDamage", damage);
					x3++;
				}
			}
		}
	}
}
