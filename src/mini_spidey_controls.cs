using System;
using UnityEngine;

[Serializable]
public class mini_spidey_controls : MonoBehaviour
{
	[HideInInspector]
	public float cachedDeltaTime;

	[HideInInspector]
	public SpriteRenderer spriteRenderer;

	[HideInInspector]
	public GameObject _GM;

	[HideInInspector]
	public GameSetup gameSetupControls;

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
	public bool GM_HeroDied;

	[HideInInspector]
	public bool destroyedByHero;

	[HideInInspector]
	public int rewardCounter;

	[HideInInspector]
	public int enemyValue;

	[HideInInspector]
	public CircleCollider2D stompCollider;

	[HideInInspector]
	public BoxCollider2D bodyCollider;

	[HideInInspector]
	public Transform enemy;

	[HideInInspector]
	public Rigidbody2D rbody;

	[HideInInspector]
	public float defaultGravityScale;

	[HideInInspector]
	public bool allowRotation;

	[HideInInspector]
	public float fractionalUpdateTimer;

	[HideInInspector]
	public float timeToUpdate;

	[HideInInspector]
	public float walkingSpeed;

	[HideInInspector]
	public float defaultWalkingSpeed;

	[HideInInspector]
	public float maxWalkingSpeed;

	[HideInInspector]
	public bool groundDetected;

	[HideInInspector]
	public bool facingRight;

	[HideInInspector]
	public bool facingLeft;

	[HideInInspector]
	public int damage;

	[HideInInspector]
	public int health;

	[HideInInspector]
	public float timeSinceDeath;

	[HideInInspector]
	public bool updateUponDeath;

	[HideInInspector]
	public bool enemyDied;

	[HideInInspector]
	public bool deathAnimPlayed;

	[HideInInspector]
	public Vector3 shortRayOrigin;

	[HideInInspector]
	public float shortRayDistance;

	[HideInInspector]
	public RaycastHit2D shortRayHit;

	[HideInInspector]
	public float shortRayOriginOffset;

	[HideInInspector]
	public Vector2 downward;

	[HideInInspector]
	public float tenth;

	[HideInInspector]
	public float quarter;

	[HideInInspector]
	public float reductionRate;

	[HideInInspector]
	public Vector2 rightGroundCheck;

	[HideInInspector]
	public Vector2 leftGroundCheck;

	[HideInInspector]
	public Vector3 toTheRight;

	[HideInInspector]
	public Vector3 toTheLeft;

	[HideInInspector]
	public Vector3 pushLeft;

	[HideInInspector]
	public Vector3 pushRight;

	[HideInInspector]
	public float speedReduction;

	[HideInInspector]
	public float increaseRate;

	[HideInInspector]
	public Vector3 rayTravelingLeftOrigin;

	[HideInInspector]
	public RaycastHit2D rayTravelingLeftHit;

	[HideInInspector]
	public Vector3 rayTravelingRightOrigin;

	[HideInInspector]
	public RaycastHit2D rayTravelingRightHit;

	[HideInInspector]
	public float wallDetRayOriginOffset;

	[HideInInspector]
	public Collider2D collHit;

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
	public float collisionTimer;

	[HideInInspector]
	public bool stompedTriggered;

	[HideInInspector]
	public bool enemyStompedRight;

	[HideInInspector]
	public bool enemyStompedLeft;

	[HideInInspector]
	public float forceFactor;

	[HideInInspector]
	public bool forceRight;

	[HideInInspector]
	public bool forceLeft;

	[HideInInspector]
	public float horizForceBoost;

	[HideInInspector]
	public float vertForceBoost;

	[HideInInspector]
	public bool heroIsFlashing;

	[HideInInspector]
	public bool heroFlashed;

	[HideInInspector]
	public Vector3 positionOfDeath;

	[HideInInspector]
	public bool enemyShotRight;

	[HideInInspector]
	public bool enemyShotLeft;

	[HideInInspector]
	public float collisionDelayTimer;

	[HideInInspector]
	public float collisionDelay;

	[HideInInspector]
	public bool enemyHurt;

	[HideInInspector]
	public float timeToHurt;

	[HideInInspector]
	public float hurtTimer;

	[HideInInspector]
	public bool recycle;

	[HideInInspector]
	public string cloneOrigin;

	[HideInInspector]
	public int x;

	[HideInInspector]
	public Animator anim;

