using System;
using UnityEngine;

[Serializable]
public class koi_fish_controls : MonoBehaviour
{
	[HideInInspector]
	public float cachedDeltaTime;
	
	[HideInInspector]
	public Animator anim;

	[HideInInspector]
	public bool animate;
	
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	
	[HideInInspector]
	public Rigidbody2D rbody;
	
	[HideInInspector]
	public Transform koi;
	
	[HideInInspector]
	public float defaultGravityScale;

	[HideInInspector]
	private CircleCollider2D[] colls = new CircleCollider2D[2];

	// Collider component that triggers damage between the hero and the koi Fish.
	[HideInInspector]
	public CircleCollider2D bodyColl;

	[HideInInspector]
	public CircleCollider2D stompColl;
	
	[HideInInspector]
	public bool collsDisabled;
	
	[HideInInspector]
	public float horizMovementSpeed;
	
	[HideInInspector]
	public float vertMovementSpeed;
	
	[HideInInspector]
	public float defaultVertMovementSpeed;
	
	[HideInInspector]
	public float minMovementSpeed;
	
	[HideInInspector]
	public float maxMovementSpeed;
	
	[HideInInspector]
	public int damage;
	
	[HideInInspector]
	public GameObject hero;
	
	[HideInInspector]
	public Transform heroTransform;
	
	[HideInInspector]
	public Rigidbody2D heroRbody;
	
	[HideInInspector]
	public hero_lucas_scr heroControls;
	
	[HideInInspector]
	public int enemyValue;
	
	[HideInInspector]
	public GameSetup gameSetup;
	
	[HideInInspector]
	public bool heroDamageApplied;
	
    [HideInInspector]
    public Vector3 positionOfImpact;

    [HideInInspector]
    public bool impactMade;

    [HideInInspector]
    public float timeSinceImpact;
	
	[HideInInspector]
	public float highSpeedChangeRate;
	
	[HideInInspector]
	public float medSpeedChangeRate;
	
	[HideInInspector]
	public float lowSpeedChangeRate;
	
	[HideInInspector]
	public int x;
	
	[HideInInspector]
	public Vector3 up;
	
	[HideInInspector]
	public Vector3 down;
	
	[HideInInspector]
	public bool moveUp;

	[HideInInspector]
	public bool moveDown;

	[HideInInspector]
	public bool isMovingUpward;
	
	[HideInInspector]
	public bool isMovingDownward;

	[HideInInspector]
	public float currentXPos;

	[HideInInspector]
	public float currentYPos;

	[HideInInspector]
	public float startingXPos;

	[HideInInspector]
	public float startingYPos;

	[HideInInspector]
	public float topBoundary;

	[HideInInspector]
	public float bottomBoundary;
	
	[HideInInspector]
	public float leftBoundary;

	[HideInInspector]
	public float rightBoundary;

	[HideInInspector]
	public float collsDisablementPoint;
	
	[HideInInspector]
	public bool maxDistanceReached;

	[HideInInspector]
	public bool enemyVisible;
	
	[HideInInspector]
	public bool isJumping;
	
	public bool jumpLeft;
	
	public bool jumpRight;

	public float lateralJumpSpeed;
	
	[HideInInspector]
	public float defaultLateralJumpSpeed;

	public float jumpHeight;

	public float jumpDistance;
	
	public float jumpDelay;
	
	[HideInInspector]
	public bool stompedTriggered;

	[HideInInspector]
	public bool stompedRight;
	
	[HideInInspector]
	public bool stompedLeft;
	
	[HideInInspector]
	public float velocityChangeRate;

	[HideInInspector]
	public float translationRate;
	
	[HideInInspector]
	public float forceFactor;

	[HideInInspector]
	public bool forceRight;

	[HideInInspector]
	public bool forceLeft;
	
	[HideInInspector]
	public float horizontalForceRate;

	[HideInInspector]
	public float verticalForceRate;

	[HideInInspector]
	public float forceDecreaseRate;
	
	[HideInInspector]
	public float reductionRate;

	[HideInInspector]
	public bool addStompForceRight;

	[HideInInspector]
	public bool addStompForceLeft;
    
	[HideInInspector]
	public bool heroIsFlashing;
	
	[HideInInspector]
	public bool heroFlashed;
	
	[HideInInspector]
	public bool enemyShotRight;
	
	[HideInInspector]
	public bool enemyShotLeft;
	
	[HideInInspector]
	private int[] msgParameters = new int[2];
	
	[HideInInspector]
	public int health;
	
