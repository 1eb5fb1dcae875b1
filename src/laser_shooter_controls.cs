using UnityEngine;
using System.Collections.Generic; //refer to generic dictionaries in scripts

[System.Serializable]
public class laser_shooter_controls : MonoBehaviour {

	public bool weaponFacingRight;

	//GAMEOBJECT
	[HideInInspector] public float cachedDeltaTime;

	[HideInInspector] public bool flipped;
	
	[HideInInspector] public SpriteRenderer spriteRenderer;
	[HideInInspector] public Animator anim; 
	[HideInInspector] public Transform weapon; 

	//GAME SETUP GAMEOBJECT
	[HideInInspector] public GameSetup gameSetupControls;

	//HERO GAMEOBJECT
	[HideInInspector] public Transform hero;
	[HideInInspector] public GameObject heroObj;
	[HideInInspector] public hero_lucas_scr heroControls;

	//POSITIONING
	[HideInInspector] public Vector3 target;
	
	//PROJECTILE COMPONENTS
	[HideInInspector] public bool fireProjectile;			//fire shot only if not yet fired
	/// <summary>
	/// Only states 1, 2 and 4 are set in this class; state 4 is followed by state 1 once
	/// projectileTimer passes projectileReloadTime.
	/// </summary>
	[HideInInspector] public int projectileStatus;			//(1) ready to fire(2) firing(3) reloading(4) ready to reload
	[HideInInspector] private int[] firingAngles = new int[11];			//control which trajectories a projectile can be fired
	[HideInInspector] public int angleUponFiring;			//determines angle of current projectile based firing angles
	[HideInInspector] public int lastAngleUponFiring;		//determines angle of last fired projectile based on firing angles
	[HideInInspector] public int randomIndex;				//random index to refer to when generating traject angles randomly
	
	//PROJECTILE POOL COMPONENTS
	[HideInInspector] public GameObject projectile_pool;				//reference to game object that contains the laser_beam_pool_controls
	[HideInInspector] public laser_beam_pooling_controls projectilePoolingControls;		//reference to the controls of the laser_beam_pool object
	
	//PROJECTILE COMPONENTS
	[HideInInspector] public GameObject projectileClone;				//a laser_beam_projectile from the pool of laser_beam_projectiles
	[HideInInspector] public laser_beam_projectile_controls projectileControls;		//controls of the laser_beam_projectile
	[HideInInspector] public Vector3 projectileOrigin;	
	
	//TIMING
	[HideInInspector] public float firingTimer;				//time until weapon fires projectile
	[HideInInspector] public float timeToFire;				//actual trigger time until weapon fires projectile
	[HideInInspector] public float defaultTimeToFire;		//default time until weapon fires
	[HideInInspector] public float projectileReloadTime;
	[HideInInspector] public float defaultReloadTime;
	[HideInInspector] public float reloadDelay;

	[HideInInspector] public float projectileTimer;			//time until projectile disables	

	//OBJECT COMPONENTS
	[HideInInspector] public bool weaponDestroyed;						//flag when weapon destryoed
	[HideInInspector] public int health;							//health of weapon
	[HideInInspector] public Vector3 relativePos;

	//FIRING ANGLE
	[HideInInspector] public float angleToTarget;
	[HideInInspector] public float range;

	[HideInInspector] public bool weaponEnabled;
	[HideInInspector] public bool rapidFire; 
	
	//DAMAGE 
	[HideInInspector] public float damageToHero;
	[HideInInspector] public bool damageApplied;
	[HideInInspector] public float timeSinceDamageApplied;
	
	//ANIMATION
	[HideInInspector] public bool animate;

	[HideInInspector] public bool activated;
	[HideInInspector] public bool deactivated;

	//DAMAGE DEALING
	[HideInInspector] private int[] msgParameters = new int[2];

	[HideInInspector] public bool heroReadyToPlay;

