using UnityEngine;

[System.Serializable]
public class scarf_man_controls : MonoBehaviour 
{
	//******Booleans******
	[HideInInspector]
	public bool 	
		
		wallDetectedRight, wallDetectedLeft,

		activated,  deactivated, isTurningRight, isTurningLeft,

		ramEnabled, ramTheHero, movementEnabled, collisionDetected,

		rammingCollision, enemyStuck, ramTemporarilyEnabled, slowBackDown,

		groundDetected, facingRight, facingLeft, stompedTriggered,

		enemyStompedRight, enemyStompedLeft,

		forceRight, forceLeft,

		enemyDied, heroIsFlashing, heroFlashed, 

		enemyShotRight, enemyShotLeft, enemyHurt, allowRotation,

		destroyedByHero, GM_HeroDied,

		holdFire, animate,
				
		sillySkate;

	//*****Integers*****
	[HideInInspector]
	public int	
		
		x, x2, x3, y,

		damage, health,

		randomFloatsIndex, numOfRandomFloats, 

		rewardCounter, enemyValue;
		
	//*****Floats*****
	[HideInInspector]
	public float 

		cachedDeltaTime, GM_TimeSinceLevelLoad,

		defaultMass, defaultGravityScale,

		fractionalUpdateTimer, updateInterval, 

		walkingSpeed, defaultWalkingSpeed, maxWalkingSpeed,
		
		gravityIncreaseRate, rateOfRotation, rateOfTranslation, 
		
		speedDecreaseRate, rateOfAngVelChange,

		stuckTimer, timeSinceStuck, maxTimeStuck,
		
		ramTimer, timeToRam,

		posXCache1, posXCache2,
		
		timeInterval, movementDifference,
		
		tempRamTimer, randomIncreaseFraction, 
		
		reduction, fullRate, quarter, 
		
		shortRayDistance, shortRayOriginOffset, 
		
		rayTravelingLeftDistance, rayTravelingRightDistance, 

		medRayDistance, 

		maxTurningTime, turningTimer,
		
		rammingCollisionTimer, timeSinceDeath, 

		forceFactor, forceReductionRate, vertForceBoost, horizForceBoost,

		hurtTimer, timeToHurt, 

		startingYPos, pointOfOblivion,

		randomFloat, pctOfProbability,

		tenth, half, twentieth, sixtieth, eightieth, ten;

	[HideInInspector]
	public int directionCache1, directionCache2;
	
	float[] randomFloats = new float[99];

	//*****Transforms & Components*****...................
	
	[HideInInspector]
	public AudioSource enemyStompedSound;
	
	//For the "other stuff"
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	[HideInInspector]
	Collider2D[] colls = new Collider2D[3];
	[HideInInspector]
	public PolygonCollider2D bodyColl;
	[HideInInspector]
	public CircleCollider2D stompColl;
	[HideInInspector]
	public Animator anim;

	//The character we're controlling
	[HideInInspector]
	public Transform enemy;

	[HideInInspector]
	public GameObject 
	
		_GM,
		
		hero;
		
	[HideInInspector]
	public Transform heroTransform;
		
	[HideInInspector]
	public Rigidbody2D rbody;
	[HideInInspector]
	public Rigidbody2D heroRbody;

	[HideInInspector]
	public GameSetup gameSetupControls;

	[HideInInspector]
	public hero_lucas_scr heroControls;
	
	//*****Vector3s*****
	[HideInInspector]
	public Vector3 
	
		flip, defaultOrientation, defaultWalk, slowWalk,
		
		backwards, 
		
		shortRayOrigin,
		
		rayTravelingLeftOrigin, rayTravelingRightOrigin,

		medRayTravelingRightOrigin, medRayTravelingLeftOrigin,
		
		rightSideCheck, leftSideCheck,
		
		positionOfDeath;
	
	//*****Strings*****
	[HideInInspector]
	public string originName;
	
	//*****Raycasts*****
	[HideInInspector]
	public RaycastHit2D shortRayHit, rayTravelingLeftHit, rayTravelingRightHit, 
	
		medRayTravelingRightHit, medRayTravelingLeftHit;

	//*****Vector2s*****
	[HideInInspector]
	public Vector2 rightGroundCheck, leftGroundCheck;

	//*****Colliders*****
	[HideInInspector]
	public Collider2D collHit;
	
	//*****arrays for incoming messages*****
	[HideInInspector]
	int[] msgParameters = new int[2];
	
	//*****Colors*****
	[HideInInspector]
	public Color defaultColor, hurtColor1, hurtColor2, hurtColor3, currentColor;

	public bool uponDeathFallBehindObjs;

	public bool stayActiveOffscreen;

	[HideInInspector]
	public bool heroReadyToPlay;