	[HideInInspector]
	public bool enemyDied;
	
	[HideInInspector]
	public float timeSinceDeath;
	
	[HideInInspector]
	public float timeToDeactivate;
	
	[HideInInspector]
	public bool rotateRight;
	
	[HideInInspector]
	public bool rotateLeft;
	
	[HideInInspector]
	public Vector3 rightRotation;

	[HideInInspector]
	public Vector3 leftRotation;

	[HideInInspector]
	public float rateOfRotation;

	[HideInInspector]
	public bool moveRightUponDeath;

	[HideInInspector]
	public bool moveLeftUponDeath;
	
	[HideInInspector]
	public float twentieth;

	[HideInInspector]
	public float half;
	
	[HideInInspector]
	public float maxDistanceAway;
	
	[HideInInspector]
	public int numOfDelays;
	
	[HideInInspector]
	public int delaysIndex;

    private float[] delays = new float[5];
    
	[HideInInspector]
	public bool heroReadyToPlay;
	
	[HideInInspector]
	public AudioSource enemyStompedSound;
	
	public void Start()
	{
		cachedDeltaTime = 0.02f;
		anim = (Animator)GetComponent(typeof(Animator));
		animate = true;
		spriteRenderer = renderer as SpriteRenderer;
		horizMovementSpeed = 6;
		vertMovementSpeed = 12;
		defaultVertMovementSpeed = vertMovementSpeed;
		minMovementSpeed = 2.5f;
		maxMovementSpeed = 15;
		rbody = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
		koi = (Transform)GetComponent(typeof(Transform));
		defaultGravityScale = rbody.gravityScale;
		damage = 30;
		hero = GameObject.Find("hero_lucas");
		heroTransform = (Transform)hero.GetComponent(typeof(Transform));
		heroRbody = (Rigidbody2D)hero.GetComponent(typeof(Rigidbody2D));
		heroControls = (hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr));
		enemyValue = 95;
		gameSetup = (GameSetup)GameObject.Find("_GM").GetComponent(typeof(GameSetup));
		heroDamageApplied = false;
		highSpeedChangeRate = 2.5f;
		medSpeedChangeRate = 1.9f;
		lowSpeedChangeRate = 1.2f;
		timeSinceImpact = 0;
		up = new Vector3(0, 1, 0);
		down = new Vector3(0, -1, 0);
		isMovingUpward = true;
		currentXPos = koi.position.x;
		currentYPos = koi.position.y;
		startingXPos = currentXPos;
		startingYPos = currentYPos;
		topBoundary = startingYPos + jumpHeight;
		bottomBoundary = startingYPos;

		if (jumpLeft)
		{
			// The jump covers jumpDistance on one side of the start point; with neither jumpLeft
			// nor jumpRight set, both side boundaries stay at zero.
			leftBoundary = startingXPos - jumpDistance;
			rightBoundary = startingXPos;
		}
		
		else if (jumpRight)
		{
			rightBoundary = startingXPos + jumpDistance;
			leftBoundary = startingXPos;
		}

		// Five units below the water line the colliders are switched off; OnBecameVisible turns
		// them back on.
		collsDisablementPoint = bottomBoundary - 5;
		colls = GetComponentsInChildren<CircleCollider2D>();
		bodyColl = colls[0];
		stompColl = colls[1];
		collsDisabled = false;		
		isJumping = true;
		defaultLateralJumpSpeed = lateralJumpSpeed;
		
		// A jumpDelay of zero in the inspector counts as unset and falls back to 2.5 seconds.
		if (jumpDelay == 0)
			jumpDelay = 2.5f;

        velocityChangeRate = 880;
        translationRate = 1.15f;
        forceFactor = 5;
        horizontalForceRate = 3530;
        verticalForceRate = 9990;
        forceDecreaseRate = 9.8f;
        reductionRate = 0.02f;
		
        health = 10;
        timeSinceDeath = 0;
        timeToDeactivate = 7;
        rightRotation = new Vector3(0, 0, -10);
        leftRotation = new Vector3(0, 0, 10);
        rateOfRotation = 110;
        twentieth = 0.2f;
        half = 0.5f;
        maxDistanceAway = 25;
		
        enemyStompedSound = (AudioSource)GameObject.Find("enemy_stomped").GetComponent(typeof(AudioSource));
		
		// The range from which random jump delays can occur
		// is the jumpDelay value minus one and a half seconds,
		// up to the jumpDelay value plus one and a half seconds.
		numOfDelays = 5;
		// Each jump delay computed is rounded to two decimal places, and will be stored in a float array.
		delaysIndex = 0;
		
