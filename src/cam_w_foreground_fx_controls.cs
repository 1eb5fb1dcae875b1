/*
 * Makes a 2D camera follow the hero sideways between two level boundaries, and also runs a title
 * fade, a random "lights out" flicker through a screen overlay, an opening zoom and a stepped
 * shake. Start finds the hero, title and level_start/level_end objects and works out the pan
 * limits. Main sizes the overlay. Update runs each frame in a fixed order: interval tick, title
 * fade, delayed pan disable, lights, zoom, depth reset, panning, then shake. Flags such as
 * shakeCam, stopShakingCam, turnOffLights, gameOver and disableFxCamPanningOnDelay are read and
 * cleared by Update, so setting them triggers those effects.
 */
using System;
using UnityEngine;

[Serializable]
public class cam_w_foreground_fx_controls : MonoBehaviour
{
    /// <summary>
    /// Table of blackout lengths in seconds, used in a cycle by Update; it starts as 25 zero
    /// entries and gets random values in Start only when includeColorForeground is set.
    /// </summary>
    private float[] lightsOffDurations;
    [HideInInspector]
    public float cachedDeltaTime;
    [HideInInspector]
    public Transform colorForeground;
    [HideInInspector]
    public GUITexture blackOut;
    [HideInInspector]
    public bool turnOffLights;
    [HideInInspector]
    public bool turnOnLights;
    [HideInInspector]
    public bool lightsOn;
    [HideInInspector]
    public int numOfDurations;
    [HideInInspector]
    public int durationsIndex;
    [HideInInspector]
    public float timeSinceLightsOff;
    [HideInInspector]
    public float timeToKeepLightsOff;
    [HideInInspector]
    public float lightOutageProbability;
    [HideInInspector]
    public GameObject startBoundary;
    [HideInInspector]
    public GameObject endBoundary;
    [HideInInspector]
    public float startPoint;
    [HideInInspector]
    public float stopPoint;
    [HideInInspector]
    public float camOffset;
    [HideInInspector]
    public float camPoint;
    [HideInInspector]
    public bool leftWallVisible;
    [HideInInspector]
    public bool horizontalMovementEnabled;
    [HideInInspector]
    public bool verticalMovementEnabled;
    [HideInInspector]
    public bool panRightEnabled;
    [HideInInspector]
    public bool panLeftEnabled;
    public bool disablePanning;
    [HideInInspector]
    public hero_lucas_scr heroControls;
    [HideInInspector]
    public Vector3 targetPos;
    [HideInInspector]
    public Vector3 delta;
    [HideInInspector]
    public Vector3 destination;
    [HideInInspector]
    public float smoothingTime;
    [HideInInspector]
    public Vector3 velocity;
    [HideInInspector]
    public Transform cam;
    [HideInInspector]
    public Transform target;
    [HideInInspector]
    public float lastTargetX;
    [HideInInspector]
    public Vector3 lastTargetScreenPosition;
    [HideInInspector]
    public bool zoomSet;
    [HideInInspector]
    public bool shakeCam;
    [HideInInspector]
    public bool stopShakingCam;
    [HideInInspector]
    public bool camPositionRecorded;
    [HideInInspector]
    public Vector3 camPos;
    [HideInInspector]
    public float horizontalShakeAmount;
    [HideInInspector]
    public float verticalShakeAmount;
    [HideInInspector]
    public float shakeTimer;
    [HideInInspector]
    public float shakeTime;
    [HideInInspector]
    public int shakeIndex;
    public bool skipZooming;
    public bool disableHorizontalMovement;
    [HideInInspector]
    public bool gamePaused;
    [HideInInspector]
    public bool gameOver;
    [HideInInspector]
    public float defaultCamYPos;
    [HideInInspector]
    public float defaultCamZPos;
    [HideInInspector]
    public float interval;
    [HideInInspector]
    public float intervalTimer;
    [HideInInspector]
    public bool performIntervalUpdates;
    public bool includeColorForeground;
    [HideInInspector]
    public bool disableFxCamPanningOnDelay;
    [HideInInspector]
    public float timeSinceFxCamPanningDisabled;
    [HideInInspector]
    public float timeToDisableFxCamPanning;
    [HideInInspector]
    public GameObject title;
    [HideInInspector]
    public Transform titleTransform;
    [HideInInspector]
    public SpriteRenderer titleRenderer;
    [HideInInspector]
    public bool titleDisplaying;
    [HideInInspector]
    public float timeSinceTitleDisplay;
    [HideInInspector]
    public float timeToDisplayTitle;
    [HideInInspector]
    public bool titleTimeElapsed;
    [HideInInspector]
    public float timeToCollectGarbage;
    [HideInInspector]
    public bool garbageCollected;

