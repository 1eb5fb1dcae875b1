/*
 * Drives a rising platform that climbs at elevatorSpeed, carries the hero while the hero is in its
 * trigger, and snaps back to its starting height after passing 12 units above it. A platform named
 * carny_platform_lead restarts at once with a one-second start delay. Every other platform finds
 * that sibling and waits, deactivated, until the lead rises above its own start height plus
 * distanceToTrailPartner. Colliders switch on and off with visibility, and Update does nothing
 * while platformEnabled is false.
 */
using UnityEngine;

[System.Serializable]
public class carny_elevator_controls : MonoBehaviour {
	[HideInInspector]
	public Transform platform;
	[HideInInspector]
	 private  Collider2D[] colls= new Collider2D[2];
	[HideInInspector]
	public BoxCollider2D platformColl;
	[HideInInspector]
	public BoxCollider2D triggerColl;
	[HideInInspector]
	public bool collidersEnabled= false ;
	[HideInInspector]
	public bool  platformEnabled= false ;
	[HideInInspector]
	public bool  isGoingUpElevator;
public float  elevatorSpeed;
	[HideInInspector]
	public float  startDelay;
	[HideInInspector]
	public float  defaultStartDelay;
	[HideInInspector]
	public bool  okayToMove= false ;
	[HideInInspector]
	public float  cachedDeltaTime;
	[HideInInspector]
	public float  currentYPos;
	[HideInInspector]
	public bool  heroOnPlatform= false ;
	[HideInInspector]
	public Collider2D other;
	[HideInInspector]
	public Transform  heroTransform;
	[HideInInspector]
	public Vector3  up;
	[HideInInspector]
	public Vector3  down;
	[HideInInspector]
	public float  startingYPos;
	[HideInInspector]
	public float  topBoundary;
	[HideInInspector]
	public bool  temporarilyDeactivated= false ;
	[HideInInspector]
	public float  timeSinceDeactivated;
	[HideInInspector]
	public float  timeToReactivate;
	[HideInInspector]
	public bool  readyToReactivate= false ;
	[HideInInspector]
	public bool  reactivate= false ;
	[HideInInspector]
	public bool  isLeadPlatform= false ;
	[HideInInspector]
	public Transform leadPlatform;
	[HideInInspector]
	public carny_elevator_controls  leadPlatformControls;
	[HideInInspector]
	public float  leadPlatformTriggerPos;
public float  distanceToTrailPartner;
	[HideInInspector]
	public bool  leadPlatformInPos= false ;
	[HideInInspector]
	public float  intervalTimer;
	[HideInInspector]
	public float  interval;
	[HideInInspector]
	public bool  performIntervalChecks= false ;
 public carny_elevator_controls() {
}
 public void Start () {
platform  = (Transform) GetComponent (typeof(Transform));
// Start needs at least two BoxCollider2D on this object or its children: the first one found is
// the solid platform and the second is the hero trigger.
colls  = GetComponentsInChildren<BoxCollider2D>();
platformColl  = colls[0] as BoxCollider2D;
triggerColl  = colls[1] as BoxCollider2D;
// Both colliders stay off until OnBecameVisible turns them on.
platformColl.enabled=false ;
triggerColl.enabled=false ;
collidersEnabled = false ;
platformEnabled = false ;
isGoingUpElevator = true ;
if ( elevatorSpeed == 0 )
elevatorSpeed = 2f ;
if ( (this.gameObject).name == "carny_platform_lead" ){
isLeadPlatform = true ;
startDelay = 1;
distanceToTrailPartner = 0;
}
else {
isLeadPlatform = false ;
// Trailing platforms need a sibling named carny_platform_lead under the same parent, because its
// height decides when they restart.
leadPlatform = transform.parent.Find ("carny_platform_lead");
leadPlatformControls  = (carny_elevator_controls) (leadPlatform.gameObject).GetComponent (typeof(carny_elevator_controls));
if ( distanceToTrailPartner == 0 )
distanceToTrailPartner = 6.5f ;
// Example: a trailing platform that starts at y=0 with the default 6.5 restarts only once the lead
// is above y=6.5.
leadPlatformTriggerPos = platform.position.y+distanceToTrailPartner;
temporarilyDeactivated = true ;
startDelay = 0;
}
defaultStartDelay = startDelay;
cachedDeltaTime = 0.02f ;
up = new Vector3 ( 0 , 1 , 0 );
down = new Vector3 ( 0 , -1 , 0 );
startingYPos = platform.position.y;
topBoundary = startingYPos+12f ;
timeSinceDeactivated = 0;
timeToReactivate = 0.5f ;
if ( GameObject.@Find ("hero_lucas") )
 heroTransform  = (Transform) (GameObject.@Find ("hero_lucas")).GetComponent (typeof(Transform));
intervalTimer= 0;
interval = 0.25f ;
	 }
 public void Update () {
if ( platformEnabled ){
cachedDeltaTime = Time .deltaTime ;
intervalTimer += cachedDeltaTime;
// performIntervalChecks is a one-frame pulse. It is raised about every 0.25 seconds and cleared on
// the next frame, so the trailing platform checks the lead at that rate.
if ( intervalTimer > interval ){
intervalTimer = 0;
performIntervalChecks = true ;
}
else {
if ( performIntervalChecks )
performIntervalChecks = false ;
}
currentYPos = platform.position.y;
// Climbing past topBoundary deactivates the platform. For the lead, the next check reactivates it
// in the same frame, so it snaps straight back to its start.
if ( !temporarilyDeactivated && !readyToReactivate && (!( currentYPos <= topBoundary ))) 
temporarilyDeactivated = true ;
// A trailing platform restarts only on a pulse frame while the lead is above
// leadPlatformTriggerPos. A deactivated lead restarts without waiting.
if ( (performIntervalChecks && !leadPlatformInPos && temporarilyDeactivated && leadPlatform != null && leadPlatform.position.y>leadPlatformTriggerPos)|| (temporarilyDeactivated && isLeadPlatform) )
{
if ( !isLeadPlatform )
leadPlatformInPos = true ;
reactivate = true ;
}
// Reactivation moves the platform back to startingYPos, keeping x and z. It also restores the
// start delay: 1 second for the lead and 0 for trailing platforms.
if ( reactivate ){
float  xPos  = platform.position.x;
float  yPos  = startingYPos;
float  zPos  = platform.position.z;
Vector3  coords  = new Vector3 ( xPos , yPos , zPos );
platform .position = coords;
timeSinceDeactivated = 0;
startDelay = defaultStartDelay;
leadPlatformInPos = false ;
readyToReactivate = false ;
temporarilyDeactivated = false ;
reactivate = false ;
}
if ( temporarilyDeactivated && !readyToReactivate ){
timeSinceDeactivated += cachedDeltaTime;
if ( !(timeSinceDeactivated <= timeToReactivate) )
readyToReactivate = true ;
}
if ( !temporarilyDeactivated ){
if ( !(startDelay <= 0) ){
startDelay -= cachedDeltaTime;
okayToMove = false ;
}
else 
okayToMove = true ;
if ( isGoingUpElevator && okayToMove ){
 // The hero moves by the same amount as the platform. For example, at the default speed of 2 in a
 // 0.02-second frame, both move 0.04 units.
 transform.Translate (up*elevatorSpeed*cachedDeltaTime, Space.World);
if ( heroOnPlatform && heroTransform != null )
heroTransform .Translate (up*elevatorSpeed*cachedDeltaTime, Space.World);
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
 public void OnBecameVisible () {
if ( !collidersEnabled ){
platformColl.enabled=true ;
triggerColl.enabled=true ;
collidersEnabled = true ;
}
	 }
 /// <summary>
 /// Going off screen also clears heroOnPlatform, so Update stops carrying the hero with a platform
 /// that is off screen.
 /// </summary>
 public void OnBecameInvisible () {
if ( collidersEnabled ){
platformColl.enabled=false ;
triggerColl.enabled=false ;
collidersEnabled = false ;
if ( heroOnPlatform )
heroOnPlatform = false ;
}
	 }
 public void Main () {
	 }
}
