using UnityEngine;

/// <summary>
/// Always-armed spikes with one collider; same kill-once and blood logic as the timed spikes,
/// without the rise and retract cycle.
/// </summary>
[System.Serializable]
public class static_spikes_controls : MonoBehaviour
{
	[HideInInspector]
	public float cachedDeltaTime; // spikes animations

	[HideInInspector]
	public float tenth; 
	[HideInInspector]
	public float quarter;
	
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	
	[HideInInspector]
	public bool activated;
	[HideInInspector]
	public bool deactivated;
	[HideInInspector]
	public float intervalTimer;
	[HideInInspector]
	public float timeForIntervalUpdates;
	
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
	private Collider2D[] colls = new Collider2D[1];
	
	[HideInInspector]
	public BoxCollider2D spikesColl1;  // hero interaction

	[HideInInspector]
	public float timeSinceSpikesEnabled; // spikes animations
	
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

		tenth = 0.1f; 
		quarter = 0.25f;
		
		spriteRenderer = renderer as SpriteRenderer;
		
		intervalTimer = 0;
		timeForIntervalUpdates = 0.15f;

		_GM = GameObject.Find("_GM"); // hero interaction
		gameSetupControls = _GM.GetComponent(typeof(GameSetup)) as GameSetup; // hero interaction
		
		if (GameObject.Find("hero_lucas").activeInHierarchy) // hero interaction
			{
			hero = GameObject.Find("hero_lucas"); // hero interaction
			heroControls = hero.GetComponent(typeof(hero_lucas_scr)) as hero_lucas_scr; // hero interaction
			heroTransform = hero.GetComponent(typeof(Transform)) as Transform; // hero interaction
			}
		
		damage = 30; // hero interaction
		
		// Needs at least one Collider2D child; without one the index throws.
		colls = GetComponentsInChildren<Collider2D>();
		spikesColl1 = colls[0] as BoxCollider2D; // hero interaction
	
		timeSinceSpikesEnabled = 0; // spikes animations
		
		heroPosX = 0.1f; // hero interaction
		thisPosX = 0.2f; // hero interaction
		maxDistanceAway = 25.0f; // hero interaction
		
		spikes = GetComponent(typeof(Transform)) as Transform; // hero interaction
		
		timeSinceHeroSpiked = 0; // hero interaction
		bloodSplatter = GameObject.Find("hero_blood_splatter"); // hero interaction
	}
	
	void Update()
	{
		if (activated) // spikes animations/hero interaction
		{		
			cachedDeltaTime = Time.deltaTime; // spikes animations
		
			if (intervalTimer >= timeForIntervalUpdates) // spikes animations
			{
				intervalTimer = 0; // spikes animations
				GM_HeroDied = gameSetupControls.GM_HeroDied; // hero interaction
				
				if (!deactivated && !stayActiveOffscreen && hero) // hero interaction
				{
					heroPosX = heroTransform.position.x; // hero interaction
					thisPosX = spikes.position.x; // hero interaction
				
					// Disabled once the hero is more than 25 units to the right, unless
					// stayActiveOffscreen is set.
					if (heroPosX > thisPosX + maxDistanceAway) // hero interaction
					{
						gameObject.SetActive(false); // hero interaction
						deactivated = true; // spikes animations
					}
				}
				
				
				if (heroSpiked && heroTransform) // hero interaction
				{
					heroPosY = heroTransform.position.y; // hero interaction
					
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
				
				// Unlike the timed spikes, the blood is hidden here even after the object was
				// disabled.
				if (!bloodSplattered) // hero interaction
				{
					if (isAwayFromHero || timeSinceHeroSpiked > 2.5f) // hero interaction
					{
						bloodSplatter.SetActive(false); // hero interaction
						bloodSplattered = true; // hero interaction
						heroSpiked = false; // hero interaction
					}
				}
			}
			
			
			if (heroOnSpikes && !heroSpiked) // hero interaction
			{
				// Skips damage if another hazard already killed the hero, yet still marks
				// heroSpiked so the blood timer starts.
				if (!GM_HeroDied && !bloodSplattered) // hero interaction
				{
					if (bloodSplatter.activeSelf) // hero interaction
						bloodSplatter.SetActive(false); // hero interaction
					
					bloodSplatter.SetActive(true); // hero interaction
					heroControls.diedBySpikes = true; // hero interaction
					hero.SendMessage("ApplyDamage", damage); // hero interaction
					gameSetupControls.GM_HeroDied = true; // hero interaction
				} // end of GM_HeroDied and !bloodSplattered
				
				heroSpiked = true; // hero interaction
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
		// No collision-stay check, so a hero already touching when the hero becomes able to die is
		// not caught until a new contact.
		if (!heroOnSpikes && coll.gameObject.CompareTag("hero") && heroControls.ableToDie) // hero interaction
		{
			posOfSpiking = coll.contacts[0].point;
			spikeImpactYPoint = posOfSpiking.y;

			bloodSplatter.transform.position = new Vector3(posOfSpiking.x, posOfSpiking.y, 0); // hero interaction
			bloodSplatter.transform.parent = heroTransform; // hero interaction
			
			heroOnSpikes = true; // hero interaction
		}
	}

}
