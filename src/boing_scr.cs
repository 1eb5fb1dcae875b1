/*
 * A bouncer that launches the hero when the hero's trigger collider touches it. OnTriggerEnter2D
 * plays a sound, stores the hero's facing direction, makes this body kinematic and sets
 * boingTriggered. Each frame, Update runs the timer, lowers forceFactor and sets applyBoingForce.
 * On each physics step, FixedUpdate pushes the hero's Rigidbody2D while that flag is set. Nothing
 * runs until the object is activated, either by becoming visible or by activateImmediately. Start
 * must run first, because it finds the hero and the sound and fills the randomizer table.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class boing_scr : MonoBehaviour
{
	[HideInInspector]
	public float cachedDeltaTime;
	[HideInInspector]
	public float reduction;
	[HideInInspector]
	public GameObject _GM;
	[HideInInspector]
	public GameObject hero;
	[HideInInspector]
	public Rigidbody2D heroRbody;
	[HideInInspector]
	public Transform heroTransform;
	[HideInInspector]
	public hero_lucas_scr heroControls;
	[HideInInspector]
	public Transform boing;
	[HideInInspector]
	public bool boingEnabled;
	[HideInInspector]
	public bool boingTriggered;
	[HideInInspector]
	public float boingIntervalTimer;
	[HideInInspector]
	public float boingInterval;
	[HideInInspector]
	public float forceFactor;
	[HideInInspector]
	public int horizontalMultiplier;
	[HideInInspector]
	public int verticalMultiplier;
	[HideInInspector]
	public float horizBoostFactor;
	[HideInInspector]
	public float vertBoostFactor;
	[HideInInspector]
	public float defaultForceFactor;
	[HideInInspector]
	public float randomizer;
	[HideInInspector]
	public float deceleration;
	[HideInInspector]
	public float doubleIt;
	[HideInInspector]
	public bool forceRight;
	[HideInInspector]
	public bool forceLeft;
	[HideInInspector]
	public bool applyBoingForce;
	[HideInInspector]
	public int x;
	[HideInInspector]
	public bool activated;
	[HideInInspector]
	public bool deactivated;
	public bool keepActiveOffScreen;
	public bool activateImmediately;
	[HideInInspector]
	public int numOfRandomizers;
	[HideInInspector]
	public int randomizersIndex;
	/// <summary>
	/// Holds eight strength multipliers between 1 and 1.25, filled in Start and used in turn, one
	/// per boing; numOfRandomizers must not be larger than this length.
	/// </summary>
	float[] randomizers = new float[8];
	[HideInInspector]
	public KeyCode jump;
	[HideInInspector]
	public AudioSource boingSound;
	
	public boing_scr()
	{
	}
	
	public virtual void Start()
	{
		this.cachedDeltaTime = 0.02f;
		this.reduction = 0.02f;
		this._GM = GameObject.Find("_GM");
		this.hero = GameObject.Find("hero_lucas");
		// If the hero is missing or inactive, heroRbody, heroTransform and heroControls stay null.
		if (((bool)this.hero && this.hero.activeInHierarchy)) 
		{
			this.heroRbody = ((Rigidbody2D)(this.hero.GetComponent(typeof(Rigidbody2D))));
			this.heroTransform = ((Transform)(this.hero.GetComponent(typeof(Transform))));
			this.heroControls = ((hero_lucas_scr)(this.hero.GetComponent(typeof(hero_lucas_scr))));
		}
		this.boing = ((Transform)(this.gameObject.GetComponent(typeof(Transform))));
		this.boingEnabled = true;
		this.boingIntervalTimer = 0;
		this.boingInterval = 0.4f;
		this.forceFactor = 4.8f;
		this.horizontalMultiplier = 1;
		this.horizBoostFactor = 17f;
		this.vertBoostFactor = 340f;
		this.verticalMultiplier = 1;
		// Keeps 4.8 as the resting value; Update treats any other forceFactor as a boing in
		// progress.
		this.defaultForceFactor = this.forceFactor;
		this.deceleration = 10.25f;
		this.doubleIt = 2f;
		this.randomizer = 1f;
		this.numOfRandomizers = 8;
		this.jump = KeyCode.Space;
		this.boingSound = ((AudioSource)(GameObject.Find("boing_sound").GetComponent(typeof(AudioSource))));
		if (this.activateImmediately) 
		{
			this.activated = true;
		}
		this.randomizersIndex = 0;
		while ((this.randomizersIndex < this.numOfRandomizers)) 
		{
			// Rounds to two decimals, for example 1.137 * 100 = 113.7, which rounds to 114 and
			// gives 1.14.
			this.randomizers[this.randomizersIndex] = (Mathf.Round((UnityEngine.Random.Range(1f, 1.25f) * 100)) / 100);
			this.randomizersIndex = (this.randomizersIndex + 1);
		}
		this.randomizersIndex = 0;
	}
	
	public virtual void Update()
	{
		if (this.activated) 
		{
			if (this.boingEnabled) 
			{
				this.cachedDeltaTime = Time.deltaTime;
				 var dt_16_7_ = this.boing.rotation;

				// Zeroes the z component of the rotation quaternion every active frame.
				dt_16_7_.z = 0;
				this.boing.rotation = dt_16_7_;
				if (this.boingTriggered) 
				{
					this.boingIntervalTimer += this.cachedDeltaTime;
					// x is a once-per-boing latch. On the first triggered frame it takes one
					// deceleration step off forceFactor, which moves the value off the default so
					// the check below doesn't reset it at once, and it picks the next multiplier;
					// with 1.14 the results are int(19.38) = 19 horizontal and int(387.6) = 387
					// vertical.
					if ((this.x < 1)) 
					{
						this.forceFactor -= (this.deceleration * this.cachedDeltaTime);
						this.randomizer = this.randomizers[this.randomizersIndex];
						this.randomizersIndex++;
						if ((this.randomizersIndex == this.numOfRandomizers)) 
						{
							this.randomizersIndex = 0;
						}
						this.horizontalMultiplier = ((int)((this.randomizer * this.horizBoostFactor)));
						this.verticalMultiplier = ((int)((this.randomizer * this.vertBoostFactor)));
						this.x = 1;
					}
				}
				// After 0.4 seconds this releases the body and clears boingTriggered, so a new
				// contact can be accepted.
				if ((this.boingIntervalTimer > this.boingInterval)) 
				{
					this.rigidbody2D.isKinematic = false;
					this.boingTriggered = false;
					this.boingIntervalTimer = 0;
				}
				// The force continues while forceFactor is off its default and above twice one
				// frame's deceleration; at 60 fps the limit is 20.5 * 0.0167, about 0.34, so 4.8
				// falls below it in roughly half a second.
				if (((this.forceFactor != this.defaultForceFactor) && (this.forceFactor > (((this.deceleration * this.doubleIt) * this.cachedDeltaTime))))) 
				{
					this.applyBoingForce = true;
				}
				else
				{
					this.applyBoingForce = false;
				}
				if (this.applyBoingForce) 
				{
					this.forceFactor -= (this.deceleration * this.cachedDeltaTime);
				}
				else
				{
					// Runs on every idle frame as well, which keeps x at 0 and forceFactor at its
					// default, ready for the next contact.
					this.rigidbody2D.isKinematic = false;
					this.forceFactor = this.defaultForceFactor;
					this.boingTriggered = false;
					this.boingIntervalTimer = 0;
					this.x = 0;
				}
			}
		}
	}
	
	public virtual void FixedUpdate()
	{
		// Uses the flag Update set this frame; once deactivated is set, no force is applied again.
		if (((!(this.deactivated) && this.applyBoingForce))) 
		{
			if (this.forceRight) 
			{
				if (this.heroControls.isFalling) 
				{
					// While the hero is falling, the push is horizontal only, and each step takes
					// a further 10.25 * 2 * 0.02 = 0.41 off forceFactor on top of Update's decay.
					this.forceFactor -= ((this.deceleration * this.doubleIt) * this.reduction);
					this.heroRbody.AddForce(new Vector2((this.forceFactor * this.horizontalMultiplier), 0f));
				}
				else
				{
					// When the hero is not falling, the push covers both axes; for example 4.629 *
					// 19 gives about 88 sideways and 4.629 * 387 gives about 1791 upward.
					this.heroRbody.AddForce(new Vector2((this.forceFactor * this.horizontalMultiplier), (this.forceFactor * this.verticalMultiplier)));
				}
			}
			else
			{
				// This mirrors the right-hand case with a negated x. If neither direction flag is
				// set, no force is applied.
				if (this.forceLeft) 
				{
					if (this.heroControls.isFalling) 
					{
						this.forceFactor -= ((this.deceleration * this.doubleIt) * this.reduction);
						this.heroRbody.AddForce(new Vector2(-(this.forceFactor * this.horizontalMultiplier), 0f));
					}
					else
					{
						this.heroRbody.AddForce(new Vector2(-(this.forceFactor * this.horizontalMultiplier), (this.forceFactor * this.verticalMultiplier)));
					}
				}
			}
		}
	}
	
	public virtual void OnBecameVisible()
	{
		// Activation only turns on; nothing in this class clears it.
		if (!(this.activated)) 
		{
			this.activated = true;
		}
	}
	
	public virtual void OnBecameInvisible()
	{
		if (((!(this.deactivated) && !(this.keepActiveOffScreen)) && ((bool)this.hero))) 
		{
			// Disables the object only when the hero's x is greater than this object's x, so a
			// bouncer the hero hasn't reached stays alive when it leaves view.
			if (!((this.heroTransform.position.x <= this.transform.position.x))) 
			{
				this.deactivated = true;
				this.gameObject.SetActive(false);
			}
		}
	}
	
	public virtual void OnTriggerEnter2D(Collider2D otherCollider)
	{
		// The !boingTriggered test ignores new contacts until the interval or the reset in Update
		// clears it. The direction is taken once here and kept for the whole boing; if there is no
		// hero, the previous direction flags stay as they were.
		if ((((this.gameObject.activeSelf && this.boingEnabled) && otherCollider.CompareTag("hero")) && !(this.boingTriggered))) 
		{
			this.boingSound.Play();
			if (((bool)this.hero)) 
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
			}
			// The body stays kinematic while triggered; Update clears this after the interval or
			// on reset.
			this.rigidbody2D.isKinematic = true;
			this.boingTriggered = true;
		}
	}
	
	public virtual void Main()
	{
	}
}