	//INITIALIZATION
	void Start () 
	{
		cachedDeltaTime = .02f;
		
		spriteRenderer = renderer as SpriteRenderer; 
		anim = GetComponent(typeof(Animator)) as Animator;
		anim.enabled = false;
		weapon = GetComponent(typeof(Transform)) as Transform; 
		
		//accessing game setup information through contacting the game manager
		gameSetupControls = GameObject.Find("_GM").GetComponent(typeof(GameSetup)) as GameSetup;
		
		heroObj = GameObject.Find("hero_lucas");
		if(heroObj.activeInHierarchy)
		{
			heroControls = heroObj.GetComponent(typeof(hero_lucas_scr)) as hero_lucas_scr;
			hero = heroObj.GetComponent(typeof(Transform)) as Transform; 
		}

		fireProjectile = false; 
		projectileStatus = 1; 
		
		projectile_pool = GameObject.Find ("laser_beam_pool");
		projectilePoolingControls = projectile_pool.GetComponent(typeof(laser_beam_pooling_controls)) as laser_beam_pooling_controls;
		
		/* pre-compute the trajectory angles */
		firingAngles[0] = -90;
		firingAngles[1] = -96;
		firingAngles[2] = -102;
		firingAngles[3] = -108;
		firingAngles[4] = -114;
		firingAngles[5] = -120;
		firingAngles[6] = -126;
		firingAngles[7] = -132;
		firingAngles[8] = -138;
		firingAngles[9] = -144;
		firingAngles[10] = -150;
		// Random.Range(0, 10) on ints never returns 10, so the random picks never reach -150
		// (index 10).
		angleUponFiring = -126;
		
		firingTimer = 0;
		timeToFire = 1.25f;
		defaultTimeToFire = timeToFire;

		projectileReloadTime = 1.5f;
		defaultReloadTime = projectileReloadTime;
		projectileTimer = 0;
		
		health = 500;
		
		angleToTarget = 404;
		range = 2.99f;
		rapidFire = true;

		damageToHero = 30;
		timeSinceDamageApplied = 0;

		animate = true;
	}
	