	// Use this for initialization
	public virtual void Start ()
	{
		// Starts at the fixed step of 50 Hz until Update has read a real frame time.
		cachedDeltaTime = 1/50f;
		
		spriteRenderer = this.renderer as SpriteRenderer;			

		anim = (Animator)GetComponent(typeof(Animator));
		
		// The animator stays off until the hero reports readyToPlay in Update.
		anim.enabled = false;
		
		if (GameObject.Find ("hero_lucas"))
		{
			hero = GameObject.Find ("hero_lucas");
			
			if (hero.activeInHierarchy)
			{
				heroTransform = (Transform)hero.GetComponent(typeof(Transform));
				
				heroRbody = (Rigidbody2D)hero.GetComponent(typeof(Rigidbody2D));
				
				heroControls = (hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr));
			} //End hero is active
		} //End if hero has been found

		_GM = GameObject.Find ("_GM");
		
		gameSetupControls = (GameSetup)_GM.GetComponent(typeof(GameSetup));
		
		GM_TimeSinceLevelLoad = 0;
		
		//Components for the actual enemy (should be attached)...
		colls = GetComponentsInChildren<Collider2D>();
		
		// This depends on the order of child colliders: the first must be the body polygon and the
		// second the stomp circle.
		bodyColl = colls[0] as PolygonCollider2D;
		stompColl = colls[1] as CircleCollider2D;
		
		enemy = (Transform)GetComponent(typeof(Transform));
		
		rbody = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
		
		rbody.fixedAngle = true;
		
		//Behavior updates
		fractionalUpdateTimer = 0;
		
		updateInterval = 0.15f;
				
		rewardCounter = 0;
		
		enemyValue = 90;
		
		//*****Walking speed related values...
		walkingSpeed = 2.8f;
		
		 defaultWalkingSpeed = walkingSpeed;
		
		 maxWalkingSpeed = 4.8f;
		
		speedDecreaseRate = 4.3f;		
		
		defaultWalk = new Vector3 (-1,0,0);
		slowWalk = new Vector3 (-0.25f,0,0);
		
		backwards = new Vector3 (0,0,-10f);
		
		gravityIncreaseRate = 4;

		rateOfRotation = 90;
		
		rateOfTranslation = 1.2f;
				
		rateOfAngVelChange = 3;
		
		reduction = 0.02f;
		
		fullRate = 58;
		
		quarter = 1/4f;
		
		//*****Ram timers...
		ramTimer = 0;
		
		timeToRam = 1.75f;
		
		rammingCollisionTimer = 0;
		
		//*****Stuck timers...
		stuckTimer = 0;
		
		timeSinceStuck = 0;
		
		maxTimeStuck = 4;
		
		//*****Cache-related stuff...
		posXCache1 = 100;
		
		posXCache2 = 500;
		
		directionCache1 = 2; //1 = left, 2 = right
		
		 directionCache2 = 1;
				
		timeInterval = 1.25f;
		
		movementDifference = 10;
		
		//*****Temp ram stuff...
		tempRamTimer = 0;
		
		//*****Random start at boost stuff...
		randomIncreaseFraction = 0.12f;
		
		//*****Grounding related
		groundDetected = true;
		
		//*****Facing related...
		facingLeft = true;
		
		//*****Damage related...
		damage = 30;
		
		health = 10;

		timeSinceDeath = 0;
		
		enemyDied = false;
		
		//*****Division related...
		tenth = 1 / 10f;
		
		half = 1 / 2f;
		
		// twentieth is 0.2, not 1/20. It is used as the ray drop and as the stuck limit, so
		// changing it changes both.
		twentieth = 1 / 5f;
				
		sixtieth = 0.6f;
		
		eightieth = 0.8f;
		
		ten = 10;
		
		//*****Raycasts...
		rightGroundCheck = new Vector2 (2f,-1);
		leftGroundCheck = new Vector2 (-2f,-1);
		
		rightSideCheck = new Vector3 (1,0,0);
		
		leftSideCheck = new Vector3 (-1,0,0);
		
		shortRayOrigin = enemy.position;
		
		rayTravelingLeftOrigin = enemy.position;
		
		rayTravelingRightOrigin = enemy.position;
		
		shortRayDistance = 0f;
		
		rayTravelingLeftDistance = 0.1f;
		
		rayTravelingRightDistance = 0.1f;
		
		shortRayOriginOffset = 0.8f;
		
		medRayTravelingLeftOrigin = enemy.position;
		
		medRayTravelingRightOrigin = enemy.position;
		
		medRayDistance = 4.0f;
		
		maxTurningTime = 0.2f;

		movementEnabled = true;
		
		//*****Stomping forces stuff...
		 forceFactor = 5f;

		forceReductionRate = 14.5f;

		vertForceBoost = 250f;
	
		horizForceBoost = 60f;

		//*****Originial name...
		originName = this.gameObject.name;

		//*****Colors...
		defaultColor = spriteRenderer.color;
		
		 hurtColor1 = new Vector4 (0.3f,0.85f,0.75f,1f); //light blue
		
		 hurtColor2 = new Vector4 (0.15f,0.45f,0.45f,1f); //dark blue
		
		 hurtColor3 = new Vector4 (0.5f,0.15f,0.15f,0.5f); //translucent dark red
		
		hurtTimer = 0;
		
