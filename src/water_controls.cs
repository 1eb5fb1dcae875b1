/*
 * Handles a 2D water trigger. When the hero enters while ready to play, it moves the splash to the
 * hero's x, shifts it toward a held direction key, plays the splash sound, shows the splash,
 * disables hero controls, stops two hero sounds and reports the death to GameSetup. An enemy gets
 * only the splash and the sound. waterSplashing then ignores new entries until Update counts past
 * timeToSplash, and any exit hides the splash.
 */
using UnityEngine;

[System.Serializable]
public class water_controls : MonoBehaviour {
	
	[HideInInspector] public BoxCollider2D waterColl;
	[HideInInspector] public Transform waterSplash;
	[HideInInspector] public bool waterSplashing;
	[HideInInspector] public float timeSinceWaterSplashing;
	[HideInInspector] public float timeToSplash;
	[HideInInspector] public float splashOffset;
	public KeyCode leftKey;
	public KeyCode rightKey;
	
	[HideInInspector] public GameSetup gameSetup;
	[HideInInspector] public hero_lucas_scr heroControls;
	[HideInInspector] public AudioSource waterSplashSound;
	
	public void Start(){
		waterColl = GetComponent ( typeof ( BoxCollider2D ) ) as BoxCollider2D;
		waterSplash = transform.Find ( "water_splash" );
		waterSplash.gameObject.SetActive ( false );
		
		timeSinceWaterSplashing = 0;
		// A lockout of 0.02 s; at 60 fps (about 0.0167 s per frame) it clears on the second frame.
		timeToSplash = 0.02f;
		splashOffset = 0.6f;
		
		gameSetup = GameObject.Find ( "_GM" ).GetComponent ( typeof ( GameSetup ) ) as GameSetup;
		heroControls = GameObject.Find ( "hero_lucas" ).GetComponent ( typeof ( hero_lucas_scr ) ) as hero_lucas_scr;
		waterSplashSound = GameObject.Find ( "water_splash_sound" ).GetComponent ( typeof ( AudioSource ) ) as AudioSource;
	}
	
	public void Update(){
		if ( waterSplashing ) {
			timeSinceWaterSplashing += Time.deltaTime;
			if ( timeSinceWaterSplashing > timeToSplash ) {
				timeSinceWaterSplashing = 0;
				waterSplashing = false;
			}
		}
	}
	
	public void OnTriggerEnter2D( Collider2D other ) {
		if ( heroControls.readyToPlay && !waterSplashing ) {
			//CHECK FOR ENTITY
			if ( other.CompareTag ( "hero" ) ) {
				heroControls.heroFallenIntoLiquid = true;
				Vector3 splashPosition = waterSplash.position;
				splashPosition.x = other.transform.position.x;
				waterSplash.position = splashPosition;
				// Left wins when both keys are held; with splashOffset 0.6, a hero at x 3.0
				// holding left gives a splash at 2.4.
				if ( Input.GetKey ( leftKey ) ) {
					splashPosition = waterSplash.position;
					splashPosition.x -= splashOffset;
					waterSplash.position = splashPosition;
				} else if ( Input.GetKey ( rightKey ) ) {
					splashPosition = waterSplash.position;
					splashPosition.x += splashOffset;
					waterSplash.position = splashPosition;
				}
				waterSplashSound.Play ();
				waterSplash.gameObject.SetActive ( true );
				heroControls.controlsEnabled = false;
				heroControls.heroCry.Stop ();
				heroControls.heroFall.Stop ();
				gameSetup.GM_HeroDied = true;
			// The damage effect is enabled only if an object named hero_damage exists.
			if ( GameObject.Find ( "hero_damage" ) ) ( GameObject.Find ( "hero_damage" ).GetComponent ( typeof ( damage_effects_controls ) ) as damage_effects_controls ).enable = true;				
			} else if ( other.CompareTag ( "enemy" ) ) {
				Vector3 splashPosition = waterSplash.position;
				splashPosition.x = other.transform.position.x;
				waterSplash.position = splashPosition;
				waterSplashSound.Play ();
				waterSplash.gameObject.SetActive ( true );
			}
			// Set for any collider that passes the ready check, untagged ones included, so any of
			// them starts the lockout.
			waterSplashing = true;
		}
	}
	
	public void OnTriggerExit2D( Collider2D other ) {
		// Hides the splash when any collider leaves, whatever its tag.
		waterSplash.gameObject.SetActive ( false );
	}
}
