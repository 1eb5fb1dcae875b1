using UnityEngine;
using System;

[Serializable]
public class spinning_wheel_controls : MonoBehaviour
{
	[HideInInspector]
	public float cachedDeltaTime;
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	[HideInInspector]
	public Animator anim;
	[HideInInspector]
	public float interval; //the amount of delay between bouts of spinning

	[HideInInspector]
	public float intervalTimer; //the current timer used against 'interval' to see how long between spins

	[HideInInspector]
	public Transform platform; //the transform of the platform to rotate

	[HideInInspector]
	public PolygonCollider2D platformColl; //the polygon collider for the platform, needed to determinine if the player triggered spinning

	[HideInInspector]
	public float randomStartTime; //a random time to pause before spinning the wheel for the first time

	[HideInInspector]
	public bool spin; //used to signal the platform to spin

	[HideInInspector]
	public bool isSpinning; //represents whether the platform is spinning or not
	
	[HideInInspector]
	public bool stopSpinning; //enables spinning to stop
	
	[HideInInspector]
	public Vector3 rightRotation; //the rotation of the platform if it is spinning right

	public float rateOfRotation; //the rate at which the platform spins when it is spinning

	[HideInInspector]
	public Rigidbody2D heroRbody; //a reference to the hero's rigidbody

	[HideInInspector]
	public bool applyForceToHero; //enables the wheel to apply force to the hero if it has been activated by him

	[HideInInspector]
	public float forceFactor; //the amount by which a force will be multiplied to to get the hero into the air

	[HideInInspector]
	public float defaultForceFactor; //this will be used to set 'forceFactor' back to its starting value after it has been changed

	[HideInInspector]
	public float forceChangeRate; //the rate at which 'forceFactor' changes.  It could indicate slow increase or faster decrease

	[HideInInspector]
	public bool forceRight; //enables a lateral force in the +ve x direction

	[HideInInspector]
	public bool forceLeft; //enables a lateral force in the -ve x direction

	[HideInInspector]
	public float horizForceBoost;

	[HideInInspector]
	public float vertForceBoost; 

	[HideInInspector]
	public float quarter;

	[HideInInspector]
	public float reduction;

	[HideInInspector]
	public int numOfHorizForceBoosts;

	[HideInInspector]
	public int numOfVertForceBoosts;

	[HideInInspector]
	public int horizForceBoostsIndex;

	[HideInInspector]
	public int vertForceBoostsIndex;

	private float [] horizForceBoosts = new float [5];

	private float [] vertForceBoosts = new float [5];
	
	public bool isMiniSpinner;

	// Use this for initialization
	void Start ()
	{
		cachedDeltaTime = 0.02f; //fixedDeltaTime
		spriteRenderer = renderer as SpriteRenderer;
		anim = (Animator)(GetComponent(typeof(Animator)));
		interval = 3.0f;
		intervalTimer = 0;
		platform = (Transform)(GetComponent(typeof(Transform)));
		platformColl = (PolygonCollider2D)(GetComponent(typeof(PolygonCollider2D)));
		// Picks a first-spin delay between 0.5 and interval + 1 seconds, rounded to two decimals
		// (for example 2.3456 becomes 2.35).
		randomStartTime = 
			Mathf.Round(UnityEngine.Random.Range(0.5f, interval + 1) * 100 ) / 100;
		spin = true;
		rightRotation = new Vector3(0, 0, -10);
		heroRbody = 
			(Rigidbody2D)(GameObject.Find("hero_lucas").GetComponent(typeof(Rigidbody2D)));
		forceFactor = 5.0f;
		defaultForceFactor = forceFactor;
		forceChangeRate = 16.5f;
		quarter = 0.25f;
		reduction = 0.8f;

		numOfHorizForceBoosts = 5;

		numOfVertForceBoosts = 5;

		horizForceBoostsIndex = 0;

		// Fills the five horizontal boosts with random values from 65 to 82, each rounded to two
		// decimals.
		while(horizForceBoostsIndex < numOfHorizForceBoosts)
		{
			horizForceBoosts[horizForceBoostsIndex] = 
				Mathf.Round(UnityEngine.Random.Range(65.0f, 82.0f) * 100) / 100;

			++horizForceBoostsIndex;
		}

		vertForceBoostsIndex = 0;

		while(vertForceBoostsIndex < numOfVertForceBoosts)
		{
			vertForceBoosts[vertForceBoostsIndex] = 
				Mathf.Round(UnityEngine.Random.Range(105.0f, 125.0f) * 100) / 100;

			++vertForceBoostsIndex;
		}

		// Seeds the boosts from the last slot. The indices are then reset, so the first hero
		// collision reads slot 0.
		horizForceBoost = horizForceBoosts[numOfHorizForceBoosts - 1];
		vertForceBoost = vertForceBoosts[numOfVertForceBoosts - 1];
		horizForceBoostsIndex = 0;
		vertForceBoostsIndex = 0;
	}

