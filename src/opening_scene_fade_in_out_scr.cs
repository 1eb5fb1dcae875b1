using System;
using UnityEngine;

[Serializable]
public class opening_scene_fade_in_out_scr : MonoBehaviour
{
    [HideInInspector]
    public Transform blackForeground;

    [HideInInspector]
    public bool fadeIn;

    [HideInInspector]
    public bool fadeOut;

    [HideInInspector]
    public float fadeInRate;

    [HideInInspector]
    public float fadeOutRate;

    [HideInInspector]
    public bool fadeOutComplete;

    [HideInInspector]
    public bool startGame;

    [HideInInspector]
    public bool continueGame;

    [HideInInspector]
    public bool loadLeaderboards;

    [HideInInspector]
    public bool loadCredits;

    [HideInInspector]
    public bool levelLoaded;

    [HideInInspector]
    public float one;

    [HideInInspector]
    public Transform loadingPlsWaitGraphic;

    [HideInInspector]
    public bool garbageCollected;

    public virtual void Start()
    {
        // fadeIn starts true, so the scene opens with the overlay half dark and clearing.
        fadeIn = true;
        fadeOut = false;
        fadeInRate = 0.3f;
        fadeOutRate = 1.5f;
        one = 1f;
        // The scene must contain "loading_pls_wait" and a "black_foreground" child, or Start
        // throws.
        loadingPlsWaitGraphic = GameObject.Find("loading_pls_wait").GetComponent(typeof(Transform)) as Transform;

        //Fade In Initialization
        blackForeground = transform.Find("black_foreground");
        //Initialize resolution aware width
        Rect temp_1 = blackForeground.guiTexture.pixelInset;
        // The overlay is stretched to the current screen size, so it covers any resolution.
        temp_1.width = Screen.width;
        blackForeground.guiTexture.pixelInset = temp_1;
        //Initialize resolution aware height
        Rect temp_3 = blackForeground.guiTexture.pixelInset;
        temp_3.height = Screen.height;
        blackForeground.guiTexture.pixelInset = temp_3;
        // Starting alpha is 0.5. At 0.3 per second, the fade-in lasts about 1.7 seconds.
        if (fadeIn)
            blackForeground.guiTexture.color = new Color(1, 1, 1, .5f);
        else
            blackForeground.guiTexture.color = new Color(1, 1, 1, 0);
        //Initialize resolution aware horizontal offset
        float temp_6 = Screen.width / 2 - blackForeground.guiTexture.pixelInset.width / 2;
        // The overlay width already equals Screen.width, so this offset works out to 0 (or -0.5 on
        // an odd width, because Screen.width / 2 is integer division).
        Rect temp_5 = blackForeground.guiTexture.pixelInset;
        temp_5.x = temp_6;
        blackForeground.guiTexture.pixelInset = temp_5;
        //Initialize resolution aware vertical offset
        float temp_8 = Screen.height / 2 - blackForeground.guiTexture.pixelInset.height / 2;
        Rect temp_7 = blackForeground.guiTexture.pixelInset;
        temp_7.y = temp_8;
        blackForeground.guiTexture.pixelInset = temp_7;
        blackForeground.guiTexture.enabled = true;
    }

    /// <summary>
    /// Moves the overlay alpha toward 0 (fade in) or 1 (fade out), then loads the chosen scene once
    /// the fade-out completes.
    /// </summary>
    public virtual void Update()
    {
        if (fadeIn)
        {
            if (blackForeground.guiTexture.color.a > 0)
            {
                float temp_1 = blackForeground.guiTexture.color.a - fadeInRate * Time.deltaTime;
                Color temp_2 = blackForeground.guiTexture.color;
                temp_2.a = temp_1;
                blackForeground.guiTexture.color = temp_2;
            }
            else
            {
                // Alpha can step below 0 on the last frame, so it is clamped to exactly 0 before
                // the fade-in stops.
                if (fadeIn)
                {
                    int temp_3 = 0;
                    Color temp_4 = blackForeground.guiTexture.color;
                    temp_4.a = temp_3;
                    blackForeground.guiTexture.color = temp_4;
                    fadeIn = false;
                }
            }
        }
        if (fadeOut)
        {
            // garbageCollected is never reset, so the collection and the z change happen only once
            // per fade-out.
            if (!garbageCollected)
            {
                GC.Collect();
                garbageCollected = true;
                // Raises the overlay's z, which decides its draw order among the GUI textures.
                float temp_5 = 10f;
                Vector3 temp_6 = blackForeground.position;
                temp_6.z = temp_5;
                blackForeground.position = temp_6;
            }
            // At 1.5 per second from alpha 0, the fade-out takes about 0.67 seconds. The "loading"
            // graphic appears only after the screen is fully dark.
            if (blackForeground.guiTexture.color.a < one)
            {
                float temp_8 = blackForeground.guiTexture.color.a + fadeOutRate * Time.deltaTime;
                Color temp_9 = blackForeground.guiTexture.color;
                temp_9.a = temp_8;
                blackForeground.guiTexture.color = temp_9;
            }
            else
            {
                loadingPlsWaitGraphic.guiTexture.enabled = true;
                float temp_10 = one;
                Color temp_11 = blackForeground.guiTexture.color;
                temp_11.a = temp_10;
                blackForeground.guiTexture.color = temp_11;
                fadeOut = false;
                fadeOutComplete = true;
            }
        }

        // levelLoaded makes the load happen once. The first true flag in the order start,
        // continue, leaderboards, credits wins. If no flag is set, nothing loads, but levelLoaded
        // still blocks any later load.
        if (fadeOutComplete && !levelLoaded)
        {
            if (startGame)
            {
                Application.LoadLevel("opening-cutscene");
            }
            else if (continueGame)
            {
                Application.LoadLevel("map");
            }
            else if (loadLeaderboards)
            {
                Application.LoadLevel("scene_high_scores");
            }
            else if (loadCredits)
            {
                Application.LoadLevel("credits_scene");
            }
            levelLoaded = true;
            // All requests are cleared, so a stale flag cannot trigger a second load.
            startGame = false;
            continueGame = false;
            loadLeaderboards = false;
            loadCredits = false;
        }
    }

    public virtual void Main()
    {
    }
}
