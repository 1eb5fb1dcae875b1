using UnityEngine;

[System.Serializable]
public class hell_spikes_controls : MonoBehaviour {

	//references and variables
	[HideInInspector]
	public float cachedDeltaTime;
	public float spikeInterval;
	[HideInInspector]
	public float defaultSpikeInterval;
	[HideInInspector]
	public float tenth, quarter;
	[HideInInspector]
	public Animator anim;
	//culling
	[HideInInspector]
	public bool animate;
	[HideInInspector]
	public bool activated, deactivated;
	[HideInInspector]
	public float fractionalUpdateTimer, timeForFractionalUpdates;
	//game master
	[HideInInspector]
	public GameObject _GM;
	[HideInInspector]
	public GameSetup gameSetupControls;
	[HideInInspector]
	public bool GM_HeroDied;
	//hero
	[HideInInspector]
	public GameObject hero;
	[HideInInspector]
	public hero_lucas_scr heroControls;
	[HideInInspector]
	public Transform heroTransform;
	[HideInInspector]
	public int damage;

	//stages
	[HideInInspector]
	private Collider2D[] colls = new Collider2D[7];
	[HideInInspector]
	public BoxCollider2D baseColl;
	[HideInInspector]
	public BoxCollider2D spikesColl1, spikesColl2, spikesColl3, spikesColl4, spikesColl5, spikesColl6;
	[HideInInspector]
	public bool enableSpikes;
	[HideInInspector]
	public float timeSinceSpikesEnabled;
	[HideInInspector]
	public bool stage1,stage2,stage3,stage4,stage5,stage6;

	//safety: prevent spike from killing player instantly due to the character's movements occurring before the backup
	[HideInInspector]
	public bool heroOnSpikeBase;

	//if something is offscreen (other than the hero) and the player is too far away, then it is unnecessary to keep it awake
	[HideInInspector]
	public float heroPosX, thisPosX, maxDistanceAway;

	//check for player jumping on spikes
	[HideInInspector]
	public Transform spikes;
	//specifically flag spiked player for animation
	[HideInInspector]
	public bool heroOnSpikes, heroSpiked;
	[HideInInspector]
	public float timeSinceHeroSpiked;
	[HideInInspector]
	public GameObject bloodSplatter;
	[HideInInspector]
	public Vector2 posOfSpiking;

	[HideInInspector]
	public bool initiallyDisabled;
	
	//to determine when a specific stage should begin
	[HideInInspector]
	public float timeForStage1,timeForStage2,timeForStage3,timeForStage4,timeForStage5,timeForStage6,timeToRetractSpikes;
	
	
	public bool stayActiveOffscreen;
	[HideInInspector]
	public bool isAwayFromHero;
	[HideInInspector]
	public float heroPosY, spikeImpactYPoint, vertDistFromImpactPoint;

	void Start(){

		//set defaults
		cachedDeltaTime = 0.02f;
		defaultSpikeInterval = spikeInterval;
		tenth = 0.1f;
		quarter = 0.25f;
		anim = GetComponent (typeof(Animator)) as Animator;
		animate = true;
		fractionalUpdateTimer = 0;
		timeForFractionalUpdates = 0.15f;
		_GM = GameObject.Find ("_GM");
		gameSetupControls = _GM.GetComponent (typeof(GameSetup)) as GameSetup;
		// Find returns null when the hero is inactive, so this call throws in that case rather
		// than skipping.
		if(GameObject.Find("hero_lucas").activeInHierarchy){
			hero = GameObject.Find ("hero_lucas");
			heroControls = hero.GetComponent (typeof(hero_lucas_scr)) as hero_lucas_scr;
			heroTransform = hero.GetComponent (typeof(Transform)) as Transform;
		}
		damage = 30;
		//GetComponentsInChildren returns this game objects components as well, so pad index
		colls = GetComponentsInChildren<Collider2D>();
		baseColl = colls[0] as BoxCollider2D;
		spikesColl1 = colls[1] as BoxCollider2D;
		spikesColl2 = colls[2] as BoxCollider2D;
		spikesColl3 = colls[3] as BoxCollider2D;
		spikesColl4 = colls[4] as BoxCollider2D;
		spikesColl5 = colls[5] as BoxCollider2D;
		spikesColl6 = colls[6] as BoxCollider2D;
		timeSinceSpikesEnabled = 0;
		heroPosX = 0.1f;
		thisPosX = 0.2f;
		maxDistanceAway = 25f;
		spikes = GetComponent (typeof(Transform)) as Transform;
		timeSinceHeroSpiked = 0;
		bloodSplatter = GameObject.Find ("hero_blood_splatter");
		timeForStage1 = 0f;
		timeForStage2 = 0.17f;
		timeForStage3 = 0.3f;
		timeForStage4 = 0.4f;
		timeForStage5 = 0.48f;
		timeForStage6 = 0.55f;
		timeToRetractSpikes = 1.1f;

	}

