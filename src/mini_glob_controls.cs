/// <summary>
/// Drives a ground enemy that patrols platforms, turns back at ledges, walls and after touching the
/// hero, and jumps after pseudo-random delays. Start caches its components and the scene objects it
/// looks up by name, and draws five jump delays. Update reads flags raised by the callbacks
/// (OnTriggerEnter2D for a stomp, OnCollisionEnter2D for touching the hero, ApplyDamage for a shot)
/// and turns them into movement, animation, death, reward and deactivation. FixedUpdate applies the
/// forces those flags ask for: jump lift, the bounce given to the hero after a stomp, and the spin
/// of a stomped enemy. Setting recycle restores the spawn state on the next Update so a disabled
/// enemy can be reused.
/// </summary>
[System.Serializable]
public class mini_glob_controls : UnityEngine.MonoBehaviour
{
	[UnityEngine.HideInInspector]
	public float cachedDeltaTime;
	[UnityEngine.HideInInspector]
	public UnityEngine.SpriteRenderer spriteRenderer;
	[UnityEngine.HideInInspector]
	public UnityEngine.GameObject _GM;
	[UnityEngine.HideInInspector]
	public GameSetup gameSetupControls;
	[UnityEngine.HideInInspector]
	public float GM_TimeSinceLevelLoad;
	[UnityEngine.HideInInspector]
	public UnityEngine.GameObject hero;
	[UnityEngine.HideInInspector]
	public UnityEngine.Transform heroTransform;
	[UnityEngine.HideInInspector]
	public UnityEngine.Rigidbody2D heroRbody;
	[UnityEngine.HideInInspector]
	public hero_lucas_scr heroControls;
	[UnityEngine.HideInInspector]
	public bool GM_HeroDied;
	[UnityEngine.HideInInspector]
	public bool destroyedByHero;
	[UnityEngine.HideInInspector]
	public int rewardCounter;
	[UnityEngine.HideInInspector]
	public int enemyValue;
	[UnityEngine.HideInInspector]
	public UnityEngine.CircleCollider2D stompCollider;
	[UnityEngine.HideInInspector]
	public UnityEngine.BoxCollider2D bodyCollider;
	[UnityEngine.HideInInspector]
	public UnityEngine.Transform enemy;
	[UnityEngine.HideInInspector]
	public UnityEngine.Rigidbody2D rbody;
	[UnityEngine.HideInInspector]
	public float defaultGravityScale;
	[UnityEngine.HideInInspector]
	public bool allowRotation;
	[UnityEngine.HideInInspector]
	public float fractionalUpdateTimer;
	[UnityEngine.HideInInspector]
	public float movementSpeed;
	[UnityEngine.HideInInspector]
	public float defaultMovementSpeed;
	[UnityEngine.HideInInspector]
	public float speedIncreaseRate;
	[UnityEngine.HideInInspector]
	public float speedDecreaseRate;
	[UnityEngine.HideInInspector]
	public float maxMovementSpeed;
	[UnityEngine.HideInInspector]
	public float speedReduction;
	[UnityEngine.HideInInspector]
	public bool groundDetected;
	[UnityEngine.HideInInspector]
	public bool facingRight;
	[UnityEngine.HideInInspector]
	public bool facingLeft;
	[UnityEngine.HideInInspector]
	public int damage;
	[UnityEngine.HideInInspector]
	public int health;
	[UnityEngine.HideInInspector]
	public float timeSinceDeath;
	[UnityEngine.HideInInspector]
	public bool updateUponDeath;
	[UnityEngine.HideInInspector]
	public bool enemyDied;
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector3 shortRayOrigin;
	[UnityEngine.HideInInspector]
	public float shortRayDistance;
	[UnityEngine.HideInInspector]
	public UnityEngine.RaycastHit2D shortRayHit;
	[UnityEngine.HideInInspector]
	public float shortRayXOriginOffset;
	[UnityEngine.HideInInspector]
	public float shortRayYOriginOffset;
	[UnityEngine.HideInInspector]
	public float tenth;
	[UnityEngine.HideInInspector]
	public float quarter;
	[UnityEngine.HideInInspector]
	public float half;
	[UnityEngine.HideInInspector]
	public float triple;
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector2 rightGroundCheck;
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector2 leftGroundCheck;
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector3 toTheRight;
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector3 toTheLeft;
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector3 pushLeft;
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector3 pushRight;
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector3 rayTravelingLeftOrigin;
	[UnityEngine.HideInInspector]
	public UnityEngine.RaycastHit2D rayTravelingLeftHit;
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector3 rayTravelingRightOrigin;
	[UnityEngine.HideInInspector]
	public UnityEngine.RaycastHit2D rayTravelingRightHit;
	[UnityEngine.HideInInspector]
	public float wallDetRayDistance;
	[UnityEngine.HideInInspector]
	public UnityEngine.Collider2D collHit;
	[UnityEngine.HideInInspector]
	public bool wallDetectedRight;
	[UnityEngine.HideInInspector]
	public bool wallDetectedLeft;
	[UnityEngine.HideInInspector]
	public bool isTurningRight;
	[UnityEngine.HideInInspector]
	public bool isTurningLeft;
	[UnityEngine.HideInInspector]
	public float maxTurningTime;
	[UnityEngine.HideInInspector]
	public float turningTimer;
	[UnityEngine.HideInInspector]
	public bool movementEnabled;
	[UnityEngine.HideInInspector]
	public bool collisionDetected;
	[UnityEngine.HideInInspector]
	public float collisionTimer;
	[UnityEngine.HideInInspector]
	public bool stompedTriggered;
	[UnityEngine.HideInInspector]
	public bool enemyStompedRight;
	[UnityEngine.HideInInspector]
	public bool enemyStompedLeft;
	[UnityEngine.HideInInspector]
	public float forceFactor;
	[UnityEngine.HideInInspector]
	public bool forceRight;
	[UnityEngine.HideInInspector]
	public bool forceLeft;
	[UnityEngine.HideInInspector]
	public float forceReductionRate;
	[UnityEngine.HideInInspector]
	public float horizForceBoost;
	[UnityEngine.HideInInspector]
	public float vertForceBoost;
	[UnityEngine.HideInInspector]
	public float angVelChangeRate;
	[UnityEngine.HideInInspector]
	public float rateOfTranslation;
	[UnityEngine.HideInInspector]
	public bool heroIsFlashing;
	[UnityEngine.HideInInspector]
	public bool heroFlashed;
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector3 positionOfDeath;
	[UnityEngine.HideInInspector]
	public bool enemyShotRight;
	[UnityEngine.HideInInspector]
	public bool enemyShotLeft;
	[UnityEngine.HideInInspector]
	public bool isExploding;
	[UnityEngine.HideInInspector]
	public float collisionDelayTimer;
	[UnityEngine.HideInInspector]
	public float collisionDelay;
	[UnityEngine.HideInInspector]
	public bool enemyHurt;
	[UnityEngine.HideInInspector]
	public float timeToHurt;
	[UnityEngine.HideInInspector]
	public float hurtTimer;
	[UnityEngine.HideInInspector]
	public bool recycle;
	[UnityEngine.HideInInspector]
	public int x;
	[UnityEngine.HideInInspector]
	public UnityEngine.Animator anim;
	[UnityEngine.HideInInspector]
	public bool animate;
	[UnityEngine.HideInInspector]
	public bool deactivated;
	[UnityEngine.HideInInspector]
	public bool jump;
	[UnityEngine.HideInInspector]
	public float boost;
	[UnityEngine.HideInInspector]
	public float defaultBoost;
	[UnityEngine.HideInInspector]
	public float jumpTimer;
	[UnityEngine.HideInInspector]
	public float randomJumpTime;
	[UnityEngine.HideInInspector]
	public float boostDeductionRate;
	[UnityEngine.HideInInspector]
	private int[] msgParameters = new int[2];
	[UnityEngine.HideInInspector]
	public float startingYPos;
	[UnityEngine.HideInInspector]
	public float pointOfOblivion;
	[UnityEngine.HideInInspector]
	public int numOfJumpTimes;
	[UnityEngine.HideInInspector]
	public int jumpTimesIndex;
	/// <summary>
	/// Five delays used in a fixed cycle; the values are drawn once in Start and kept across
	/// recycles.
	/// </summary>
	private float[] jumpTimes = new float[5];
	[UnityEngine.HideInInspector]
	public UnityEngine.AudioSource enemyStompedSound;
	/// <summary>
	/// Caches this object's components and the manager, hero and stomp-sound objects found by name,
	/// then sets the tuning values. Update and the callbacks use these references; the hero
	/// references stay null if the hero is missing or inactive at this point.
	/// </summary>
	public virtual void Start()
	{
		cachedDeltaTime = 0.02F;
		spriteRenderer = this.GetComponent(typeof(UnityEngine.SpriteRenderer)) as UnityEngine.SpriteRenderer;
		_GM = UnityEngine.GameObject.Find("_GM");
		gameSetupControls = (GameSetup)_GM.GetComponent(typeof(GameSetup));
		hero = UnityEngine.GameObject.Find("hero_lucas");
		if (hero && hero.activeSelf)
		{
			heroTransform = (UnityEngine.Transform)hero.GetComponent(typeof(UnityEngine.Transform));
			heroRbody = (UnityEngine.Rigidbody2D)hero.GetComponent(typeof(UnityEngine.Rigidbody2D));
			heroControls = (hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr));
		}
		GM_TimeSinceLevelLoad = 0;
		GM_HeroDied = false;
		stompCollider = (UnityEngine.CircleCollider2D)this.GetComponent(typeof(UnityEngine.CircleCollider2D));
		bodyCollider = (UnityEngine.BoxCollider2D)this.GetComponent(typeof(UnityEngine.BoxCollider2D));
		enemy = (UnityEngine.Transform)this.GetComponent(typeof(UnityEngine.Transform));
		rbody = (UnityEngine.Rigidbody2D)this.GetComponent(typeof(UnityEngine.Rigidbody2D));
		rbody.fixedAngle = true;
		defaultGravityScale = rbody.gravityScale;
		fractionalUpdateTimer = 0;
		rewardCounter = 0;
		enemyValue = 50;
		defaultMovementSpeed = 4.5F;
		movementSpeed = defaultMovementSpeed;
		speedIncreaseRate = 5.0F;
		speedDecreaseRate = 3.0F;
		// 4.5 × 1.7 gives a top speed of 7.65 during a turn.
		maxMovementSpeed = defaultMovementSpeed * 1.7F;
		speedReduction = 0.7F;
		groundDetected = true;
		facingLeft = true;
		damage = 15;
		health = 10;
		timeSinceDeath = 0;
		shortRayOrigin = enemy.position;
		shortRayDistance = 0;
		shortRayXOriginOffset = 1.75F;
		shortRayYOriginOffset = 0.8F;
		tenth = 0.1F;
		quarter = 0.25F;
		half = 0.5F;
		triple = 3.0F;
		rightGroundCheck = new UnityEngine.Vector2(6, -1);
		leftGroundCheck = new UnityEngine.Vector2(-6, -1);
		toTheRight = new UnityEngine.Vector3(1, 0, 0);
		toTheLeft = new UnityEngine.Vector3(-1, 0, 0);
		pushLeft = new UnityEngine.Vector3(-0.25F, 0, 0);
		pushRight = new UnityEngine.Vector3(0.25F, 0, 0);
		rayTravelingLeftOrigin = enemy.position;
		rayTravelingRightOrigin = enemy.position;
		wallDetRayDistance = 0;
		maxTurningTime = 0.5F;
		movementEnabled = true;
		collisionTimer = 0;
		angVelChangeRate = 12.0F;
		rateOfTranslation = 1.4F;
		forceFactor = 5.0F;
		forceReductionRate = 11.6F;
		horizForceBoost = 42.0F;
		vertForceBoost = 200.0F;
		collisionDelayTimer = 0;
		collisionDelay = 1.1F;
		timeToHurt = 1.5F;
		hurtTimer = 0;
		x = 0;
		anim = (UnityEngine.Animator)this.GetComponent(typeof(UnityEngine.Animator));
		boost = 60.0F;
		defaultBoost = boost;
		jumpTimer = 0;
		boostDeductionRate = 50.0F;
		startingYPos = enemy.position.y;
		pointOfOblivion = startingYPos - 25.0F;
		enemyStompedSound = (UnityEngine.AudioSource)UnityEngine.GameObject.Find("enemy_stomped").GetComponent(typeof(UnityEngine.AudioSource));
		numOfJumpTimes = 5;
		jumpTimesIndex = 0;
		while (jumpTimesIndex < numOfJumpTimes)
		{
			// Each draw lies between 1.5 and 5.5 and is rounded to hundredths: 3.14159 becomes
			// 314.159, rounds to 314, and gives 3.14 s.
			jumpTimes[jumpTimesIndex] = UnityEngine.Mathf.Round(UnityEngine.Random.Range(1.5F, 5.5F) * 100) / 100;
			jumpTimesIndex++;
		}
		jumpTimesIndex = 0;
		// The first wait uses the last entry; later waits start from index 0, so all five are used
		// before any repeats.
		randomJumpTime = jumpTimes[numOfJumpTimes - 1];
	}
	/// <summary>
	/// Runs the per-frame logic in a fixed order: recycle reset, half-second checks, ground probe,
	/// speed, jump timing, wall probe, movement, turning, contact recoil, shot and hurt handling,
	/// stomp handling, death and reward. Later steps read flags set earlier in the same frame, so
	/// reordering blocks changes which frame a reaction appears on.
	/// </summary>
	public virtual void Update()
	{
		cachedDeltaTime = UnityEngine.Time.deltaTime;
		if (recycle)
		{
			// Re-enables the colliders that death disabled.
			stompCollider.enabled = true;
			bodyCollider.enabled = true;
			//For some reason, enemy.rotation.z doesn't want to decrease back down to zero. Therefore, this statement is needed to manually
			// reset the z-axis to 0.
			UnityEngine.Quaternion resetRotation = enemy.rotation;
			resetRotation.z = 0;
			enemy.rotation = resetRotation;
			fractionalUpdateTimer = 0;
			rewardCounter = 0;
			movementSpeed = defaultMovementSpeed;
			groundDetected = true;
			health = 10;
			timeSinceDeath = 0;
			movementEnabled = true;
			collisionTimer = 0;
			forceFactor = 5.0F;
			forceRight = false;
			forceLeft = false;
			collisionDelayTimer = 0;
			isExploding = false;
			hurtTimer = 0;
			boost = defaultBoost;
			jumpTimer = 0;
			// Resumes the jump cycle at the current index rather than restarting it.
			randomJumpTime = jumpTimes[jumpTimesIndex];
			facingLeft = true;
			facingRight = false;
			allowRotation = false;
			rbody.fixedAngle = true;
			rbody.gravityScale = defaultGravityScale;
			enemyDied = false;
			destroyedByHero = false;
			enemyStompedRight = false;
			enemyStompedLeft = false;
			heroIsFlashing = false;
			heroFlashed = false;
			deactivated = false;
			enemyShotRight = false;
			enemyShotLeft = false;
			stompedTriggered = false;
			updateUponDeath = false;
			recycle = false;
		}
		// The stomp block raises allowRotation and it is consumed here on the following frame,
		// unlocking rotation so the angular velocity set in FixedUpdate can take effect.
		if (allowRotation)
		{
			rbody.fixedAngle = false;
			allowRotation = false;
		}
		if (fractionalUpdateTimer < half)
		{
			fractionalUpdateTimer += cachedDeltaTime;
		}
		else
		{
			fractionalUpdateTimer = 0;
			GM_TimeSinceLevelLoad = UnityEngine.Time.timeSinceLevelLoad;
			GM_HeroDied = gameSetupControls.GM_HeroDied;
			// Falling below the threshold disables the object, checked at most about twice a
			// second.
			if (enemy.position.y < pointOfOblivion)
			{
				animate = false;
				this.gameObject.SetActive(false);
			}
		}
		if (enemyDied && (!updateUponDeath))
		{
			positionOfDeath = enemy.position;
			movementEnabled = false;
			updateUponDeath = true;
		}
		// An inactive object or a disabled Animator leaves animate false, which skips all Animator
		// writes below.
		if (this.gameObject && this.gameObject.activeSelf && anim.enabled)
		{
			animate = true;
		}
		else
		{
			animate = false;
		}
		// Casts a ray to determine if there is the ground it's traveling on or if it has reached the edge of a platform.
		shortRayOrigin = enemy.position;
		shortRayOrigin.y = shortRayOrigin.y - shortRayYOriginOffset;
		// The probe starts 1.75 units ahead and 0.8 below the centre on the faced side and is cast
		// along that side's down-slanting direction.
		if (facingRight)
		{
			shortRayOrigin.x = shortRayOrigin.x + shortRayXOriginOffset;
			shortRayHit = UnityEngine.Physics2D.Raycast(shortRayOrigin, rightGroundCheck, shortRayDistance);
		}
		else
		{
			shortRayOrigin.x = shortRayOrigin.x - shortRayXOriginOffset;
			shortRayHit = UnityEngine.Physics2D.Raycast(shortRayOrigin, leftGroundCheck, shortRayDistance);
		}
		// Ground counts only when a hit lies within the first tenth of the cast; a later hit, or
		// no hit, reads as a ledge.
		if (shortRayHit.collider && !(shortRayHit.fraction >= tenth))
		{
			groundDetected = true;
		}
		else
		{
			groundDetected = false;
		}
		// During a turn on the ground, speed rises 5 per second toward 7.65; a full 0.5 s turn
		// from 4.5 reaches 7.0.
		if (isTurningRight || isTurningLeft)
		{
			if (groundDetected && !(movementSpeed >= maxMovementSpeed))
			{
				movementSpeed = movementSpeed + speedIncreaseRate * cachedDeltaTime;
			}
		}
		// Outside a turn, speed falls 3 per second until it is no longer above 4.5, so 7.0 settles
		// in about 0.83 s.
		if (!isTurningRight && !isTurningLeft && !(movementSpeed <= defaultMovementSpeed))
		{
			movementSpeed = movementSpeed - speedDecreaseRate * cachedDeltaTime;
		}
		// jumpTimer only advances between jumps; once it passes the current delay, a jump starts
		// and the next delay is taken from the cycle, which wraps after the fifth.
		if (!jump)
		{
			jumpTimer += cachedDeltaTime;
			if (jumpTimer > randomJumpTime)
			{
				jump = true;
				jumpTimer = 0;
				randomJumpTime = jumpTimes[jumpTimesIndex];
				jumpTimesIndex++;
				if (jumpTimesIndex == numOfJumpTimes)
				{
					jumpTimesIndex = 0;
				}
			}
		}
		// A jump lasts while boost drains from 60 at 50 per second, about 1.2 s of upward force in
		// FixedUpdate, and then boost refills and jump clears.
		if (jump)
		{
			boost = boost - boostDeductionRate * cachedDeltaTime;
			if (boost <= 0)
			{
				boost = defaultBoost;
				jump = false;
			}
		}
		// Wall probe: only the faced side is cast, starting a quarter unit from the centre.
		collHit = null;
		if (facingRight)
		{
			rayTravelingRightOrigin = enemy.position;
			rayTravelingRightOrigin.x = rayTravelingRightOrigin.x + quarter;
			rayTravelingRightHit = UnityEngine.Physics2D.Raycast(rayTravelingRightOrigin, toTheRight * triple, wallDetRayDistance);
			if (rayTravelingRightHit.collider)
			{
				collHit = rayTravelingRightHit.collider;
				// After the hero has died, the hero's collider also turns the enemy; before that,
				// hero hits are ignored. Projectiles and triggers never turn it.
				if (GM_HeroDied && (!collHit.CompareTag("projectile")) && (!collHit.CompareTag("trigger")))
				{
					wallDetectedRight = true;
					wallDetectedLeft = false;
					facingLeft = true;
					facingRight = false;
					isTurningLeft = true;
					turningTimer = 0;
				}
				else if (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
				{
					wallDetectedRight = true;
					wallDetectedLeft = false;
					facingLeft = true;
					facingRight = false;
					isTurningLeft = true;
					turningTimer = 0;
				}
			}
			else
			{
				// A miss clears only that side's wall flag; facing is unchanged.
				wallDetectedRight = false;
			}
		}
		else if (facingLeft)
		{
			rayTravelingLeftOrigin = enemy.position;
			rayTravelingLeftOrigin.x = rayTravelingLeftOrigin.x - quarter;
			rayTravelingLeftHit = UnityEngine.Physics2D.Raycast(rayTravelingLeftOrigin, toTheLeft * triple, wallDetRayDistance);
			if (rayTravelingLeftHit.collider)
			{
				collHit = rayTravelingLeftHit.collider;
				if (GM_HeroDied && (!collHit.CompareTag("projectile")) && (!collHit.CompareTag("trigger")))
				{
					wallDetectedLeft = true;
					wallDetectedRight = false;
					facingRight = true;
					facingLeft = false;
					isTurningRight = true;
					turningTimer = 0;
				}
				else if (!collHit.CompareTag("hero") && !collHit.CompareTag("projectile") && !collHit.CompareTag("trigger"))
				{
					wallDetectedLeft = true;
					wallDetectedRight = false;
					facingRight = true;
					facingLeft = false;
					isTurningRight = true;
					turningTimer = 0;
				}
			}
			else
			{
				wallDetectedLeft = false;
			}
		}
		// Off the ground the speed is scaled by 0.7, so 4.5 becomes 3.15 units per second.
		if (facingLeft && movementEnabled && groundDetected)
		{
			enemy.Translate(toTheLeft * movementSpeed * cachedDeltaTime, UnityEngine.Space.World);
		}
		if (facingLeft && movementEnabled && !groundDetected)
		{
			enemy.Translate(toTheLeft * speedReduction * movementSpeed * cachedDeltaTime, UnityEngine.Space.World);
		}
		if (facingRight && movementEnabled && groundDetected)
		{
			enemy.Translate(toTheRight * movementSpeed * cachedDeltaTime, UnityEngine.Space.World);
		}
		if (facingRight && movementEnabled && !groundDetected)
		{
			enemy.Translate(toTheRight * speedReduction * movementSpeed * cachedDeltaTime, UnityEngine.Space.World);
		}
		// At a ledge the enemy reverses. The turn-flag check on each branch stops the second
		// branch from undoing the first in the same frame, and blocks another flip while the 0.5 s
		// turn window is open.
		if (!groundDetected && movementEnabled && !enemyDied)
		{
			if (facingLeft && (!isTurningLeft))
			{
				isTurningRight = true;
				turningTimer = 0;
				facingRight = true;
				facingLeft = false;
			}
			if (facingRight && (!isTurningRight))
			{
				isTurningLeft = true;
				turningTimer = 0;
				facingLeft = true;
				facingRight = false;
			}
		}
		// The turn window only counts while movement is enabled, so a stopped enemy stays in its
		// turn.
		if (isTurningRight || isTurningLeft)
		{
			if (movementEnabled == true)
			{
				turningTimer += cachedDeltaTime;
			}
		}
		if (isTurningRight && !(turningTimer <= maxTurningTime))
		{
			isTurningRight = false;
			turningTimer = 0;
		}
		if (isTurningLeft && !(turningTimer <= maxTurningTime))
		{
			isTurningLeft = false;
			turningTimer = 0;
		}
		if (collisionDetected)
		{
			collisionTimer += cachedDeltaTime;
		}
		// A hero contact reverses the enemy once, on the frame where collisionDelayTimer is still
		// 0. Further contact damage is blocked until 1.1 s have passed and collisionDetected is
		// cleared.
		if (collisionDetected)
		{
			if (collisionDelayTimer == 0)
			{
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
			}
			collisionDelayTimer += cachedDeltaTime;
			if (!(collisionDelayTimer <= collisionDelay))
			{
				collisionTimer = 0;
				collisionDelayTimer = 0;
				collisionDetected = false;
			}
		}
		// A killing shot starts the explosion animation once, if the Animator is usable.
		if (enemyShotLeft || enemyShotRight)
		{
			if (enemyDied && animate && (!isExploding))
			{
				anim.SetBool("explode", true);
				isExploding = true;
			}
		}
		// A shot that does not kill starts the hurt state.
		if (enemyShotLeft || enemyShotRight)
		{
			if (!enemyDied)
			{
				enemyHurt = true;
			}
		}
		// A shot death stops motion, disables the body collider and sets destroyedByHero for the
		// reward, all once.
		if (enemyShotRight || enemyShotLeft)
		{
			if (enemyDied && (!destroyedByHero))
			{
				movementEnabled = false;
				bodyCollider.enabled = false;
				destroyedByHero = true;
			}
		}
		//Apply a sideways force toward the direction the missle is traveling in.
		if (enemyShotRight && enemyDied)
		{
			// The push scales with the current speed: 0.25 × 4.5 gives 1.125 units per second.
			enemy.Translate(pushLeft * movementSpeed * cachedDeltaTime, UnityEngine.Space.World);
		}
		else if (enemyShotLeft && enemyDied)
		{
			enemy.Translate(pushRight * movementSpeed * cachedDeltaTime, UnityEngine.Space.World);
		}
		// A surviving enemy flagged enemyShotRight while facing left, and not already turning
		// left, turns to face right, and the flag is cleared; the left-side case mirrors this.
		if (enemyShotRight && facingLeft && (!isTurningLeft) && (!enemyDied))
		{
			isTurningRight = true;
			turningTimer = 0;
			facingRight = true;
			facingLeft = false;
			enemyShotRight = false;
		}
		if (enemyShotLeft && facingRight && (!isTurningRight) && (!enemyDied))
		{
			isTurningLeft = true;
			turningTimer = 0;
			facingLeft = true;
			facingRight = false;
			enemyShotLeft = false;
		}
		// A shot flag on the side already faced is simply cleared.
		if (enemyShotRight && facingRight && !enemyDied)
		{
			enemyShotRight = false;
		}
		if (enemyShotLeft && facingLeft && !enemyDied)
		{
			enemyShotLeft = false;
		}
		// The hurt animation is switched on in the first hurt frame and off once hurtTimer passes
		// 1.5 s.
		if (enemyHurt)
		{
			if (animate && hurtTimer == 0)
			{
				anim.SetBool("hurt", true);
			}
			hurtTimer += cachedDeltaTime;
		}
		if (enemyHurt && !(hurtTimer <= timeToHurt))
		{
			if (animate)
			{
				anim.SetBool("hurt", false);
			}
			hurtTimer = 0;
			enemyHurt = false;
		}
		if (enemyStompedRight || enemyStompedLeft)
		{
			// The hero is told to flash only once per stomp, and only while the manager reports
			// the hero alive.
			if (!heroFlashed)
			{
				if (!gameSetupControls.GM_HeroDied)
				{
					heroControls.flashColors = true;
					heroFlashed = true;
					heroIsFlashing = true;
				}
			}
			// forceFactor falls from 5 at 11.6 per second and drops below 0.25 after about 0.41 s,
			// which weakens the hero bounce in FixedUpdate and later lets the stomped enemy be
			// removed.
			if (!(forceFactor <= 0))
			{
				forceFactor = forceFactor - forceReductionRate * cachedDeltaTime;
			}
			// One-time death setup for a stomp: rotation unlocks next frame, gravity scale rises
			// by 2 and the body collider is disabled.
			if (!destroyedByHero)
			{
				allowRotation = true;
				rbody.gravityScale = rbody.gravityScale + 2.0F;
				enemyDied = true;
				bodyCollider.enabled = false;
				destroyedByHero = true;
			}
			// An enemy stomped while facing right drifts left, and the reverse, at 1.4 units per
			// second.
			if (enemyStompedRight)
			{
				UnityEngine.Vector3 stompedPosition = enemy.position;
				stompedPosition.x = stompedPosition.x - rateOfTranslation * cachedDeltaTime;
				enemy.position = stompedPosition;
			}
			else
			{
				UnityEngine.Vector3 stompedPosition = enemy.position;
				stompedPosition.x = stompedPosition.x + rateOfTranslation * cachedDeltaTime;
				enemy.position = stompedPosition;
			}
		}
		if (enemyDied)
		{
			timeSinceDeath += cachedDeltaTime;
			// x makes this collider disable happen only on the first dead frame.
			if (x < 1)
			{
				bodyCollider.enabled = false;
				x++;
			}
			// A death with no stomp disables the object once 2 s have passed.
			if (!enemyStompedRight && !enemyStompedLeft)
			{
				if (this.gameObject && !(timeSinceDeath <= 2))
				{
					animate = false;
					this.gameObject.SetActive(false);
				}
			}
			if (enemyStompedRight || enemyStompedLeft)
			{
				// && binds tighter than ||, so this passes when forceFactor is below a quarter, or
				// when more than 0.75 s have passed and the hero exists and is grounded.
				if (forceFactor < quarter || !(timeSinceDeath <= 0.75F) && hero && heroControls.grounded)
				{
					if (hero && heroIsFlashing)
					{
						heroControls.stopFlashingColors = true;
						heroIsFlashing = false;
					}
					// Even after the hero's flashing is stopped, the object is disabled only once
					// more than 2.5 s have passed since death.
					if (!(timeSinceDeath <= 2.5F))
					{
						animate = false;
						this.gameObject.SetActive(false);
					}
				}
			}
		}
		// Pays once per kill: one more destroyed enemy on the manager and 50 added to the shared
		// static score.
		if (destroyedByHero && (rewardCounter < 1))
		{
			gameSetupControls.GM_EnemiesDetroyedCount = gameSetupControls.GM_EnemiesDetroyedCount + 1;
			GameSetup.GM_HeroScore += enemyValue;
			rewardCounter++;
		}
	}
	/// <summary>
	/// Applies forces that Update asks for, unless the enemy was deactivated off-screen: upward
	/// lift during a jump, and after a stomp the bounce on the hero and the spin of the enemy.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (!deactivated)
		{
			// The force equals the current boost, so the lift fades as Update drains it from 60.
			if (jump && !(boost <= 0))
			{
				rbody.AddForce(new UnityEngine.Vector2(0, boost));
			}
			if (enemyStompedRight || enemyStompedLeft)
			{
				// At forceFactor 5 the hero gets (±210, 1000); the sideways sign follows
				// forceRight, which OnTriggerEnter2D took from the hero's facing.
				if (!gameSetupControls.GM_HeroDied && !(forceFactor <= 0))
				{
					if (forceRight)
					{
						heroRbody.AddForce(new UnityEngine.Vector2(forceFactor * horizForceBoost, forceFactor * vertForceBoost));
					}
					else
					{
						heroRbody.AddForce(new UnityEngine.Vector2(-forceFactor * horizForceBoost, forceFactor * vertForceBoost));
					}
				}
				// Angular velocity changes by 12 each physics step, so the spin grows for as long
				// as the stomp flag stays set.
				if (enemyStompedRight)
				{
					rbody.angularVelocity = rbody.angularVelocity - angVelChangeRate;
				}
				else
				{
					rbody.angularVelocity = rbody.angularVelocity + angVelChangeRate;
				}
			}
		}
	}
	/// <summary>
	/// Unity calls this when the renderer is no longer seen by any camera. An enemy that was not
	/// stomped, not already deactivated and has not flashed the hero is disabled only if the hero
	/// is to its right; an enemy still ahead of the hero stays active.
	/// </summary>
	public virtual void OnBecameInvisible()
	{
		if (!deactivated && !enemyStompedRight && !enemyStompedLeft && !heroFlashed)
		{
			if (hero && (!(heroTransform.position.x <= enemy.position.x)))
			{
				animate = false;
				this.gameObject.SetActive(false);
				deactivated = true;
			}
		}
	}
	/// <summary>
	/// Takes damage in element 0 and a direction in element 1, where 1 sets enemyShotLeft and any
	/// other value sets enemyShotRight. Hits are ignored while the sprite is not visible. Health 10
	/// hit three times for 4 goes to 6, 2, then -2, and the enemy dies on the third hit.
	/// </summary>
	public virtual void ApplyDamage(int[] msgParameters)
	{
		if (spriteRenderer.isVisible == true)
		{
			if (msgParameters[1] == 1)
			{
				enemyShotLeft = true;
			}
			else
			{
				enemyShotRight = true;
			}
			health -= msgParameters[0];
			if (health <= 0)
			{
				enemyDied = true;
			}
		}
	}
	/// <summary>
	/// A hero entering the trigger while the manager reports it alive counts as a stomp. Movement
	/// stops, the sound plays and the stomp flag for the faced side is set for Update and
	/// FixedUpdate to act on. forceRight or forceLeft copies the hero's facing for the bounce, and
	/// stompedTriggered blocks contact damage from then on.
	/// </summary>
	public virtual void OnTriggerEnter2D(UnityEngine.Collider2D otherCollider)
	{
		if (this.gameObject.activeSelf && otherCollider.CompareTag("hero") && (!gameSetupControls.GM_HeroDied))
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
	}
	/// <summary>
	/// A solid contact with a living hero sends ApplyDamage with 15 to the hero's object, unless a
	/// stomp already happened or an earlier contact is still inside its 1.1 s delay.
	/// collisionDetected then makes Update reverse the enemy.
	/// </summary>
	public virtual void OnCollisionEnter2D(UnityEngine.Collision2D coll)
	{
		if (!collisionDetected)
		{
			if (!stompedTriggered)
			{
				if (coll.gameObject.CompareTag("hero") && (!gameSetupControls.GM_HeroDied))
				{
					coll.gameObject.SendMessage("ApplyDamage", damage);
					collisionDetected = true;
				}
			}
		}
	}
}