	//MAIN UPDATE LOOP
	void Update () 
	{
		// GM_HeroDied is checked first so that a respawn starts the shooters even while the hero
		// reports not ready.
		if(!heroReadyToPlay) //check for when hero died
		{
			if(gameSetupControls.GM_HeroDied) 	//whenever hero's respawning, shooters activate
			{
				anim.enabled = true;
				heroReadyToPlay = true;
			}
		}

		if(!heroReadyToPlay)
		{
			if(weaponFacingRight)
			{
				if(!flipped)
				{

					// Writing 180 straight into the quaternion's y component mirrors the sprite;
					// it is set once and guarded by flipped.
					var Y_180 = 180;
					var rotQuat = weapon.rotation; 
					rotQuat.y = Y_180;
					weapon.rotation = rotQuat; 
					flipped = true;
				}
			}

			//handle other conditions
			if(heroControls.readyToPlay) 	//check for when hero is ready
			{
				anim.enabled = true;
				heroReadyToPlay = true;
			}
		}
		
		if(heroReadyToPlay)
		{
			if(activated)
			{
				// The .02 set in Start is only a placeholder; real frame time is used from here
				// on.
				cachedDeltaTime = Time.deltaTime;

				if(weaponFacingRight) 
				{	

					if(!flipped)
					{

						var Y_180 = 180;
						var rotQuat = weapon.rotation; 
						rotQuat.y = Y_180;
						weapon.rotation = rotQuat; 
						flipped = true;
					}


					if(!weapon || !weapon.gameObject.activeSelf || !anim.enabled) animate = false;

					/* enable the weapons at delayed time interval */
					if(!weaponEnabled && Time.timeSinceLevelLoad > 1.5f)
					{
						weaponEnabled = true; 
						if(!animate) animate = true;
					}
					
					//weapon enabled is set to true with a delay in Update()
					if(weaponEnabled)
					{
						/* control the firing rate of projectile */
						if(fireProjectile && projectileStatus == 1) projectileStatus = 2;
						
						//timer works only if animation is on clock
						if(firingTimer != 0) firingTimer += cachedDeltaTime;
						
						//disable animation and fire
						if(firingTimer >= timeToFire) 
						{
							if(animate)
							{
								if(lastAngleUponFiring == -90) anim.SetBool("fireNeg90", false);
								else if (lastAngleUponFiring == -96) anim.SetBool("fireNeg96", false);
								else if (lastAngleUponFiring == -102) anim.SetBool("fireNeg102", false);
								else if (lastAngleUponFiring == -108) anim.SetBool("fireNeg108", false);
								else if (lastAngleUponFiring == -114) anim.SetBool("fireNeg114", false);
								else if (lastAngleUponFiring == -120) anim.SetBool("fireNeg120", false);
								else if (lastAngleUponFiring == -126) anim.SetBool("fireNeg126", false);
								else if (lastAngleUponFiring == -132) anim.SetBool("fireNeg132", false);
								else if (lastAngleUponFiring == -138) anim.SetBool("fireNeg138", false);
								else if (lastAngleUponFiring == -144) anim.SetBool("fireNeg144", false);
								else if (lastAngleUponFiring == -150) anim.SetBool("fireNeg150", false);
							}
							firingTimer = 0;
							fireProjectile = false;
						} 
						
						//prepare to fire
						if(projectileStatus == 2)
						{
							// Example: a timeToFire of 1.8 and a reloadDelay of .6 give a reload
							// time of 2.4 seconds after the shot.
							timeToFire = Random.Range(defaultTimeToFire, defaultTimeToFire*2);

							reloadDelay = Random.Range(.15f, 1.5f);
							projectileReloadTime = timeToFire + reloadDelay;


							//compute which angle should the weapon fire at
							//if in game firing at hero, compute angle from weapon to hero
							if(!gameSetupControls.GM_HeroDied)
							{
								target = hero.position;
								target.z = 0;
								
								// Atan2(x, y) measures from the weapon's local up axis, so a
								// target straight below reads near -180 or 180, and a target to
								// one side reads near -90.
								relativePos = weapon.InverseTransformPoint(target);
								angleToTarget = Mathf.Atan2(relativePos.x, relativePos.y) * 57.29578f;	//convert radian to angle
							}
							//if hero's respawning, firing random angles
							else
							{
								randomIndex = Mathf.RoundToInt(Random.Range(0, firingAngles.Length-1));
								angleToTarget = firingAngles[randomIndex];
							}
							
							//fire at closest angle if within range of an predetermined angles
							if(angleToTarget < -90 + range && angleToTarget > -90 - range) angleUponFiring = -90;
							else if (angleToTarget < -96 + range && angleToTarget > -96 - range) angleUponFiring = -96;
							else if (angleToTarget < -102 + range && angleToTarget > -102 - range) angleUponFiring = -102;
							else if (angleToTarget < -108 + range && angleToTarget > -108 - range) angleUponFiring = -108;
							else if (angleToTarget < -114 + range && angleToTarget > -114 - range) angleUponFiring = -114;
							else if (angleToTarget < -120 + range && angleToTarget > -120 - range) angleUponFiring = -120;
							else if (angleToTarget < -126 + range && angleToTarget > -126 - range) angleUponFiring = -126;
							else if (angleToTarget < -132 + range && angleToTarget > -132 - range) angleUponFiring = -132;
							else if (angleToTarget < -138 + range && angleToTarget > -138 - range) angleUponFiring = -138;
							else if (angleToTarget < -144 + range && angleToTarget > -144 - range) angleUponFiring = -144;
							else if (angleToTarget < -150 + range && angleToTarget > -150 - range) angleUponFiring = -150;
							
							//if angle is exactly one of the angles that's predetermined, then FIRE!!
							else if (angleToTarget == -90) angleUponFiring = -90;
							else if (angleToTarget == -96) angleUponFiring = -96;
							else if (angleToTarget == -102) angleUponFiring = -102;
							else if (angleToTarget == -108) angleUponFiring = -108;
							else if (angleToTarget == -114) angleUponFiring = -114;
							else if (angleToTarget == -120) angleUponFiring = -120;
							else if (angleToTarget == -126) angleUponFiring = -126;
							else if (angleToTarget == -132) angleUponFiring = -132;
							else if (angleToTarget == -138) angleUponFiring = -138;
							else if (angleToTarget == -144) angleUponFiring = -144;
							else if (angleToTarget == -150) angleUponFiring = -150;
							
							else //if angle is not within range of predetermined angles then fire at a random predetermined angle
							{
								// Any angle outside the -150 to -90 band, including the 404 set in
								// Start, ends up on a random preset angle.
								randomIndex = Mathf.RoundToInt(Random.Range(0, firingAngles.Length-1));
								angleUponFiring = firingAngles[randomIndex];
							}
							
							//play animation 
							if(animate)
							{
								if(angleUponFiring == -90) anim.SetBool("fireNeg90", true);
								else if (angleUponFiring == -96) anim.SetBool("fireNeg96", true);
								else if (angleUponFiring == -102) anim.SetBool("fireNeg102", true);
								else if (angleUponFiring == -108) anim.SetBool("fireNeg108", true);
								else if (angleUponFiring == -114) anim.SetBool("fireNeg114", true);
								else if (angleUponFiring == -120) anim.SetBool("fireNeg120", true);
								else if (angleUponFiring == -126) anim.SetBool("fireNeg126", true);
								else if (angleUponFiring == -132) anim.SetBool("fireNeg132", true);
								else if (angleUponFiring == -138) anim.SetBool("fireNeg138", true);
								else if (angleUponFiring == -144) anim.SetBool("fireNeg144", true);
								else if (angleUponFiring == -150) anim.SetBool("fireNeg150", true);
							}
							//start the timer 
							firingTimer = 0.05f;
						}
						
						//on half the duration of the animation
						if(firingTimer > 0.03f && projectileStatus == 2) 
						{
							//reset the timer for deactivating projectile
							projectileTimer = 0;
							
							//compute the regenerating origin of the new projectile
							projectileOrigin = weapon.position;
							
							//offset the projectile origin according to trajetory angle of weapon
							if(weaponFacingRight)
							{
								// These offsets move the spawn point onto the muzzle for each
								// barrel angle while facing right; they are world units added to
								// the weapon's position.
								if(angleUponFiring == -90) 
								{
									projectileOrigin.x += .58f;
									projectileOrigin.y -= .06f;
								}
								else if (angleUponFiring == -96) 
								{
									projectileOrigin.x += .575f;
									projectileOrigin.y -= .1f;
								}
								else if (angleUponFiring == -102) 
								{
									projectileOrigin.x += .57f;
									projectileOrigin.y -= .12f;
								}
								else if (angleUponFiring == -108) 
								{
									projectileOrigin.x += .575f;
									projectileOrigin.y -= .2f;
								}
								else if (angleUponFiring == -114) 
								{
									projectileOrigin.x += .59f;
									projectileOrigin.y -= .27f;
								}
								else if (angleUponFiring == -120) 
								{
									projectileOrigin.x += .54f;
									projectileOrigin.y -= .28f;
								}
								else if (angleUponFiring == -126) 
								{
									projectileOrigin.x += .535f;
									projectileOrigin.y -= .35f;
								}
								else if (angleUponFiring == -132) 
								{
									projectileOrigin.x += .485f;
									projectileOrigin.y -= .41f;
								}
								else if (angleUponFiring == -138) 
								{
									projectileOrigin.x += .46f;
									projectileOrigin.y -= .445f;
								}
								else if (angleUponFiring == -144) 
								{
									projectileOrigin.x += .46f;
									projectileOrigin.y -= .46f;
								}
								else if (angleUponFiring == -150) 
								{
									projectileOrigin.x += .46f;
									projectileOrigin.y -= .47f;
								}
							}
							
							//draw from pool a laser beam whose orign is the object who fired it
							projectileClone = projectilePoolingControls.GetNextClone();
							
							//only if laser beam was successfully drawn from pool...
							if(projectileClone)
							{
								projectileControls = projectileClone.GetComponent(typeof(laser_beam_projectile_controls)) as laser_beam_projectile_controls;
								
								projectileControls.cloneOrigin = gameObject.name;
								projectileControls.originObjFacingRight = true;
								projectileControls.originObjFacingLeft = false;
								
								projectileControls.trajectoryAngle = angleUponFiring;
								projectileControls.projectileOrigin = projectileOrigin;
								projectileControls.activated = true;
								
								//activate laser beam's components, reposition it at the weapon's current location and the last firing angle
								projectileClone.transform.position = projectileOrigin;
								
								//keep track of the firing angle
								lastAngleUponFiring = angleUponFiring;
							}
							
							audio.Play();
							
							// State 4 stops the block above from firing again until
							// projectileTimer passes projectileReloadTime and the state goes back
							// to 1.
							projectileStatus = 4;	//ready to reload projectile, all projectiles are fired
						}
						
						//projectile timer works only when projectile has been activated
						if(projectileStatus == 3 || projectileStatus == 4) projectileTimer += cachedDeltaTime;
						if(projectileTimer > projectileReloadTime) projectileStatus = 1;
						
						/* trigger the autofire sequence */
						if(rapidFire && !fireProjectile && projectileStatus == 1) fireProjectile = true;

					}
				}
				else 			
				{
					
					if(!weapon || !weapon.gameObject.activeSelf || !anim.enabled) animate = false;
										
					/* enable the weapons at delayed time interval */
					if(!weaponEnabled && Time.timeSinceLevelLoad > 1.5f)
					{
						weaponEnabled = true; 
						if(!animate) animate = true;
					}
					
					//weapon enabled is set to true with a delay in Update()
					if(weaponEnabled)
					{
						/* control the firing rate of projectile */
						if(fireProjectile && projectileStatus == 1) projectileStatus = 2;
						
						//timer works only if animation is on clock
						if(firingTimer != 0) firingTimer += cachedDeltaTime;
						
						//disable animation and fire
						if(firingTimer >= timeToFire) 
						{
							if(animate)
							{
								if(lastAngleUponFiring == -90) anim.SetBool("fireNeg90", false);
								else if (lastAngleUponFiring == -96) anim.SetBool("fireNeg96", false);
								else if (lastAngleUponFiring == -102) anim.SetBool("fireNeg102", false);
								else if (lastAngleUponFiring == -108) anim.SetBool("fireNeg108", false);
								else if (lastAngleUponFiring == -114) anim.SetBool("fireNeg114", false);
								else if (lastAngleUponFiring == -120) anim.SetBool("fireNeg120", false);
								else if (lastAngleUponFiring == -126) anim.SetBool("fireNeg126", false);
								else if (lastAngleUponFiring == -132) anim.SetBool("fireNeg132", false);
								else if (lastAngleUponFiring == -138) anim.SetBool("fireNeg138", false);
								else if (lastAngleUponFiring == -144) anim.SetBool("fireNeg144", false);
								else if (lastAngleUponFiring == -150) anim.SetBool("fireNeg150", false);
							}
							firingTimer = 0;
							fireProjectile = false;
						} 
						
						//prepare to fire
						if(projectileStatus == 2)
						{
							timeToFire = Random.Range(defaultTimeToFire, defaultTimeToFire*2);

							reloadDelay = Random.Range(.15f, 1.5f);
							projectileReloadTime = timeToFire + reloadDelay;

							
							//compute which angle should the weapon fire at
							//if in game firing at hero, compute angle from weapon to hero
							if(!gameSetupControls.GM_HeroDied)
							{
								target = hero.position;
								target.z = 0;
								
								relativePos = weapon.InverseTransformPoint(target);
								angleToTarget = Mathf.Atan2(relativePos.x, relativePos.y) * 57.29578f;	//convert radian to angle
							}
							//if hero's respawning, firing random angles
							else
							{
								randomIndex = Mathf.RoundToInt(Random.Range(0, firingAngles.Length-1));
								angleToTarget = firingAngles[randomIndex];
							}
							
							//fire at closest angle if within range of an predetermined angles
							if(angleToTarget < -90 + range && angleToTarget > -90 - range) angleUponFiring = -90;
							else if (angleToTarget < -96 + range && angleToTarget > -96 - range) angleUponFiring = -96;
							else if (angleToTarget < -102 + range && angleToTarget > -102 - range) angleUponFiring = -102;
							else if (angleToTarget < -108 + range && angleToTarget > -108 - range) angleUponFiring = -108;
							else if (angleToTarget < -114 + range && angleToTarget > -114 - range) angleUponFiring = -114;
							else if (angleToTarget < -120 + range && angleToTarget > -120 - range) angleUponFiring = -120;
							else if (angleToTarget < -126 + range && angleToTarget > -126 - range) angleUponFiring = -126;
							else if (angleToTarget < -132 + range && angleToTarget > -132 - range) angleUponFiring = -132;
							else if (angleToTarget < -138 + range && angleToTarget > -138 - range) angleUponFiring = -138;
							else if (angleToTarget < -144 + range && angleToTarget > -144 - range) angleUponFiring = -144;
							else if (angleToTarget < -150 + range && angleToTarget > -150 - range) angleUponFiring = -150;
							
							//if angle is exactly one of the angles that's predetermined, then FIRE!!
							else if (angleToTarget == -90) angleUponFiring = -90;
							else if (angleToTarget == -96) angleUponFiring = -96;
							else if (angleToTarget == -102) angleUponFiring = -102;
							else if (angleToTarget == -108) angleUponFiring = -108;
							else if (angleToTarget == -114) angleUponFiring = -114;
							else if (angleToTarget == -120) angleUponFiring = -120;
							else if (angleToTarget == -126) angleUponFiring = -126;
							else if (angleToTarget == -132) angleUponFiring = -132;
							else if (angleToTarget == -138) angleUponFiring = -138;
							else if (angleToTarget == -144) angleUponFiring = -144;
							else if (angleToTarget == -150) angleUponFiring = -150;
							
							else //if angle is not within range of predetermined angles then fire at a random predetermined angle
							{
								randomIndex = Mathf.RoundToInt(Random.Range(0, firingAngles.Length-1));
								angleUponFiring = firingAngles[randomIndex];
							}
							
							//play animation 
							if(animate)
							{
								if(angleUponFiring == -90) anim.SetBool("fireNeg90", true);
								else if (angleUponFiring == -96) anim.SetBool("fireNeg96", true);
								else if (angleUponFiring == -102) anim.SetBool("fireNeg102", true);
								else if (angleUponFiring == -108) anim.SetBool("fireNeg108", true);
								else if (angleUponFiring == -114) anim.SetBool("fireNeg114", true);
								else if (angleUponFiring == -120) anim.SetBool("fireNeg120", true);
								else if (angleUponFiring == -126) anim.SetBool("fireNeg126", true);
								else if (angleUponFiring == -132) anim.SetBool("fireNeg132", true);
								else if (angleUponFiring == -138) anim.SetBool("fireNeg138", true);
								else if (angleUponFiring == -144) anim.SetBool("fireNeg144", true);
								else if (angleUponFiring == -150) anim.SetBool("fireNeg150", true);
							}
							//start the timer 
							firingTimer = 0.05f;
						}
						
						//on half the duration of the animation
						if(firingTimer > 0.03f && projectileStatus == 2) 
						{
							//reset the timer for deactivating projectile
							projectileTimer = 0;
							
							//compute the regenerating origin of the new projectile
							projectileOrigin = weapon.position;
							
							//offset the projectile origin according to trajetory angle of weapon
							if(!weaponFacingRight)
							{
								// While facing left the offsets are subtracted on x, which mirrors
								// the muzzle position.
								if(angleUponFiring == -90) 
								{
									projectileOrigin.x -= .55f;
									projectileOrigin.y -= .02f;
								}
								else if (angleUponFiring == -96) 
								{
									projectileOrigin.x -= .55f;
									projectileOrigin.y -= .1f;
								}
								else if (angleUponFiring == -102) 
								{
									projectileOrigin.x -= .55f;
									projectileOrigin.y -= .1f;
								}
								else if (angleUponFiring == -108) 
								{
									projectileOrigin.x -= .55f;
									projectileOrigin.y -= .15f;
								}
								else if (angleUponFiring == -114) 
								{
									projectileOrigin.x -= .54f;
									projectileOrigin.y -= .2f;
								}
								else if (angleUponFiring == -120) 
								{
									projectileOrigin.x -= .53f;
									projectileOrigin.y -= .25f;
								}
								else if (angleUponFiring == -126) 
								{
									projectileOrigin.x -= .4f;
									projectileOrigin.y -= .32f;
								}
								else if (angleUponFiring == -132) 
								{
									projectileOrigin.x -= .4f;
									projectileOrigin.y -= .32f;
								}
								else if (angleUponFiring == -138) 
								{
									projectileOrigin.x -= .4f;
									projectileOrigin.y -= .4f;
								}
								else if (angleUponFiring == -144) 
								{
									projectileOrigin.x -= .35f;
									projectileOrigin.y -= .4f;
								}
								else if (angleUponFiring == -150) 
								{
									projectileOrigin.x -= .3f;
									projectileOrigin.y -= .4f;
								}
							}
							
							//draw from pool a laser beam whose orign is the object who fired it
							projectileClone = projectilePoolingControls.GetNextClone();
							
							
							//only if laser beam was successfully drawn from pool...
							if(projectileClone)
							{
								projectileControls = projectileClone.GetComponent(typeof(laser_beam_projectile_controls)) as laser_beam_projectile_controls;
								
								projectileControls.cloneOrigin = gameObject.name;
								projectileControls.originObjFacingLeft = true;
								projectileControls.originObjFacingRight = false;
								
								projectileControls.trajectoryAngle = angleUponFiring;
								projectileControls.projectileOrigin = projectileOrigin;
								projectileControls.activated = true;
								
								//activate laser beam's components, reposition it at the weapon's current location and the last firing angle
								projectileClone.transform.position = projectileOrigin;
								
								//keep track of the firing angle
								lastAngleUponFiring = angleUponFiring;
							}
							
							audio.Play();
							
							projectileStatus = 4;	//ready to reload projectile, all projectiles are fired
						}
						
						//projectile timer works only when projectile has been activated
						if(projectileStatus == 3 || projectileStatus == 4) projectileTimer += cachedDeltaTime;
						if(projectileTimer > projectileReloadTime) projectileStatus = 1;
						
						/* trigger the autofire sequence */
						if(rapidFire && !fireProjectile && projectileStatus == 1) fireProjectile = true;

					}
				}

				// Contact damage has a cooldown: after a hit, none is dealt for 1.15 seconds.
				if(damageApplied)
				{
					timeSinceDamageApplied += cachedDeltaTime;

					if(timeSinceDamageApplied > 1.15f)
					{
						damageApplied = false;
						timeSinceDamageApplied = 0;
					}
				}
			}
		}
	}
    
	//--------Enable weapon------
	void OnBecameVisible()
    {
		if(!activated) activated = true;   
    }
	
	/// <summary>
	/// A shooter is only turned off once the hero has passed it to the right, so one that leaves
	/// the screen behind the camera can still come back.
	/// </summary>
	void OnBecameInvisible()  
    {
		if(!deactivated && heroObj)
		{
			// hero is set in Start only if the hero object was active, so this line needs that
			// object to have been active at that point.
			if(hero.position.x > weapon.position.x) //only disable if screen passes object!
			{
				gameObject.SetActive(false); 
				deactivated = true;
			}
		}
    }

	void OnCollisionEnter2D (Collision2D coll) 
	{
		//if damage hasn't been yet applied, damage hero then
		if(heroReadyToPlay)
		{	
			if(!damageApplied && coll.gameObject.CompareTag("hero"))	
			{
				hero.gameObject.SendMessage("ApplyDamage",damageToHero);
				damageApplied = true; 
			}
		}
	}
	
	//-------DAMAGE HANDLER-------
	void ApplyDamage(int[] msgParameters)
	{
		//if weapon is visible...
		if(spriteRenderer.isVisible)
        {
			//deduct health 
			health -= msgParameters[0];
		}
	}


}