    public cam_w_foreground_fx_controls()
    {
        lightsOffDurations = new float[] { 
            0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 
            0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 
            0f, 0f, 0f, 0f, 0f
         };
        velocity = Vector3.zero;
    }

    /// <summary>
    /// Unity returns Transform.position as a copy, so each setter reads it, changes one axis and
    /// writes the whole vector back.
    /// </summary>
    private void SetCamX(float x)
    {
        Vector3 pos = cam.position;
        pos.x = x;
        cam.position = pos;
    }

    private void SetCamY(float y)
    {
        Vector3 pos = cam.position;
        pos.y = y;
        cam.position = pos;
    }

    private void SetCamZ(float z)
    {
        Vector3 pos = cam.position;
        pos.z = z;
        cam.position = pos;
    }

    public virtual void Start()
    {
        cachedDeltaTime = 0.02f;
        // Start needs objects named hero_lucas, level_start, level_end and title in the scene,
        // because each Find result is dereferenced at once.
        target = (Transform)GameObject.Find("hero_lucas").GetComponent(typeof(Transform));
        cam = (Transform)gameObject.GetComponent(typeof(Transform));
        // Converts level_start to viewport x, moves it half a viewport to the right and converts
        // back. The result is the camera-centre x at which level_start sits on the left edge of
        // the view. stopPoint mirrors this with level_end and the right edge.
        startPoint = camera.ViewportToWorldPoint(new Vector3(camera.WorldToViewportPoint(GameObject.Find("level_start").transform.position).x + 0.5f, cam.position.y, cam.position.z)).x;
        stopPoint = camera.ViewportToWorldPoint(new Vector3(camera.WorldToViewportPoint(GameObject.Find("level_end").transform.position).x - 0.5f, cam.position.y, cam.position.z)).x;
        // When horizontal movement is off, the camera stays at its placed x and
        // horizontalMovementEnabled keeps its default of false.
        if (!disableHorizontalMovement)
        {
            SetCamX(startPoint);
            horizontalMovementEnabled = true;
        }
        verticalMovementEnabled = false;
        panLeftEnabled = false;
        smoothingTime = 0.4f;
        // These are the first shake offsets and step time; Update picks new ones each step, with
        // offsets drawn from a slightly smaller range.
        horizontalShakeAmount = UnityEngine.Random.Range(0.04f, 0.14f);
        verticalShakeAmount = UnityEngine.Random.Range(0.04f, 0.14f);
        shakeTimer = 0f;
        shakeTime = UnityEngine.Random.Range(0.1f, 0.18f);
        shakeIndex = 0;
        if (includeColorForeground)
        {
            numOfDurations = 0x19;
            durationsIndex = 0;
            while (durationsIndex < numOfDurations)
            {
                // Rounds each random length to two decimals, for example 0.4567 becomes 45.67,
                // then 46, then 0.46 seconds.
                lightsOffDurations[durationsIndex] = Mathf.Round(UnityEngine.Random.Range(0.1f, 0.75f) * 100f) / 100f;
                durationsIndex++;
            }
            durationsIndex = 0;
        }
        heroControls = (hero_lucas_scr)GameObject.Find("hero_lucas").GetComponent(typeof(hero_lucas_scr));
        defaultCamYPos = 0f;
        // The camera's starting depth is saved so the periodic reset in Update can restore it. The
        // resting y is fixed at 0.
        defaultCamZPos = cam.position.z;
        interval = 3.5f;
        intervalTimer = 0f;
        timeSinceFxCamPanningDisabled = 0f;
        timeToDisableFxCamPanning = 0.2f;
        title = GameObject.Find("title");
        titleTransform = (Transform)title.GetComponent(typeof(Transform));
        titleRenderer = (SpriteRenderer)title.GetComponent(typeof(SpriteRenderer));
        titleDisplaying = true;
        timeSinceTitleDisplay = 0f;
        timeToDisplayTitle = 1.1f;
        timeToCollectGarbage = 0.2f;
    }

