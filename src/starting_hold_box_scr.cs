using UnityEngine;

/// <summary>
/// Holds the player on a starting floor for a short time after the level loads, then lets them
/// drop. Timing uses time since level load, so a reload restarts it.
/// </summary>
public class starting_hold_box_scr : MonoBehaviour 
{
    //Hide these variables in inspector, but still be accessible to other scripts
    [HideInInspector] public EdgeCollider2D holdingFloor;
    [HideInInspector] public bool holdingFloorEnabled;
    [HideInInspector] public float timeToDisableFloor;

	// Use this for initialization
	void Start () 
    {
        holdingFloor = (EdgeCollider2D)GetComponent(typeof(EdgeCollider2D));
        holdingFloorEnabled = true;
        timeToDisableFloor = 0.6f;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // This runs one frame after the floor is disabled below, so the object is turned off on
        // the next Update.
        if (holdingFloorEnabled == false)
            gameObject.SetActive(false);

        // With 0.6 seconds as the limit, the floor drops on the first frame after 0.6 seconds of
        // level time.
        if ((holdingFloorEnabled == true) && (Time.timeSinceLevelLoad > timeToDisableFloor))
        {
            holdingFloor.enabled = false;
            holdingFloorEnabled = false;
        }
	}
}
