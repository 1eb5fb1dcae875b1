/*
 * Moves a platform downward with rising speed for as long as the hero stands in its trigger, and
 * moves the hero by the same step. When the hero leaves, the speed returns to its starting value
 * and the platform stays where it stopped.
 */
using UnityEngine;

[System.Serializable]
public class dropping_platform_scr : MonoBehaviour {
	[HideInInspector]
	public float  cachedDeltaTime;
	[HideInInspector]
	public Transform platform;
	[HideInInspector]
	public float  currentXPos;
	[HideInInspector]
	public float  currentYPos;
	[HideInInspector]
	public Vector3  relativeRight;
	[HideInInspector]
	public bool  heroOnPlatform= false ;
	[HideInInspector]
	public Collider2D other;
	[HideInInspector]
	public float  fallingSpeed;
	[HideInInspector]
	public float  defaultFallingSpeed;
	[HideInInspector]
	public float  rateOfIncrease;
	[HideInInspector]
	public Transform  heroTransform;
	[HideInInspector]
	public Vector3  down;
 public dropping_platform_scr() {
}
 public void Start () {
cachedDeltaTime = 0.02f ;
platform  = (Transform) GetComponent (typeof(Transform));
fallingSpeed = 5f ;
defaultFallingSpeed = fallingSpeed;
rateOfIncrease = 6f ;
down = new Vector3 ( 0 , -1 , 0 );
if ( GameObject.@Find ("hero_lucas") )
 heroTransform  = (Transform) (GameObject.@Find ("hero_lucas")).GetComponent (typeof(Transform));
	 }
 public void Update () {
if ( heroOnPlatform ){
cachedDeltaTime = Time .deltaTime ;
// The speed grows by 6 units per second every second. After half a second of riding it is 5 + 6 ×
// 0.5 = 8.
fallingSpeed += rateOfIncrease*cachedDeltaTime;
 transform.Translate (down*fallingSpeed*cachedDeltaTime, Space.World);
if ( heroTransform != null )
heroTransform .Translate (down*fallingSpeed*cachedDeltaTime, Space.World);
}
	 }
 public void OnTriggerEnter2D (Collider2D other) {
if ( !heroOnPlatform && other.gameObject.CompareTag ("hero") )
heroOnPlatform = true ;
	 }
 public void OnTriggerExit2D (Collider2D other) {
if ( heroOnPlatform && other.gameObject.CompareTag ("hero") ){
// The speed is reset only here, so each new ride starts again at 5.
fallingSpeed = defaultFallingSpeed;
heroOnPlatform = false ;
}
	 }
 public void Main () {
	 }
}
