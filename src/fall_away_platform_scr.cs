/*
 * Makes a platform fall once the hero first lands in its trigger. From then on it drops with
 * growing speed, and the hero moves down by the same step while standing on it. The platform keeps
 * falling after the hero leaves. Once it is 25 units below its start, it deactivates its
 * GameObject.
 */
using UnityEngine;

[System.Serializable]
public class fall_away_platform_scr : MonoBehaviour {
	[HideInInspector]
	public float  cachedDeltaTime;
	[HideInInspector]
	public Transform platform;
	[HideInInspector]
	public float  currentXPos;
	[HideInInspector]
	public bool  heroOnPlatform= false ;
	[HideInInspector]
	public Collider2D other;
	[HideInInspector]
	public float  fallingSpeed;
	[HideInInspector]
	public float  maxFallingSpeed;
	[HideInInspector]
	public float  rateOfIncrease;
	[HideInInspector]
	public Transform  heroTransform;
	[HideInInspector]
	public Vector3  down;
	[HideInInspector]
	public bool  fallAway= false ;
	[HideInInspector]
	public float  startingYPos;
	[HideInInspector]
	public float  pointOfOblivion;
	[HideInInspector]
	public bool  deactivated;
 public fall_away_platform_scr() {
}
 public void Start () {
cachedDeltaTime = 0.02f ;
platform  = (Transform) GetComponent (typeof(Transform));
fallingSpeed = 3.5f ;
// The cap is 5 × 3.5 = 17.5. Starting at 3.5 and gaining 6.5 per second, the speed reaches it
// after about 2.2 seconds and may pass it by one frame's step.
maxFallingSpeed = fallingSpeed*5;
rateOfIncrease = 6.5f ;
down = new Vector3 ( 0 , -1 , 0 );
if ( GameObject.@Find ("hero_lucas") )
 heroTransform  = (Transform) (GameObject.@Find ("hero_lucas")).GetComponent (typeof(Transform));
startingYPos = platform.position.y;
pointOfOblivion = startingYPos-25f ;
	 }
 public void Update () {
if ( !deactivated ){
if ( fallAway ){
// Nothing in this class clears deactivated, so Update stays idle from then on.
if ( platform.position.y < pointOfOblivion ){
deactivated = true ;
(this.gameObject).SetActive ( false);
}
cachedDeltaTime = Time .deltaTime ;
if ( !(fallingSpeed >= maxFallingSpeed) )
fallingSpeed += rateOfIncrease*cachedDeltaTime;
 transform.Translate (down*fallingSpeed*cachedDeltaTime, Space.World);
}
if ( heroOnPlatform && heroTransform != null )
heroTransform .Translate (down*fallingSpeed*cachedDeltaTime, Space.World);
}
	 }
 public void OnTriggerEnter2D (Collider2D other) {
if ( !heroOnPlatform && other.gameObject.CompareTag ("hero") ){
// Nothing in this class clears fallAway, so leaving the platform does not stop the fall.
if ( !fallAway )
fallAway = true ;
heroOnPlatform = true ;
}
	 }
 public void OnTriggerExit2D (Collider2D other) {
if ( heroOnPlatform && other.gameObject.CompareTag ("hero") )
heroOnPlatform = false ;
	 }
 public void Main () {
	 }
}
