/*
 * Drives a small walking, randomly jumping enemy in a Unity 2D scene: it patrols left and right,
 * turns at walls, ledges and hero contact, can be shot or stomped, and adds score once when
 * destroyed by the hero. Start caches the "_GM" GameSetup, the "hero_lucas" components and all
 * tuning values. Update runs the per-frame state machine only after the hero signals readiness,
 * and FixedUpdate applies the physics forces that Update and the collision callbacks request
 * through shared flags. Setting recycle to true makes the next Update restore start-of-life state,
 * so a deactivated instance can be reused.
 */
using System;
using UnityEngine;

[Serializable]
public class mini_spidey_controls : MonoBehaviour
{
	/// <summary>
	/// Starts at 0.02 and is replaced by Time.deltaTime at the top of every Update; every timer and
	/// translation in Update scales by it.
	/// </summary>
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

	/// <summary>
	/// Local copy of GameSetup.GM_HeroDied, refreshed only every timeToUpdate seconds; wall probes
	/// and FixedUpdate read this copy, while other checks read the live GameSetup value.
	/// </summary>
	[HideInInspector]
	public bool GM_HeroDied;

	[HideInInspector]
	public bool destroyedByHero;

	/// <summary>
	/// Limits the score award to one per life: the reward block runs only while this is below 1,
	/// and recycle resets it to 0.
	/// </summary>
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

	/// <summary>
	/// Captured in Start so recycle can undo the gravity that FixedUpdate adds during a stomp.
	/// </summary>
	[HideInInspector]
	public float defaultGravityScale;

	/// <summary>
	/// One-shot request, set by a stomp, that Update consumes by unfreezing the body's rotation.
	/// </summary>
	[HideInInspector]
	public bool allowRotation;

	[HideInInspector]
	public float fractionalUpdateTimer;

	[HideInInspector]
	public float timeToUpdate;

	/// <summary>
	/// Ramps up from defaultWalkingSpeed while grounded and not turning, and drops back to the
	/// default on reaching maxWalkingSpeed.
	/// </summary>
	[HideInInspector]
	public float walkingSpeed;

	[HideInInspector]
	public float defaultWalkingSpeed;

	[HideInInspector]
	public float maxWalkingSpeed;

	[HideInInspector]
	public bool groundDetected;

	/// <summary>
	/// During patrol exactly one of facingRight and facingLeft is true; Start and recycle set
	/// facingLeft only.
	/// </summary>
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

	/// <summary>
	/// Latch so the position of death and the movement stop are recorded on only the first frame
	/// after enemyDied becomes true.
	/// </summary>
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

	/// <summary>
	/// Multiplier on walking speed while no ground is under the enemy; 0.7 turns 2.1 units/s into
	/// 1.47 units/s.
	/// </summary>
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

	/// <summary>
	/// Counts up to maxTurningTime after each reversal; while a turn is active, ledge and shot
	/// checks cannot reverse the enemy again in that direction.
	/// </summary>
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

	/// <summary>
	/// Starts at 5 and drains at smallDecreaseRate per second once stomped; it scales the hero's
	/// launch force, and a value of 0 or below ends both the launch and the stomp slide.
	/// </summary>
	[HideInInspector]
	public float forceFactor;

	[HideInInspector]
	public bool forceRight;

	[HideInInspector]
	public bool forceLeft;

	/// <summary>
	/// Together with vertForceBoost, at forceFactor 5 this gives the hero a force of (±250, 1100)
	/// on each physics step.
	/// </summary>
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

	/// <summary>
	/// collisionDelayTimer runs from 0 to collisionDelay after hero contact, and the enemy ignores
	/// further contacts until it is cleared.
	/// </summary>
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

	/// <summary>
	/// When true, the next Update resets health, timers, flags, speed, gravity and colliders, then
	/// clears this flag.
	/// </summary>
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

	/// <summary>
	/// Upward force applied each physics step while jumping; it loses decreaseRate per second, so
	/// from 60 it falls below 0.1 after (60 − 0.1) / 130 ≈ 0.46 s.
	/// </summary>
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

	/// <summary>
	/// Seconds to wait on the ground before the next jump, taken from jumpTimes.
	/// </summary>
	[HideInInspector]
	public float randomJumpTime;

	[HideInInspector]
	public bool animate;

