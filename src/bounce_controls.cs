/*
 * Drives a vertical bounce for this object's Rigidbody2D after it collides with something. A
 * collision starts a bounce sequence. Update then recomputes a decaying upward force each frame
 * and tracks which bounce of the sequence it is on. FixedUpdate applies that force to the body.
 * Each bounce in the sequence gets a smaller starting force, and after seven bounces the force is
 * zero. Once the force has stayed at zero for a short wait, all counters reset so the next
 * collision can start a new sequence.
 */
using UnityEngine;
[System.Serializable]
public class bounce_controls : MonoBehaviour {
	public float bounciness;
	public bool bounceUponLandingOnly;
	[HideInInspector] public float cachedDeltaTime;
	[HideInInspector] public GameObject _GM;
	[HideInInspector] public GameSetup gameSetupControls;
	[HideInInspector] public Transform thisTransform;
	[HideInInspector] public GameObject hero;
	[HideInInspector] public bool bounceEnabled;
	[HideInInspector] public bool bounce;
	[HideInInspector] public float forceFactor;
	[HideInInspector] public int multiplier;
	[HideInInspector] public float defaultForceFactor;
	[HideInInspector] public float randomizer;
	[HideInInspector] public float deceleration;
	[HideInInspector] public float currentDecelerationRate;
	[HideInInspector] public float cradlePoint;
	[HideInInspector] public float calibration;
	[HideInInspector] public float fullRate;
	[HideInInspector] public float halfRate;
	[HideInInspector] public float bounceForce;
	[HideInInspector] public int bounceIndex;
	[HideInInspector] public int landingIndex;
	[HideInInspector] public int bounceIteration;
	[HideInInspector] public float lastYPos;
	[HideInInspector] public int lastIteration;
	[HideInInspector] public bool landed;
	[HideInInspector] public int numOfBounces;
	[HideInInspector] public bool landing;
	[HideInInspector] public bool bounceComplete;
	[HideInInspector] public bool forceAdjusted;
	[HideInInspector] public float timeSinceForceDepleted;
	[HideInInspector] public float endOfBounceWait;
	[HideInInspector] public bool isLandingBounce;
	[HideInInspector] public int numOfRandomizers;
	[HideInInspector] public int randomizersIndex;
	/// <summary>
	/// Holds seven jitter factors, each between 1.00 and 1.20 and rounded to two decimals. They are
	/// cycled through one per bounce.
	/// </summary>
	float[] randomizers;
	public bool enableBounceImmediately;
	[HideInInspector] public bool heroReadyToPlay;
	[HideInInspector] public hero_lucas_scr heroControls;	

	public bounce_controls() {
		this.randomizers = new float[7];
	}

