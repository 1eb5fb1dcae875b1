using UnityEngine;

[System.Serializable]
public class ds2_controls : MonoBehaviour {

	//references and variables
	[HideInInspector]
	public float cachedDeltaTime;
	[HideInInspector]
	public Animator anim;
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	[HideInInspector]
	public Transform projectile;
	[HideInInspector]
	public string cloneOrigin;
	[HideInInspector]
	public bool originObjFacingRight, originObjFacingLeft;
		
	//for all projectiles of this type
	[HideInInspector]
	public float GM_TimeSinceLevelLoad;
	[HideInInspector]
	public Rigidbody2D rbody;
	[HideInInspector]
	public float defaultGravityScale;
	[HideInInspector]
	public CircleCollider2D projectileColl;
	[HideInInspector]
	public float projectileSpeed, defaultProjectileSpeed, decreaseRate;
	[HideInInspector]
	public bool enemyDamageApplied;
	//to determine when projectile was generated and when projectile is dead
	[HideInInspector]
	public float timeToLive, timeOut, startingTimeToLive, earlyStageOfTraj;
	[HideInInspector]
	public int damage;
	[HideInInspector]
	public bool heroDamageApplied;

	//for impact calculations
	[HideInInspector]
	public int impactStatus;
	[HideInInspector]
	public Vector3 positionOfImpact;
	[HideInInspector]
	public float impactOffset;
	[HideInInspector]
	public bool isTraveling, impactMade;
	[HideInInspector]
	public float timeSinceImpact, timeOfImpactAnimation;
	[HideInInspector]
	public float speedDecreaseMultiplier;
	[HideInInspector]
	public bool recycle;
	//to determine in which direction a projectile will veer when hit
	[HideInInspector]
	public int x, directionOfForce;

	[HideInInspector]
	public Vector3 cacheArea, toTheRight, toTheLeft, toTheRightDown, toTheLeftDown;
	[HideInInspector]
	public bool animate;
	[HideInInspector]
	private int[] msgParameters = new int[2];
	[HideInInspector]
	public GameObject otherObj;
	[HideInInspector]
	public bool wallObstructingProj;
	[HideInInspector]
	public AudioSource dangerSphereWallHit;

	void Start(){
		
		// Placeholder frame time until the first Update overwrites it with the real delta time.
		cachedDeltaTime = 0.02f;
		anim = gameObject.GetComponent (typeof(Animator)) as Animator;
		spriteRenderer = renderer as SpriteRenderer;
		projectile = GetComponent (typeof(Transform)) as Transform;
		
		//default speed
		//assign variables to the ones used directly in calculations in case we need to modify projectiles without losing default value for recycling
		projectileSpeed = 14.5f;
		// Keep the starting speed apart from the working one so recycling can restore it after the
		// flight has slowed it down.
		defaultProjectileSpeed = projectileSpeed;
		decreaseRate = 1.5f;
		GM_TimeSinceLevelLoad = 0;
		rbody = GetComponent (typeof(Rigidbody2D)) as Rigidbody2D;
		defaultGravityScale = rbody.gravityScale;
		projectileColl = GetComponent(typeof(CircleCollider2D)) as CircleCollider2D;
		timeToLive = 6.25f;
		timeOut = 0;
		startingTimeToLive = timeToLive;
		// The dip begins 0.4 seconds after launch: 6.25 - 0.4 = 5.85, so the straight flight lasts
		// only while timeToLive stays above 5.85.
		earlyStageOfTraj = startingTimeToLive - 0.4f;
		damage = 15;
		heroDamageApplied = false;
		speedDecreaseMultiplier = 0.99f;
		x = 0;
		impactOffset = 0.3f;
		timeSinceImpact = 0;
		timeOfImpactAnimation = 0.4f;
		// Parking spot for spent projectiles, away from play.
		cacheArea = new Vector3 (10, 10, 0);
		toTheRight = new Vector3 (1, 0, 0);
		toTheLeft = new Vector3 (-1, 0, 0);
		// A small downward component makes the projectile sink slightly on each step once the dip
		// phase begins.
		toTheRightDown = new Vector3 (1, -0.03f, 0);
		toTheLeftDown = new Vector3 (-1, -0.03f, 0);
		dangerSphereWallHit = GameObject.Find ("danger_sphere_wall_hit").GetComponent (typeof(AudioSource)) as AudioSource;
	}