    public virtual void Update()
    {
        // Every timer below advances by real frame time, while the zoom step works per frame
        // instead.
        cachedDeltaTime = Time.deltaTime;
        intervalTimer += cachedDeltaTime;
        // Raises performIntervalUpdates for exactly one frame each time more than 3.5 seconds have
        // built up; the timer then restarts from zero, dropping any surplus.
        if (intervalTimer > interval)
        {
            performIntervalUpdates = true;
            intervalTimer = 0f;
        }
        else
        {
            performIntervalUpdates = false;
        }
        if (titleDisplaying)
        {
            // Keeps the title centred on the camera horizontally while it is shown.
            Vector3 titlePos = titleTransform.position;
            titlePos.x = cam.position.x;
            titleTransform.position = titlePos;
            timeSinceTitleDisplay += cachedDeltaTime;
            // After 1.1 seconds the hero gets control once. The fade below starts in the same
            // frame.
            if (!titleTimeElapsed && (timeSinceTitleDisplay > timeToDisplayTitle))
            {
                heroControls.controlsEnabled = true;
                heroControls.readyToPlay = true;
                titleTimeElapsed = true;
            }
            if (titleTimeElapsed)
            {
                // Alpha falls by 1.1 per second, so a fully opaque title fades in about 0.91
                // seconds. Once alpha reaches zero the title is deactivated and this whole block
                // stops running.
                if (titleRenderer.color.a > 0f)
                {
                    Color titleColor = titleRenderer.color;
                    titleColor.a = titleRenderer.color.a - 1.1f * cachedDeltaTime;
                    titleRenderer.color = titleColor;
                }
                else
                {
                    Color titleColor = titleRenderer.color;
                    titleColor.a = 0;
                    titleRenderer.color = titleColor;
                    title.SetActive(false);
                    titleDisplaying = false;
                }
            }
            // Forces one garbage collection 0.2 seconds into the title display. This check lives
            // inside the title block, so it can only happen while the title is still showing.
            if (!garbageCollected && (timeSinceTitleDisplay > timeToCollectGarbage))
            {
                GC.Collect();
                garbageCollected = true;
            }
        }
        // Lets horizontal panning be switched off with a 0.2-second delay: the flag starts the
        // timer, and the timer turns itself off after it fires.
        if (disableFxCamPanningOnDelay)
        {
            timeSinceFxCamPanningDisabled += cachedDeltaTime;
            if (timeSinceFxCamPanningDisabled > timeToDisableFxCamPanning)
            {
                timeSinceFxCamPanningDisabled = 0f;
                horizontalMovementEnabled = false;
                disableFxCamPanningOnDelay = false;
            }
        }
        // Lights state machine, which only runs while the game is neither paused nor over. Its
        // steps run in order within one frame, so a request made at the end of one frame takes
        // effect at the start of the next.
        if (includeColorForeground && (!gamePaused && !gameOver))
        {
            if (turnOnLights)
            {
                // The lights-off timer is only reset on a real off-to-on change, and the request
                // is always used up.
                if (!lightsOn)
                {
                    blackOut.enabled = false;
                    lightsOn = true;
                    timeSinceLightsOff = 0f;
                }
                turnOnLights = false;
            }
            if (turnOffLights && lightsOn)
            {
                blackOut.enabled = true;
                // Takes the next length from the table and wraps the index at 25, so lengths
                // repeat every 25 outages.
                timeToKeepLightsOff = lightsOffDurations[durationsIndex];
                durationsIndex++;
                if (durationsIndex == numOfDurations)
                {
                    durationsIndex = 0;
                }
                lightsOn = false;
                turnOnLights = false;
                turnOffLights = false;
            }
            // While the lights are off, the timer raises turnOnLights once the chosen length has
            // passed. For example, 0.3 seconds at 0.02 seconds a frame takes about 16 frames.
            if (!lightsOn)
            {
                timeSinceLightsOff += cachedDeltaTime;
                if (timeSinceLightsOff > timeToKeepLightsOff)
                {
                    turnOnLights = true;
                }
            }
            else
            {
                // A uniform draw in [0.001, 0.5] falls below 0.1 with a chance of 0.099/0.499,
                // about 20%. So while the lights are on, an outage is requested on roughly one
                // frame in five.
                lightOutageProbability = UnityEngine.Random.Range(0.001f, 0.5f);
                if (lightOutageProbability < 0.1f)
                {
                    turnOffLights = true;
                }
            }
        }
        else if (includeColorForeground && gameOver)
        {
            // On game over the overlay is forced on and kept on, since the branch above that would
            // lift it no longer runs.
            turnOffLights = true;
            turnOnLights = false;
            blackOut.enabled = true;
        }
        // Opening zoom: shrinks orthographicSize by 0.005 each frame until it is 5 or less, then
        // snaps it to exactly 5. Starting from 6, this takes 200 frames. With skipZooming set,
        // zoomSet becomes true on the first frame and the size is left as it is.
        if (!zoomSet)
        {
            if (camera.orthographicSize > 5f && !skipZooming)
            {
                camera.orthographicSize = camera.orthographicSize - 0.005f;
            }
            else
            {
                zoomSet = true;
            }
            if (zoomSet)
            {
                if (!skipZooming)
                {
                    camera.orthographicSize = 5f;
                }
                // disablePanning takes effect only once the zoom has finished, so the camera can
                // still follow during the zoom.
                if (disablePanning)
                {
                    horizontalMovementEnabled = false;
                }
            }
        }
        // Once per interval, y and z go back to their defaults. This is skipped during a shake so
        // the shake's saved base position is not disturbed.
        if (performIntervalUpdates && !shakeCam)
        {
            SetCamY(defaultCamYPos);
            SetCamZ(defaultCamZPos);
        }
        camPoint = cam.position.x;
        // Both flags are true only strictly between the limits; at or past a limit, one flag is
        // false and a different branch below handles it.
        panRightEnabled = camPoint < stopPoint;
        panLeftEnabled = camPoint > startPoint;
        if (horizontalMovementEnabled)
        {
            if (panLeftEnabled && panRightEnabled && target != null)
            {
                // The viewport point reuses the target's own viewport y and depth with x set to
                // the centre. So delta is the target's offset from the screen's vertical centre
                // line.
                targetPos = camera.WorldToViewportPoint(target.position);
                delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.5f, targetPos.y, targetPos.z));
                destination = cam.position + delta;
                // Follows fully only if the target moved at least one screen pixel since the last
                // frame. A second, half-strength step follows whenever its world x changed. Both
                // steps can run in one frame and share the same velocity.
                if ((camera.WorldToScreenPoint(target.position).x >= (lastTargetScreenPosition.x + 1f)) || (camera.WorldToScreenPoint(target.position).x <= (lastTargetScreenPosition.x - 1f)))
                {
                    cam.position = Vector3.SmoothDamp(cam.position, destination, ref velocity, smoothingTime);
                }
                if (target.position.x != lastTargetX)
                {
                    cam.position = Vector3.SmoothDamp(cam.position, cam.position + (delta / 2f), ref velocity, smoothingTime);
                }
            }
            // At the left limit, the camera only follows when the target is right of centre
            // (delta.x > 0), so it never pans past startPoint to the left. The next branch mirrors
            // this at the right limit. Neither branch clamps the final position.
            if (!panLeftEnabled && (panRightEnabled && (target != null)))
            {
                targetPos = camera.WorldToViewportPoint(target.position);
                delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.5f, targetPos.y, targetPos.z));
                if (delta.x > 0f)
                {
                    destination = cam.position + delta;
                    cam.position = Vector3.SmoothDamp(cam.position, destination, ref velocity, smoothingTime);
                }
            }
            if (panLeftEnabled && (!panRightEnabled && (target != null)))
            {
                targetPos = camera.WorldToViewportPoint(target.position);
                delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.5f, targetPos.y, targetPos.z));
                if (delta.x < 0f)
                {
                    destination = cam.position + delta;
                    cam.position = Vector3.SmoothDamp(cam.position, destination, ref velocity, smoothingTime);
                }
            }
        }
        if (target != null)
        {
            // Saved after panning, so the next frame's moved-target checks compare against this
            // frame's values.
            lastTargetX = target.position.x;
            lastTargetScreenPosition = camera.WorldToScreenPoint(target.position);
        }
        if (shakeCam)
        {
            // The position when shaking starts is stored once and used as the centre of every
            // offset until the shake stops.
            if (!camPositionRecorded)
            {
                camPos = cam.position;
                camPositionRecorded = true;
            }
            shakeTimer += cachedDeltaTime;
            // Every 0.1 to 0.18 seconds, new offsets are drawn and the step moves through 0, 1, 2,
            // 3, 4 and back to 0.
            if (shakeTimer > shakeTime)
            {
                shakeTimer = 0f;
                shakeTime = UnityEngine.Random.Range(0.1f, 0.18f);
                horizontalShakeAmount = UnityEngine.Random.Range(0.04f, 0.12f);
                verticalShakeAmount = UnityEngine.Random.Range(0.04f, 0.12f);
                if (shakeIndex == 0)
                {
                    shakeIndex = 1;
                }
                else if (shakeIndex == 1)
                {
                    shakeIndex = 2;
                }
                else if (shakeIndex == 2)
                {
                    shakeIndex = 3;
                }
                else if (shakeIndex == 3)
                {
                    shakeIndex = 4;
                }
                else if (shakeIndex == 4)
                {
                    shakeIndex = 0;
                }
            }
            // Steps 0 and 3 move left and up, steps 1 and 2 move right and down. Step 4 restores
            // only y, leaving x at the last offset.
            if (shakeIndex == 0)
            {
                SetCamX(camPos.x - horizontalShakeAmount);
                SetCamY(camPos.y + verticalShakeAmount);
            }
            if (shakeIndex == 1)
            {
                SetCamX(camPos.x + horizontalShakeAmount);
                SetCamY(camPos.y - verticalShakeAmount);
            }
            if (shakeIndex == 2)
            {
                SetCamX(camPos.x + horizontalShakeAmount);
                SetCamY(camPos.y - verticalShakeAmount);
            }
            if (shakeIndex == 3)
            {
                SetCamX(camPos.x - horizontalShakeAmount);
                SetCamY(camPos.y + verticalShakeAmount);
            }
            if (shakeIndex == 4)
            {
                SetCamY(camPos.y);
            }
            // Stopping clears the shake state, so the next shake records a fresh centre. The
            // camera stays wherever the last step put it.
            if (stopShakingCam)
            {
                shakeCam = false;
                camPositionRecorded = false;
                shakeIndex = 0;
                shakeTimer = 0f;
                stopShakingCam = false;
            }
        }
    }

    /// <summary>
    /// Sets up the blackout overlay from the color_foreground object. Update's lights code uses
    /// blackOut, which is only assigned here. The overlay is set to a translucent white with alpha
    /// 0.3, hidden, and the lights are marked as on.
    /// </summary>
    public virtual void Main()
    {
        if (includeColorForeground)
        {
            colorForeground = (Transform)GameObject.Find("color_foreground").GetComponent(typeof(Transform));
            blackOut = colorForeground.guiTexture;
            Rect inset = blackOut.pixelInset;
            inset.width = Screen.width;
            blackOut.pixelInset = inset;
            inset = blackOut.guiTexture.pixelInset;
            inset.height = Screen.height;
            blackOut.guiTexture.pixelInset = inset;
            blackOut.guiTexture.color = new Color(1f, 1f, 1f, 0.3f);
            // The width was just set to Screen.width, so this centres the overlay. Because
            // Screen.width / 2 uses integer division, an odd width such as 1025 gives 512 - 512.5
            // = -0.5.
            float insetX = Screen.width / 2 - colorForeground.guiTexture.pixelInset.width / 2;
            inset = blackOut.pixelInset;
            inset.x = insetX;
            blackOut.pixelInset = inset;
            float insetY = Screen.height / 2 - colorForeground.guiTexture.pixelInset.height / 2;
            inset = blackOut.pixelInset;
            inset.y = insetY;
            blackOut.pixelInset = inset;
            blackOut.enabled = false;
            lightsOn = true;
            timeSinceLightsOff = 0f;
            timeToKeepLightsOff = 0.5f;
            lightOutageProbability = 0.25f;
        }
    }
}