	// Use this for initialization
	public virtual void Start () {
		cachedDeltaTime = 0.02f;
		_GM = GameObject.Find("_GM");
		gameSetupControls = (GameSetup) _GM.GetComponent(typeof(GameSetup));
		thisTransform = (Transform) GetComponent(typeof(Transform));
		multiplier = 1;
		forceFactor = 5.0f;
		defaultForceFactor = forceFactor;
		deceleration = 44.0f;
		currentDecelerationRate = 0.75f;
		cradlePoint = 3.25f;
		calibration = 1.1f;
		fullRate = 58.0f; 
		halfRate = 29.0f;
		bounceIndex = 0;
		landingIndex = 0;
		bounceIteration = 0;
		lastYPos = thisTransform.position.y;
		// With the defaults, 5.0 / 0.75 = 6.67, which floors to 6 iterations before a landing is
		// expected.
		lastIteration = Mathf.FloorToInt((float)(defaultForceFactor / currentDecelerationRate));
		numOfBounces = 0;
		timeSinceForceDepleted = 0;
		endOfBounceWait = 0.75f;
		if(GameObject.Find("hero_lucas")){
			heroControls = (hero_lucas_scr)(GameObject.Find("hero_lucas")).GetComponent(typeof(hero_lucas_scr));
		}
		numOfRandomizers = 7;
		for(randomizersIndex = 0; randomizersIndex < numOfRandomizers; randomizersIndex++){
			randomizers[randomizersIndex] = Mathf.Round(Random.Range(1.0f, 1.20f) * 100) / 100;
		}
		randomizersIndex = 0;
		randomizer = randomizers[randomizersIndex];
		if(enableBounceImmediately){
			bounceEnabled = true;
		}	
		// The first sequence starts at only 30% force (1.5). After a reset, sequences start at the
		// full default of 5.0.
		forceFactor = defaultForceFactor * 0.3f;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Nothing moves until the hero is ready or the game manager reports the hero died. The
		// flag latches and is never cleared here.
		if(!heroReadyToPlay && gameSetupControls.GM_HeroDied){
			heroReadyToPlay = true;
		}
		if(!heroReadyToPlay && heroControls.readyToPlay){
			heroReadyToPlay = true;
		}
		if(heroReadyToPlay){
			cachedDeltaTime = Time.deltaTime;
			// Deceleration is scaled by frame time. At 0.02 s a frame, 44 * 0.02 = 0.88.
			currentDecelerationRate = deceleration * cachedDeltaTime;
			if(!bounceEnabled && Time.timeSinceLevelLoad > 0.3f){
				bounceEnabled = true;
			}
			// A landing, registered by OnCollisionEnter2D, closes the current bounce and advances
			// to the next one in the sequence.
			if(landed && bounceIndex == 1){
				bounceIndex = 0;
				bounceIteration = 0;
				forceAdjusted = false;
				numOfBounces++;
				landed = false;
			}
			if(bounce){
				if(forceFactor == 0){
					timeSinceForceDepleted += cachedDeltaTime;
				}else{
					timeSinceForceDepleted = 0;
				}
				// The sequence ends only after the force has sat at zero for longer than
				// endOfBounceWait (0.75 s).
				if(forceFactor == 0 && timeSinceForceDepleted > endOfBounceWait){
					bounceComplete = true;
				}
				// The force is set once per bounce. Bounce 1 has no table entry, so it keeps its
				// current force. For example, bounce 2 at 0.02 s gives 5 * 52 * 0.02 = 5.2. From
				// the eighth bounce on, the force is 0.
				if(!forceAdjusted && bounceIteration == 0){
					if(numOfBounces == 2){
						forceFactor = defaultForceFactor * 52.0f * cachedDeltaTime;
					}else if(numOfBounces == 3){
						forceFactor = defaultForceFactor * 46.0f * cachedDeltaTime;
					}else if(numOfBounces == 4){
						forceFactor = defaultForceFactor * 38.0f * cachedDeltaTime;
					}else if(numOfBounces == 5){
						forceFactor = defaultForceFactor * 26.0f * cachedDeltaTime;
					}else if(numOfBounces == 6){
						forceFactor = defaultForceFactor * 17.0f * cachedDeltaTime;
					}else if(numOfBounces > 6){
						forceFactor = 0;
					}
					lastIteration = Mathf.FloorToInt(forceFactor / currentDecelerationRate);
					forceAdjusted = true;
				}
				// Runs once per bounce. It samples the next jitter factor, wrapping after the
				// seventh, and records the height the upward push is measured from.
				if(bounceIndex == 0){
					randomizer = randomizers[randomizersIndex];
					randomizersIndex++;
					if(randomizersIndex == numOfRandomizers){
						randomizersIndex = 0;
					}
					// The multiplier is rounded to an integer. For example, 1.1 * bounciness 3 =
					// 3.3 gives 3.
					multiplier = (int)Mathf.Round(randomizer * bounciness);
					lastYPos = thisTransform.position.y;
					bounceIndex = 1;
				}
				// Force decays at the full rate while it exceeds three times the deceleration,
				// then at half rate. For example, 5.2 > 2.64, so it drops by 0.88 * 58 * 0.02 =
				// 1.02 to 4.18. Once it is no greater than the deceleration, it snaps to 0.
				if(forceFactor > currentDecelerationRate){
					if(forceFactor > (currentDecelerationRate * 3)){
						forceFactor -= (currentDecelerationRate * fullRate) * cachedDeltaTime;
					}else{
						forceFactor -= (currentDecelerationRate * halfRate) * cachedDeltaTime;
					}
				}else{
					forceFactor = 0;
				}
				// There is no upward push while the object is below its recorded height, so force
				// only acts on the way up.
				if(thisTransform.position.y < lastYPos){
					bounceForce = 0;
				}else{
					bounceForce = forceFactor * multiplier * fullRate * cachedDeltaTime;
				}
				// After lastIteration frames the object is marked as landing. landingIndex blocks
				// a repeat until bounceIteration reaches 2 again.
				if(bounceIteration == lastIteration && landingIndex == 0){
					lastYPos = thisTransform.position.y;
					bounceIteration = 0;
					landingIndex = 1;
					landing = true;
				}else if(bounceIteration < lastIteration){
					bounceIteration++;
				}
				if(bounceIteration == 2){
					landingIndex = 0;
				}
				// Restores every counter to its starting state so the next collision begins a
				// fresh sequence at full force.
				if(bounceComplete){
					bounce = false;
					forceFactor = defaultForceFactor;
					lastIteration = Mathf.FloorToInt((float)(defaultForceFactor / currentDecelerationRate));
					lastYPos = thisTransform.position.y;
					landed = false;
					landing = false;
					numOfBounces = 0;
					timeSinceForceDepleted = 0;
					bounceIndex = 0;
					landingIndex = 0;
					bounceIteration = 0;
					bounceComplete = false;
				}
			}
		}
	}
	
	public virtual void FixedUpdate () {
		if(heroReadyToPlay){
			// Force is applied in the physics step. bounceForce is whatever Update last computed,
			// scaled by calibration.
			if(bounce && rigidbody2D){
				rigidbody2D.AddForce(new Vector2(0, bounceForce * calibration));
			}
		}
	}

	public virtual void OnCollisionEnter2D (Collision2D coll) {
		if(heroReadyToPlay){
			// A collision while landing counts as a landing. Update consumes it on its next frame.
			if(landing){
				landed = true;
				landing = false;
			}
			if(!bounce && bounceEnabled){
				if(bounceUponLandingOnly){
					// With bounceUponLandingOnly set, only contacts whose first contact point lies
					// below cradlePoint start a bounce.
					if(coll.contacts[0].point.y < cradlePoint){
						bounce = true;
						numOfBounces = 1;	
					}
				}else{
					bounce = true;
					numOfBounces = 1;
				}
			}
		}
	}
}
