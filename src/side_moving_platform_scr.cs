/*
 * Moves a platform back and forth along x within movementRange of its start and carries the hero
 * while the hero is in its trigger. At either boundary it reverses direction, pauses for 1.5
 * seconds and enters a 2-second switching phase. During that phase its speed eases down toward
 * 2.5, then climbs back to defaultPlatformSpeed. How far the hero is carried depends on leftKey,
 * rightKey and a crouch state sampled about every 0.3 seconds.
 */
using UnityEngine;

[System.Serializable]
public class side_moving_platform_scr : MonoBehaviour {
	[HideInInspector]
	public bool  isSideToSidePlatform;
public float  movementRange;
public float  platformSpeed;
	[HideInInspector]
	public float  defaultPlatformSpeed;
	[HideInInspector]
	public float  speedChangeRate;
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
	public GameObject  hero;
	[HideInInspector]
	public hero_lucas_scr heroControls;
	[HideInInspector]
	public Transform  heroTransform;
	[HideInInspector]
	public Vector3  left;
	[HideInInspector]
	public Vector3  right;
	[HideInInspector]
	public float  startingXPos;
	[HideInInspector]
	public float  leftBoundary;
	[HideInInspector]
	public float  rightBoundary;
	[HideInInspector]
	public bool  temporarilyPaused= false ;
	[HideInInspector]
	public float  timeSincePaused;
	[HideInInspector]
	public float  timeToUnpause;
	[HideInInspector]
	public bool  moveLeft;
	[HideInInspector]
	public bool moveRight;
	[HideInInspector]
	public bool  isSwitchingDirections= false ;
	[HideInInspector]
	public float  timeSinceSwitching;
	[HideInInspector]
	public float  timeToSwitch;
	[HideInInspector]
	public float  fifth;
	[HideInInspector]
	public float  tenth;
	[HideInInspector]
	public float  half;
public KeyCode  leftKey;
public KeyCode  rightKey;
	[HideInInspector]
	public float intervalTimer;
	[HideInInspector]
	public float  interval;
	[HideInInspector]
	public bool  heroCrouchingOnPlatform= false ;
 public side_moving_platform_scr() {
}
 public void Start () {
isSideToSidePlatform = true ;
defaultPlatformSpeed = platformSpeed;
speedChangeRate = 2.5f ;
if ( platformSpeed == 0 )
platformSpeed = 2f ;
cachedDeltaTime = 0.02f ;
platform  = (Transform) GetComponent (typeof(Transform));
left = new Vector3 ( - 1 , 0 , 0 );
right = new Vector3 ( 1 , 0 , 0 );
startingXPos = platform.position.x;
// Example: a platform that starts at x=10 with movementRange 3 turns around once it passes below 7
// or above 13.
leftBoundary = startingXPos-movementRange;
rightBoundary = startingXPos+movementRange;
timeSincePaused = 0;
timeToUnpause = 1.5f ;
moveLeft = true ;
timeSinceSwitching = 0;
fifth = 0.05f ;
tenth = 0.1f ;
half = 0.5f ;
// Switching lasts 1.5 + 0.5 = 2 seconds. For the last half second after the pause ends, the
// platform moves in its new direction at reduced speed.
timeToSwitch = timeToUnpause+half;
intervalTimer = 0;
interval = 0.3f ;
if ( GameObject.@Find ("hero_lucas") ){
 hero  = (GameObject.@Find ("hero_lucas"));
 heroControls  = (hero_lucas_scr) (hero).GetComponent (typeof(hero_lucas_scr));
 heroTransform  = (Transform) (hero).GetComponent (typeof(Transform));
}
	 }
 public void Update () {
cachedDeltaTime = Time .deltaTime ;
// The crouch state refreshes only after intervalTimer passes 0.3 seconds, so
// heroCrouchingOnPlatform can lag the hero by up to that long.
if ( intervalTimer<= interval ){
intervalTimer += cachedDeltaTime;
}
else {
if ( heroOnPlatform && heroControls.isCrouching )
heroCrouchingOnPlatform = true ;
else 
heroCrouchingOnPlatform = false ;
intervalTimer = 0;
}
currentXPos = platform.position.x;
if ( isSwitchingDirections ){
timeSinceSwitching += cachedDeltaTime;
if ( !(platformSpeed <= speedChangeRate) )
platformSpeed -= speedChangeRate*cachedDeltaTime;
if ( !(timeSinceSwitching <= timeToSwitch) ){
timeSinceSwitching = 0;
isSwitchingDirections = false ;
}
}
else {
if ( !( platformSpeed >= defaultPlatformSpeed ) )
platformSpeed += speedChangeRate*cachedDeltaTime;
}
if ( temporarilyPaused ){
timeSincePaused += cachedDeltaTime;
if ( !(timeSincePaused <= timeToUnpause) ){
timeSincePaused = 0;
temporarilyPaused = false ;
}
}
if ( !temporarilyPaused ){
if ( isSideToSidePlatform ){
if ( moveLeft ){
 transform.Translate (left*platformSpeed*cachedDeltaTime, Space.World);
// While the platform moves left, a hero holding rightKey without crouching is not carried. A hero
// holding leftKey without crouching gets half the platform's step, and otherwise the hero gets the
// full step.
if ( heroOnPlatform && heroTransform != null ){
if ( heroCrouchingOnPlatform || !UnityEngine.Input.GetKey (rightKey) ){
if ( !heroCrouchingOnPlatform && UnityEngine.Input.GetKey (leftKey) )
heroTransform .Translate (left*platformSpeed*half*cachedDeltaTime, Space.World);
else 
heroTransform .Translate (left*platformSpeed*cachedDeltaTime, Space.World);
}
}
}
else {
if ( moveRight ){
 transform.Translate (right*platformSpeed*cachedDeltaTime, Space.World);
if ( heroOnPlatform && heroTransform != null ){
// Moving right mirrors the left case with the keys swapped.
if ( !heroCrouchingOnPlatform && UnityEngine.Input.GetKey (rightKey) )
heroTransform .Translate (right*platformSpeed*half*cachedDeltaTime, Space.World);
else {
if ( heroCrouchingOnPlatform || !UnityEngine.Input.GetKey (leftKey) )
 heroTransform.Translate (right*platformSpeed*cachedDeltaTime, Space.World);
}
}
}
}
}
// isSwitchingDirections blocks this check while the platform moves back inside its range, so one
// boundary crossing flips the direction only once.
if ( !isSwitchingDirections ){
if ( currentXPos<leftBoundary || (!( currentXPos <= rightBoundary )) )
{
if ( moveLeft ){
moveRight = true ;
moveLeft = false ;
}
else {
moveLeft = true ;
moveRight = false ;
}
temporarilyPaused = true ;
isSwitchingDirections = true ;
}
}
}
	 }
 public void OnTriggerEnter2D (Collider2D other) {
if ( !heroOnPlatform && other.gameObject.CompareTag ("hero") )
heroOnPlatform = true ;
	 }
 public void OnTriggerExit2D (Collider2D other) {
if ( heroOnPlatform && other.gameObject.CompareTag ("hero") )
heroOnPlatform = false ;
	 }
 public void Main () {
	 }
}
