/*
 * Zooms the camera's orthographic size up to a target value and eases the camera from the hero's
 * position to the same point at z -1. Start must run first. It finds the object named "hero",
 * stores that object's position as both ends of the move, and records the camera's initial z. A
 * shared timer raises a one-frame flag every 3.5 seconds, and on that frame the camera's z is put
 * back to the recorded value.
 */
using System;
using UnityEngine;

[Serializable]
public class map_cam_controls : MonoBehaviour
{
    [HideInInspector]
    public float cachedDeltaTime;

    [HideInInspector]
    public float selectedOrthoSize;

    [HideInInspector]
    public bool camMovementEnabled;

    [HideInInspector]
    public Vector3 targetPos;

    [HideInInspector]
    public GameObject hero;

    [HideInInspector]
    public hero_lucas_scr heroControls;

    [HideInInspector]
    public Transform cam;

    [HideInInspector]
    public Transform target;

    [HideInInspector]
    public bool zoomSet;

    [HideInInspector]
    public Vector3 camPos;

    [HideInInspector]
    public float zoomRate;

    public bool skipZooming;

    [HideInInspector]
    public float defaultCamXPos;

    [HideInInspector]
    public float defaultCamZPos;

    [HideInInspector]
    public float interval;

    [HideInInspector]
    public float intervalTimer;

    [HideInInspector]
    public bool performIntervalUpdates;

    [HideInInspector]
    public float half;

    [HideInInspector]
    public GameSetup gameSetup;

    [HideInInspector]
    public bool makingMapMove;

    [HideInInspector]
    public Vector3 startPos;

    [HideInInspector]
    public Vector3 moveToPos;

    [HideInInspector]
    public float moveTime;

    [HideInInspector]
    public float completionRate;

    [HideInInspector]
    public float complete;

    public virtual void Start()
    {
        cachedDeltaTime = 0.02f;
        selectedOrthoSize = 2.5f;
        camMovementEnabled = true;
        hero = GameObject.Find("hero");
        target = hero.GetComponent(typeof(Transform)) as Transform;
        cam = this.GetComponent(typeof(Transform)) as Transform;
        startPos = target.position;
        moveToPos = startPos;
        zoomRate = 0.2f;
        defaultCamZPos = cam.position.z;
        interval = 3.5f;
        intervalTimer = 0;
        half = 0.5f;
        moveTime = 1f;
        completionRate = 0;
        complete = 1f;
    }

    public virtual void Update()
    {
        cachedDeltaTime = Time.deltaTime;
        intervalTimer += cachedDeltaTime;
        // The comparison is strict, so the flag fires on the first frame after 3.5 seconds pass.
        // The timer then restarts from zero, dropping the leftover time.
        if (intervalTimer > interval)
        {
            performIntervalUpdates = true;
            intervalTimer = 0;
        }
        else
            performIntervalUpdates = false;
        if (!zoomSet)
        {
            // The size grows by zoomRate per second, so going from 2.0 to 2.5 at 0.2 takes about
            // 2.5 seconds. With skipZooming set, the else branch ends zooming on the first frame
            // and leaves the size unchanged.
            if (this.camera.orthographicSize < selectedOrthoSize && skipZooming == false)
            {
                this.camera.orthographicSize += zoomRate * cachedDeltaTime;
            }
            else
                zoomSet = true;
            // The last step can overshoot, so this snaps to the exact target.
            if (zoomSet && skipZooming == false)
                this.camera.orthographicSize = selectedOrthoSize;
        }
        if (performIntervalUpdates)
        {
            Vector3 tempPosition = cam.position;
            tempPosition.z = defaultCamZPos;
            cam.position = tempPosition;
        }

        //Movement
        if (camMovementEnabled)
        {
            //Z-Axis
            if (completionRate == 0)
                moveToPos.z = -1;
            // completionRate is zero only before the first step, so the end z of -1 is set once.
            // Each frame adds deltaTime / moveTime, so the move lasts about one second. Lerp
            // clamps its factor at 1, and writes stop once complete is reached.
            if (completionRate < complete)
            {
                completionRate += cachedDeltaTime / moveTime;
                transform.position = Vector3.Lerp(startPos, moveToPos, completionRate);
            }
        }
    }

    public virtual void Main()
    {
    }
}
