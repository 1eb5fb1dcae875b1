using UnityEngine;

/// <summary>
/// Timed spikes that rise through three collider stages, then retract, and kill the hero once on
/// contact while enabled.
/// </summary>
[System.Serializable]
public class little_spikes_controls : MonoBehaviour
{
	[HideInInspector]
	public float cachedDeltaTime; // spikes animations
	public float spikeInterval; // spikes animations
	
	[HideInInspector]
	public float defaultSpikeInterval; // spikes animations

	[HideInInspector]
	public float tenth; // spikes animations
	[HideInInspector]
	public float quarter; // spikes animations
	
	
	[HideInInspector]
	public SpriteRenderer spriteRenderer; // spikes animations
	[HideInInspector]
	public float visible; // spikes animations
	[HideInInspector]
	public float invisible; // spikes animations
	
	
	[HideInInspector]
	public Animator anim; // spikes animations
	[HideInInspector]
	public bool animate;  // spikes animations
	[HideInInspector]
	public bool activated; // spikes animations
	[HideInInspector]
	public bool deactivated; // spikes animations
	[HideInInspector]
	public float intervalTimer; // spikes animations
	[HideInInspector]
	public float timeForIntervalUpdates; // spikes animations
	
	[HideInInspector]
	public GameObject _GM; // hero interaction
	[HideInInspector]
	public GameSetup gameSetupControls; // hero interaction
	[HideInInspector]
	public bool GM_HeroDied; // hero interaction
	[HideInInspector]
	public GameObject hero;  // hero interaction
	
	[HideInInspector]
	public hero_lucas_scr heroControls; // hero interaction
	
	[HideInInspector]
	public Transform heroTransform;  // hero interaction
	[HideInInspector]
	public int damage; // hero interaction
	[HideInInspector]
	private Collider2D[] colls = new Collider2D[3];
	
	[HideInInspector]
	public BoxCollider2D spikesColl1;  // hero interaction
	[HideInInspector]
	public BoxCollider2D spikesColl2;  // hero interaction
	[HideInInspector]
	public BoxCollider2D spikesColl3;  // hero interaction
	
	[HideInInspector]
	public bool enableSpikes; // spikes animations
	[HideInInspector]
	public float timeSinceSpikesEnabled; // spikes animations
	[HideInInspector]
	public bool stage1; // spikes animations
	[HideInInspector]
	public bool stage2; // spikes animations
	[HideInInspector]
	public bool stage3; // spikes animations
	[HideInInspector]
	public float heroPosX; // hero interaction
	[HideInInspector]
	public float thisPosX; // hero interaction
	[HideInInspector]
	public float maxDistanceAway; // hero interaction
	[HideInInspector]
	public Transform spikes; // hero interaction
	[HideInInspector]
	public bool heroOnSpikes; // hero interaction
	[HideInInspector]
	public bool heroSpiked; // hero interaction
	[HideInInspector]
	public float timeSinceHeroSpiked; // hero interaction
	[HideInInspector]
	public GameObject bloodSplatter;  // hero interaction
	[HideInInspector]
	public bool bloodSplattered; // hero interaction
	[HideInInspector]
	public Vector2 posOfSpiking; // hero interaction
	[HideInInspector]
	public bool initiallyDisabled;
	
	[HideInInspector]
	public float timeForStage1; // spikes animations
	[HideInInspector]
	public float timeForStage2; // spikes animations
	[HideInInspector]
	public float timeForStage3; // spikes animations
	
	[HideInInspector]
	public float timeToRetractSpikes; // spikes animations
	[HideInInspector]
	public bool spikesRetracting; // spikes animations
	[HideInInspector]
	public float timeSinceSpikesRetracting; // spikes animations
	[HideInInspector]
	public float retractionTime; // spikes animations
	
	
	public bool stayActiveOffscreen;
	[HideInInspector]
	public bool isAwayFromHero; // spikes animations
	
	[HideInInspector]
	public float heroPosY;
	[HideInInspector]
	public float spikeImpactYPoint;
	[HideInInspector]
	public float vertDistFromImpactPoint;
	
