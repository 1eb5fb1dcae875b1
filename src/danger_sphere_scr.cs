using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class danger_sphere_scr : MonoBehaviour
{
	[HideInInspector]
	public string cloneOrigin; // this stores the name of the orginal master object
	
	[HideInInspector]
	public string originObjDirection; // from global enemy control script - origin direction (right/left) of common projectile for projectile control (gun enemy)
	[HideInInspector]
	public float originTimeSinceLevelLoad; // submitted from original enemy *clone* to enable sprites to animate at the same time
	
	[HideInInspector]
	public float dangerSphereSpeed; // speed of mine/projectile when it is fired
	[HideInInspector]
	public int damage;
	[HideInInspector]
	public float timeToLive; // a count-down timer that decrements until it reaches zero and then the object is destroyed
	
	[HideInInspector]
	public bool enemyDamageApplied; // the enemy never recieves damage more than once
	
	[HideInInspector]
	public string impactStatus; // tells what side type of wall the projectile has impacted
	public bool impactMade; // used to track if a projectile has propelled into a wall

	[HideInInspector]
	public SpriteRenderer dangerSphereSpriteRenderer;
	
	//-------------------
	// sprites
	//-------------------
	[HideInInspector]
	public int dangerSphereTravelIndex; // projectile travelling
	[HideInInspector]
	public int dangerSphereHitIndex; // projectile hitting a wall
	
	[HideInInspector]
	public float dangerSphereTravelFPS; // for projectile travelling (10 FPS)
	[HideInInspector]
	public float dangerSphereHitFPS; // for projectile hitting a wall (10 FPS)
	
	[HideInInspector]
	public float speedDecreaseMultiplier; // this is a variable - enables as multiplication that slows the projectile down at a certain decreased rate

	public Sprite[] sprites_DangerSphereTravelRight;

	public Sprite[] sprites_DangerSphereTravelLeft;

	public Sprite[] sprites_DangerSphereLeftSideHit;

	public Sprite[] sprites_DangerSphereRightSideHit;

	[HideInInspector]
	public int directionOfForce;
	
	//------------------------
	// start function
	//------------------------
	public void Start()
	{
		dangerSphereSpriteRenderer = renderer as SpriteRenderer;
		
		dangerSphereSpeed = 15;
		damage = 10;
		// Life of 12 seconds before Destroy, unless an impact ends it sooner.
		timeToLive = 12;
		
		enemyDamageApplied = false;
		
		dangerSphereTravelFPS = 10;
		dangerSphereHitFPS = 10;
		
		speedDecreaseMultiplier = 0.8f;
		
		impactMade = false;
	}

	//------------------------
	// update function
	//------------------------
	public void Update ()
	{
		timeToLive -= Time.deltaTime;
		if (timeToLive <= 0)
		{
			Destroy(this.gameObject); // destroys mine after it expires - it will destroy itself eventually
		}
		
		//------------------------
		// sprite animation
		//------------------------
		dangerSphereTravelIndex = (int)(originTimeSinceLevelLoad * dangerSphereTravelFPS);
		dangerSphereHitIndex = (int)(originTimeSinceLevelLoad * dangerSphereHitFPS);
		
		//-------------------------
		// flies to the right
		//-------------------------
		if (originObjDirection == "right" && impactMade == false)
		{
			// The modulo keeps the index inside the array; an empty array would make this divide
			// by zero.
			dangerSphereTravelIndex = dangerSphereTravelIndex % sprites_DangerSphereTravelRight.Length;
			dangerSphereSpriteRenderer.sprite = sprites_DangerSphereTravelRight[dangerSphereTravelIndex];
			
			// enables the mine to slow down - the effect can be multiplied - just change 'speedDecreaseMultiplier'
			dangerSphereSpeed = Mathf.Lerp(dangerSphereSpeed,dangerSphereSpeed*speedDecreaseMultiplier,Time.deltaTime);
			
			transform.Translate(new Vector3(1,0,0) * Time.deltaTime * dangerSphereSpeed, Space.World);
		}
		
		//------------------------
		// flies to the left
		//------------------------
		if (originObjDirection == "left" && impactMade == false)
		{
			dangerSphereTravelIndex = dangerSphereTravelIndex % sprites_DangerSphereTravelLeft.Length;
			dangerSphereSpriteRenderer.sprite = sprites_DangerSphereTravelLeft[dangerSphereTravelIndex];
			
			// enables the mine to slow down - the effect can be multiplied - just change 'speedDecreaseMultiplier'
			dangerSphereSpeed = Mathf.Lerp(dangerSphereSpeed,dangerSphereSpeed*speedDecreaseMultiplier,Time.deltaTime);
			
			transform.Translate(new Vector3(-1,0,0) * Time.deltaTime * dangerSphereSpeed, Space.World);
		}
		
		//--------------------
		// impact sprites
		//--------------------
		if (impactStatus == "impactOnLeftSide")
		{
			dangerSphereHitIndex = dangerSphereHitIndex % sprites_DangerSphereLeftSideHit.Length;
			dangerSphereSpriteRenderer.sprite = sprites_DangerSphereLeftSideHit[dangerSphereHitIndex];
			
			// Destroy is requested again every frame of impact; the 0.25 second delay leaves the
			// hit sprites time to play.
			Destroy(this.gameObject,0.25f); // this adds just a little extra time for the missile to fizzle out
		}
		
		if (impactStatus == "impactOnRightSide")
		{
			dangerSphereHitIndex = dangerSphereHitIndex % sprites_DangerSphereRightSideHit.Length;
			dangerSphereSpriteRenderer.sprite = sprites_DangerSphereRightSideHit[dangerSphereHitIndex];
			
			Destroy(this.gameObject,0.25f);
		}
		
		//---------------------------
		// impactMade variable setup
		//---------------------------
		if (impactStatus == "impactOnLeftSide" || impactStatus == "impactOnRightSide") // vertical impact on either side
		{
			impactMade = true;
		}
		else
		{
			impactMade = false;
		}
	}

	//---------------------------------
	// collision functions
	//---------------------------------
	public void OnCollisionEnter2D(Collision2D coll)
	{
		// Contact with the object named cloneOrigin does not start an impact, though damage below
		// can still be sent.
		if (coll.gameObject.name != cloneOrigin && originObjDirection == "right")
		{
			impactStatus = "impactOnLeftSide";
		}
	
		if (coll.gameObject.name != cloneOrigin && originObjDirection == "left")
		{
			impactStatus = "impactOnRightSide";
		}

		//-------------------------
		// apply damage to enemy
		//-------------------------
		List<int> msg = new List<int>();
		
		// Any direction other than "right", including an unset one, counts as left.
		if (originObjDirection == "right")
		{
			directionOfForce = 1; // right to left
		}
		else
		{
			directionOfForce = 2; // left to right
		}
		
		msg.Add(damage);
		msg.Add(directionOfForce);
		
		// send a message to the enemy object to apply an amount of damage; the other argument indicates the direction of the projectile's travel
		if (coll.gameObject.tag == "enemy" && enemyDamageApplied == false)
		{
			coll.gameObject.SendMessage("ApplyDamage",msg);
			enemyDamageApplied = true;
		}
	}
}