		timeToHurt = 1.75f;
		
		
		//*****Death related...
		startingYPos = enemy.position.y;
		
		// How far below the spawn point counts as having fallen away, 25 units lower.
		pointOfOblivion = startingYPos - 25;
		
		//*****Rotation; sillySkate related...
		flip = new Vector3 (0,180,0);
		
		defaultOrientation = new Vector3 (0,0,0);
		
		randomFloat = 0.1f;
		
		pctOfProbability = 0.985f;
		
		enemyStompedSound = (AudioSource)GameObject.Find("enemy_stomped").GetComponent(typeof(AudioSource));
		
		numOfRandomFloats = 99;
		
		randomFloatsIndex = 0;
		
		//*****Generate incremented random floats (of value .01f - .99f)
		
		randomFloatsIndex = 0;
		
		// Draws happen once, so the skate chance comes from a fixed sequence of 99 values, each
		// rounded to two decimals.
		for (randomFloatsIndex = 0; randomFloatsIndex < numOfRandomFloats; randomFloatsIndex++)
		
			randomFloats[randomFloatsIndex] = Mathf.Round (Random.Range (0.01f,0.99f) * 100) / 100;
			
		randomFloatsIndex = 0;
		
	} //End Start*************************************************
	
	// Update is called once per frame
	public virtual void Update ()
	{	
		if (!heroReadyToPlay)
		{
			if (heroControls.readyToPlay)
			{
				anim.enabled = true;
				
				heroReadyToPlay = true;
			}
		}
		
		if (heroReadyToPlay)
		{
			if (!enemyDied)
			{
				if (facingRight)
				{
					enemy.eulerAngles = flip;
				}
				else if (!enemyDied)
				{
					enemy.eulerAngles = defaultOrientation;
				}
			} //End !enemyDied

			if (allowRotation)
			{
				rbody.fixedAngle = false;
				
				allowRotation = false;
				
			} //End allowRotation
		
			if (anim.enabled)
			{
				animate = true;
			}
			else
			{
				animate = false;
			} //End anim.enabled

			if (activated)
			{
				cachedDeltaTime = Time.deltaTime;
			
				//*****IF we have not reached the fractionalUpdateTimer, 
		//add time since the start until we do
				if (fractionalUpdateTimer < updateInterval)
				
					fractionalUpdateTimer  += cachedDeltaTime;

				//*****ELSE IF we've reached the fractionalUpdateTimer, 
				//*****reset it and perform 
				//*****all behavioral checks...
				else
				{
					// Ground counts as found only when the short ray hits within the first tenth
					// of its length. This uses the hit from the previous frame, because the ray is
					// cast further down in this method.
					if (shortRayHit.collider && shortRayHit.fraction < tenth)
					{
						groundDetected = true;
					}
					else
					{
						groundDetected = false;
					}

					fractionalUpdateTimer = 0;
					
				//*****We should update any variables 
					//that hold on to a value for too long...
					GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;

					GM_HeroDied = gameSetupControls.GM_HeroDied;
				} //End fractionalUpdateTimer > updateInterval

				//*****Current position of the shortRay...***************
				shortRayOrigin = enemy.position;
				// The ground probe starts 0.8 below the body and 0.8 ahead of it, so it finds the
				// edge of a ledge before the body reaches it.
				shortRayOrigin.y = shortRayOrigin.y - shortRayOriginOffset;
				
				if (facingRight)
				{
					shortRayOrigin.x = shortRayOrigin.x + shortRayOriginOffset;
					
					shortRayHit = Physics2D.Raycast (shortRayOrigin, rightGroundCheck,
		shortRayDistance);
				} //End facingRight
				
				else
				{
					shortRayOrigin.x = shortRayOrigin.x - shortRayOriginOffset;
					
					shortRayHit = Physics2D.Raycast (shortRayOrigin, leftGroundCheck,
		shortRayDistance);
				} //End facingLeft
				
				
				//*****Current position of the traveling rays... 
	//*****(& checks collision w/one of them)***
				//*****Level walls***************************
				collHit = null;
				
				// The wall ray is only 0.1 long, so only contact counts as a wall. Hits on
				// projectiles and triggers never turn the enemy. The hero blocks a turn only while
				// the hero is alive, and after the hero dies it is treated like a wall.
				if (facingRight && !enemyDied)
				{
					rayTravelingRightOrigin = enemy.position;
					
					rayTravelingRightOrigin.x = rayTravelingRightOrigin.x + 
		sixtieth;
					
					rayTravelingRightOrigin.y = rayTravelingRightOrigin.y - twentieth;
					
					rayTravelingRightHit = Physics2D.Raycast (rayTravelingRightOrigin,
		rightSideCheck, rayTravelingRightDistance);
					
					if (rayTravelingRightHit.collider)
					{
						collHit = rayTravelingRightHit.collider;
						
						//Like I said in hero_lucas_scr, like Will said in Good Will Hunting, "Smart, not clever"...
						//We're going to make the enemy smart & turn around when the heroes dies...
						if (GM_HeroDied && 
							!collHit.CompareTag("projectile") && 
							!collHit.CompareTag("trigger"))
						
						{
							// Skipped while a turn to the right is still running. Otherwise the
							// enemy could flip back on the same wall before the 0.2 second turning
							// window ends.
							if (!isTurningRight)
							{
								wallDetectedRight = true;
								
								wallDetectedLeft = false;
								
								facingLeft = true;
								
								facingRight = false;
								
								isTurningLeft = true;
								
								turningTimer = 0;
							} //End !isTurningRight
						} //End GM_HeroDied
						
						else if (!GM_HeroDied && 
							!collHit.CompareTag("hero") && 
							!collHit.CompareTag("projectile") &&
							!collHit.CompareTag("trigger") &&
							!isTurningRight)
						{
							wallDetectedRight = true;
					
							wallDetectedLeft = false;
							
							facingLeft = true;
							
							facingRight = false;
							
							isTurningLeft = true;
							
							turningTimer = 0;
						}
					} //End rayTravelingRightHit.collider
					
					else
					{
						wallDetectedRight = false;
					}
				} //End facingRight
				
				else if (facingLeft && !enemyDied)
				{
					rayTravelingLeftOrigin = enemy.position;
					
					rayTravelingLeftOrigin.x = rayTravelingLeftOrigin.x - 
		eightieth;

					rayTravelingLeftOrigin.y = rayTravelingLeftOrigin.y - twentieth;
					
					rayTravelingLeftHit = Physics2D.Raycast (rayTravelingLeftOrigin,
		leftSideCheck, rayTravelingLeftDistance);

					if (rayTravelingLeftHit.collider)
					{
						collHit = rayTravelingLeftHit.collider;

						//Like I said in hero_lucas_scr, like Will said in Good Will Hunting, "Smart, not clever"...
						//We're going to make the enemy smart & turn around when the heroes dies...
						if (GM_HeroDied && 
							!collHit.CompareTag("projectile") && 
							!collHit.CompareTag("trigger"))
						
						{
							if (!isTurningLeft)
							{
								wallDetectedLeft = true;
								
								wallDetectedRight = false;
								
								facingRight = true;
								
								facingLeft = false;
								
								isTurningRight = true;
								
								turningTimer = 0;
							} //End !isTurningLeft
						} //End HeroDied
						
						else if (!GM_HeroDied && 
							!collHit.CompareTag("hero") && 
							!collHit.CompareTag("projectile") &&
							!collHit.CompareTag("trigger") &&
							!isTurningLeft)
						{
							wallDetectedLeft = true;
								
							wallDetectedRight = false;

							facingRight = true;
								
							facingLeft = false;

							isTurningRight = true;
							
							turningTimer = 0;
						}
					} //End rayTravelingLeftHit.collider
					
					else
					{
						wallDetectedLeft = false;
					}
				} //End facingLeft
				
				//*************Med ray placement & hit detection...
				collHit = null;

				if (facingRight)
				{
					medRayTravelingRightOrigin = enemy.position;
					
					medRayTravelingRightOrigin.x = medRayTravelingRightOrigin.x + 
						eightieth;
					
					medRayTravelingRightHit = Physics2D.Raycast (
						medRayTravelingRightOrigin, rightSideCheck, 
						medRayDistance);
					
					if (medRayTravelingRightHit.collider)
						
						collHit = medRayTravelingRightHit.collider;
					
					//Make the enemies shoot at other enemies
					if (collHit && collHit.CompareTag("enemy"))
					{
						holdFire = true;
					}
					else
						holdFire = false;
					
					// Starts a ram only when the hero is within the nearer half of the 4 unit ray,
					// so within 2 units, and only when the enemy is not turning away.
					if (ramTheHero == false && 
						collHit && 
						medRayTravelingRightHit.fraction < half &&
						collHit.CompareTag("hero") && 
						!isTurningLeft && 
						!GM_HeroDied)
					
						ramTheHero = true;
				} //End facingRight
				
				else if (facingLeft)
				{
					medRayTravelingLeftOrigin = enemy.position;
					
					medRayTravelingLeftOrigin.x = medRayTravelingLeftOrigin.x -
						eightieth;
					
					medRayTravelingLeftHit = Physics2D.Raycast (
						medRayTravelingLeftOrigin, leftSideCheck, 
						medRayDistance);
					
					if (medRayTravelingLeftHit.collider)
					
						collHit = medRayTravelingLeftHit.collider;
					
					//Make the enemies shoot at other enemies
					if (collHit && collHit.CompareTag("enemy"))
					{
						holdFire = true;
					}
					else
						holdFire = false;
					
					if (ramTheHero == false && 
						collHit && 
						medRayTravelingLeftHit.fraction < half &&
						collHit.CompareTag("hero") && 
						!isTurningRight && 
						!GM_HeroDied)
						
						ramTheHero = true;
				} //End facingLeft
				//*******************MED RAY
				
				//*****Silly skating routine...
				if (!sillySkate && movementEnabled && facingLeft)
				{
					// Takes the next value from the table made in Start and wraps around at 99. A
					// value above 0.985 starts a skate, so roughly one or two draws in a hundred
					// do it.
					randomFloat = randomFloats[randomFloatsIndex];
					
					randomFloatsIndex++;
					
					if (randomFloatsIndex == numOfRandomFloats)
						randomFloatsIndex = 0;
					
					if (randomFloat > pctOfProbability)
						
						sillySkate = true;
				}
				
				if (sillySkate)
				{
					if (!movementEnabled || !facingLeft)
					
					sillySkate = false;
				}
				
				//*****CHARACTER movement towards its respective direction...
				//////Move when ground is detected
				if (movementEnabled && groundDetected && !sillySkate)
				{
					if (facingLeft)
						
						enemy.Translate (defaultWalk * walkingSpeed * 
							cachedDeltaTime);
					
					else
					
						enemy.Translate (-defaultWalk * walkingSpeed * 
							cachedDeltaTime);
				} //End movementEnabled && groundDetected
				
				//////Slow down when ground is not detected...
				if ((movementEnabled && !groundDetected) || (movementEnabled && sillySkate))
				{
					if (facingLeft)
						
						enemy.Translate (slowWalk * walkingSpeed * 
							cachedDeltaTime);
					
					else
					
						enemy.Translate (-slowWalk * walkingSpeed * 
							cachedDeltaTime);
				} //End movementEnabled && !groundDetected
				////////////////
				
				//*****ENEMY movement that 
				//////turns around the character in the direction he's 
				//////not facing... 
				//////(Simple fix to the 'underground pop up' bug)...
				if (!groundDetected && movementEnabled)
				{
					if (facingLeft && 
						!isTurningLeft)
					{
						isTurningRight = true;
						
						turningTimer = 0;
						
						facingRight = true;
						
						facingLeft = false;
					} //End if left
					
					else //if its facing right
					{
						if (facingRight && !isTurningRight)
						{
							isTurningLeft = true;
						
							turningTimer = 0;
						
							facingLeft = true;
						
							facingRight = false;
						} 
					} //End if right
				} //End groundDetected
				
				////Time spent while turning...
				if (isTurningRight || isTurningLeft)
					
					turningTimer += cachedDeltaTime;
					
				// Turning lasts at least 0.2 seconds. The isTurning flags block new turns from
				// walls, rams and shots until this timer clears them.
				if (isTurningRight || isTurningLeft)
					
					if (turningTimer > maxTurningTime)
					{
						if (isTurningRight)
							
							isTurningRight = false;
							
						else
						
							isTurningLeft = false;
							
						turningTimer = 0;
					}
				
				//////When a hero or other enemy is detected,
				/////turn in the direction... x2 counter variable
				///////enables us to avoid a looping effect by stopping 
				///////the raycast from executing over&over again 
				////all in one update...
				if (collisionDetected && !isTurningRight && !isTurningLeft)
				{
					// x2 is never set back to 0 in this class. So after the first collision
					// reverses the enemy, later collisionDetected flags are only cleared and do
					// not turn it again.
					if (x2 == 0)
					{
						if (walkingSpeed > defaultWalkingSpeed)
							
							slowBackDown = true;
						
						if (facingRight)
						{
							facingLeft = true;
							
							facingRight = false;

							isTurningLeft = true;
							
							turningTimer = 0;
						}
				
						else if (facingLeft)
						{
							facingRight = true;

							facingLeft = false;

							isTurningRight = true;
							
							turningTimer = 0;							
						}
						
						x2 = 1;
					} //End if x == 0
					
					collisionDetected = false;
					
				} //End if (collisionDetected)
				
				//*****Enemy hurt behavior...
				if (!enemyHurt && !enemyDied)
				{
					if (enemyShotRight || enemyShotLeft)
					{
						enemyHurt = true;
						
						spriteRenderer.color = hurtColor1;
					}
				} //End !hurt && !dead
					
				if (enemyHurt)
				{
					hurtTimer += cachedDeltaTime;
						
					if (hurtTimer < timeToHurt)
					{					
						// Cycles through three hurt colours, one per frame, for 1.75 seconds.
						// currentColor holds the colour of the previous frame, because the
						// renderer colour changes within this block.
						if (currentColor == hurtColor1)
						{
							spriteRenderer.color = hurtColor2;
						}
					
						else if (currentColor == hurtColor2)
						{
							spriteRenderer.color = hurtColor3;
						}
					
						else if (currentColor == hurtColor3)
						{
							spriteRenderer.color = hurtColor1;
						}
					}
									
					else
					{
						hurtTimer = 0;
						
						spriteRenderer.color = defaultColor;
						
						enemyHurt = false;
					}
				
					currentColor = spriteRenderer.color;
				} //End hurt
				
				//*****If the enemy has died and was destroyed by a projectile...
				if (enemyShotRight || enemyShotLeft)
				{
					if (enemyDied)
					{
						// destroyedByHero makes this setup run once. The stomp branch below sets
						// the same flag, so whichever death path runs first owns the setup.
						if (!destroyedByHero)
						{
							rbody.gravityScale = 30;

							movementEnabled = false;

							if (uponDeathFallBehindObjs)
								spriteRenderer.sortingOrder = -7;
																					
							bodyColl.enabled = false;
													
							destroyedByHero = true;							
						} //End !destroyedByHero
					
						if (enemyShotRight)
						{
							if (facingLeft)
							{							
								enemy.Rotate (-backwards * rateOfRotation * cachedDeltaTime);

								enemy.Translate (defaultWalk * walkingSpeed * cachedDeltaTime);
							}
							
							else
							{							
								enemy.Rotate (backwards * rateOfRotation * cachedDeltaTime);

								enemy.Translate (defaultWalk * walkingSpeed * cachedDeltaTime);
							} //End facingLeft
						} //End enemyShotRight
						
						else
						{
							if (facingLeft)
							{							
								enemy.Rotate (backwards * rateOfRotation * cachedDeltaTime);

								enemy.Translate (-defaultWalk * walkingSpeed * 
										cachedDeltaTime);
							}
							
							else
							{							
								enemy.Rotate (-backwards * rateOfRotation * cachedDeltaTime);

								enemy.Translate (-defaultWalk * walkingSpeed * cachedDeltaTime);
							} //End facingLeft
						} //End enemyShotLeft
					} //End enemyDied
				} //End enemyShotRight || enemyShotLeft
				
				// A shot from behind turns the enemy to face the shooter. A shot from the front
				// only clears the flag. While dead, the flags stay set so the fall-away motion
				// above keeps going.
				if (enemyShotRight && facingLeft 
					&& !isTurningLeft 
					&& !enemyDied)
				{	
					isTurningRight = true;
					
					turningTimer = 0;
					
					facingRight = true;
					
					facingLeft = false;
					
					enemyShotRight = false;
				}
				
				if (enemyShotLeft && facingRight && !isTurningRight 
					&& !enemyDied)
				{	
					isTurningLeft = true;
					
					turningTimer = 0;
					
					facingLeft = true;
					
					facingRight = false;
					
					enemyShotLeft = false;
				}
								
				if (enemyShotRight && facingRight && !enemyDied)
				{
					enemyShotRight = false;
				}

				if (enemyShotLeft && facingLeft && !enemyDied)
				{
					enemyShotLeft = false;
				}

				//*****If the enemy has died and was stomped...
				
				if (enemyStompedRight || enemyStompedLeft)
				{
					// forceFactor drops by 14.5 per second from 5, so the bounce on the hero lasts
					// about 0.34 seconds. FixedUpdate applies the force only while it is still
					// above zero.
					if (!gameSetupControls.GM_HeroDied && forceFactor > 0)
					{
						if (!heroFlashed)
						{
							heroControls.flashColors = true;

							heroFlashed = true;
						
							heroIsFlashing = true;
						}

						forceFactor -= forceReductionRate * cachedDeltaTime;
					}
					
					if (!destroyedByHero)
					{
						enemyDied = true;
						
						if (uponDeathFallBehindObjs)
							spriteRenderer.sortingOrder = -7;
						
						bodyColl.enabled = false;
						
						allowRotation = true;
					
						anim.SetBool("die", true);
						
						rbody.gravityScale = 33;
						
						destroyedByHero = true;
					}
					
					if (enemyStompedRight)
					{
						float stompedRightTranslating = enemy.position.x - rateOfTranslation * 
							cachedDeltaTime;
						
						Vector3 currentEnemyPos = enemy.position;
						
						currentEnemyPos.x = stompedRightTranslating;
						
						enemy.position = currentEnemyPos;
					}
					
					else
					{
						float stompedLeftTranslating = enemy.position.x + rateOfTranslation * 
														cachedDeltaTime;
						
						Vector3 currentEnemyPos = enemy.position;
					
						currentEnemyPos.x = stompedLeftTranslating;
						
						enemy.position = currentEnemyPos;
					}
				} //End died & stomped
				
				//*****Ram if enabled...
				if (ramEnabled)
				{
					// Checked before the ram timer is increased. A ram therefore ends in the frame
					// after it passes 1.75 seconds.
					if (ramTimer > timeToRam)
					{
						ramTheHero = false;
								
						slowBackDown = true;
						
						ramTimer = 0;
						
						x = 0;
					}

					if (ramTheHero && !GM_HeroDied)
					{
						if (x == 0)
						{
							// Each ram picks a new acceleration factor. With 0.1 to 0.2 times 58,
							// the speed rises by about 5.8 to 11.6 units per second until it
							// reaches 4.8.
							randomIncreaseFraction = Random.Range(0.1f, 0.2f);
							
							x = 1;
						}
					
						ramTimer += cachedDeltaTime;
						
						if (ramTimer < timeToRam && walkingSpeed < maxWalkingSpeed)
						
							walkingSpeed += randomIncreaseFraction * fullRate * cachedDeltaTime;
					} //End if ramTheHero
					
					if (ramTheHero && GM_HeroDied)
					{
						ramTheHero = false;
						
						slowBackDown = true;
					}
					
					if (slowBackDown)
					{
						// Slows down at 4.3 units per second, then snaps exactly to the default
						// speed and frees x, so the next ram can pick a new factor.
						if (walkingSpeed > defaultWalkingSpeed) 
									
							walkingSpeed -= speedDecreaseRate * cachedDeltaTime;
						
						else if (walkingSpeed <= defaultWalkingSpeed)
						{
							walkingSpeed = defaultWalkingSpeed;
							
							slowBackDown = false;
							
							x = 0;
						}
						
						if (ramTheHero)
							
							ramTheHero = false;
					}
				} //End ramEnabled
			
				//*****Ramming collision timing...
				if (rammingCollision) rammingCollisionTimer += cachedDeltaTime;
				
				//*****Handle reward && cleanup -- once here...
				if (enemyDied)
				{
					// Runs once, on the first Update after death, because timeSinceDeath is still
					// exactly 0 and is increased just below. After that both colliders stay off,
					// so no further trigger or collision message can start a second death.
					if (timeSinceDeath == 0)
					{
						bodyColl.enabled = false;

						stompColl.enabled = false;
					}

					timeSinceDeath += cachedDeltaTime;

					if (!enemyStompedRight && !enemyStompedLeft)
					{ 
						if (gameObject && timeSinceDeath > 7)
						{
							animate = false;
							
							gameObject.SetActive(false);
						}
					}
				
					if (enemyStompedRight || enemyStompedLeft)
					{
						// The stomp bounce ends when the force has nearly run out or the hero has
						// landed after 0.75 seconds. The object is still only disabled after 7
						// seconds.
						if (forceFactor < quarter || (timeSinceDeath > 0.75f && hero && heroControls.grounded))
						{
							if (hero && heroIsFlashing)
							{
								heroControls.stopFlashingColors = true;

								heroIsFlashing = false;
							}
						
							if (timeSinceDeath > 7)
							{
								animate = false;
								
								gameObject.SetActive(false);
							}
						} //End forceFactor
					} //End head stomped
				} //End if enemyDied
							
				//*****Award points for destroying the character...
				if (destroyedByHero && rewardCounter < 1)
				{
					gameSetupControls.GM_EnemiesDetroyedCount += 1;
						
					GameSetup.GM_HeroScore += enemyValue;
			
					rewardCounter += 1; 
				}

				//*****Detect if NOT moving...***
				if (movementEnabled)
				{	
					//*****Caching behavior for movement detection...
					if (stuckTimer < timeInterval)
					{	
						stuckTimer += cachedDeltaTime;
					}
					
					else
					{
						stuckTimer = 0;
						
						y = 0;
						
						posXCache1 = enemy.position.x;
						
						if (facingLeft)
							
							directionCache1 = 1;
							
						else
							
							directionCache1 = 2;
					} //End stuckTimer >= timeInterval
					
					// Samples the second position halfway through each window. With timeInterval
					// 1.25 this happens once stuckTimer passes 0.625, and y < 1 limits it to one
					// sample per window. y is reset to 0 when the window restarts.
					if (stuckTimer > (timeInterval * half) && y < 1)
					{
						posXCache2 = enemy.position.x;
						
						if (facingLeft)
						
							directionCache2 = 1;
							
						else
						
							directionCache2 = 2;
						
						//*****Detect a change in position...
						if (posXCache1 > posXCache2 &&
							directionCache1 == directionCache2)
						{
							movementDifference = posXCache1 - posXCache2;
						}
						else if (posXCache2 > posXCache1 &&
							directionCache1 == directionCache2)
						{
							movementDifference = posXCache2 - posXCache1;
						}
						else if (posXCache1 == posXCache2 &&
							directionCache1 == directionCache2)
						{
							movementDifference = 0;
						}
						
						y++;

					} //End stuck detection...
					
					//*****You get the point...
					if (movementDifference < twentieth)
					{
						enemyStuck = true;
					}

					if (enemyStuck)
					{
						timeSinceStuck += cachedDeltaTime;

						// When ramming is already allowed, being stuck starts a ram and clears the
						// stuck flag. Otherwise ramming is switched on for a limited time, see
						// ramTemporarilyEnabled below.
						if (ramEnabled)
						{
							ramTheHero = true;
							
							enemyStuck = false;
						}
						else
						{
							ramTemporarilyEnabled = true;
						} //End ramEnabled
											
						// Once timeSinceStuck passes 4 seconds, the enemy turns (unless a turn is
						// in progress) and the count starts again.
						if (timeSinceStuck > maxTimeStuck && !isTurningRight && !isTurningLeft)
						{
							timeSinceStuck = 0;
							if (facingRight)
							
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
						} //End maxTimeStuck
					} //End enemyStuck

					if (ramTemporarilyEnabled)
					{
						// Ramming stays enabled for 10 seconds, because ten is 10. Then it is
						// switched off and the timer is cleared for the next time.
						if (tempRamTimer < ten)
						{
							ramEnabled = true;
						}
						else
						{
							ramEnabled = false;
						
							ramTemporarilyEnabled = false;
						
							tempRamTimer = 0;
						}
						
						tempRamTimer += cachedDeltaTime;
					}

				} //End movementEnabled
				
				if (GM_HeroDied)
					
					slowBackDown = true;
				
			} //End active
		} //End heroReadyToPlay
	} //End Update************************************************
	
	public virtual void FixedUpdate ()
	{
		if (heroReadyToPlay && !deactivated)
		{
			//*****CHARACTER rotation when killed...***
			if (enemyStompedRight || enemyStompedLeft)
			{	
				// The hero is pushed away in the direction the hero faced at the stomp, with an
				// upward force 250 times forceFactor. It runs every physics step while forceFactor
				// is above zero.
				if (!gameSetupControls.GM_HeroDied && forceFactor > 0)
				{
					if (forceRight)
						
						heroRbody.AddForce(new Vector2 (
							forceFactor * horizForceBoost, 
							forceFactor * vertForceBoost));
					else
						
						heroRbody.AddForce(new Vector2 (
							-forceFactor * horizForceBoost, 
							forceFactor * vertForceBoost));
				}
				
				if (enemyStompedRight)
					
					rbody.angularVelocity = rbody.angularVelocity - 
						rateOfAngVelChange;
				
				else
					
					rbody.angularVelocity = rbody.angularVelocity + 
						rateOfAngVelChange;
				
				// Gravity grows by a quarter on every physics step, so a stomped enemy falls
				// faster and faster off the screen.
				rbody.gravityScale = rbody.gravityScale + quarter;
			}

			//*****If the enemy has died and was destroyed by a projectile...
			if (enemyShotRight || enemyShotLeft)
			{
				if (enemyDied)
					rbody.gravityScale = rbody.gravityScale + 
						(gravityIncreaseRate * reduction);
			}
			
			//*****Impulse toward the heroes direction when ramming...
			if (ramEnabled && ramTheHero)
			{
				if (facingRight)
					rbody.AddForce(new Vector2 (1f, 0.5f));
					
				else
					rbody.AddForce(new Vector2 (-1f, 0.5f));
			}
		} //End heroReadyToPlay && !deactivated
		
	} //End FixedUpdate********************************
	
	public virtual void OnBecameVisible ()
	{
		if (activated == false)
		
			activated = true;
	}
	
	public virtual void OnBecameInvisible ()
	{
		if (!stayActiveOffscreen)
		{
			// Offscreen enemies are disabled only once the hero has passed them, meaning the hero
			// is to the right. Stomped enemies and enemies that bounced the hero are kept until
			// their cleanup finishes.
			if (deactivated == false && 
				!enemyStompedRight && 
				!enemyStompedLeft &&
				!heroFlashed &&
				hero)

				if (heroTransform.position.x > enemy.position.x)
				{
					animate = false;
					
					gameObject.SetActive(false);

					deactivated = true;
				} //End x pos comparison with hero
		} //End !stayActiveOffscreen
	}
	
	//*****Our Raconteur********************
	public virtual void ApplyDamage (int[] msgParameters)	
	{
		// Damage is ignored while the sprite is off camera. msgParameters[0] is the amount and
		// msgParameters[1] is the side, where 1 means left.
		if (spriteRenderer.isVisible)
		{
			if (msgParameters[1] == 1) //Damage from left...
			
				enemyShotLeft = true;
			
			else //Damage from right...
			
				enemyShotRight = true;
			
			health -= msgParameters[0];
			
			if (health <= 0)
			
				enemyDied = true;
		} //End if visible...
	} //End ApplyDamage

	//*****Things to do on certain kinds of collisions...
	public virtual void OnTriggerEnter2D (Collider2D otherCollider)
	{
		// Entering the stomp circle as a live hero kills the enemy. The hero's facing decides
		// which way the hero is bounced.
		if (heroReadyToPlay && gameObject.activeSelf && otherCollider.CompareTag("hero")
							&& heroControls.heroDied == false)
		{
			if (hero)
			{
				if (heroControls.facingRight)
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
			
			if (facingRight)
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
	} //End OTE
	
	public virtual void OnCollisionEnter2D (Collision2D coll)
	{	
		// stompedTriggered keeps a stomp that also touches the body from hurting the hero.
		if (heroReadyToPlay && gameObject.activeSelf && !stompedTriggered)
		{
			//*****Character collisions with ALL triggered threats...***
			if (coll.gameObject.CompareTag("hero"))
			{
				if (ramTheHero)
				
					rammingCollision = true;
				
				collisionDetected = true;

				//*****Send damage to the hero once on contact...
				if (collisionDetected && x3 < 1)
				{
					coll.gameObject.SendMessage ("ApplyDamage", damage);
					
					x3 += 1;
				}
			} //End if heroPrefab.CompareTag
		} //End if in play
	} //End OCE
	
} //End scarf_man_controls
