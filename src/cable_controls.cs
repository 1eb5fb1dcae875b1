/*
 * Runs a collectible cable pickup. Until it is touched, the sprite blinks between its own color
 * and red. When the hero touches it, the game freezes with Time.timeScale 0. The cable then grows
 * to full size and slides vertically toward y = 0. After a minimum display time, holding Return
 * shrinks it away. Shrinking restores time scale, music volume and hero controls, then deactivates
 * the object.
 */
using UnityEngine;
[System.Serializable]
public class cable_controls : MonoBehaviour {
	[HideInInspector] public bool cableAvailable;
	[HideInInspector] public SpriteRenderer spriteRenderer;
	[HideInInspector] public Animator anim;
	[HideInInspector] public float GM_TimeSinceLevelLoad;
	[HideInInspector] public GameObject _GM;
	[HideInInspector] public GameSetup gameControls;
	[HideInInspector] public bool animate;
	[HideInInspector] public bool activated;
	[HideInInspector] public bool deactivated;
	[HideInInspector] public Transform cable;
	[HideInInspector] public bool cableRetrieved;
	[HideInInspector] public float timeSinceCableRetrieved;
	[HideInInspector] public float minTimeOfDisplay;
	[HideInInspector] public GameObject hero;
	[HideInInspector] public Transform heroTransform;
	[HideInInspector] public hero_lucas_scr heroControls;
	[HideInInspector] public bool enlargeCable;
	[HideInInspector] public bool cableEnlarged;
	[HideInInspector] public Vector3 growthRate;
	[HideInInspector] public Vector3 fullSize;
	[HideInInspector] public float one;
	[HideInInspector] public bool ableToBeClosed;
	[HideInInspector] public bool closeCable;
	[HideInInspector] public bool cableClosed;
	[HideInInspector] public float timeIncrement;
	[HideInInspector] public Color defaultColor;
	[HideInInspector] public Color redColor;
	[HideInInspector] public float colorTimer;
	[HideInInspector] public float timeToChangeColor;
	[HideInInspector] public float changeTime1;
	[HideInInspector] public float changeTime2;
	[HideInInspector] public float currentYPos;
	[HideInInspector] public bool cableCentered;
	[HideInInspector] public float center;
	[HideInInspector] public bool moveDownwardToCenter;
	[HideInInspector] public bool moveUpwardToCenter;
	[HideInInspector] public scene_music_controls sceneMusicControls;

