/*
 * Fades a full-screen black GUITexture from half opacity to clear when the scene opens. When
 * fadeOut and one destination flag are set, it fades back to opaque and loads the chosen scene
 * once. Start sizes and centres the texture on the screen. Update runs the fade-in, the fade-out
 * and the scene load in that order each frame, and they share the texture's alpha as state.
 */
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
        fadeIn = true;
        fadeOut = false;
        fadeInRate = 0.3f;
        fadeOutRate = 1.5f;
        one = 1f;
        loadingPlsWaitGraphic = GameObject.Find("loading_pls_wait").GetComponent(typeof(Transform)) as Transform;

        //Fade In Initialization
        blackForeground = transform.Find("black_foreground");
        //Initialize resolution aware width
        Rect tempInset = blackForeground.guiTexture.pixelInset;
        // pixelInset is a struct property, so edits to the local copy only take effect once it is
        // assigned back.
        tempInset.width = Screen.width;
        blackForeground.guiTexture.pixelInset = tempInset;
        //Initialize resolution aware height
        tempInset = blackForeground.guiTexture.pixelInset;
        tempInset.height = Screen.height;
        blackForeground.guiTexture.pixelInset = tempInset;
        if (fadeIn)
            blackForeground.guiTexture.color = new Color(1, 1, 1, .5f);
        else
            blackForeground.guiTexture.color = new Color(1, 1, 1, 0);
        //Initialize resolution aware horizontal offset
        float tempX = Screen.width / 2 - blackForeground.guiTexture.pixelInset.width / 2;
        // This applies the centring offset. On a 1024-wide screen, 1024 / 2 - 1024 / 2 gives x 0.
        // Screen.width / 2 is integer division, so an odd width of 1025 gives 512 - 512.5 = -0.5.
        tempInset = blackForeground.guiTexture.pixelInset;
        tempInset.x = tempX;
        blackForeground.guiTexture.pixelInset = tempInset;
        //Initialize resolution aware vertical offset
        float tempY = Screen.height / 2 - blackForeground.guiTexture.pixelInset.height / 2;
        tempInset = blackForeground.guiTexture.pixelInset;
        tempInset.y = tempY;
        blackForeground.guiTexture.pixelInset = tempInset;
        blackForeground.guiTexture.enabled = true;
    }

    public virtual void Update()
    {
        if (fadeIn)
        {
            // At 0.3 per second, alpha falls from 0.5 to 0 in about 1.7 seconds. The last step can
            // go below zero, so the else branch clamps alpha to 0 and ends the fade-in.
            if (blackForeground.guiTexture.color.a > 0)
            {
                float tempTransparency = blackForeground.guiTexture.color.a - fadeInRate * Time.deltaTime;
                Color tempColor = blackForeground.guiTexture.color;
                tempColor.a = tempTransparency;
                blackForeground.guiTexture.color = tempColor;
            }
            else
            {
                if (fadeIn)
                {
                    Color tempColor = blackForeground.guiTexture.color;
                    tempColor.a = 0;
                    blackForeground.guiTexture.color = tempColor;
                    fadeIn = false;
                }
            }
        }
        if (fadeOut)
        {
            // garbageCollected is never reset, so the garbage collection and the move of the
            // foreground to z 10 happen only on the first fade-out frame.
            if (!garbageCollected)
            {
                GC.Collect();
                garbageCollected = true;
                Vector3 tempPosition = blackForeground.position;
                tempPosition.z = 10f;
                blackForeground.position = tempPosition;
            }
            // From alpha 0 at 1.5 per second, full opacity takes about 0.67 seconds. The else
            // branch clamps alpha to 1, shows the loading graphic and signals completion.
            if (blackForeground.guiTexture.color.a < one)
            {
                float tempTransparency = blackForeground.guiTexture.color.a + fadeOutRate * Time.deltaTime;
                Color tempColor = blackForeground.guiTexture.color;
                tempColor.a = tempTransparency;
                blackForeground.guiTexture.color = tempColor;
            }
            else
            {
                loadingPlsWaitGraphic.guiTexture.enabled = true;
                Color tempColor = blackForeground.guiTexture.color;
                tempColor.a = one;
                blackForeground.guiTexture.color = tempColor;
                fadeOut = false;
                fadeOutComplete = true;
            }
        }

        if (fadeOutComplete && !levelLoaded)
        {
            // Flags are checked in order, so startGame wins over continueGame, then leaderboards,
            // then credits. levelLoaded is set even when no flag is set, so in that case nothing
            // loads and this block never runs again.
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