	void Start()
	{	
		cachedDeltaTime = 0.02f; // spikes animations
		defaultSpikeInterval = spikeInterval; // spikes animations
		
		tenth = 0.1f; // spikes animations
		quarter = 0.25f; // spikes animations
		
		// The sprite starts fully transparent; it only shows once the first raise stage sets alpha
		// to visible.
		spriteRenderer = renderer as SpriteRenderer; // spikes animations
		visible = 1;
		invisible = 0;
		var tempColor = spriteRenderer.color;
		tempColor.a = invisible;
		spriteRenderer.color = tempColor;
		
		anim = GetComponent(typeof(Animator)) as Animator; // spikes animations
		animate = true; // spikes animations
		intervalTimer = 0; // spikes animations
		timeForIntervalUpdates = 0.15f; // spikes animations
		
		_GM = GameObject.Find("_GM"); // hero interaction
		gameSetupControls = _GM.GetComponent(typeof(GameSetup)) as GameSetup; // hero interaction

		
		// Find returns only active objects, so with no active hero this throws rather than
		// skipping; when it passes, hero, heroControls and heroTransform are all set.
		if (GameObject.Find("hero_lucas").activeInHierarchy) // hero interaction
			{
			hero = GameObject.Find("hero_lucas"); // hero interaction
			heroControls = hero.GetComponent(typeof(hero_lucas_scr)) as hero_lucas_scr; // hero interaction
			heroTransform = hero.GetComponent(typeof(Transform)) as Transform; // hero interaction
			}
		
		damage = 30; // hero interaction
		
		// Needs at least three Collider2D children, in order from lowest to highest stage; fewer
		// throws on the index below, and a non-box collider leaves that field null.
		colls = GetComponentsInChildren<Collider2D>();
		
		spikesColl1 = colls[0] as BoxCollider2D; // hero interaction
		spikesColl2 = colls[1] as BoxCollider2D; // hero interaction
		spikesColl3 = colls[2] as BoxCollider2D; // hero interaction
		// Only the first collider is switched off here, so colliders 2 and 3 stay in whatever
		// enabled state the scene gave them until the stage cycle switches them off.
		spikesColl1.enabled = false; // hero interaction
		
		timeSinceSpikesEnabled = 0; // spikes animations
		
		heroPosX = 0.1f; // hero interaction
		thisPosX = 0.2f; // hero interaction
		maxDistanceAway = 25.0f; // hero interaction
		
		spikes = GetComponent(typeof(Transform)) as Transform; // hero interaction
		
		timeSinceHeroSpiked = 0; // hero interaction
		bloodSplatter = GameObject.Find("hero_blood_splatter"); // hero interaction
		
		timeForStage1 = 0; // spikes animations
		timeForStage2 = 0.100f; // spikes animations
		timeForStage3 = 0.220f; // spikes animations
		
		// Retraction starts at 80% of the cycle, e.g. an interval of 2.0 lowers the spikes once
		// 1.6 seconds have passed since they were enabled.
		timeToRetractSpikes = spikeInterval * 0.8f; // spikes animations
		
		timeSinceSpikesRetracting = 0; // spikes animations
		retractionTime = 0.25f; // spikes animations
	}
	
