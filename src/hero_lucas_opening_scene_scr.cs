using UnityEngine;
using System;
	public class hero_lucas_opening_scene_scr:MonoBehaviour
	{
		[HideInInspector]
		public SpriteRenderer spriteRenderer;
		[HideInInspector]
		public Animator anim;
		[HideInInspector]
		public GameObject _GM;
	   [HideInInspector]
		public master_scr_opening_scene_main_menu gameSetup;
		[HideInInspector]
		public GameObject lockDoorExit;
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
		public Collider2D coll;
		[HideInInspector]
		public CircleCollider2D crouchCollider;
		[HideInInspector]
		public Rigidbody2D rbody;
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
		public float textureRatio;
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
		public Vector3 jumpPush;
		[HideInInspector]
		public bool isJumping;
		[HideInInspector]
		public float minimumJumpSpeed;
		[HideInInspector]
		public bool facingRight;
		[HideInInspector]
		public bool facingLeft;
		[HideInInspector]
		public String direction;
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
		public bool firedRight;
		[HideInInspector]
		public bool firedLeft;
		[HideInInspector]
		public bool playingFiringAnimation;
		[HideInInspector]
		public float lastYPos;
		[HideInInspector]
		public float currentYPos;
		[HideInInspector]
		public bool isFalling;
		[HideInInspector]
		public bool unpauseBtnPressed;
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
		public bool isPickupUpItemRight;
		[HideInInspector]
		public bool isPickupUpItemLeft;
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
		public float maxSpeed;
		[HideInInspector]
		public float verticalJumpForce;
		[HideInInspector]
		public float horizontalJumpForce;
		[HideInInspector]
		public float defaultVerticalJumpForce;
		[HideInInspector]
		public float defaultHorizontalJumpForce;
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
		public float firingTimer;
		[HideInInspector]
		public float timeToFire;
		[HideInInspector]
		public bool animate;
		[HideInInspector]
		public bool hitBySkullBoss;
		public bool invincibilityMode;
		[HideInInspector]
		public bool phmDied;
		[HideInInspector]
		public float timeSincePHMDied;

		//Use this for initialization
		public void Start ()
		{
			//Targets 60fps but allows slower machines go as fast as it can
			Application.targetFrameRate = 60;
			this.spriteRenderer = this.renderer as SpriteRenderer;
			this.anim = (Animator)this.GetComponent(typeof(Animator));
			this.startingHealth = 30;
			this.health = this.startingHealth;
			this.heroHurt = false;
			this.heroDied = false;
			this.timeSinceDeath = 0;
			this.coll = (Collider2D)this.GetComponent(typeof(Collider2D));
			this.crouchCollider = (CircleCollider2D)this.GetComponent(typeof(CircleCollider2D));
			// The crouch collider starts disabled. The death sequence also disables it, together
			// with the main collider.
			this.crouchCollider.enabled = false;
			this.rbody = (Rigidbody2D)this.GetComponent(typeof(Rigidbody2D));
			// The original gravity scale is kept, since death raises it to 25.
			this.defaultGravityScale = this.rbody.gravityScale;
			this.heroTransform = (Transform)this.GetComponent(typeof(Transform));
			this.isJumping = false;
			this.minimumJumpSpeed = 2f;
			this.facingRight = true;
			this.facingLeft = false;
			this.direction = String.Empty;	
			this.controlsEnabled = false;
			this.jumpCount = 0;
			this.paused = false;
			this.crouchKeyTimer = 0;
			this.crouchState = 0;
			this.openEnterKeyTimer = 0;
			this.walkingSpeed = 5f;
			this.currentSpeed = this.walkingSpeed;									
			this.maxSpeed = 10f;
			this.speedDecreaseMultiplier1 = 0.98f; 
			this.speedDecreaseMultiplier2 = 0.80f;
			this.speedDecreaseMultiplier3 = 0.70f;								
			this.walkPush = new Vector3(0.8f, 0f, 0f); //Use this for walking forward
			this.runPush = new Vector3(0.95f, 0f, 0f); //Use this run forward
			this.jumpPush = new Vector3(1.15f, 0f, 0f); //Use this for jumping forward		  
			this.projectileStatus = 1; //1: hero ready to fire. 2: hero fired but hasn't exceeded cooldown.				
			this.projectileReloadTime = 1.3f;								
			this.directionUponFiring = 0;										
			// Both stored heights start equal, so the first frame never reports falling.
			this.lastYPos = this.heroTransform.position.y; //Used to determine whether standalone Hero is off the ground
		 	this.currentYPos = this.heroTransform.position.y;	
 			this.isFalling = false;
			this._GM = GameObject.Find("_GM_opening_scene_main_menu");
			this.gameSetup = (master_scr_opening_scene_main_menu)this._GM.GetComponent(typeof(master_scr_opening_scene_main_menu));
			this.lockDoorExit = GameObject.Find("lock_door");
			this.interval = 0.35f;
			this.intervalTimer = 0;
			this.pauseMenu = GameObject.Find("pause_menu");
			this.uncrouchSpaceDetectionRayDistance = 0.69f; 
			this.grounded = true;
			this.shortRayDistance = 0.1f;
			this.rightGroundCheck = new Vector2(2,-1);
			this.leftGroundCheck = new Vector2(-2,-1);
			this.verticalJumpForce = 24.5f;
			this.horizontalJumpForce = 12.5f;
			this.defaultVerticalJumpForce = this.verticalJumpForce;
			this.defaultHorizontalJumpForce = this.horizontalJumpForce;
			this.verticalJumpDeceleration = 1.07f;
			this.horizontalJumpDeceleration = 0.2f;
			this.itemDetectionRayDistance = 0.15f;
			this.releaseSpaceDetectionRayDistance = 0.5f;
			this.projectile_pool = GameObject.Find("danger_sphere_projectile_pool");
			this.projectilePoolingControls = (danger_sphere_pooling_controls)projectile_pool.GetComponent(typeof(danger_sphere_pooling_controls));
			this.firingTimer = 0;
			this.timeToFire = 0.915f;			
			this.itemKeyPressCount = 0;
			this.timeSincePickUp = 0;
			this.timeSincePutDown = 0;
			this.retrievalInterval = 0.75f;
			this.animate = true;

			// startingHealth stays 30, so the hurt ratio is still measured against 30. The hero
			// only counts as hurt below 16 health.
			if (invincibilityMode)
				health = 930;

		}
					
		// Update is called once per frame	
		public void Update() 
		{ 	
			if (!this.isFiringRight && !this.isFiringLeft) { //To ensure the hero always faces the right way when the player isn't firing a projectile
				if (this.facingLeft) { 
					int rotationFloat1 = 180; //Facing left
					Quaternion q = this.heroTransform.rotation;
					q.y = rotationFloat1;
					this.heroTransform.rotation = q;
				}
				else {
					int rotationFloat1 = 0; //Facing right
					Quaternion q = this.heroTransform.rotation;
					q.y = rotationFloat1;
					this.heroTransform.rotation = q;
				}
			}

			//Check we're not animating in the wrong place
			if (!this.gameObject || !this.gameObject.activeSelf || !this.anim.enabled) this.animate = false;

			//Calculating whether Hero should be falling					
			this.lastYPos = this.currentYPos;
			this.currentYPos = this.heroTransform.position.y;			
			// Falling means the height dropped since the previous frame. Level or rising counts as
			// not falling.
			if (this.currentYPos < this.lastYPos) this.isFalling = true;
			else if (this.currentYPos == this.lastYPos) this.isFalling = false;
			else this.isFalling = false; 
			
			// Runs once per airborne stretch. On the first frame of a jump where the height drops,
			// the vertical jump force is cut to zero so gravity takes over. x2 goes back to 0 only
			// when the hero is grounded with jumpCount below 1.
			if (this.isJumping && this.isFalling && this.x2 < 1) 
			{
				this.verticalJumpForce = 0;
				this.x2++;		 
			}
		
			//Increasing jump boost in tiers - the faster you run the more jump power you end up acquiring. 
			if (this.calculateJumpBoost) 
			{
				// Tiers are checked from the fastest down, so only one multiplier applies. For
				// example, with maxSpeed 10 and currentSpeed 9.5, speed is above 9.3 but not 9.7,
				// so the force goes from 12.5 to 12.5*1.4 = 17.5. At 5.7 or below there is no
				// boost.
				if (this.currentSpeed > this.maxSpeed*0.97f) this.horizontalJumpForce *= 1.6f;
					else if (this.currentSpeed > this.maxSpeed*0.93f) 
						this.horizontalJumpForce *= 1.4f;
					else if (this.currentSpeed > this.maxSpeed*0.88f) 
						this.horizontalJumpForce *= 1.3f;
					else if (this.currentSpeed > this.maxSpeed*0.75f) 
						this.horizontalJumpForce *= 1.2f;
					else if (this.currentSpeed > this.maxSpeed*0.63f) 
						this.horizontalJumpForce *= 1.1f;
					else if (this.currentSpeed > this.maxSpeed*0.57f) 
						this.horizontalJumpForce *= 1.05f;	
				
				// Cleared so the boost compounds only once per request. Otherwise the force would
				// be multiplied again on every frame.
				this.calculateJumpBoost = false; 	
			}
								
			//Resetting the speed to walking speed whenever Hero is walking, standing or crouching
			if (this.isWalkingRight || this.isWalkingLeft || this.isStandingRight || this.isStandingLeft 
				|| this.isCrouchingRight || this.isCrouchingLeft) { 			
				// Walking, standing or crouching drops speed back to walkingSpeed, so each new run
				// accelerates again from 5.
				if (this.currentSpeed != this.walkingSpeed) 
					this.currentSpeed = this.walkingSpeed;			
			}
					
			//Determining whether Hero is grounded - if Hero is grounded, short rays shot downward hit the ground.				
			this.shortRayOrigin1 = this.heroTransform.position;
			this.shortRayOrigin1.y -= 0.8f;
			this.shortRayOrigin2 = this.shortRayOrigin1;
			if (this.facingRight) {
				this.shortRayOrigin1.x -= 0.2f;
				this.shortRayOrigin2.x += 0.2f;					
				this.shortRayHit1 = Physics2D.Raycast(this.shortRayOrigin1, this.rightGroundCheck, 0f);
				this.shortRayHit2 = Physics2D.Raycast(this.shortRayOrigin2, this.leftGroundCheck, 0f);
			}
			else {
				this.shortRayOrigin1.x += 0.2f;
				this.shortRayOrigin2.x -= 0.2f;
				this.shortRayHit1 = Physics2D.Raycast(this.shortRayOrigin1, this.leftGroundCheck, 0f);
				this.shortRayHit2 = Physics2D.Raycast(this.shortRayOrigin2, this.rightGroundCheck, 0f);
			}						
					
			// A ground ray only counts when it hits close to its start. Colliders tagged "trigger"
			// or "points_obj" never count as ground, even when they are the thing hit.
			if ((this.shortRayHit1.collider && this.shortRayHit1.fraction < 0.1f)
				|| (this.shortRayHit2.collider && this.shortRayHit2.fraction < 0.1f)) 
			{
					if ((this.shortRayHit1.collider && (this.shortRayHit1.collider.CompareTag("trigger")
							|| this.shortRayHit1.collider.CompareTag("points_obj")))
							|| (this.shortRayHit2.collider && (this.shortRayHit2.collider.CompareTag("trigger")
							|| this.shortRayHit2.collider.CompareTag("points_obj")))) 
					{
						this.grounded = false;
					}
					else this.grounded = true;
			}
			else this.grounded = false;
		
			// Work inside performIntervalUpdates runs roughly every 0.35 s rather than every
			// frame. direction, playingFiringAnimation and the game master flags can therefore lag
			// by up to that long.
			this.intervalTimer += Time.deltaTime;			
			if (this.intervalTimer > this.interval) {
				this.performIntervalUpdates = true;
				this.intervalTimer = 0;
			}
			else this.performIntervalUpdates = false;
			
			//Set some general information concerning the hero:
			if (this.performIntervalUpdates) {
				if (this.facingRight) this.direction = "right";
				else this.direction = "left";
			
				if (this.animate) {				
					if (this.anim.GetBool("fire")) this.playingFiringAnimation = true;
					else this.playingFiringAnimation = false;				
				}
						
				// The game master is told about the death on interval frames only.
				if (this.heroDied) this.gameSetup.GM_HeroDied = true;
			}
			
			// Hide sprite if hit by a projectile fired by the Skull boss. This lasts until the end of the level.
			if (this.hitBySkullBoss) this.spriteRenderer.enabled = false;
				
			// Here the hero is animated according to his current health levels and status. "Cry" mode acts as a warning 
			// to the player that Hero is on the brink of death.
			if (this.health == 0) {
				// The death setup runs once, latched by x. Nothing shown resets x, so a second
				// death in the same life of this object skips it.
				if (this.x < 1) {
					this.heroDied = true;					
					this.controlsEnabled = false;
					// Higher sorting order draws the dying hero above other sprites. The strong
					// gravity makes him drop quickly.
					this.spriteRenderer.sortingOrder = 50;										
					this.rbody.gravityScale = 25f;
					this.x++;
				}

				this.timeSinceDeath += Time.deltaTime;			
	
				// Death timeline: crying under 2.5 s, then colliders off and falling, then the
				// object is destroyed after 8 s.
				if (this.timeSinceDeath < 2.5f) {
					if (this.animate) this.anim.SetBool("cryFront", true);
				}
				else {							
					this.coll.enabled = false; //Disabling collider to allow hero to pass through items.
					this.crouchCollider.enabled = false;
					if (this.animate) this.anim.SetBool("fallFront", true);
				}

				// Destroying hero:
				if (this.timeSinceDeath > 8) Destroy(this.gameObject);
			}
			else if (((float)this.health/this.startingHealth) <= 0.5f) 
			{
				this.heroHurt = true; 
			}
		
			//Let the game master know whether Hero is hurt.
			if (this.performIntervalUpdates) {				
				if (this.heroHurt) this.gameSetup.GM_HeroHurt = true;
			
				// Hurt is cleared only after health climbs back above half. Once set, it persists
				// until then.
				if (this.heroHurt && ((float)this.health/this.startingHealth) > 0.5f) {
					this.heroHurt = false;
					if (this.gameSetup.GM_HeroHurt) this.gameSetup.GM_HeroHurt = false;
				}				
			}
			
			//When the right movement key is pressed, diagonal movement is not possible and the other directional keys are disabled:
			if (this.moveRightPressed && !this.moveLeftPressed && !this.zipKeyPressed && !this.jumpPressed) 
			{
				this.isWalkingRight = true;		
				this.isStandingRight = false;
				this.isStandingLeft = false;
				this.isWalkingLeft = false;
				this.isRunningRight = false;
				this.isRunningLeft = false;
				this.isJumpingRight = false;
				this.isJumpingLeft = false;
				if (this.animate) {
					this.anim.SetBool("walk", true);
					this.anim.SetBool("stand", false);
					this.anim.SetBool("run", false);
					this.anim.SetBool("jump", false);
				}
			}
			if (this.isWalkingRight && !this.moveRightPressed) this.isWalkingRight = false;	
		
			//When the left movement key is pressed, diagonal movement is not possible and the other directional keys are disabled:
			if (this.moveLeftPressed && !this.moveRightPressed && !this.zipKeyPressed && !this.jumpPressed) {				
				this.isWalkingLeft = true;
				this.isStandingRight = false;
				this.isStandingLeft = false;
				this.isWalkingRight = false;
				this.isRunningRight = false;
				this.isRunningLeft = false;
				this.isJumpingRight = false;
				this.isJumpingLeft = false;
				if (this.animate) {
					this.anim.SetBool("walk", true);
					this.anim.SetBool("stand", false);
					this.anim.SetBool("run", false);
					this.anim.SetBool("jump", false);
				}
			}

			//Simlarily, when the right running key is pressed, diagonal movement is not possible and the other 
			//directional keys are disabled:
			if (this.zipKeyPressed && this.moveRightPressed && !this.moveLeftPressed && !this.jumpPressed) {				
				this.isRunningRight = true;
				this.isStandingRight = false;
				this.isStandingLeft = false;
				this.isWalkingRight = false;
				this.isWalkingLeft = false;
				this.isRunningLeft = false;
				this.isJumpingRight = false;
				this.isJumpingLeft = false;
				if (this.animate) {
					this.anim.SetBool("run", true);
					this.anim.SetBool("stand", false);
					this.anim.SetBool("walk", false);
					this.anim.SetBool("jump", false);
				}
			}
			// Running right stops as soon as either the right key or the zip key is released.
			if (this.isRunningRight) if (!this.moveRightPressed || !this.zipKeyPressed) this.isRunningRight = false;
				
			//Finally, when the left running key is pressed, diagonal movement is not possible and the other 
			//directional keys are disabled:				
			if (this.zipKeyPressed && this.moveLeftPressed && !this.moveRightPressed && !this.jumpPressed) {
				this.isRunningLeft = true;
				this.isStandingRight = false;
				this.isStandingLeft = false;
				this.isWalkingRight = false;
				this.isWalkingLeft = false;
				this.isRunningRight = false;
				this.isJumpingRight = false;
				this.isJumpingLeft = false;
				if (this.animate) {
					this.anim.SetBool("run", true);
					this.anim.SetBool("stand", false);
					this.anim.SetBool("walk", false);
					this.anim.SetBool("jump", false);
				}
			}
			if (this.isRunningLeft) if (!this.moveLeftPressed || !this.zipKeyPressed) this.isRunningLeft = false;
		
			//Implementing speed up while running:
			if (this.isRunningRight || this.isRunningLeft) {
				if (this.currentSpeed < this.maxSpeed) 
				{
					//Increase the speed gradually until settled.
					this.currentSpeed = Mathf.Lerp(this.currentSpeed, this.maxSpeed, Time.deltaTime);
				}
			}

			//The Hero can't jump and remain stationary so only the standing and jumping sprites are enabled when
			//the hero has jumped:					
			if (this.isJumping && this.isFalling && this.grounded) {								
				if (this.facingRight) {
					this.isStandingRight = true;
					this.isStandingLeft = false;
					this.isWalkingRight = false;
					this.isWalkingLeft = false;
					this.isRunningRight = false;
					this.isRunningLeft = false;
					this.isJumpingRight = false;
					this.isJumpingLeft = false;
					if (this.animate) {
						this.anim.SetBool("stand", true);
						this.anim.SetBool("walk", false);
						this.anim.SetBool("run", false);
						this.anim.SetBool("jump", false);
					}
				}
				else {
					this.isStandingLeft = true;
					this.isStandingRight = false;
					this.isWalkingRight = false;
					this.isWalkingLeft = false;
					this.isRunningRight = false;
					this.isRunningLeft = false;
					this.isJumpingRight = false;
					this.isJumpingLeft = false;
					if (this.animate) {
						this.anim.SetBool("stand", true);
						this.anim.SetBool("walk", false);
						this.anim.SetBool("run", false);
						this.anim.SetBool("jump", false);
					}
				}
			}

			//Multipliers implemented to have presenter fall onto their feet instead of their backs
			if (this.isJumpingRight && this.facingLeft) 
			{
				// While the jump direction and the facing disagree, the force shrinks by 15% per
				// frame until it is 6 or less. For example, 12.5 becomes 10.6, then 9.0. The jump
				// flags are then swapped to match the facing.
				if (this.horizontalJumpForce > 6f) this.horizontalJumpForce *= 0.85f;
				this.isJumpingLeft = true;
				this.isStandingRight = false;
				this.isStandingLeft = false;
				this.isWalkingRight = false;
				this.isWalkingLeft = false;
				this.isRunningRight = false;
				this.isRunningLeft = false;
				this.isJumpingRight = false;
				if (this.animate) {
					this.anim.SetBool("jump", true);
					this.anim.SetBool("stand", false);
					this.anim.SetBool("walk", false);
					this.anim.SetBool("run", false);
				}
			}

			//Multipliers implemented to have presenter fall onto their feet instead of their backs
			if (this.isJumpingLeft && this.facingRight) {
				if (this.horizontalJumpForce > 6f) this.horizontalJumpForce *= 0.85f;
				this.isJumpingRight = true;
				this.isStandingRight = false;
				this.isStandingLeft = false;
				this.isWalkingRight = false;
				this.isWalkingLeft = false;
				this.isRunningRight = false;
				this.isRunningLeft = false;
				this.isJumpingLeft = false;
				if (this.animate) {
					this.anim.SetBool("jump", true);
					this.anim.SetBool("stand", false);
					this.anim.SetBool("walk", false);
					this.anim.SetBool("run", false);	
				}
			}
		
			//Jumping while facing right
			if (this.jumpPressed && this.facingRight && this.jumpCount < 1) {												
				this.isJumpingRight = true;
				this.isStandingRight = false;
				this.isStandingLeft = false;
				this.isWalkingRight = false;
				this.isWalkingLeft = false;
				this.isRunningRight = false;
				this.isRunningLeft = false;
				this.isJumpingLeft = false;
				if (this.animate) {
					this.anim.SetBool("jump", true);
					this.anim.SetBool("stand", false);
					this.anim.SetBool("walk", false);
					this.anim.SetBool("run", false);	
				}
			}
				
			//Jumping while facing left
			if (this.jumpPressed && this.facingLeft && this.jumpCount < 1) {
				this.isJumpingLeft = true;
				this.isStandingRight = false;
				this.isStandingLeft = false;
				this.isWalkingRight = false;
				this.isWalkingLeft = false;
				this.isRunningRight = false;
				this.isRunningLeft = false;
				this.isJumpingRight = false;
				if (this.animate) {
					this.anim.SetBool("jump", true);
					this.anim.SetBool("stand", false);
					this.anim.SetBool("walk", false);
					this.anim.SetBool("run", false);	
				}
			}
					
			//When the hero is grounded, default jumping forces are re-assigned
			if (this.grounded && this.jumpCount < 1) {				
				this.verticalJumpForce = this.defaultVerticalJumpForce;
				this.horizontalJumpForce = this.defaultHorizontalJumpForce;				
				this.x2 = 0;
			}
		
			//If none of the keys are being pressed and the hero is facing the right, this sprite states are applied.
			if (!this.jumpPressed && !this.moveLeftPressed && !this.moveRightPressed && this.facingRight) {
				this.isStandingRight = true;
				this.isStandingLeft = false;
				this.isWalkingRight = false;
				this.isWalkingLeft = false;
				this.isRunningRight = false;
				this.isRunningLeft = false;
				this.isJumpingRight = false;
				this.isJumpingLeft = false;
				if (this.animate) {
					this.anim.SetBool("stand", true);
					this.anim.SetBool("walk", false);
					this.anim.SetBool("run", false);
					this.anim.SetBool("jump", false);
				}
			}

			//If none of the keys are being pressed and the hero is facing the left, this sprite states are applied.
			if (!this.jumpPressed && !this.moveLeftPressed && !this.moveRightPressed && this.facingLeft) {
				this.isStandingLeft = true;
				this.isStandingRight = false;
				this.isWalkingRight = false;
				this.isWalkingLeft = false;
				this.isRunningRight = false;
				this.isRunningLeft = false;
				this.isJumpingRight = false;
				this.isJumpingLeft = false;
				if (this.animate) {
					this.anim.SetBool("stand", true);
					this.anim.SetBool("walk", false);
					this.anim.SetBool("run", false);
					this.anim.SetBool("jump", false);
				}
			}
		
			//Deciding which way Hero faces when Hero isn't firing:
			if (!this.isFiringRight && !this.isFiringLeft) {
				if (this.itemRetrieved && this.isFiringLeft && this.moveRightPressed) {
					this.facingLeft = true;
					this.facingRight = false;
				}
				else if (this.itemRetrieved && this.isFiringRight && this.moveLeftPressed) {
					this.facingRight = true;
					this.facingLeft = false;
				}
				else if (this.moveLeftPressed && !this.moveRightPressed) {
					this.facingLeft = true;
					this.facingRight = false;
				}
				else if (this.moveRightPressed && !this.moveLeftPressed) {
					this.facingRight = true;
					this.facingLeft = false;
				} else if ((this.isStandingLeft || this.isWalkingLeft || this.isRunningLeft || this.isJumpingLeft 
					|| this.isFiringLeft || this.isCrouchingLeft)) {
					this.facingLeft = true;
					this.facingRight = false;
				}
			}

			//Track whether hero is jumping
			if (this.isJumpingRight || this.isJumpingLeft) this.isJumping = true;
			else this.isJumping = false;
			
			if (!this.isFiringRight && !this.isFiringLeft) {
				//Handling movements made by Hero when not firing
				if (this.isWalkingRight) this.heroTransform.Translate(this.walkPush*Time.deltaTime);
				else if (this.isWalkingLeft) this.heroTransform.Translate(this.walkPush*Time.deltaTime);
				else if (this.isRunningRight) this.heroTransform.Translate(this.runPush*Time.deltaTime);
				else if (this.isRunningLeft) this.heroTransform.Translate(this.runPush*Time.deltaTime);
			}
			else { //Handling movements made by Hero when firing
				// While firing, holding the key opposite to the facing uses the negated push, so
				// the hero backs up at walking pace.
				if (this.facingRight && this.moveRightPressed && !this.moveLeftPressed) 
					this.heroTransform.Translate(this.walkPush*Time.deltaTime);

				else if (this.facingRight && this.moveLeftPressed && !this.moveRightPressed) 
					this.heroTransform.Translate(-this.walkPush*Time.deltaTime);

				else if (this.facingLeft && this.moveRightPressed && !this.moveLeftPressed) 
					this.heroTransform.Translate(-this.walkPush*Time.deltaTime);

				else if (this.facingLeft && this.moveLeftPressed && !this.moveRightPressed) 
					this.heroTransform.Translate(this.walkPush*Time.deltaTime);
			}
		
			//Fire projectile upon key press. Projectiles can only be fired a certain interval of time after one before.
			if (this.firePressed && this.projectileStatus == 1) {					
	
				//Presenter can only shoot forward
				if (this.directionUponFiring == 1) { //If hero is facing left upon firing
			
					//Apply presenters left firing sprites
					this.isFiringLeft = true;
					this.isFiringRight = false;
					if (this.animate) {
						this.anim.SetBool("fire", true);
						this.anim.SetBool("stand", false);
						this.anim.SetBool("walk", false);
						this.anim.SetBool("run", false);
						this.anim.SetBool("jump", false);
					}
				}
				else {
					//Apply presenters right firing sprites
					this.isFiringRight = true;
					this.isFiringLeft = false;
					if (this.animate) {
						this.anim.SetBool("fire", true);
						this.anim.SetBool("stand", false);
						this.anim.SetBool("walk", false);
						this.anim.SetBool("run", false);
						this.anim.SetBool("jump", false);
					}
				}
				this.projectileStatus = 2; //Hero is firing but not yet cooling down
			}
		
			//Producing firing animations and states:
			//The firing timer is incremented by the amount of time between each script update.
			if (this.firingTimer != 0) this.firingTimer += Time.deltaTime;
			
			//When firing timer equals timeToFire, attack cool down commences. 
			//timeToFire allow time for the full firing animation to play.
			if (this.firingTimer >= this.timeToFire) {								 
				if (this.isFiringLeft) {
					if (this.facingLeft) {
						this.isStandingLeft = true;
						this.isFiringLeft = false;
						if (this.animate) {
							this.anim.SetBool("stand", true);
							this.anim.SetBool("fire", false);
						}
					}
					else {
						this.isStandingRight = true;
						this.isFiringLeft = false;
						if (this.animate) {
							this.anim.SetBool("stand", true);
							this.anim.SetBool("fire", false);
						}
					}
				}
				else if (this.isFiringRight) {
					if (this.facingLeft) {
						this.isStandingLeft = true;
						this.isFiringRight = false;
						if (this.animate) {
							this.anim.SetBool("stand", true);
							this.anim.SetBool("fire", false);
						}
					}
					else {
						this.isStandingRight = true;
						this.isFiringRight = false;
						if (this.animate) {
							this.anim.SetBool("stand", true);
							this.anim.SetBool("fire", false);
						}
					}
				}
			 				
				this.firingTimer = 0;
				this.firePressed = false;
			}				
			
			//Upon firing, the firingTimer is increased above zero by the amount of time between update calls
			if (this.projectileStatus == 2 && this.firingTimer == 0) this.firingTimer = 0.05f;
				
			//Generating a projectile upon pressing the 'Fire' key. The 0.6f delay allows sufficient time, after 
			//the firing animation has played, for the projectile to appear.
			if (this.firingTimer > 0.6f && this.projectileStatus==2) {			
				// Cooldown is measured from the spawn. Spawn happens at a firing timer above 0.6
				// s, and firing is possible again once projectileTimer exceeds 1.3 s.
				this.projectileTimer = 0;			
							
				if (this.directionUponFiring == 1) {//If hero originally facing left upon firing, direct projectile towards the left			
					this.projectileOrigin_Left = this.heroTransform.position;
					// The projectile starts 0.5 units in front of the hero on the firing side.
					this.projectileOrigin_Left.x -= 0.5f; //Appear at origin plus/minus 0.5f for the x axis
	
					//Taking a projectile from the pool:
					this.projectileClone = this.projectilePoolingControls.GetNextClone();
						
					// The pool may return nothing. The status still advances, so the shot is spent
					// without a projectile appearing.
					if (this.projectileClone) { 
						//Assigning proper starting position, facing direction, and origin info towards projectile: 
						((danger_sphere_projectile_controls)projectileClone.GetComponent(
							typeof(danger_sphere_projectile_controls))).cloneOrigin = this.gameObject.name;
						((danger_sphere_projectile_controls)projectileClone.GetComponent(
							typeof(danger_sphere_projectile_controls))).originObjFacingLeft = true;
						((danger_sphere_projectile_controls)projectileClone.GetComponent(
							typeof(danger_sphere_projectile_controls))).originObjFacingRight = false;
						this.projectileClone.transform.position = this.projectileOrigin_Left;
					}
					this.projectileStatus = 4;
					this.firedLeft = true;
					this.firedRight = false;
				}
				else {				
					this.projectileOrigin_Right = this.heroTransform.position;
					this.projectileOrigin_Right.x += 0.5f; //Appear at origin plus/minus 0.5f for the x axis
					
					//Taking a projectile from the pool:
					this.projectileClone = this.projectilePoolingControls.GetNextClone();
					
					if (this.projectileClone) {
						//Assigning proper starting position, facing direction, and origin info towards projectile: 
						((danger_sphere_projectile_controls)this.projectileClone.GetComponent(
							typeof(danger_sphere_projectile_controls))).cloneOrigin = this.gameObject.name;
						((danger_sphere_projectile_controls)this.projectileClone.GetComponent(
							typeof(danger_sphere_projectile_controls))).originObjFacingRight = true;
						((danger_sphere_projectile_controls)this.projectileClone.GetComponent(
							typeof(danger_sphere_projectile_controls))).originObjFacingLeft = false;						
						this.projectileClone.transform.position = this.projectileOrigin_Right;
					}
					this.projectileStatus = 3;					
					this.firedRight = true;
					this.firedLeft = false;					
				}
			}
						
			//Start cool down when fired		
			if (this.firedRight || this.firedLeft) this.projectileTimer += Time.deltaTime;
			
			//When projectile timer exceeds reload time, reset projectile status so Hero can fire again
			if (this.projectileTimer > this.projectileReloadTime) this.projectileStatus = 1;
					
			//When the pause key is pressed when controlsEnabled is true, the game unpauses...
			if ((this.paused && Input.GetKey(this.pause) && this.controlsEnabled && 
				(Time.realtimeSinceStartup - this.timeOfPause) > 0.5f) || this.unpauseBtnPressed) 
			{			
				//Had to use setting time scale to 1 so that when you pause away from this script the game 
				//doesn't remain paused
				Time.timeScale = 1; 
				// Both this script and the pause menu script are told to unpause, keeping them in
				// step.
				this.unpause = true;
				this.timeOfUnpause = Time.realtimeSinceStartup;
				this.paused = false;
				((pause_menu_scr)this.pauseMenu.GetComponent(
					typeof(pause_menu_scr))).unpause = true;
				if (this.unpauseBtnPressed) this.unpauseBtnPressed = false;
			}
			
			//Prevent the pause menu from being unpaused straight after closing it with the key as same as the 
			//key to bring up the menu
			if (this.paused && (Time.realtimeSinceStartup - this.timeOfPause) < 0.5f) {
				((pause_menu_scr)this.pauseMenu.GetComponent(
					typeof(pause_menu_scr))).pause = true;
			}

		}
		
		//Use FixedUpdate to handle updates to velocity. Update sets positions, FixedUpdate velocity (together they create smooth motion for rigid bodies)		
		//For applying the vertical and horizontal forces offered by the Rigidbody2D		
		public void FixedUpdate() 
		{ 	
			//Scripted demo inputs for the opening scene, driven by the time since the level loaded
			if (!this.heroDied && Time.timeSinceLevelLoad > 0.5f) {
				// The demo timeline uses seconds since the level loaded. It walks right until 1.75
				// s and jumps between 1.9 and 2 s. Between 2.75 and 2.85 s it fires right, stops
				// the jump and resumes walking.
				if (Time.timeSinceLevelLoad <= 1.75f) this.moveRightPressed = true;
				if (Time.timeSinceLevelLoad > 1.9f && Time.timeSinceLevelLoad <= 2f) { //Perform jump at this stage
					this.moveRightPressed = false;
					this.jumpPressed = true;
					this.calculateJumpBoost = true;
				}
				if (Time.timeSinceLevelLoad > 2.75f && Time.timeSinceLevelLoad <= 2.85f) {
					this.firePressed = true;
					this.directionUponFiring = 2;
						
					this.jumpPressed = false;
					// Clearing jumpCount lets the grounded check restore the default jump forces
					// for later jumps.
					this.jumpCount = 0;
					this.moveRightPressed = true;
				}
				
				// phmDied is set from outside this script. Once it is set, the remaining demo
				// steps are timed from timeSincePHMDied instead of the level clock.
				if (this.phmDied) this.timeSincePHMDied += Time.deltaTime;
				else if (this.moveRightPressed && 
					Time.timeSinceLevelLoad > 4.25f && 
					Time.timeSinceLevelLoad < 5f) {
					
					this.moveRightPressed = false;
					this.firePressed = true;
					this.directionUponFiring = 2;
				}
					
				// Until phmDied is set, the demo keeps firing right every step after 5 s, with the
				// reload time pacing the shots.
				if (!this.phmDied && Time.timeSinceLevelLoad > 5f) { //Fire
					this.firePressed = true;
					this.directionUponFiring = 2;
				}
				
				// Each window is 0.1 s wide, so several fixed steps fall inside it and the same
				// inputs are set repeatedly.
				if (this.timeSincePHMDied > 0.1f && this.timeSincePHMDied < 0.2f) {
					this.moveRightPressed = false;
					this.firePressed = false;
				}
					
				if (this.timeSincePHMDied > 0.5f && this.timeSincePHMDied < 0.6f) {
					this.moveLeftPressed = true;
					this.zipKeyPressed = true;
				}
			 	
			 	if (this.timeSincePHMDied > 1.1f && this.timeSincePHMDied < 1.2f) //Stop running
					this.zipKeyPressed = false;
			 	if (this.timeSincePHMDied > 1.25f && this.timeSincePHMDied < 1.35f) {
					this.jumpPressed = true;
					this.calculateJumpBoost = true;
				}
			 	// From 1.5 s on, every grounded step re-presses a left run, so the hero keeps
			 	// running left after landing.
			 	if (this.timeSincePHMDied > 1.5f && this.grounded) { //Change direction after jump
					this.jumpPressed = false;
					this.moveLeftPressed = true;
					this.zipKeyPressed = true;
				 }
			}			
		
			// While the firing animation plays, horizontal velocity is held at 0 unless the hero
			// is jumping. Walking and running checks are split but follow the same rule.
			if (!this.playingFiringAnimation) {
				if (this.isWalkingRight) this.rbody.velocity = new Vector2(this.walkingSpeed, this.rbody.velocity.y);
				if (this.isWalkingLeft) this.rbody.velocity = new Vector2(-this.walkingSpeed, this.rbody.velocity.y); 
			}
			else { //Handling horizontal movements while hero firing
				if (!this.isJumpingRight && !this.isJumpingLeft)
					this.rbody.velocity = new Vector2(0, this.rbody.velocity.y);
			}
			
			if (!this.playingFiringAnimation) {
				if (this.isRunningRight) this.rbody.velocity = new Vector2(this.currentSpeed, this.rbody.velocity.y);				
				if (this.isRunningLeft) this.rbody.velocity = new Vector2(-this.currentSpeed, this.rbody.velocity.y);
			}
			else { //Handling horizontal movements while hero firing
				if (!this.isJumpingRight && !this.isJumpingLeft)
					this.rbody.velocity = new Vector2(0, this.rbody.velocity.y);
			}
			
			//Apply jump forces, increasing jump count. 
			if (this.isJumpingRight || this.isJumpingLeft) {				
				// Deceleration applies only while airborne. Vertical force drops by 1.07 per step,
				// for example 24.5, 23.43, and so on, until it would go below 1.07.
				if (!this.grounded) {
					if (this.jumpCount < 1) this.jumpCount = 1;
					if (this.verticalJumpForce > this.verticalJumpDeceleration) 
						this.verticalJumpForce -= this.verticalJumpDeceleration;
					// Mathf.Round(12.5/2) is 6. Above that, the horizontal force drops by 0.4 per
					// step, then by 0.2 per step until it reaches 4.
					if (this.horizontalJumpForce > Mathf.Round(this.defaultHorizontalJumpForce/2))
						this.horizontalJumpForce -= this.horizontalJumpDeceleration*2;
					else if (this.horizontalJumpForce > 4f)
						this.horizontalJumpForce -= this.horizontalJumpDeceleration;
				}				
				
				// Vertical velocity is overwritten every step during a jump. Horizontal velocity
				// is replaced only while a direction key is held; otherwise the current x speed is
				// kept.
				this.rbody.velocity = 
					new Vector2(this.rbody.velocity.x, this.verticalJumpForce);
				if (this.moveRightPressed)
					this.rbody.velocity = 
						new Vector2(this.horizontalJumpForce, this.rbody.velocity.y);
				if (this.moveLeftPressed)
					this.rbody.velocity = 
						new Vector2(-this.horizontalJumpForce, this.rbody.velocity.y);
			}
			
		}
		
		public void ApplyDamage(float damage) {
			// Damage is truncated toward zero after subtraction, so health 30 with damage 2.7
			// gives 27. Health is clamped at 0, which is the exact value Update checks to start
			// the death sequence.
			this.health = (int)(this.health-damage);
			if (this.health <= 0) this.health = 0;
		}
	}