	void Update ()
	{
		cachedDeltaTime = Time.deltaTime;

		if(spin == true)
		{
			isSpinning = true;
			intervalTimer = 0;
			spin = false;
		}

		if(stopSpinning == true)
		{
			isSpinning = false;
			stopSpinning = false;
		}

		if(isSpinning == true)
		{
			// rightRotation is -10 on z, so the wheel turns clockwise at 10 * rateOfRotation
			// degrees per second.
			platform.Rotate(rightRotation * rateOfRotation * cachedDeltaTime);
		}
		else
		{
			intervalTimer += cachedDeltaTime;

			if(intervalTimer > interval)
			{
				intervalTimer = 0;
			}
		}

		if(applyForceToHero == true)
		{
			// forceFactor falls from 5 at 16.5 per second and resets once it is below 0.25. That
			// gives about (5 - 0.25) / 16.5 ≈ 0.29 s of push per fling.
			forceFactor -= forceChangeRate * cachedDeltaTime;

			if(forceFactor < quarter)
			{
				forceFactor = defaultForceFactor;
				applyForceToHero = false;
			}
		}
	}

	void FixedUpdate ()
	{
		// The force is added in FixedUpdate so it runs on the physics step, while Update only
		// counts the decay.
		if(applyForceToHero == true && heroRbody != null)
		{
			if(isMiniSpinner == true)
			{
				// The vertical component is the boost itself, so with a positive boost the force
				// always points toward +y.
				heroRbody.AddForce(new Vector2(forceFactor * horizForceBoost,
			                               forceFactor * vertForceBoost));
			}
			else
			{
				// The full-size wheel scales only the sideways push, by 0.8. The vertical push is
				// the same for both sizes.
				heroRbody.AddForce(new Vector2(forceFactor * 
				                               horizForceBoost * reduction ,
			                               forceFactor * vertForceBoost));
			}
		}
	}

	void OnCollisionEnter2D (Collision2D coll)
	{
		if(gameObject.activeSelf == true)
		{
			// A new touch is ignored while a fling is still decaying, so one fling does not pick
			// up a second boost pair.
			if(applyForceToHero == false)
			{
				if(coll.gameObject.CompareTag("hero"))
				{
					horizForceBoost = horizForceBoosts[horizForceBoostsIndex];
					vertForceBoost = vertForceBoosts[vertForceBoostsIndex];
					
					++horizForceBoostsIndex;
					++vertForceBoostsIndex;
					
					// Only the horizontal count is checked. Both arrays hold five entries, so both
					// indices wrap together; unequal counts would let the vertical index run past
					// its array.
					if(horizForceBoostsIndex == numOfHorizForceBoosts)
					{
						horizForceBoostsIndex = 0;
						vertForceBoostsIndex = 0;
					}
				
					applyForceToHero = true;
				}
			}
		}
	}
}