	void Update(){

		// Nothing runs until the trap has first become visible.
		if(activated){
		cachedDeltaTime = Time.deltaTime;

		//department of culling: reset spikes if this particular group of spikes is nowhere near player & nowhere on the screen
		//provided that spikes will reset, they will not be able to spawn the player again
		if(fractionalUpdateTimer < timeForFractionalUpdates){
			fractionalUpdateTimer += cachedDeltaTime;
		}
		else{
			fractionalUpdateTimer = 0;
			GM_HeroDied = gameSetupControls.GM_HeroDied;
			
			//department of quick culling: if object is too far away from hero, then disable activity
			if(!deactivated){
				if(!stayActiveOffscreen){
					if(hero != null){
						heroPosX = heroTransform.position.x;
						thisPosX = spikes.position.x;
						
						//allow disabling of spikes AFTER full respawn
						if((heroPosX - thisPosX) > maxDistanceAway){
							gameObject.SetActive (false);
							animate = false;
							deactivated = true;
						}
					}
				}
			}
			
			//check distance between spikes and player - but only do this until the player has moved a certain distance away
			if(heroSpiked){
				if(heroTransform != null){
					heroPosY = heroTransform.position.y;
					if(spikeImpactYPoint > heroPosY){
					//when the hero is below the spikes
						vertDistFromImpactPoint = spikeImpactYPoint - heroPosY;
					}
					//do not recompute the above until the player is a certain distance from the spikes
					if(!isAwayFromHero){
						// The splatter may be hidden once the hero falls more than 0.25 units
						// below the point of impact.
						if(vertDistFromImpactPoint > quarter) isAwayFromHero = true;
					}
				}
			}

		}

		//department of animating blood splatters
		if(heroSpiked){
			//after the spiking of the hero, start a timer, and after a certain amount of time has passed, set blood splatter to false
			timeSinceHeroSpiked += cachedDeltaTime;
			if(animate){
				if(isAwayFromHero || (timeSinceHeroSpiked > 2.5f)){
					bloodSplatter.SetActive (false);
					animate = false;
				}
			}
		}

		//department of time-check: only re-enable spikes if the spike base was touched and the time has come for spikes to reset its position
		if(!enableSpikes){
			spikeInterval -= cachedDeltaTime;
			// The countdown re-arms the spikes when less than 0.1 seconds remain, then resets the
			// interval.
			if(spikeInterval < tenth){
				enableSpikes = true;
				spikeInterval = defaultSpikeInterval;
			}
		}

		//make player bleed when player is on colldier even before time
		if(heroOnSpikes){
			// Damage and the splatter happen once per spiking; heroSpiked is never cleared here.
			if(!heroSpiked){
			if(!GM_HeroDied){
				if(bloodSplatter.activeSelf) bloodSplatter.SetActive (false);
				bloodSplatter.transform.position = new Vector3(posOfSpiking.x, posOfSpiking.y, 0);
				bloodSplatter.transform.parent = heroTransform;
				bloodSplatter.SetActive (true);
				heroControls.diedBySpikes = true;
				hero.SendMessage ("ApplyDamage", damage);

			}
			
			//special respawn location information
			spikeImpactYPoint = spikes.position.y;
			heroSpiked = true;
			}
		}

		//department of animating the spikes
		//at the correct time, animate the spikes with meaningful delays in between different spike states
		//get heroOnSpikes when one of the spike bases are touched
		//do not animate upward spikes if object is offscreen
		if(enableSpikes){
			// An exact equality test against zero, so stage 1 only starts in the frame where the
			// timer was just reset to 0.
			if(!stage1 && (timeSinceSpikesEnabled == timeForStage1)){
				if(animate){
					anim.SetBool ("lowerSpikes", false);
					anim.SetBool ("raiseSpikes", true);
				}
				spikesColl1.enabled = true;
				stage1 = true;
				//assume that during the up-down transition, the hero cannot be on the spikes
				if(heroOnSpikeBase) heroOnSpikeBase = false;
			}
			// Only one stage collider is enabled at a time; each hand-off waits for its scheduled
			// time.
			if(stage1 && (timeSinceSpikesEnabled > timeForStage2)){
				spikesColl1.enabled = false;
				spikesColl2.enabled = true;
				stage1 = false;
				stage2 = true;
			}
			if(stage2 && (timeSinceSpikesEnabled > timeForStage3)){
				spikesColl2.enabled = false;
				spikesColl3.enabled = true;
				stage2 = false;
				stage3 = true;
			}
			if(stage3 && (timeSinceSpikesEnabled > timeForStage4)){
				spikesColl3.enabled = false;
				spikesColl4.enabled = true;
				stage3 = false;
				stage4 = true;
			}
			if(stage4 && (timeSinceSpikesEnabled > timeForStage5)){
				spikesColl4.enabled = false;
				spikesColl5.enabled = true;
				stage4 = false;
				stage5 = true;
			}
			if(stage5 && (timeSinceSpikesEnabled > timeForStage6)){
				spikesColl5.enabled = false;
				spikesColl6.enabled = true;
				stage5 = false;
				stage6 = true;
			}
			timeSinceSpikesEnabled += cachedDeltaTime;
			//when spikes are at their max height, lower them and switch off the spike-stage booleans
			if(stage6 && (timeSinceSpikesEnabled > timeToRetractSpikes)){
				if(animate){
					anim.SetBool ("lowerSpikes", true);
					anim.SetBool ("raiseSpikes", false);
				}
				spikesColl6.enabled = false;
				stage6 = false;
				timeSinceSpikesEnabled = 0;
				enableSpikes = false;
			}
		}
		}

	}

	//assign appropriate values to variables of interest - make this script visible to make it "activated"
	void OnBecameVisible(){
		if(!activated) activated = true;
	}

	//detect if the player is on the spikes - make sure that the player actually collided using contact poitns from the collision information
	void OnCollisionStay2D(Collision2D coll){
		//kill the player if player is on the spikes
		//assume that the player cannot die if he touched its colliders during up-down transition
		//certainly the player cannot be standing on the top of the colliders, which means that the collider transition should not matter
		if(heroOnSpikes == false){
			// Contact counts only while the spikes are armed and the hero is allowed to die.
			if(enableSpikes && coll.gameObject.CompareTag ("hero")){
				//make sure that the hero is allowed to die and were not supposed to prevent him from dying via ableToDie
				//this is because the spikes can be triggered even by the hero dash and charge passes
				if((heroControls.ableToDie)){
					//save the point of contact  between this trigger object (spike) and the player
					posOfSpiking = coll.contacts[0].point;
					heroOnSpikes = true;
				}
			}
		}
	}
}