	[HideInInspector]
	public bool jump;

	[HideInInspector]
	public float boost;

	[HideInInspector]
	public float defaultBoost;

	[HideInInspector]
	public float decreaseRate;

	[HideInInspector]
	public float smallDecreaseRate;

	[HideInInspector]
	public float rateOfTranslation;

	[HideInInspector]
	public float gravityChangeRate;

	[HideInInspector]
	public float angVelChangeRate;

	[HideInInspector]
	public float jumpTimer;

	[HideInInspector]
	public float randomJumpTime;

	[HideInInspector]
	public bool animate;

	[HideInInspector]
	public bool deactivated;

	[HideInInspector]
	private int[] msgParameters;

	[HideInInspector]
	public float startingYPos;

	[HideInInspector]
	public float pointOfOblivion;

	[HideInInspector]
	public int numOfJumpTimes;

	[HideInInspector]
	public int jumpTimesIndex;

	private float[] jumpTimes;

	[HideInInspector]
	public bool heroReadyToPlay;

	[HideInInspector]
	public AudioSource enemyStompedSound;

	public mini_spidey_controls()
	{
		this.msgParameters = new int[2];
		this.jumpTimes = new float[6];
	}

	public virtual void Start()
	{
		// A nominal 0.02-second step is used until the first Update replaces it with the real
		// frame time.
		this.cachedDeltaTime = 0.02f;
		this.spriteRenderer = (base.renderer as SpriteRenderer);
		this._GM = GameObject.Find("_GM");
		this.gameSetupControls = (GameSetup)this._GM.GetComponent(typeof(GameSetup));
		this.hero = GameObject.Find("hero_lucas");
		bool flag = this.hero != null && this.hero.activeSelf;
		if (flag)
		{
			this.heroTransform = (Transform)this.hero.GetComponent(typeof(Transform));
			this.heroRbody = (Rigidbody2D)this.hero.GetComponent(typeof(Rigidbody2D));
			this.heroControls = (hero_lucas_scr)this.hero.GetComponent(typeof(hero_lucas_scr));
		}
		this.GM_TimeSinceLevelLoad = 0f;
		this.GM_HeroDied = false;
		this.stompCollider = (CircleCollider2D)base.GetComponent(typeof(CircleCollider2D));
		this.bodyCollider = (BoxCollider2D)base.GetComponent(typeof(BoxCollider2D));
		this.enemy = (Transform)base.GetComponent(typeof(Transform));
		this.rbody = (Rigidbody2D)base.GetComponent(typeof(Rigidbody2D));
		this.defaultGravityScale = this.rbody.gravityScale;
		this.fractionalUpdateTimer = 0f;
		this.timeToUpdate = 0.5f;
		this.rewardCounter = 0;
		this.enemyValue = 85;
		this.defaultWalkingSpeed = 2.1f;
		this.walkingSpeed = this.defaultWalkingSpeed;
		// The speed ramps from 2.1 up to 2.1 × 2.2 = 4.62 at 1.5 per second, which takes about
		// 1.68 seconds. Reaching the cap snaps it back to the default, so the walk repeatedly
		// speeds up and resets. Turning or leaving the ground also resets it.
		this.maxWalkingSpeed = this.defaultWalkingSpeed * 2.2f;
		this.groundDetected = true;
		this.facingLeft = true;
		this.damage = 15;
		this.health = 15;
		this.timeSinceDeath = 0f;
		this.shortRayDistance = 0.1f;
		this.shortRayOriginOffset = 0.2f;
		this.downward = new Vector2(0f, -0.1f);
		this.tenth = 0.1f;
		this.quarter = 0.25f;
		this.reductionRate = 0.02f;
		this.rightGroundCheck = new Vector2(0f, -0.1f);
		this.leftGroundCheck = new Vector2(0f, -0.1f);
		this.toTheRight = new Vector3(1f, 0f, 0f);
		this.toTheLeft = new Vector3(-1f, 0f, 0f);
		this.pushLeft = new Vector3(-0.25f, 0f, 0f);
		this.pushRight = new Vector3(0.25f, 0f, 0f);
		this.speedReduction = 0.7f;
		this.increaseRate = 1.5f;
		this.wallDetRayOriginOffset = 0.35f;
		this.maxTurningTime = 0.5f;
		this.movementEnabled = true;
		this.collisionTimer = 0f;
		this.forceFactor = 5f;
		this.horizForceBoost = 50f;
		this.vertForceBoost = 220f;
		this.collisionDelayTimer = 0f;
		this.collisionDelay = 1.1f;
		this.timeToHurt = 1.5f;
		this.hurtTimer = 0f;
		this.cloneOrigin = string.Empty;
		this.x = 0;
		this.anim = (Animator)base.GetComponent(typeof(Animator));
        anim.enabled = false;
		this.boost = 60f;
		this.defaultBoost = this.boost;
		this.decreaseRate = 130f;
		this.smallDecreaseRate = 11.6f;
		this.rateOfTranslation = 1.16f;
		this.gravityChangeRate = 0.2f;
		this.angVelChangeRate = 16f;
		this.jumpTimer = 0f;
		this.startingYPos = this.enemy.position.y;
		// The enemy is switched off once it is 35 units below the height it spawned at. The check
		// runs only on the half-second tick, so it can sink a little past that line first.
		this.pointOfOblivion = this.startingYPos - 35f;
		this.enemyStompedSound = (AudioSource)GameObject.Find("enemy_stomped").GetComponent(typeof(AudioSource));
		this.numOfJumpTimes = 6;
		this.jumpTimesIndex = 0;
		while (this.jumpTimesIndex < this.numOfJumpTimes)
		{
			// Each wait is a random time between 1.5 and 5.5 seconds, rounded to hundredths (for
			// example 3.4567 becomes 3.46). The six values are drawn once per instance and reused
			// in a cycle, including after a recycle.
			this.jumpTimes[this.jumpTimesIndex] = Mathf.Round(UnityEngine.Random.Range(1.5f, 5.5f) * 100f) / 100f;
			this.jumpTimesIndex++;
		}
		this.jumpTimesIndex = 0;
		// The first wait uses the last entry, while the index stays at 0. Later jumps then read
		// entries 0 to 5 in order and wrap around.
		this.randomJumpTime = this.jumpTimes[this.numOfJumpTimes - 1];
	}