	void Update(){

		cachedDeltaTime = Time.deltaTime;

		//department of recycling
			
		if(recycle){
				
			projectileColl.enabled = true;
			timeToLive = startingTimeToLive;
			float a = 0;
			Quaternion q = projectile.rotation;
			// Only the z component of the quaternion is cleared; the other components are left as
			// they were.
			q.z = a;
			projectile.rotation = q;
			projectileSpeed = defaultProjectileSpeed;
			heroDamageApplied = false;
			rbody.gravityScale = defaultGravityScale;
			rbody.fixedAngle = false;
			isTraveling = false;
			impactStatus = 0;
			impactMade = false;
			timeSinceImpact = 0;
			enemyDamageApplied = false;
			x = 0;
			recycle = false;
		}
			
		GM_TimeSinceLevelLoad = Time.timeSinceLevelLoad;
			
		//culling: do not animate if object is not active or if its animator component is disabled
		if(gameObject.activeSelf && anim.enabled){
			animate = true;
		}
		else{
			animate = false;
		}
			
		//creating an impact if an obstructing wall was found
		if(wallObstructingProj){
			if(originObjFacingRight){
				impactStatus = 1;
				positionOfImpact = projectile.position;
			}
			else if(originObjFacingLeft){
				impactStatus = 2;
				positionOfImpact = projectile.position;
			}
			//send backfire message to main character
			GameObject.Find ("hero_lucas").SendMessage ("ApplyDamage", 30);
			(GameObject.Find ("hero_lucas").GetComponent (typeof(hero_lucas_scr)) as hero_lucas_scr).backFire = true;
			wallObstructingProj = false;
		}
			
		//departmenet of timing: determine if the projectile needs to be "destroyed" by checking its time to live
		timeToLive -= cachedDeltaTime;
		// Once the lifetime runs out, the projectile is parked and deactivated, and the rest of
		// this frame still runs.
		if(timeToLive < timeOut){
			projectile.position = cacheArea;
			animate = false;
			gameObject.SetActive (false);
		}
			
		//department of locomotion
		if(originObjFacingRight && !impactMade){
			if(!isTraveling && animate){
				anim.SetBool ("travel_right", true);
				isTraveling = true;
			}
			// Speed falls by 1.5 per second, so 14.5 drops to about 5.1 over the 6.25 second
			// lifetime; nothing clamps it at zero.
			projectileSpeed -= decreaseRate * cachedDeltaTime;
			if(timeToLive > earlyStageOfTraj){
				projectile.Translate (toTheRight * projectileSpeed * cachedDeltaTime);
			}
			//projectile is nearing the end of its life: tweak its trajectory to match player's height position
			else{
				projectile.Translate (toTheRightDown * projectileSpeed * cachedDeltaTime);
			}
		}
		if(originObjFacingLeft && !impactMade){
			if(!isTraveling && animate){
				anim.SetBool ("travel_left", true);
				isTraveling = true;
			}
			projectileSpeed -= decreaseRate * cachedDeltaTime;
			if(timeToLive > earlyStageOfTraj){
				projectile.Translate (toTheLeft * projectileSpeed * cachedDeltaTime);
			}
			//projectile is nearing the end of its life: tweak its trajectory to match player's height position
			else{
				projectile.Translate (toTheLeftDown * projectileSpeed * cachedDeltaTime);
			}
		}
			
		//department of face smashing
		//the damage source travelled right and hit a wall at the right side
		if(impactStatus == 1){
			//position projectile in a spot that will show its face smashing on the wall in an efficient manner
			projectile.position = new Vector3 (positionOfImpact.x + impactOffset, projectile.position.y, projectile.position.z);
			// This is gated on animate, so with culling active neither the collider nor the impact
			// flag changes and the smash timer never starts.
			if(!impactMade && animate){
				projectileColl.enabled = false;
				anim.SetBool ("impact_left_side", true);
				impactMade = true;
			}
			//allow for the animation to finish before hiding projectile
			if(timeSinceImpact > timeOfImpactAnimation){
				projectile.position = cacheArea;
				animate = false;
				gameObject.SetActive (false);
			}
		}
		//the damage source travelled left and hit a wall at the left side
		if(impactStatus == 2){
			//position projectile in a spot that will show its face smashing on the wall in an efficient manner
			projectile.position = new Vector3 (positionOfImpact.x - impactOffset, projectile.position.y, projectile.position.z);
			if(!impactMade && animate){
				projectileColl.enabled = false;
				anim.SetBool ("impact_right_side", true);
				impactMade = true;
			}
			//allow for the animation to finish before hiding projectile
			if(timeSinceImpact > timeOfImpactAnimation){
				projectile.position = cacheArea;
				animate = false;
				gameObject.SetActive (false);
			}
		}
		//department of timekeeping: once the projectile has made impact with a wall, advance a timer towards destruction of projectile
		if(impactMade){
			// The sound plays only on the first frame after impact, while the timer is still
			// exactly zero, and only when the sprite is on screen.
			if (spriteRenderer.isVisible && timeSinceImpact == 0) dangerSphereWallHit.Play ();
			timeSinceImpact += cachedDeltaTime;
		}
	}
		
	/// <summary>
	/// Any contact that is not with the hero counts as an impact; only enemies and bosses take
	/// damage, and only once per flight.
	/// </summary>
	void OnCollisionEnter2D(Collision2D  coll){
		otherObj = coll.gameObject;

		//do not apply damage if the other object is the player; will apply damage provided the other object has the appropriate tag
		if(!otherObj.CompareTag("hero")){
			//fix the angle of the sprite
			rbody.fixedAngle = true;
			// The heavier gravity makes the projectile drop after a hit.
			rbody.gravityScale = 2.25f;
			//make projectile perform the proper action

			//set damage
			damage = 15;
			
			//set impact position and impact status
			//if the source of the projectile is an object that was facing the right, then set impact status accordingly
			//projectile will turn into a face smash upon impact - it will animate it on the right side of the wall
			if(originObjFacingRight){
				impactStatus = 1;
				positionOfImpact = projectile.position;
			}
			//if the source of the projectile is an object that was facing the left, then set impact status accordingly
			//projectile will turn into a face smash upon impact - it will animate it on the left side of the wall
			else if(originObjFacingLeft){
				impactStatus = 2;
				positionOfImpact = projectile.position;
			}

			//determine in which direction to veer when hit
			if(originObjFacingRight) directionOfForce = 1;
			else directionOfForce = 2;
			msgParameters[0] = damage;
			msgParameters[1] = directionOfForce;
			
			//otherwise, send the message to the object that it collided with
			if(!enemyDamageApplied){
				if(otherObj.CompareTag("enemy") || otherObj.CompareTag("boss")){
					// The receiver gets a two-item array holding the damage and the direction of
					// force.
					otherObj.SendMessage ("ApplyDamage", msgParameters);
					enemyDamageApplied = true;
				}
			}
				
		}
			
	}
		

}