	void Update()
	{
		// Nothing runs until the renderer has been seen by a camera once; after that the object
		// keeps updating even when offscreen.
		if (activated) // spikes animations/hero interaction
		{		
			cachedDeltaTime = Time.deltaTime; // spikes animations
		
			// Distance checks and the hero-death flag are only polled every 0.15 seconds, so
			// GM_HeroDied can lag the game manager by up to that long.
			if (intervalTimer >= timeForIntervalUpdates) // spikes animations
			{
				intervalTimer = 0; // spikes animations
				GM_HeroDied = gameSetupControls.GM_HeroDied; // hero interaction
				
				if (!deactivated && !stayActiveOffscreen && hero) // hero interaction
				{
					heroPosX = heroTransform.position.x; // hero interaction
					thisPosX = spikes.position.x; // hero interaction
				
					// Only the hero passing more than 25 units to the right disables the spikes;
					// being far to the left never does.
					if (heroPosX > thisPosX + maxDistanceAway) // hero interaction
					{
						gameObject.SetActive(false); // hero interaction
						animate = false; // spikes animations
						deactivated = true; // spikes animations
					}
				}
				
				
				if (heroSpiked && heroTransform) // hero interaction
				{
					heroPosY = heroTransform.position.y; // hero interaction
					
					// The distance is only updated while the hero is below the impact point, so it
					// keeps its last value when the hero rises above it.
					if (spikeImpactYPoint > heroPosY) // hero interaction
						vertDistFromImpactPoint = spikeImpactYPoint - heroPosY; // hero interaction
					
					if (!isAwayFromHero && vertDistFromImpactPoint > quarter) // hero interaction
						isAwayFromHero = true; // hero interaction
				}
			} // end of interval updates
			else
				intervalTimer += cachedDeltaTime; // spikes animations
			

			
			if (heroSpiked) // hero interaction
			{
				timeSinceHeroSpiked += cachedDeltaTime; // hero interaction
				
				// While animate is false, as after the off-screen disable, the blood is never
				// hidden and heroSpiked stays set.
				if (animate && !bloodSplattered) // hero interaction
				{
					// The blood is hidden once the hero has dropped more than a quarter unit below
					// the impact point, or after 2.5 seconds; bloodSplattered then blocks any
					// second kill from these spikes.
					if (isAwayFromHero || timeSinceHeroSpiked > 2.5f) // hero interaction
					{
						bloodSplatter.SetActive(false); // hero interaction
						bloodSplattered = true; // hero interaction
						heroSpiked = false; // hero interaction
					}
				}
			}
			
			if (!enableSpikes) // spikes animations
			{
				// Counts the pause between cycles down; the reset to the full interval happens
				// just under 0.1 s early, at the first frame below tenth.
				spikeInterval -= cachedDeltaTime; // spikes animations
				if (spikeInterval < tenth) // spikes animations
				{
					enableSpikes = true; // spikes animations
					spikeInterval = defaultSpikeInterval; // spikes animations
				}
			}
			
			
			if (heroOnSpikes && !heroSpiked) // hero interaction
			{
				// Damage is applied only if no hazard has already killed the hero, but heroSpiked
				// is still set so the blood timer runs either way.
				if (!GM_HeroDied && !bloodSplattered) // hero interaction
				{
					// Toggling off first restarts the splatter if another hazard left it active.
					if (bloodSplatter.activeSelf) // hero interaction
						bloodSplatter.SetActive(false); // hero interaction
					
					bloodSplatter.SetActive(true); // hero interaction
					heroControls.diedBySpikes = true; // hero interaction
					hero.SendMessage("ApplyDamage", damage); // hero interaction
					gameSetupControls.GM_HeroDied = true; // hero interaction
				} // end of GM_HeroDied and !bloodSplattered
				
				heroSpiked = true; // hero interaction
			}
			

			if (spikesRetracting) // spikes animations
			{
				timeSinceSpikesRetracting += cachedDeltaTime; // spikes animations
				
				if (timeSinceSpikesRetracting > retractionTime) // spikes animations
				{
					var tempColor = spriteRenderer.color;
					tempColor.a = invisible;
					spriteRenderer.color = tempColor;
					
					spikesColl1.enabled = false; // spikes animations
					
					timeSinceSpikesRetracting = 0; // spikes animations
					spikesRetracting = false; // spikes animations
				}
			}
			
			if (enableSpikes) // spikes animations
			{
				// Exact float match works because the timer is reset to exactly 0 and stage 1 time
				// is 0; any other value for timeForStage1 would never match.
				if ((!stage1 && timeSinceSpikesEnabled == timeForStage1)) // spikes animations
				{
					var tempColor = spriteRenderer.color;
					tempColor.a = visible;
					spriteRenderer.color = tempColor;
					if (animate)
					{
						anim.SetBool("raiseSpikes", true); // spikes animations
						anim.SetBool("lowerSpikes", false); // spikes animations
					}
					spikesColl1.enabled = true; // spikes animations
					stage1 = true; // spikes animations
				}
				
				if (stage1 && timeSinceSpikesEnabled > timeForStage2) // spikes animations
				{
					spikesColl1.enabled = false; // spikes animations
					spikesColl2.enabled = true; // spikes animations
					stage1 = false; // spikes animations
					stage2 = true; // spikes animations
				}
			
				if (stage2 && timeSinceSpikesEnabled > timeForStage3) // spikes animations
				{
					spikesColl2.enabled = false; // spikes animations
					spikesColl3.enabled = true; // spikes animations
					stage2 = false; // spikes animations
					stage3 = true; // spikes animations
				}
				
				// Advanced after the stage checks, so stage 1 fires on the first enabled frame
				// before any time has accumulated.
				timeSinceSpikesEnabled += cachedDeltaTime; // spikes animations
				
				if (stage3 && timeSinceSpikesEnabled > timeToRetractSpikes) // spikes animations
				{
					if (animate)
					{
						anim.SetBool("lowerSpikes", true); // spikes animations
						anim.SetBool("raiseSpikes", false); // spikes animations
					}
					spikesColl3.enabled = false; // spikes animations
					// The lowest collider stays enabled during the 0.25 s retraction and is
					// switched off with the sprite once it ends.
					spikesColl1.enabled = true; // spikes animations
					stage3 = false; // spikes animations
					timeSinceSpikesEnabled = 0; // spikes animations
					enableSpikes = false; // spikes animations
					spikesRetracting = true; // spikes animations
				}
			}
		} // end of activated
	}
	
	void OnBecameVisible()
	{
		if (!activated)
			activated = true;
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{
		// Contact only counts while the spikes are in their raised cycle; the impact point sets
		// where the blood appears and the vertical reference for the away check.
		if (!heroOnSpikes && enableSpikes && coll.gameObject.CompareTag("hero") && heroControls.ableToDie) // hero interaction
		{
			posOfSpiking = coll.contacts[0].point;
			spikeImpactYPoint = posOfSpiking.y;

			bloodSplatter.transform.position = new Vector3(posOfSpiking.x, posOfSpiking.y, 0); // hero interaction
			// Parenting the splatter to the hero makes it follow the body after impact.
			bloodSplatter.transform.parent = heroTransform; // hero interaction
			
			heroOnSpikes = true; // hero interaction
		}
	}
	
	/// <summary>
	/// Same as OnCollisionEnter2D, so a hero already resting on the spikes is caught as soon as
	/// they raise.
	/// </summary>
	void OnCollisionStay2D(Collision2D coll)
	{
		if (!heroOnSpikes && enableSpikes && coll.gameObject.CompareTag("hero") && heroControls.ableToDie) // hero interaction
		{
			posOfSpiking = coll.contacts[0].point;
			spikeImpactYPoint = posOfSpiking.y;

			bloodSplatter.transform.position = new Vector3(posOfSpiking.x, posOfSpiking.y, 0); // hero interaction
			bloodSplatter.transform.parent = heroTransform; // hero interaction
			
			heroOnSpikes = true; // hero interaction
		}
	}

}