	public virtual void Update()
	{
		this.cachedDeltaTime = Time.deltaTime;
		// Setting recycle restores the spawn state so a pooled instance can be reused. Rotation
		// and colliders are reset along with the gameplay flags.
		bool flag = this.recycle;
		if (flag)
		{
            this.rigidbody2D.fixedAngle = true;
            stompCollider.enabled = true;
            bodyCollider.enabled = true;
			int num = 0;
			Quaternion rotation = this.enemy.rotation;
			rotation.z = num;
			this.enemy.rotation = rotation;
			this.fractionalUpdateTimer = 0f;
			this.rewardCounter = 0;
			this.walkingSpeed = this.defaultWalkingSpeed;
			this.groundDetected = true;
			this.health = 15;
			this.timeSinceDeath = 0f;
			this.movementEnabled = true;
			this.collisionTimer = 0f;
			this.collisionDetected = false;
			this.collisionDelayTimer = 0f;
			this.forceFactor = 5f;
			this.forceRight = false;
			this.forceLeft = false;
			this.collisionDelayTimer = 0f;
			this.hurtTimer = 0f;
			this.boost = this.defaultBoost;
			this.jumpTimer = 0f;
			// A recycled enemy does not restart the jump schedule. It carries on from wherever the
			// index stopped in its previous life.
			this.randomJumpTime = this.jumpTimes[this.jumpTimesIndex];
			this.facingLeft = true;
			this.facingRight = false;
			this.allowRotation = false;
			this.rbody.gravityScale = this.defaultGravityScale;
			this.enemyDied = false;
			this.deathAnimPlayed = false;
			this.destroyedByHero = false;
			this.enemyStompedRight = false;
			this.enemyStompedLeft = false;
			this.heroIsFlashing = false;
			this.heroFlashed = false;
			this.deactivated = false;
			this.enemyShotRight = false;
			this.enemyShotLeft = false;
			this.stompedTriggered = false;
			this.updateUponDeath = false;
			this.recycle = false;
		}
		// Enemy logic and animation wait until either the hero reports ready or the hero has died.
		// After that, heroReadyToPlay stays true for the life of the instance.
		bool flag2 = !this.heroReadyToPlay && this.gameSetupControls.GM_HeroDied;
		if (flag2)
		{
            anim.enabled = true;
			this.heroReadyToPlay = true;
		}
		bool flag3 = !this.heroReadyToPlay && this.heroControls.readyToPlay;
		if (flag3)
		{
            anim.enabled = true;
			this.heroReadyToPlay = true;
		}
		bool flag4 = this.heroReadyToPlay;
		if (flag4)
		{
			bool flag5 = this.allowRotation;
			if (flag5)
			{
                this.rigidbody2D.fixedAngle = false;
				this.allowRotation = false;
			}
			bool flag6 = anim.enabled;
			if (flag6)
			{
				this.animate = true;
			}
			else
			{
				this.animate = false;
			}
			// Level time, hero death state and the fall check refresh only every 0.5 seconds, to
			// limit work per frame. Between refreshes, GM_HeroDied may be stale.
			bool flag7 = this.fractionalUpdateTimer >= this.timeToUpdate;
			if (flag7)
			{
				this.fractionalUpdateTimer = 0f;
				this.GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
				this.GM_HeroDied = this.gameSetupControls.GM_HeroDied;
				bool flag8 = this.enemy.position.y >= this.pointOfOblivion;
				if (!flag8)
				{
					this.animate = false;
                    this.gameObject.SetActive(false);
				}
			}
			else
			{
				this.fractionalUpdateTimer += this.cachedDeltaTime;
			}
			// The place of death is recorded once, on the first frame after death.
			bool flag9 = this.enemyDied && !this.updateUponDeath;
			if (flag9)
			{
				this.positionOfDeath = this.enemy.position;
				this.movementEnabled = false;
				this.updateUponDeath = true;
			}
			this.shortRayOrigin = this.enemy.position;
			this.shortRayOrigin.y = this.shortRayOrigin.y - this.shortRayOriginOffset;
			this.shortRayHit = Physics2D.Raycast(this.shortRayOrigin, this.downward, this.shortRayDistance);
			// Another enemy's collider does not count as ground. Standing on an enemy therefore
			// reads as an edge and triggers a turn.
			bool flag10 = this.shortRayHit.collider && !this.shortRayHit.collider.CompareTag("enemy");
			if (flag10)
			{
				this.groundDetected = true;
			}
			else
			{
				this.groundDetected = false;
			}
			bool flag11 = !this.jump;
			if (flag11)
			{
				this.jumpTimer += this.cachedDeltaTime;
				bool flag12 = this.jumpTimer > this.randomJumpTime;
				if (flag12)
				{
					this.jump = true;
					this.jumpTimer = 0f;
					this.randomJumpTime = this.jumpTimes[this.jumpTimesIndex];
					this.jumpTimesIndex++;
					bool flag13 = this.jumpTimesIndex == this.numOfJumpTimes;
					if (flag13)
					{
						this.jumpTimesIndex = 0;
					}
				}
			}
			bool flag14 = this.jump;
			if (flag14)
			{
				// The jump lasts until the boost decays below 0.1. With 60 and 130 per second this
				// is about 0.46 seconds, or about 23 frames at 0.02 seconds each. During that time
				// FixedUpdate keeps pushing the body upward.
				this.boost -= this.decreaseRate * this.cachedDeltaTime;
				bool flag15 = this.boost < this.tenth;
				if (flag15)
				{
					this.jump = false;
					this.boost = this.defaultBoost;
				}
			}
			bool flag16 = this.facingRight;
			if (flag16)
			{
				this.rayTravelingRightOrigin = this.enemy.position;
				this.rayTravelingRightOrigin.x = this.rayTravelingRightOrigin.x + this.wallDetRayOriginOffset;
				this.rayTravelingRightHit = Physics2D.Raycast(this.rayTravelingRightOrigin, this.toTheRight, this.quarter);
				bool flag17 = this.rayTravelingRightHit.collider;
				if (flag17)
				{
					this.collHit = this.rayTravelingRightHit.collider;
					bool flag18 = this.GM_HeroDied;
					if (flag18)
					{
						// Once the hero has died, the hero's body also blocks like a wall. Before
						// that, the hero is ignored here and is handled by the collision callbacks
						// instead.
						bool flag19 = !this.collHit.CompareTag("projectile") && !this.collHit.CompareTag("trigger");
						if (flag19)
						{
							this.wallDetectedRight = true;
							this.wallDetectedLeft = false;
							this.facingLeft = true;
							this.facingRight = false;
							this.isTurningLeft = true;
							this.turningTimer = 0f;
						}
					}
					else
					{
						bool flag20 = !this.collHit.CompareTag("hero") && !this.collHit.CompareTag("projectile") && !this.collHit.CompareTag("trigger");
						if (flag20)
						{
							this.wallDetectedRight = true;
							this.wallDetectedLeft = false;
							this.facingLeft = true;
							this.facingRight = false;
							this.isTurningLeft = true;
							this.turningTimer = 0f;
						}
					}
				}
				else
				{
					this.wallDetectedRight = false;
				}
			}
			else
			{
				bool flag21 = this.facingLeft;
				if (flag21)
				{
					this.rayTravelingLeftOrigin = this.enemy.position;
					this.rayTravelingLeftOrigin.x = this.rayTravelingLeftOrigin.x - this.wallDetRayOriginOffset;
					this.rayTravelingLeftHit = Physics2D.Raycast(this.rayTravelingLeftOrigin, this.toTheLeft, this.quarter);
					bool flag22 = this.rayTravelingLeftHit.collider;
					if (flag22)
					{
						this.collHit = this.rayTravelingLeftHit.collider;
						bool flag23 = this.GM_HeroDied;
						if (flag23)
						{
							bool flag24 = !this.collHit.CompareTag("projectile") && !this.collHit.CompareTag("trigger");
							if (flag24)
							{
								this.wallDetectedLeft = true;
								this.wallDetectedRight = false;
								this.facingRight = true;
								this.facingLeft = false;
								this.isTurningRight = true;
								this.turningTimer = 0f;
							}
						}
						else
						{
							bool flag25 = !this.collHit.CompareTag("hero") && !this.collHit.CompareTag("projectile") && !this.collHit.CompareTag("trigger");
							if (flag25)
							{
								this.wallDetectedLeft = true;
								this.wallDetectedRight = false;
								this.facingRight = true;
								this.facingLeft = false;
								this.isTurningRight = true;
								this.turningTimer = 0f;
							}
						}
					}
					else
					{
						this.wallDetectedLeft = false;
					}
				}
			}
			bool flag26 = this.facingLeft && this.movementEnabled && this.groundDetected;
			if (flag26)
			{
				this.enemy.Translate(this.toTheLeft * this.walkingSpeed * this.cachedDeltaTime, Space.World);
			}
			bool flag27 = this.facingLeft && this.movementEnabled && !this.groundDetected;
			if (flag27)
			{
				// While airborne, the enemy moves at 70% of its walking speed.
				this.enemy.Translate(this.toTheLeft * this.speedReduction * this.walkingSpeed * this.cachedDeltaTime, Space.World);
			}
			bool flag28 = this.facingRight && this.movementEnabled && this.groundDetected;
			if (flag28)
			{
				this.enemy.Translate(this.toTheRight * this.walkingSpeed * this.cachedDeltaTime, Space.World);
			}
			bool flag29 = this.facingRight && this.movementEnabled && !this.groundDetected;
			if (flag29)
			{
				this.enemy.Translate(this.toTheRight * this.speedReduction * this.walkingSpeed * this.cachedDeltaTime, Space.World);
			}
			bool flag30 = this.walkingSpeed < this.maxWalkingSpeed;
			if (flag30)
			{
				bool flag31 = this.isTurningRight || this.isTurningLeft || !this.groundDetected;
				if (flag31)
				{
					this.walkingSpeed = this.defaultWalkingSpeed;
				}
				else
				{
					this.walkingSpeed += this.increaseRate * this.cachedDeltaTime;
				}
			}
			else
			{
				this.walkingSpeed = this.defaultWalkingSpeed;
			}
			// Losing the ground ahead reverses the direction. This is skipped during a turn
			// already in progress, so the enemy does not flip back and forth every frame.
			bool flag32 = !this.groundDetected && this.movementEnabled && !this.enemyDied;
			if (flag32)
			{
				bool flag33 = this.facingLeft && !this.isTurningLeft;
				if (flag33)
				{
					this.isTurningRight = true;
					this.turningTimer = 0f;
					this.facingRight = true;
					this.facingLeft = false;
				}
				bool flag34 = this.facingRight && !this.isTurningRight;
				if (flag34)
				{
					this.isTurningLeft = true;
					this.turningTimer = 0f;
					this.facingLeft = true;
					this.facingRight = false;
				}
			}
			bool flag35 = this.isTurningRight || this.isTurningLeft;
			if (flag35)
			{
				bool flag36 = this.movementEnabled;
				if (flag36)
				{
					// The turn timer freezes while movement is disabled, so a turn in progress
					// does not expire while the enemy is stopped.
					this.turningTimer += this.cachedDeltaTime;
				}
			}
			bool flag37 = this.isTurningRight && this.turningTimer > this.maxTurningTime;
			if (flag37)
			{
				this.isTurningRight = false;
				this.turningTimer = 0f;
			}
			bool flag38 = this.isTurningLeft && this.turningTimer > this.maxTurningTime;
			if (flag38)
			{
				this.isTurningLeft = false;
				this.turningTimer = 0f;
			}
			bool flag39 = this.collisionDetected;
			if (flag39)
			{
				// The direction flips only on the first frame of a hero contact. The contact then
				// stays latched for 1.1 seconds, so it cannot repeat damage through
				// OnCollisionEnter2D.
				bool flag40 = this.collisionDelayTimer == 0f;
				if (flag40)
				{
					bool flag41 = this.facingRight;
					if (flag41)
					{
						this.facingLeft = true;
						this.facingRight = false;
						this.isTurningLeft = true;
						this.turningTimer = 0f;
					}
					else if (this.facingLeft)
					{
						this.facingRight = true;
						this.facingLeft = false;
						this.isTurningRight = true;
						this.turningTimer = 0f;
					}
				}
				this.collisionDelayTimer += this.cachedDeltaTime;
				bool flag43 = this.collisionDelayTimer > this.collisionDelay;
				if (flag43)
				{
					this.collisionTimer = 0f;
					this.collisionDelayTimer = 0f;
					this.collisionDetected = false;
				}
			}
			bool flag44 = this.enemyShotLeft || this.enemyShotRight;
			if (flag44)
			{
				bool flag45 = this.enemyDied && !this.deathAnimPlayed && this.animate;
				if (flag45)
				{
					this.anim.SetBool("hurt", true);
					this.deathAnimPlayed = true;
				}
			}
			bool flag46 = this.enemyShotLeft || this.enemyShotRight;
			if (flag46)
			{
				bool flag47 = !this.enemyDied;
				if (flag47)
				{
					this.enemyHurt = true;
				}
			}
			bool flag48 = (this.enemyShotLeft || this.enemyShotRight) && this.enemyDied && !this.destroyedByHero;
			if (flag48)
			{
				this.movementEnabled = false;
                bodyCollider.enabled = false;
				this.destroyedByHero = true;
			}
			bool flag49 = this.enemyDied;
			if (flag49)
			{
				bool flag50 = this.enemyShotRight;
				if (flag50)
				{
					// A dying enemy that was shot drifts slowly away from the hit side, at a
					// quarter of its walking speed.
					this.enemy.Translate(this.pushLeft * this.walkingSpeed * this.cachedDeltaTime, Space.World);
				}
				else
				{
					bool flag51 = this.enemyShotLeft;
					if (flag51)
					{
						this.enemy.Translate(this.pushRight * this.walkingSpeed * this.cachedDeltaTime, Space.World);
					}
				}
			}
			// A shot from the side the enemy is facing away from turns it toward the shooter.
			// Shots from the front only clear the flag.
			bool flag52 = this.enemyShotRight && this.facingLeft && !this.isTurningLeft && !this.enemyDied;
			if (flag52)
			{
				this.isTurningRight = true;
				this.turningTimer = 0f;
				this.facingRight = true;
				this.facingLeft = false;
				this.enemyShotRight = false;
			}
			bool flag53 = this.enemyShotLeft && this.facingRight && !this.isTurningRight && !this.enemyDied;
			if (flag53)
			{
				this.isTurningLeft = true;
				this.turningTimer = 0f;
				this.facingLeft = true;
				this.facingRight = false;
				this.enemyShotLeft = false;
			}
			bool flag54 = this.enemyShotRight && this.facingRight && !this.enemyDied;
			if (flag54)
			{
				this.enemyShotRight = false;
			}
			bool flag55 = this.enemyShotLeft && this.facingLeft && !this.enemyDied;
			if (flag55)
			{
				this.enemyShotLeft = false;
			}
			bool flag57 = this.enemyHurt && this.hurtTimer == 0f && this.animate;
			if (flag57)
			{
				this.anim.SetBool("hurt", true);
			}
			bool flag56 = this.enemyHurt;
			if (flag56)
			{
				this.hurtTimer += this.cachedDeltaTime;
			}
			bool flag58 = this.enemyHurt && this.hurtTimer > this.timeToHurt;
			if (flag58)
			{
				bool flag59 = this.animate;
				if (flag59)
				{
					this.anim.SetBool("hurt", false);
				}
				this.hurtTimer = 0f;
				this.enemyHurt = false;
			}
			bool flag60 = this.enemyStompedRight || this.enemyStompedLeft;
			if (flag60)
			{
				bool flag61 = !this.gameSetupControls.GM_HeroDied && this.forceFactor > 0f;
				if (flag61)
				{
					bool flag62 = !this.heroFlashed;
					if (flag62)
					{
						this.heroControls.flashColors = true;
						this.heroFlashed = true;
						this.heroIsFlashing = true;
					}
					bool flag63 = this.enemyStompedRight;
					if (flag63)
					{
						Vector3 position = this.enemy.position;
						position.x -= this.rateOfTranslation * this.cachedDeltaTime;
						this.enemy.position = position;
					}
					else
					{
						Vector3 position2 = this.enemy.position;
						position2.x += this.rateOfTranslation * this.cachedDeltaTime;
						this.enemy.position = position2;
					}
					// The bounce weakens over time. With a factor of 5 falling by 11.6 per second,
					// it drops below 0.25 after about 0.41 seconds, which ends the flashing at the
					// check further down.
					this.forceFactor -= this.smallDecreaseRate * this.cachedDeltaTime;
				}
				bool flag64 = !this.destroyedByHero;
				if (flag64)
				{
					this.allowRotation = true;
					this.enemyDied = true;
                    bodyCollider.enabled = false;
					this.destroyedByHero = true;
				}
			}
			bool flag65 = this.enemyDied;
			if (flag65)
			{
				this.timeSinceDeath += this.cachedDeltaTime;
				bool flag66 = this.x < 1;
				if (flag66)
				{
                    bodyCollider.enabled = false;
					this.x++;
				}
				// The enemy switches itself off 2 seconds after a shot death. A stomp death keeps
				// it active until the bounce is over, and at least 2.5 seconds have passed.
				bool flag67 = !this.enemyStompedRight && !this.enemyStompedLeft && this.gameObject && this.timeSinceDeath > 2f;
				if (flag67)
				{
					this.animate = false;
                    this.gameObject.SetActive(false);
				}
				bool flag68 = this.enemyStompedRight || this.enemyStompedLeft;
				if (flag68)
				{
					// Flashing on the hero stops when either the bounce has faded, or 0.75 seconds
					// have passed and the hero has landed.
					bool flag69 = this.forceFactor < this.quarter || (this.timeSinceDeath > 0.75f && this.hero && this.heroControls.grounded);
					if (flag69)
					{
						bool flag70 = this.hero && this.heroIsFlashing;
						if (flag70)
						{
							this.heroControls.stopFlashingColors = true;
							this.heroIsFlashing = false;
						}
						bool flag71 = this.timeSinceDeath > 2.5f;
						if (flag71)
						{
							this.animate = false;
                            this.gameObject.SetActive(false);
						}
					}
				}
			}
			// The score is counted only once per life. rewardCounter is cleared when the enemy is
			// recycled.
			bool flag72 = this.destroyedByHero && this.rewardCounter < 1;
			if (flag72)
			{
				this.gameSetupControls.GM_EnemiesDetroyedCount++;
				GameSetup.GM_HeroScore += this.enemyValue;
				this.rewardCounter++;
			}
		}
	}