	/// <summary>
	/// Set when OnBecameInvisible deactivates the object; while true, FixedUpdate applies no
	/// forces.
	/// </summary>
	[HideInInspector]
	public bool deactivated;

	[HideInInspector]
	private int[] msgParameters;

	[HideInInspector]
	public float startingYPos;

	/// <summary>
	/// Height at which the enemy counts as fallen out of the level and is deactivated.
	/// </summary>
	[HideInInspector]
	public float pointOfOblivion;

	[HideInInspector]
	public int numOfJumpTimes;

	[HideInInspector]
	public int jumpTimesIndex;

	/// <summary>
	/// Six precomputed jump delays, reused cyclically so each instance gets a repeating pattern of
	/// waits.
	/// </summary>
	private float[] jumpTimes;

	/// <summary>
	/// Gate for all behaviour in Update and FixedUpdate; once set it stays true, and nothing in
	/// this class clears it.
	/// </summary>
	[HideInInspector]
	public bool heroReadyToPlay;

	[HideInInspector]
	public AudioSource enemyStompedSound;

	public mini_spidey_controls()
	{
		// The arrays are allocated here so they exist before Start fills jumpTimes; its six slots
		// match numOfJumpTimes.
		this.msgParameters = new int[2];
		this.jumpTimes = new float[6];
	}

	public virtual void Start()
	{
		this.cachedDeltaTime = 0.02f;
		// The "as" cast leaves spriteRenderer null when the renderer is not a SpriteRenderer;
		// ApplyDamage reads its isVisible.
		this.spriteRenderer = (base.renderer as SpriteRenderer);
		this._GM = GameObject.Find("_GM");
		this.gameSetupControls = (GameSetup)this._GM.GetComponent(typeof(GameSetup));
		this.hero = GameObject.Find("hero_lucas");
		// Hero references are filled only when the hero object exists and is active at Start;
		// Update later reads heroControls.readyToPlay.
		if (this.hero != null && this.hero.activeSelf)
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
		// 2.1 × 2.2 = 4.62 units/s is the speed at which the ramp snaps back to the default.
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
        // The animator stays off until the hero is ready, so animate stays false and no "hurt"
        // parameter is set before then.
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
		// With a starting y of 3 the enemy is deactivated below y = −32.
		this.pointOfOblivion = this.startingYPos - 35f;
		this.enemyStompedSound = (AudioSource)GameObject.Find("enemy_stomped").GetComponent(typeof(AudioSource));
		this.numOfJumpTimes = 6;
		this.jumpTimesIndex = 0;
		while (this.jumpTimesIndex < this.numOfJumpTimes)
		{
			// Draws a delay between 1.5 and 5.5 s and rounds it to two decimals: 3.14159 × 100 =
			// 314.159, rounded to 314, divided by 100 gives 3.14.
			this.jumpTimes[this.jumpTimesIndex] = Mathf.Round(UnityEngine.Random.Range(1.5f, 5.5f) * 100f) / 100f;
			this.jumpTimesIndex++;
		}
		this.jumpTimesIndex = 0;
		// The first wait uses the last entry while the index stays at 0, so the following jump
		// reads entry 0.
		this.randomJumpTime = this.jumpTimes[this.numOfJumpTimes - 1];
	}

