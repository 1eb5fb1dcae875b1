using UnityEngine;

[System.Serializable]
public class electricty_zap_controls : MonoBehaviour
{
	//GAMEOBJECT
	[HideInInspector] public float cachedDeltaTime;

	[HideInInspector] public    Animator anim;

	[HideInInspector] public bool animate;
	
	//HERO GAMEOBJECT
	[HideInInspector] public GameObject hero;
	[HideInInspector] public Transform heroTransform;
	[HideInInspector] public  hero_lucas_scr heroControls;

	[HideInInspector] public bool heroTrippedElectricity; 	//flag set to true when hero collides with electricity zone

	[HideInInspector] public float timeSinceElectricityTripped;
	[HideInInspector] public float timeToTrip;

	[HideInInspector] public bool heroFried;

	//GAME SETUP GAMEOBJECT
	[HideInInspector] public GameSetup gameSetup;
	
	void Start ()
	{
		cachedDeltaTime = .2f;

		anim = GetComponent(typeof(Animator)) as Animator;

		animate = true;
		
		hero = GameObject.Find("hero_lucas");
		heroTransform = hero.GetComponent(typeof(Transform)) as Transform;
		heroControls = hero.GetComponent(typeof(hero_lucas_scr)) as hero_lucas_scr;

		timeSinceElectricityTripped = 0;
		timeToTrip = 1f * 2.5f;

		gameSetup = GameObject.Find("_GM").GetComponent(typeof(GameSetup)) as GameSetup;
	}

	void Update ()
	{
		// The guard and the timer are cleared when the zap ends, so the sound, the
		// animation and heroBlasted start again on every trip.
		if(heroTrippedElectricity)
		{
			cachedDeltaTime = Time.deltaTime;

			timeSinceElectricityTripped += cachedDeltaTime;

			if(!heroFried)
			{
				if(animate) anim.SetBool("start_frying", true);

				audio.Play();
				
				heroControls.heroBlasted = true;
				heroFried = true;
			}

			if(timeSinceElectricityTripped > timeToTrip)
			{
				if(animate) anim.SetBool("start_frying", false);
				audio.Stop();

				heroTrippedElectricity = false;
				heroFried = false;
				timeSinceElectricityTripped = 0;
			}
		}
	}

    //--------COLLISION HANDLER------
	void OnTriggerEnter2D (Collider2D other)
	{
		// New contacts are ignored while a zap is running, so the hero takes the 30 damage at most
		// once per trip.
		if(!heroTrippedElectricity)
        {
			//within any object tagged "hero" send this message ApplyDamage passing 30 as the damage dealt to the hero
			if(other.CompareTag("hero"))	
			{
				other.gameObject.SendMessage("ApplyDamage", 30f);
				heroTrippedElectricity = true; 
			} 
		}
	}

}