	/// <summary>
	/// Forces are applied here so they run on the physics step, while Update only sets the flags.
	/// </summary>
	public virtual void FixedUpdate()
	{
		bool flag = this.heroReadyToPlay && !this.deactivated;
		if (flag)
		{
			bool flag2 = this.jump && this.boost > this.tenth;
			if (flag2)
			{
				this.rbody.AddForce(new Vector2(0f, this.boost));
			}
			bool flag3 = !this.GM_HeroDied && this.heroRbody && this.forceFactor > 0f;
			if (flag3)
			{
				bool flag4 = this.forceRight;
				if (flag4)
				{
					// The push on the hero scales with forceFactor. At the start it is 5 × 50 =
					// 250 sideways and 5 × 220 = 1100 upward, and it shrinks as forceFactor decays
					// in Update.
					this.heroRbody.AddForce(new Vector2(this.forceFactor * this.horizForceBoost, this.forceFactor * this.vertForceBoost));
				}
				else
				{
					bool flag5 = this.forceLeft;
					if (flag5)
					{
						this.heroRbody.AddForce(new Vector2(-this.forceFactor * this.horizForceBoost, this.forceFactor * this.vertForceBoost));
					}
				}
			}
			bool flag6 = this.enemyStompedRight;
			if (flag6)
			{
				// This is applied on every physics step while stomped, so gravity and spin keep
				// growing. The body falls faster and faster and tumbles in the direction away from
				// the stomp side.
				this.rbody.gravityScale += this.gravityChangeRate;
				this.rbody.angularVelocity -= this.angVelChangeRate;
			}
			else
			{
				bool flag7 = this.enemyStompedLeft;
				if (flag7)
				{
					this.rbody.gravityScale += this.gravityChangeRate;
					this.rbody.angularVelocity += this.angVelChangeRate;
				}
			}
		}
	}