	public virtual void Update()
	{
		this.cachedDeltaTime = Time.deltaTime;
		if (this.recycle)
		{
            // Refreezes rotation and re-enables both colliders, which a stomp or a death turned
            // off.
            this.rigidbody2D.fixedAngle = true;
            stompCollider.enabled = true;
            bodyCollider.enabled = true;
			Quaternion rotation = this.enemy.rotation;
			rotation.z = 0;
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
			// Uses the current index instead of restarting at 0, so a recycled enemy continues its
			// jump sequence.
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
		// The hero counts as ready either once the game reports the hero dead or once the hero's
		// own readyToPlay is set; either enables the animator once.
		if (!this.heroReadyToPlay && this.gameSetupControls.GM_HeroDied)
		{
            anim.enabled = true;
			this.heroReadyToPlay = true;
		}
		if (!this.heroReadyToPlay && this.heroControls.readyToPlay)
		{
            anim.enabled = true;
			this.heroReadyToPlay = true;
		}
		if (this.heroReadyToPlay)
		{
			if (this.allowRotation)
			{
                this.rigidbody2D.fixedAngle = false;
				this.allowRotation = false;
			}
			if (anim.enabled)
			{
				this.animate = true;
			}
			else
			{
				this.animate = false;
			}
			// Half-second throttle: the timer collects frame time, and when it reaches 0.5 it
			// resets and refreshes the time, the hero-death copy and the fall-out check on that
			// frame.
			if (this.fractionalUpdateTimer >= this.timeToUpdate)
			{
				this.fractionalUpdateTimer = 0f;
				this.GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
				this.GM_HeroDied = this.gameSetupControls.GM_HeroDied;
				if (!(this.enemy.position.y >= this.pointOfOblivion))
				{
					this.animate = false;
                    this.gameObject.SetActive(false);
				}
			}
			else
			{
				this.fractionalUpdateTimer += this.cachedDeltaTime;
			}
			// Runs once per death, whether the death came from shots or from a stomp.
			if (this.enemyDied && !this.updateUponDeath)
			{
				this.positionOfDeath = this.enemy.position;
				this.movementEnabled = false;
				this.updateUponDeath = true;
			}
			// Ground probe: a 0.1-long ray cast downward from 0.2 below the centre; colliders
			// tagged "enemy" do not count, so standing on another enemy reads as airborne.
			this.shortRayOrigin = this.enemy.position;
			this.shortRayOrigin.y = this.shortRayOrigin.y - this.shortRayOriginOffset;
			this.shortRayHit = Physics2D.Raycast(this.shortRayOrigin, this.downward, this.shortRayDistance);
			if (this.shortRayHit.collider && !this.shortRayHit.collider.CompareTag("enemy"))
			{
				this.groundDetected = true;
			}
			else
			{
				this.groundDetected = false;
			}
			// Jump scheduling: after randomJumpTime seconds on the timer a jump starts and the
			// next wait is read from jumpTimes, with the index wrapping from 6 back to 0.
			if (!this.jump)
			{
				this.jumpTimer += this.cachedDeltaTime;
				if (this.jumpTimer > this.randomJumpTime)
				{
					this.jump = true;
					this.jumpTimer = 0f;
					this.randomJumpTime = this.jumpTimes[this.jumpTimesIndex];
					this.jumpTimesIndex++;
					if (this.jumpTimesIndex == this.numOfJumpTimes)
					{
						this.jumpTimesIndex = 0;
					}
				}
			}
			// The jump ends and boost resets to defaultBoost once boost falls below 0.1, so
			// FixedUpdate stops pushing upward.
			if (this.jump)
			{
				this.boost -= this.decreaseRate * this.cachedDeltaTime;
				if (this.boost < this.tenth)
				{
					this.jump = false;
					this.boost = this.defaultBoost;
				}
			}
			// Wall probe only on the facing side: the ray starts 0.35 to the side and reaches 0.25
			// further. Projectiles and triggers never count; the hero counts as a wall only once
			// the hero-death copy is true. A hit flips the facing and starts a turn.
			if (this.facingRight)
			{
				this.rayTravelingRightOrigin = this.enemy.position;
				this.rayTravelingRightOrigin.x = this.rayTravelingRightOrigin.x + this.wallDetRayOriginOffset;
				this.rayTravelingRightHit = Physics2D.Raycast(this.rayTravelingRightOrigin, this.toTheRight, this.quarter);
				if (this.rayTravelingRightHit.collider)
				{
					this.collHit = this.rayTravelingRightHit.collider;
					if (this.GM_HeroDied)
					{
						if (!this.collHit.CompareTag("projectile") && !this.collHit.CompareTag("trigger"))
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
						if (!this.collHit.CompareTag("hero") && !this.collHit.CompareTag("projectile") && !this.collHit.CompareTag("trigger"))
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
				if (this.facingLeft)
				{
					this.rayTravelingLeftOrigin = this.enemy.position;
					this.rayTravelingLeftOrigin.x = this.rayTravelingLeftOrigin.x - this.wallDetRayOriginOffset;
					this.rayTravelingLeftHit = Physics2D.Raycast(this.rayTravelingLeftOrigin, this.toTheLeft, this.quarter);
					if (this.rayTravelingLeftHit.collider)
					{
						this.collHit = this.rayTravelingLeftHit.collider;
						if (this.GM_HeroDied)
						{
							if (!this.collHit.CompareTag("projectile") && !this.collHit.CompareTag("trigger"))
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
							if (!this.collHit.CompareTag("hero") && !this.collHit.CompareTag("projectile") && !this.collHit.CompareTag("trigger"))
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
			// Only one of these four moves applies in a frame; airborne moves use 70% of
			// walkingSpeed.
			if (this.facingLeft && this.movementEnabled && this.groundDetected)
			{
				this.enemy.Translate(this.toTheLeft * this.walkingSpeed * this.cachedDeltaTime, Space.World);
			}
			if (this.facingLeft && this.movementEnabled && !this.groundDetected)
			{
				this.enemy.Translate(this.toTheLeft * this.speedReduction * this.walkingSpeed * this.cachedDeltaTime, Space.World);
			}
			if (this.facingRight && this.movementEnabled && this.groundDetected)
			{
				this.enemy.Translate(this.toTheRight * this.walkingSpeed * this.cachedDeltaTime, Space.World);
			}
			if (this.facingRight && this.movementEnabled && !this.groundDetected)
			{
				this.enemy.Translate(this.toTheRight * this.speedReduction * this.walkingSpeed * this.cachedDeltaTime, Space.World);
			}
			// Speed rises 1.5 units/s per second while grounded and not turning, so from 2.1 it
			// reaches 4.62 after 2.52 / 1.5 = 1.68 s and then snaps back to 2.1.
			if (this.walkingSpeed < this.maxWalkingSpeed)
			{
				if (this.isTurningRight || this.isTurningLeft || !this.groundDetected)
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
			// Ledge reversal: losing ground while alive and moving flips the facing. The new turn
			// flag stops the second check from flipping back in the same frame, and it keeps the
			// enemy from flipping again while still airborne during the turn window.
			if (!this.groundDetected && this.movementEnabled && !this.enemyDied)
			{
				if (this.facingLeft && !this.isTurningLeft)
				{
					this.isTurningRight = true;
					this.turningTimer = 0f;
					this.facingRight = true;
					this.facingLeft = false;
				}
				if (this.facingRight && !this.isTurningRight)
				{
					this.isTurningLeft = true;
					this.turningTimer = 0f;
					this.facingLeft = true;
					this.facingRight = false;
				}
			}
			// The turn clock pauses while movement is disabled, and each turn flag clears after
			// 0.5 s.
			if (this.isTurningRight || this.isTurningLeft)
			{
				if (this.movementEnabled)
				{
					this.turningTimer += this.cachedDeltaTime;
				}
			}
			if (this.isTurningRight && this.turningTimer > this.maxTurningTime)
			{
				this.isTurningRight = false;
				this.turningTimer = 0f;
			}
			if (this.isTurningLeft && this.turningTimer > this.maxTurningTime)
			{
				this.isTurningLeft = false;
				this.turningTimer = 0f;
			}
			// Hero contact reverses the facing only on the frame the delay timer is still 0, then
			// blocks new contacts for 1.1 s before clearing the flags.
			if (this.collisionDetected)
			{
				if (this.collisionDelayTimer == 0f)
				{
					if (this.facingRight)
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
				if (this.collisionDelayTimer > this.collisionDelay)
				{
					this.collisionTimer = 0f;
					this.collisionDelayTimer = 0f;
					this.collisionDetected = false;
				}
			}
			// The "hurt" animation doubles as the death animation and is set once when a shot
			// kills the enemy while animating.
			if (this.enemyShotLeft || this.enemyShotRight)
			{
				if (this.enemyDied && !this.deathAnimPlayed && this.animate)
				{
					this.anim.SetBool("hurt", true);
					this.deathAnimPlayed = true;
				}
			}
			if (this.enemyShotLeft || this.enemyShotRight)
			{
				if (!this.enemyDied)
				{
					this.enemyHurt = true;
				}
			}
			// A death by shots stops movement, removes the body collider and marks
			// destroyedByHero, which releases the reward below.
			if ((this.enemyShotLeft || this.enemyShotRight) && this.enemyDied && !this.destroyedByHero)
			{
				this.movementEnabled = false;
                bodyCollider.enabled = false;
				this.destroyedByHero = true;
			}
			// The dead body drifts away from the shot at 0.25 × walkingSpeed, e.g. 0.525 units/s
			// at the default speed.
			if (this.enemyDied)
			{
				if (this.enemyShotRight)
				{
					this.enemy.Translate(this.pushLeft * this.walkingSpeed * this.cachedDeltaTime, Space.World);
				}
				else
				{
					if (this.enemyShotLeft)
					{
						this.enemy.Translate(this.pushRight * this.walkingSpeed * this.cachedDeltaTime, Space.World);
					}
				}
			}
			// A living enemy shot from the side it faces away from turns toward that side. A shot
			// on the side it already faces only clears the flag. During an opposite turn the flag
			// stays set until the turn ends.
			if (this.enemyShotRight && this.facingLeft && !this.isTurningLeft && !this.enemyDied)
			{
				this.isTurningRight = true;
				this.turningTimer = 0f;
				this.facingRight = true;
				this.facingLeft = false;
				this.enemyShotRight = false;
			}
			if (this.enemyShotLeft && this.facingRight && !this.isTurningRight && !this.enemyDied)
			{
				this.isTurningLeft = true;
				this.turningTimer = 0f;
				this.facingLeft = true;
				this.facingRight = false;
				this.enemyShotLeft = false;
			}
			if (this.enemyShotRight && this.facingRight && !this.enemyDied)
			{
				this.enemyShotRight = false;
			}
			if (this.enemyShotLeft && this.facingLeft && !this.enemyDied)
			{
				this.enemyShotLeft = false;
			}
			// The "hurt" flag is set on the first hurt frame (timer 0) and cleared after
			// timeToHurt, i.e. 1.5 s.
			if (this.enemyHurt && this.hurtTimer == 0f && this.animate)
			{
				this.anim.SetBool("hurt", true);
			}
			if (this.enemyHurt)
			{
				this.hurtTimer += this.cachedDeltaTime;
			}
			if (this.enemyHurt && this.hurtTimer > this.timeToHurt)
			{
				if (this.animate)
				{
					this.anim.SetBool("hurt", false);
				}
				this.hurtTimer = 0f;
				this.enemyHurt = false;
			}
			// While the hero is alive and forceFactor is positive, a stomp flashes the hero once
			// and slides the enemy 1.16 units/s away from the stomp side. forceFactor drains 11.6
			// per second, so from 5 this phase lasts about 0.43 s.
			if (this.enemyStompedRight || this.enemyStompedLeft)
			{
				if (!this.gameSetupControls.GM_HeroDied && this.forceFactor > 0f)
				{
					if (!this.heroFlashed)
					{
						this.heroControls.flashColors = true;
						this.heroFlashed = true;
						this.heroIsFlashing = true;
					}
					if (this.enemyStompedRight)
					{
						Vector3 position = this.enemy.position;
						position.x -= this.rateOfTranslation * this.cachedDeltaTime;
						this.enemy.position = position;
					}
					else
					{
						Vector3 position = this.enemy.position;
						position.x += this.rateOfTranslation * this.cachedDeltaTime;
						this.enemy.position = position;
					}
					this.forceFactor -= this.smallDecreaseRate * this.cachedDeltaTime;
				}
				// Death by stomp is recorded once; allowRotation lets the body spin as FixedUpdate
				// changes its angular velocity.
				if (!this.destroyedByHero)
				{
					this.allowRotation = true;
					this.enemyDied = true;
                    bodyCollider.enabled = false;
					this.destroyedByHero = true;
				}
			}
			// After death, a shot enemy is deactivated after 2 s. A stomped one stops the hero's
			// flashing when forceFactor drops below 0.25, or after 0.75 s if the hero is grounded,
			// and is deactivated only after 2.5 s within that same check.
			if (this.enemyDied)
			{
				this.timeSinceDeath += this.cachedDeltaTime;
				if (this.x < 1)
				{
                    bodyCollider.enabled = false;
					this.x++;
				}
				if (!this.enemyStompedRight && !this.enemyStompedLeft && this.gameObject && this.timeSinceDeath > 2f)
				{
					this.animate = false;
                    this.gameObject.SetActive(false);
				}
				if (this.enemyStompedRight || this.enemyStompedLeft)
				{
					if (this.forceFactor < this.quarter || (this.timeSinceDeath > 0.75f && this.hero && this.heroControls.grounded))
					{
						if (this.hero && this.heroIsFlashing)
						{
							this.heroControls.stopFlashingColors = true;
							this.heroIsFlashing = false;
						}
						if (this.timeSinceDeath > 2.5f)
						{
							this.animate = false;
                            this.gameObject.SetActive(false);
						}
					}
				}
			}
			// Runs once per life: adds one to the destroyed count and enemyValue (85) to the
			// static score.
			if (this.destroyedByHero && this.rewardCounter < 1)
			{
				this.gameSetupControls.GM_EnemiesDetroyedCount++;
				GameSetup.GM_HeroScore += this.enemyValue;
				this.rewardCounter++;
			}
		}
	}

	/// <summary>
	/// Applies the forces that Update and the callbacks request, on each physics step while ready
	/// and not deactivated.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (this.heroReadyToPlay && !this.deactivated)
		{
			if (this.jump && this.boost > this.tenth)
			{
				this.rbody.AddForce(new Vector2(0f, this.boost));
			}
			// Launches the hero after a stomp in the hero's facing direction; the force shrinks as
			// Update drains forceFactor and ends once it is no longer positive.
			if (!this.GM_HeroDied && this.heroRbody && this.forceFactor > 0f)
			{
				if (this.forceRight)
				{
					this.heroRbody.AddForce(new Vector2(this.forceFactor * this.horizForceBoost, this.forceFactor * this.vertForceBoost));
				}
				else
				{
					if (this.forceLeft)
					{
						this.heroRbody.AddForce(new Vector2(-this.forceFactor * this.horizForceBoost, this.forceFactor * this.vertForceBoost));
					}
				}
			}
			// A stomped body gets 0.2 more gravity scale and 16 more degrees per second of spin on
			// every physics step, spinning the opposite way for each stomp side.
			if (this.enemyStompedRight)
			{
				this.rbody.gravityScale += this.gravityChangeRate;
				this.rbody.angularVelocity -= this.angVelChangeRate;
			}
			else
			{
				if (this.enemyStompedLeft)
				{
					this.rbody.gravityScale += this.gravityChangeRate;
					this.rbody.angularVelocity += this.angVelChangeRate;
				}
			}
		}
	}

	/// <summary>
	/// Deactivates an enemy that leaves the screen behind the hero (hero further right). Stomped or
	/// hero-flashing enemies are kept so their stomp sequence can finish.
	/// </summary>
	public virtual void OnBecameInvisible()
	{
		if (!this.deactivated && !this.enemyStompedRight && !this.enemyStompedLeft && !this.heroFlashed && this.hero)
		{
			if (this.heroTransform.position.x > this.enemy.position.x)
			{
				this.animate = false;
                this.gameObject.SetActive(false);
				this.deactivated = true;
			}
		}
	}

	/// <summary>
	/// msgParameters[0] is the damage and msgParameters[1] the side (1 sets enemyShotLeft, anything
	/// else enemyShotRight); hits are ignored while the sprite is not visible. With health 15, a
	/// 10-point hit leaves 5 and a second one gives −5 and death.
	/// </summary>
	public virtual void ApplyDamage(int[] msgParameters)
	{
		bool isVisible = spriteRenderer.isVisible;
		if (isVisible)
		{
			if (msgParameters[1] == 1)
			{
				this.enemyShotLeft = true;
			}
			else
			{
				this.enemyShotRight = true;
			}
			this.health -= msgParameters[0];
			if (this.health <= 0)
			{
				this.enemyDied = true;
			}
		}
	}

	/// <summary>
	/// Treats the hero entering a trigger as a stomp: the hero's facing chooses the launch
	/// direction, the enemy's own facing chooses the stomp side and its slide, and movement stops
	/// at once.
	/// </summary>
	public virtual void OnTriggerEnter2D(Collider2D otherCollider)
	{
		if (this.heroReadyToPlay && this.gameObject.activeSelf && otherCollider.CompareTag("hero") && !this.gameSetupControls.GM_HeroDied)
		{
			if (this.heroControls.facingRight)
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
			if (this.facingRight)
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

	/// <summary>
	/// Contact with the hero sends ApplyDamage with damage (15) only while the hero is alive.
	/// collisionDetected is set either way, which makes Update reverse the enemy; stomps and an
	/// active delay suppress this.
	/// </summary>
	public virtual void OnCollisionEnter2D(Collision2D coll)
	{
		if (this.heroReadyToPlay && !this.collisionDetected && !this.stompedTriggered && coll.gameObject.CompareTag("hero"))
		{
			if (!this.gameSetupControls.GM_HeroDied)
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