	// Use this for initialization
	public virtual void Start () {
		spriteRenderer = renderer as SpriteRenderer;
		anim = (Animator) GetComponent(typeof(Animator));
		GM_TimeSinceLevelLoad = 0;
		cableRetrieved = false;
		_GM = GameObject.Find("_GM");
		gameControls = (GameSetup)(_GM.GetComponent(typeof(GameSetup)));
		animate = true;
		cable = (Transform) GetComponent(typeof(Transform));
		timeSinceCableRetrieved = 0;
 		minTimeOfDisplay = 1.0f;
		hero = GameObject.Find("hero_lucas");
		heroTransform = (Transform)(hero.GetComponent(typeof(Transform)));
		heroControls = (hero_lucas_scr)hero.GetComponent(typeof(hero_lucas_scr));
		growthRate = new Vector3(2.0f,2.0f,2.0f);
		fullSize = new Vector3(0.9f,0.9f,0.9f);
		one = 1.0f;
		// Animation uses this fixed step per frame rather than Time.deltaTime, because deltaTime
		// is zero while timeScale is 0.
		timeIncrement = 0.02f;
		defaultColor = spriteRenderer.color;
		// The Vector4 converts implicitly to a Color with RGBA components.
		redColor = new Vector4(0.9f, 0.18f, 0.18f, 1.0f);
		colorTimer = 0;
		timeToChangeColor = 0.8f;
		changeTime1 = 0.5f;
		changeTime2 = 0.4f;
		center = 0;
		currentYPos = cable.position.y;
		// The slide direction toward center is chosen once, from the starting height.
		if(currentYPos < center){
			moveUpwardToCenter = true;
		}else{
			moveDownwardToCenter = true;
		}
		cableAvailable = true;
		sceneMusicControls = (scene_music_controls)GameObject.Find("scene_music").GetComponent(typeof(scene_music_controls));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(cableAvailable){
		if(cableRetrieved){	
			// This runs only on the first frame after pickup, since the counter is 0 only there.
			if(timeSinceCableRetrieved == 0){
				audio.Play();
				spriteRenderer.color = defaultColor;
				gameControls.GM_CableRetrieved = true;
				Time.timeScale = 0;
				sceneMusicControls.setPauseVolume = true;
				heroControls.controlsEnabled = false;
				enlargeCable = true;
			}	
			// The counter counts frames, not seconds. With a step of 0.02 and minTimeOfDisplay of
			// 1.0, closing unlocks after more than 50 frames.
			timeSinceCableRetrieved += timeIncrement;	
			if(cableEnlarged && timeSinceCableRetrieved > minTimeOfDisplay && !ableToBeClosed){
				ableToBeClosed = true;
			}	
			if(enlargeCable){
				// The cable grows 2 * 0.02 = 0.04 per frame on each axis until x reaches 0.9, then
				// snaps to exactly 0.9.
				if(cable.localScale.x < fullSize.x){
					cable.localScale = (cable.localScale + (growthRate * timeIncrement));
				}else {
					cable.localScale = fullSize;
					enlargeCable = false;
					cableEnlarged = true;
				}
			}
			// Closing needs the cable fully enlarged and the display time elapsed before Return is
			// accepted.
			if(ableToBeClosed && !closeCable && Input.GetKey(KeyCode.Return)){
				closeCable = true;
			}
			if(closeCable && !cableClosed){
				if(cable.localScale.x > 0){
					// The cable shrinks five times faster than it grew, 0.2 per frame, until x is
					// no longer positive. Only then is normal play restored.
					cable.localScale = (cable.localScale - (growthRate * timeIncrement * 5));
				}else{
					Time.timeScale = one;
					sceneMusicControls.setGamePlayVolume = true;
					heroControls.controlsEnabled = true;
					cableClosed = true;
					cable.gameObject.SetActive(false);
				}
			}
			// The cable moves 0.1 per frame toward y = 0 and stops once it reaches or passes 0.
			// Closing cancels this movement.
			if(!cableCentered && !closeCable && !cableClosed){
				currentYPos = cable.position.y;
				if(moveDownwardToCenter){
					if(currentYPos > center){
						float getYPos = cable.position.y - 0.1f;
						Vector3 currentPos = cable.position;
						currentPos.y = getYPos;
						cable.position = currentPos;
					} else {
						cableCentered = true;
					}
				} else if(moveUpwardToCenter){
					if(currentYPos < center){
						float getYPos = cable.position.y + 0.1f;
						Vector3 currentPos = cable.position;
						currentPos.y = getYPos;
						cable.position = currentPos;
					} else {
						cableCentered = true;
					}
				}
			}		
		}else{
			// Blink timing: the color stays default for 0.8 s at first, then red for 0.5 s, then
			// default for 0.4 s, alternating from there.
			colorTimer += Time.deltaTime;	
			if(colorTimer > timeToChangeColor){
				if(spriteRenderer.color == defaultColor){
					timeToChangeColor = changeTime1;
					spriteRenderer.color = redColor;
				}else {
					timeToChangeColor = changeTime2;
					spriteRenderer.color = defaultColor;
				}
				colorTimer = 0;
			}
		}	
	}
}
	
	public virtual void OnTriggerEnter2D (Collider2D otherCollider) {
		// Disabling the box collider and setting the flag together make pickup happen only once.
		if(!cableRetrieved && otherCollider.CompareTag("hero")){
			((BoxCollider2D)cable.GetComponent(typeof(BoxCollider2D))).enabled = false;
			cableRetrieved = true;
		}
	}
}