	public virtual void OnBecameInvisible()
	{
		// Leaving the screen deactivates the enemy only when the hero is to its right, meaning the
		// enemy has been left behind. Enemies that are dying or that flashed the hero are left
		// alone.
		bool flag = !this.deactivated && !this.enemyStompedRight && !this.enemyStompedLeft && !this.heroFlashed && this.hero;
		if (flag)
		{
			bool flag2 = this.heroTransform.position.x > this.enemy.position.x;
			if (flag2)
			{
				this.animate = false;
                this.gameObject.SetActive(false);
				// Setting deactivated also stops FixedUpdate forces.
				this.deactivated = true;
			}
		}
	}

	public virtual void ApplyDamage(int[] msgParameters)
	{
		// Hits land only while the sprite is on screen, so off-screen shots are ignored.
		bool isVisible = spriteRenderer.isVisible;
		if (isVisible)
		{
			// The first element is the damage amount. The second picks the direction: 1 sets
			// enemyShotLeft, and any other value sets enemyShotRight. The array must hold at least
			// two elements.
			bool flag = msgParameters[1] == 1;
			if (flag)
			{
				this.enemyShotLeft = true;
			}
			else
			{
				this.enemyShotRight = true;
			}
			this.health -= msgParameters[0];
			bool flag2 = this.health <= 0;
			if (flag2)
			{
				this.enemyDied = true;
			}
		}
	}

