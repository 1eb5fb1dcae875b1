/*
 * Runs a collectible coin that becomes active the first time it is on screen, plays a short glare
 * every few seconds until the hero touches it, then tells the game manager it was collected and
 * disables itself. The first time it leaves the view with the hero already to its right, a one-off
 * coin toss either removes it or keeps it without glare while it is off screen.
 */
using UnityEngine;

[System.Serializable]
public class star_coin_controls : MonoBehaviour {
	
	[HideInInspector] public SpriteRenderer spriteRenderer;
	[HideInInspector] public Animator anim;
	[HideInInspector] public float GM_TimeSinceLevelLoad;
	[HideInInspector] public bool coinRetrieved = false;
	
	[HideInInspector] public GameObject _GM;
	[HideInInspector] public GameSetup gameControls;
	
	[HideInInspector] public bool animate = false;
	[HideInInspector] public bool activated;
	[HideInInspector] public bool deactivated;
	[HideInInspector] public float timeToGlare;
	[HideInInspector] public float glareTimer;
	[HideInInspector] public bool glareTurnedOff;
	[HideInInspector] public float timeOfGlareAnimation;
	[HideInInspector] public bool coinTossExecuted;
	[HideInInspector] public float half;
	[HideInInspector] public Transform coin;
	[HideInInspector] public GameObject hero;
	[HideInInspector] public Transform heroTransform;
	[HideInInspector] public bool scriptPrevDeactivated;
	
	public void Start () {
		spriteRenderer = renderer as SpriteRenderer;
		anim = GetComponent(typeof(Animator)) as Animator;
		
		GM_TimeSinceLevelLoad = 0;
		coinRetrieved = false;
		
		_GM = GameObject.Find("_GM");
		gameControls = _GM.GetComponent(typeof(GameSetup)) as GameSetup;
		
		animate = true;
		timeToGlare = 5f;
		glareTimer = 0;
		glareTurnedOff = true;
		timeOfGlareAnimation = 0.66f;
		half = 0.5f;
		coin = GetComponent(typeof(Transform)) as Transform;
		
		hero = GameObject.Find("hero_lucas");
		heroTransform = hero.GetComponent(typeof(Transform)) as Transform;
	}
	
	public void Update () {
		if (activated) {
			if (!coinRetrieved) {
				glareTimer += Time.deltaTime;
				// The glare is switched on every 5 s and switched off again 0.66 s later.
				if (!glareTurnedOff && glareTimer > timeOfGlareAnimation) {
					if (animate) {
						anim.SetBool("glare", false);
					}
					glareTurnedOff = true;
				}
				if (glareTimer > timeToGlare) {
					if (animate) {
						anim.SetBool("glare", true);
					}
					glareTurnedOff = false;
					glareTimer = 0;
				}
			}
			else {
				// A pickup is only handled while the coin is activated, which is always true right
				// after it becomes visible.
				gameControls.GM_CoinRetrieved = true;
				gameObject.SetActive(false);
			}
		}
	}
	
	// once the obj is in the game view
	public void OnBecameVisible () {
		if (!activated) {
			activated = true;
		}
	}
	
	// once the obj leaves the game view
	public void OnBecameInvisible () {
		// A coin that survived the toss just stops glaring when it leaves the view, and becoming
		// visible again reactivates it.
		if (scriptPrevDeactivated) {
			activated = false;
			if (animate) {
				anim.SetBool("glare", false);
			}
			glareTurnedOff = true;
		}
		else if (!deactivated && hero) {
			if (heroTransform.position.x > coin.position.x && !coinTossExecuted) {
				// Random.value lies between 0 and 1, so the coin is removed about half the time.
				if (Random.value > half) {
					gameObject.SetActive(false);
					deactivated = true;
				}
				else {
					activated = false;
					if (animate) {
						anim.SetBool("glare", false);
					}
					glareTurnedOff = true;
					scriptPrevDeactivated = true;
				}
				coinTossExecuted = true;
			}
		}
	}
	
	public void OnTriggerEnter2D (Collider2D otherCollider) {
		if (otherCollider.CompareTag("hero")) {
			coinRetrieved = true;
		}
	}
}
