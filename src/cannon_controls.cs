/*
 * Fires projectiles taken from the harry_pool on a repeating timer once the hero's readyToPlay
 * turns true. Update steps through a cycle of flags: readyFire lights the fuse, isReadyingFire
 * waits readyTime, fire plays the sound, and isFiring releases one clone after timeToReleaseClone
 * and rearms after timeToReadyNextFire. The animator stays off until the hero is ready, and the
 * cannon switches itself off once the hero passes far enough to its right.
 */
using UnityEngine;

[System.Serializable] 
public class cannon_controls : MonoBehaviour 
{
	//DELTATIME SMOOTHING
	[HideInInspector] public float cachedDeltaTime;

	[HideInInspector] public SpriteRenderer spriteRenderer;
	
	[HideInInspector] public Animator anim;
	[HideInInspector] public bool animate;

	[HideInInspector] public GameSetup gameSetup;

	[HideInInspector] public Transform cannon;

	[HideInInspector] public int damage;

	[HideInInspector] public bool readyFire;

	[HideInInspector] public bool isReadyingFire;
	[HideInInspector] public float timeSinceReadyingFire;
	[HideInInspector] public float readyTime;

	[HideInInspector] public bool fire;

	[HideInInspector] public bool isFiring;

	[HideInInspector] public float timeSinceFiring;
	[HideInInspector] public float timeToReleaseClone; 
	[HideInInspector] public bool cloneReleased;

	/// <summary>
	/// This is measured from the start of firing, not from the release, so with the Start values
	/// one cycle lasts about 1.5 + 5 = 6.5 seconds.
	/// </summary>
	[HideInInspector] public float timeToReadyNextFire;

	[HideInInspector] public GameObject harryPool;
	[HideInInspector] public harry_pool_controls harryPoolControls;

	public float cloneHorizOffset;
	public float cloneVertOffset;

	[HideInInspector] public GameObject harryClone;
	[HideInInspector] public Transform harryCloneTransform;

	[HideInInspector] public Vector3 harryCloneLeftStartPos;
	[HideInInspector] public Vector3 harryCloneRightStartPos;

	public bool facingRight;
	public bool facingLeft;

	[HideInInspector] public Transform heroTransform;
	[HideInInspector] public float cannonXPos;
	[HideInInspector] public float maxDistanceAway;

	[HideInInspector] public hero_lucas_scr heroControls;
	
	[HideInInspector] public bool heroReadyToPlay;


	// Use this for initialization
	public virtual void Start() 
	{
		cachedDeltaTime = 0.02f;

		spriteRenderer = GetComponent<Renderer> () as SpriteRenderer;

		anim = (Animator)GetComponent(typeof(Animator));
		// The animator stays off until Update sees the hero ready, so the fuse animation does not
		// play before then.
		anim.enabled = false;
		animate = true;

		gameSetup = (GameSetup)GameObject.Find ("_GM").GetComponent (typeof(GameSetup));
		cannon = (Transform)GetComponent (typeof(Transform));

		damage = 30;

		readyFire = true;

		timeSinceReadyingFire = 0;
		readyTime = 1.5f;

		timeSinceFiring = 0;
		timeToReleaseClone = 0.9f;

		timeToReadyNextFire = 5f;

		heroTransform = (Transform)GameObject.Find ("hero_lucas").GetComponent (typeof(Transform));
		cannonXPos = cannon.position.x;
		maxDistanceAway = 25f;

		heroControls = (hero_lucas_scr)GameObject.Find ("hero_lucas").GetComponent (typeof(hero_lucas_scr));

		harryPool = GameObject.Find ("harry_pool");
		harryPoolControls = (harry_pool_controls)harryPool.GetComponent (typeof(harry_pool_controls));

		// The spawn points are fixed here from the cannon's position at Start. For example, a
		// cannon at (10, 4) with offsets 2 and 1 gives a left point of (8, 3) and a right point of
		// (12, 3), and moving the cannon later does not move them.
		harryCloneLeftStartPos = new Vector3(cannon.position.x - cloneHorizOffset, cannon.position.y - cloneVertOffset, cannon.position.z);
		harryCloneRightStartPos = new Vector3(cannon.position.x + cloneHorizOffset, cannon.position.y - cloneVertOffset, cannon.position.z);
	}

	// Update is called once per frame
	public virtual void Update () 
	{
		//CHECK TO SEE WHEN HERO BECOMES READY TO PLAY TO ACTIVATE CANNON
		if( heroReadyToPlay == false &&
		   heroControls.readyToPlay == true )
		{
			anim.enabled = true;

			heroReadyToPlay = true;
		}
		//HERO READY TO PLAY, ACTIVATE CANNON
		if( heroReadyToPlay == true )
		{
			cachedDeltaTime = Time.deltaTime;

			//TURN OFF CANNON IF HERO MOVES BEYOND CANON'S ATTACK RANGE
			if (heroTransform) 
			{
				// cannonXPos is read once in Start, so range is measured from the cannon's
				// starting x. Only a hero to the right is checked, and the rest of this Update
				// still runs after the deactivation.
				if (heroTransform.position.x > (cannonXPos + maxDistanceAway)) 
				{
					gameObject.SetActive (false);
				}
			}

			if( readyFire == true )
			{
				if( animate == true )
				{
					anim.SetBool("lit", true);
					anim.SetBool("fuseDecreasing", false);
				}

				isReadyingFire = true;

				readyFire = false;
			}

			if( isReadyingFire == true )
			{
				timeSinceReadyingFire += cachedDeltaTime;

				if( timeSinceReadyingFire > readyTime )
				{
					fire = true;

					timeSinceReadyingFire = 0;

					isReadyingFire = false;
				}
			}

			if( fire == true )
			{
				audio.Play();

				if( animate == true )
				{
					anim.SetBool("fuseDecreasing", true);
					anim.SetBool("lit", false);
				}

				isFiring = true;

				fire = false;
			}

			if( isFiring == true )
			{
				timeSinceFiring += cachedDeltaTime;

				// The else branch below is reached only after the clone has been released, so the
				// rearm check always waits until after the release.
				if( cloneReleased == false &&
				   timeSinceFiring > timeToReleaseClone )
				{
					harryClone = null;
					harryClone = harryPoolControls.GetNextClone();
					
					// When the pool gives back no clone, cloneReleased is still set below, so this
					// shot fires with no projectile.
					if( harryClone != null )
					{
						harryCloneTransform = (Transform)harryClone.GetComponent(typeof(Transform));

						// The start position follows facingRight and the launch direction follows
						// facingLeft. With both false, the clone starts at the left point but is
						// launched to the right.
						if( facingRight == true )
							harryCloneTransform.position = harryCloneRightStartPos;
						else
							harryCloneTransform.position = harryCloneLeftStartPos;

						((harry_controls)harryClone.GetComponent(typeof(harry_controls))).recycle = true;

						if( facingLeft == true )
							((harry_controls)harryClone.GetComponent(typeof(harry_controls))).launchLeft = true;
						else
							((harry_controls)harryClone.GetComponent(typeof(harry_controls))).launchRight = true;
					}

					cloneReleased = true;
				}
				else if( timeSinceFiring > timeToReadyNextFire )
				{
					timeSinceFiring = 0;

					cloneReleased = false;

					isFiring = false;
					readyFire = true;
				}
			}
		}
	}

	public virtual void ApplyDamage(int[] msgParameters)
	{

	}

}