		// Fills all five delays from jumpDelay ± 1.5 s, rounded to hundredths; with the default
		// 2.5 s each value lies between 1.00 and 4.00.
		for (; delaysIndex < numOfDelays; delaysIndex ++)
			delays[delaysIndex] = Mathf.Round(UnityEngine.Random.Range(jumpDelay - 1.5f, jumpDelay + 1.5f) * 100) / 100;

        // Set the first jump delay based on the highest index in the dalays array.
		jumpDelay = delays[delaysIndex - 1];
		
        // Reset delaysIndex back to the first index in the array.
        delaysIndex = 0;
	}
	
	public void Update()
	{
		// Have the koi fish object stay where it is until the hero
		// is ready.
		if (!heroReadyToPlay)
		{
			// Pins the fish to its starting height until the hero reports readyToPlay, so gravity
			// cannot pull it down before play begins.
			koi.position = new Vector3(koi.position.x, startingYPos, koi.position.z);
			
            if (heroControls.readyToPlay)
				heroReadyToPlay = true;
		}
		
        if (heroReadyToPlay)
        {
			cachedDeltaTime = Time.deltaTime;
			
			currentXPos = koi.position.x;
			
            currentYPos = koi.position.y;
			
            // Once the hero is more than maxDistanceAway (25) units to the right, the fish
            // deactivates itself for good.
            if (heroTransform)
				if (heroTransform.position.x > (currentXPos + maxDistanceAway))
	                    gameObject.SetActive(false);
			
            if (!collsDisabled && (currentYPos < collsDisablementPoint))
            {
                bodyColl.enabled = false;
                stompColl.enabled = false;
                collsDisabled = true;
            }

			if (!isJumping && !enemyDied)
			{
				// Tick down the timer that counts the duration until the koi fish is
				// safe to jump again.
				jumpDelay =jumpDelay - cachedDeltaTime;
	            
				// The jump timer has run out, so the fish is moved back to its starting point and
				// the next stored delay is taken.
				if (jumpDelay < 0)
				{
                    // Reset the koi fish back to its starting sport in the water so it can jump
                    // again. A random range of delay seconds will occur before jumping again within
					// the timer variable below.
					koi.position = new Vector3(startingXPos, koi.position.y, koi.position.z);
					koi.position = new Vector3(koi.position.x, startingYPos, koi.position.z);
					currentXPos = startingXPos;
					currentYPos = startingYPos;
					
                    jumpDelay = delays[delaysIndex];

					// Steps through the five delays in order and wraps back to the first, so the
					// pause pattern repeats every five jumps.
					delaysIndex ++;
					
                    // Set the current index of the delays array back to the first value after
                    // the last index reaches the end of the array.
                    if (delaysIndex == numOfDelays)
						delaysIndex = 0; 

					isJumping = true;
				}
			}
            
			// The parabolic spline like a portion of an arc which is scripted here that the koi fish object
			// takes. For direction, that is determined by whether or not a to the left
			// or to the right lateral jump by the enemy should occur.
			if (jumpLeft)
			{
                // Once the lateral boundary has been passed while moving upward, switch to moving downward.
                // Once the fish falls below its starting height, the jump ends.
				if (isJumping && isMovingUpward && (currentXPos < leftBoundary))
				{
					if (!maxDistanceReached)
					{
						moveDown = true;
						isMovingUpward = false;
						maxDistanceReached = true;
					}
				}
				
				else if (isJumping && isMovingDownward && (currentYPos < bottomBoundary) && !maxDistanceReached)
				{
					moveUp = true;
					isMovingDownward = false;
					maxDistanceReached = true;
					isJumping = false;
				}
			}
            
			// A similar apex change occurs with lateral jumps toward the right.
			else if (jumpRight)
			{
				if (isJumping && isMovingUpward && (currentXPos > rightBoundary))
				{
					if (!maxDistanceReached)
					{
						moveDown = true;
						isMovingUpward = false;
						maxDistanceReached = true;
					}
				}
				
				else if (isJumping && isMovingDownward && (currentYPos < bottomBoundary) && !maxDistanceReached)
				{
					moveUp = true;
					isMovingDownward = false;
					maxDistanceReached = true;
					isJumping = false;
				}
			}
			
            // Adjust the velocity speed along the vertical (y) axis of the cartesian coodinate
            // system based on movement upward or downward upon leaping out of the water until
            // resetting back underwater. The resulting adjustment is used to determine how
            // how high or low the enemy should jump and how long it should last.
            if (isJumping && !enemyDied)
			{    
				if (isMovingUpward)
				{
		            // While the fish rises its speed falls by 1.9 per second, and while it falls
		            // its speed grows by 1.2 per second. Slowing stops once the speed is at or
		            // below minMovementSpeed (2.5); growing stops at maxMovementSpeed (15).
		            if (vertMovementSpeed > minMovementSpeed)
						vertMovementSpeed = vertMovementSpeed - medSpeedChangeRate * cachedDeltaTime;
				}
					
				else if (isMovingDownward)
		        {
					if (vertMovementSpeed < maxMovementSpeed)
						vertMovementSpeed = vertMovementSpeed + lowSpeedChangeRate * cachedDeltaTime;
				}
			}
			
            // Mimic a parabolic spline like curve when the koi fish leaps out of the water
			// by adjusting the vertical direction with each of the methods below.
			if (isJumping && !enemyDied)
			{
				// moveUp and moveDown are one-frame requests. Each resets the vertical speed (12
				// going up, 2.5 going down) and the animator flags. All three flags are then
				// cleared so the reset happens only once per phase change.
				if (moveUp || moveDown)
				{
					if (moveUp)
					{
						// Set the animator to flip the koi fish upward to depict it jumping.
						if (animate)
						{
							anim.SetBool("flipUpward", true);
							anim.SetBool("flipDownward", false);
						}
						
                        vertMovementSpeed = defaultVertMovementSpeed;
						isMovingUpward = true;
					}
					
					else if (moveDown)
					{
						// Set the animator to flip the koi fish downward to depict it falling.
						if (animate)
						{
							anim.SetBool("flipDownward", true);
							anim.SetBool("flipUpward", false);
						}
						
                        vertMovementSpeed = minMovementSpeed;
						isMovingDownward = true;
					}
					
					maxDistanceReached = false;
					moveUp = false;
					moveDown = false;
				}
			}
			
            // After a stomp, forceFactor decays from 5 by 9.8 per second, roughly half a second in
            // all. While it stays positive it keeps asking FixedUpdate to push the hero.
            if (stompedTriggered && !gameSetup.GM_HeroDied && forceFactor > 0)
			{
				if (forceRight)
					addStompForceRight = true;
				
                else if (forceLeft)
					addStompForceLeft = true;
				
                forceFactor = forceFactor - forceDecreaseRate * cachedDeltaTime;
			}
			
            if (enemyDied)
			{	
				timeSinceDeath+=cachedDeltaTime;
				
                if (timeSinceDeath > timeToDeactivate)
				{
                    animate = false;
					gameObject.SetActive(false);
				}
				
                // After death the sideways drift slows by 2.5 per second until it drops to 0.2 or
                // below.
                if (horizMovementSpeed > twentieth)
					horizMovementSpeed = horizMovementSpeed - highSpeedChangeRate * cachedDeltaTime;
				
                if (rotateRight)
					koi.Rotate(rightRotation * rateOfRotation * cachedDeltaTime);
				
                else
					koi.Rotate(leftRotation * rateOfRotation * cachedDeltaTime);
				
                if (stompedTriggered)
                {
					// The hero's flashing is stopped once the push is nearly spent, or once 0.75 s
					// have passed since death and the hero is grounded.
					if (forceFactor < forceDecreaseRate * cachedDeltaTime || (timeSinceDeath > 0.75f && hero && heroControls.grounded))
					{
						if (hero && heroIsFlashing)
						{
							heroControls.stopFlashingColors = true;
							heroIsFlashing = false;
						}
					}
				}
			}
        }
	}
	
	public void FixedUpdate()
	{
        if (heroReadyToPlay)
        {
			if (isJumping)
			{
				if (isMovingUpward)
					rbody.velocity = new Vector2(rbody.velocity.x, vertMovementSpeed);
				
                else if (isMovingDownward)
					rbody.velocity = new Vector2(rbody.velocity.x, -vertMovementSpeed);
				
                // Horizontal speed is set separately after the vertical speed so that each
                // assignment keeps the other axis's current value.
                if (jumpRight)
					rbody.velocity = new Vector2(lateralJumpSpeed, rbody.velocity.y);
				
                else if (jumpLeft)
					rbody.velocity = new Vector2(-lateralJumpSpeed, rbody.velocity.y);
			}
			
			else if (enemyDied)
			{
				if (moveRightUponDeath)
				{
					if (stompedTriggered)
						rbody.velocity = new Vector2(horizMovementSpeed, rbody.velocity.y);

					else
						rbody.velocity = new Vector2(horizMovementSpeed, rbody.velocity.y);
				}
				
				else
				{
                    if (stompedTriggered)
						rbody.velocity = new Vector2(-horizMovementSpeed, rbody.velocity.y);
					
					else
						rbody.velocity = new Vector2(-horizMovementSpeed, rbody.velocity.y);
				}
				
                if (stompedTriggered && heroRbody && forceFactor > 0)
                {
					if (addStompForceRight)
                    {
						if (!gameSetup.GM_HeroDied)
							heroRbody.AddForce(new Vector2(horizontalForceRate * forceFactor * reductionRate, verticalForceRate * forceFactor * reductionRate));
					}
					
                    else if (addStompForceLeft)
                    {
                        if (!gameSetup.GM_HeroDied)
							heroRbody.AddForce(new Vector2(horizontalForceRate * -forceFactor * reductionRate, verticalForceRate * forceFactor * reductionRate));
					}
				}
			}
		}
	}
	
	public void  OnTriggerEnter2D(Collider2D coll)
	{
        // A stomp counts only while the fish is on screen, has not already hit the hero and has
        // not been stomped before. Disabling both colliders prevents it from firing again.
        if (heroReadyToPlay && (!stompedTriggered && enemyVisible && !impactMade && coll.gameObject.CompareTag("hero")))
        {
			bodyColl.enabled = false;
			stompColl.enabled = false;
			
            // Play the sound of the enemy being stomped.
			enemyStompedSound.Play();
			
			enemyDied = true;
			
            if (!heroFlashed)
            {
                heroControls.flashColors = true;
                heroFlashed = true;
                heroIsFlashing = true;
            }
			
            // The hero's facing decides which way the stomp pushes the hero and which way the fish
            // drifts and spins.
            if (heroControls.facingRight)
            {
                stompedRight = true;
                forceRight = true;
                moveRightUponDeath = true;
                rotateRight = true;
            }

            else
            {
                forceLeft = true;
                stompedLeft = true;
                moveLeftUponDeath = true;
                rotateLeft = true;
            }
			
			isJumping = false;
			rbody.fixedAngle = false;
			spriteRenderer.sortingOrder = 14;
			stompedTriggered = true;
        }
	}

    public void OnCollisionEnter2D(Collision2D coll)
    {
        // Contact damage is applied only once per fish, because impactMade is never reset. A fish
        // that has already been stomped cannot hurt the hero.
        if (heroReadyToPlay && (!impactMade && enemyVisible && !stompedTriggered && coll.gameObject.CompareTag("hero")))
        {
            positionOfImpact = koi.position;
            
			if (!gameSetup.GM_HeroDied && hero.activeSelf)
                hero.SendMessage("ApplyDamage", damage);
            
			impactMade = true;
        }
    }

    public void OnBecameVisible()
    {
        if (!enemyVisible)
            enemyVisible = true;

        if (collsDisabled)
        {
            bodyColl.enabled = true;
            stompColl.enabled = true;
            collsDisabled = false;
        }
    }
	
	public void  OnBecameInvisible()
	{
		if (enemyVisible)
			enemyVisible = false;
	}
	
	/// <summary>
	/// msgParameters[0] is the damage amount. A value of 1 in msgParameters[1] sends the fish right
	/// and spins it right; any other value sends it left.
	/// </summary>
	public void ApplyDamage(int[] msgParameters)
	{
		if (enemyVisible)
		{
			if (msgParameters[1] == 1)
			{
				enemyShotLeft = true;
				moveRightUponDeath = true;
				rotateRight = true;
			}
			
			else
			{
				enemyShotRight = true;
				moveLeftUponDeath = true;
				rotateLeft = true;
			}
			
            health = health - msgParameters[0];
		
            // Score and the kill count go up each time a hit lands at zero health or below; the
            // hit checks only enemyVisible, not enemyDied.
            if (health <= 0)
		    {
				enemyDied = true;
				
                if (animate)
                {
					if (isMovingDownward)
						anim.SetBool("dieDownward", true);
					
                    else
						anim.SetBool("dieUpward", true);
				}
				
				isJumping = false;
				bodyColl.enabled = false;
				stompColl.enabled = false;
				rbody.fixedAngle = false;
				spriteRenderer.sortingOrder = 14;
				
                // enemyValue (95) is added to the shared static score.
                gameSetup.GM_EnemiesDetroyedCount++;
				GameSetup.GM_HeroScore = GameSetup.GM_HeroScore + enemyValue;
		    }
		}
	}
}