	public virtual void OnTriggerEnter2D(Collider2D otherCollider)
	{
		// This trigger is the stomp. It records which way the hero was facing, so FixedUpdate
		// bounces the hero that way, and it stops the enemy at its current position.
		bool flag = this.heroReadyToPlay && this.gameObject.activeSelf && otherCollider.CompareTag("hero") && !this.gameSetupControls.GM_HeroDied;
		if (flag)
		{
			bool flag2 = this.heroControls.facingRight;
			if (flag2)
			{
				this.forceRight = true;
				this.forceLeft = false;
			}
			else
			{
				this.forceLeft = true;
				this.forceRight = false;
			}
			this.stompedTriggered = true;
			this.movementEnabled = false;
			this.enemyStompedSound.Play();
			bool flag3 = this.facingRight;
			if (flag3)
			{
				this.positionOfDeath = this.enemy.position;
				this.enemyStompedRight = true;
			}
			else
			{
				this.positionOfDeath = this.enemy.position;
				this.enemyStompedLeft = true;
			}
		}
	}

	public virtual void OnCollisionEnter2D(Collision2D coll)
	{
		// Touching the body deals damage unless a stomp already registered. This keeps a stomp
		// from also hurting the hero. Each contact is latched until collisionDelay has passed.
		bool flag = this.heroReadyToPlay && !this.collisionDetected && !this.stompedTriggered && coll.gameObject.CompareTag("hero");
		if (flag)
		{
			bool flag2 = !this.gameSetupControls.GM_HeroDied;
			if (flag2)
			{
				coll.gameObject.SendMessage("ApplyDamage", this.damage);
			}
			this.collisionDetected = true;
		}
	}

	public virtual void Main()
	{
	}
}
