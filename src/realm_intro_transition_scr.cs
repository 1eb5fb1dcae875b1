/*
 * Fades out a full-screen GUITexture overlay after a level loads, waits until displayTime seconds
 * have passed, fades it back in, then loads levelToLoad. Start sizes the overlay and shows it at
 * full alpha. Update drives both fades from Time.timeSinceLevelLoad, so timing restarts with each
 * level load.
 */
using System;
using UnityEngine;

[Serializable]
public class realm_intro_transition_scr : MonoBehaviour
{
    [HideInInspector]
    public Transform blackForeground;

    [HideInInspector]
    public float displayTime;

    [HideInInspector]
    public float fadeInRate;

    [HideInInspector]
    public float fadeOutRate;

    public string levelToLoad;

    [HideInInspector]
    public bool garbageCollected;

    public virtual void Start()
    {
        displayTime = 2.5f;
        fadeInRate = 0.87f;
        fadeOutRate = 0.87f;
        blackForeground = transform.Find("black_foreground");
        { var __i = blackForeground.guiTexture.pixelInset; __i.width = Screen.width; blackForeground.guiTexture.pixelInset = __i; }
        { var __i = blackForeground.guiTexture.pixelInset; __i.height = Screen.height; blackForeground.guiTexture.pixelInset = __i; }
        // White tint at full alpha, so the overlay starts fully opaque.
        blackForeground.guiTexture.color = new Color(1, 1, 1, 1);
        { var __i = blackForeground.guiTexture.pixelInset; __i.x = Screen.width / 2 - blackForeground.guiTexture.pixelInset.width / 2; blackForeground.guiTexture.pixelInset = __i; }
        { var __i = blackForeground.guiTexture.pixelInset; __i.y = Screen.height / 2 - blackForeground.guiTexture.pixelInset.height / 2; blackForeground.guiTexture.pixelInset = __i; }
        blackForeground.guiTexture.enabled = true;
    }

    public virtual void Update()
    {
        if (!garbageCollected)
        {
            // Runs a full collection on the first frame only.
            System.GC.Collect();
            garbageCollected = true;
        }
        // At 0.87 per second the alpha drops from 1 to 0 in about 1.15 s, inside the 2.5 s window.
        if (blackForeground.guiTexture.color.a > 0 && Time.timeSinceLevelLoad < displayTime)
        {
            { var __i = blackForeground.guiTexture.color; __i.a = blackForeground.guiTexture.color.a - fadeInRate * Time.deltaTime; blackForeground.guiTexture.color = __i; };
        }
        if (Time.timeSinceLevelLoad > displayTime)
        {
            // The level loads on the first frame after alpha reaches 1, about 1.15 s after
            // displayTime.
            if (blackForeground.guiTexture.color.a < 1f)
            {
                { var __i = blackForeground.guiTexture.color; __i.a = blackForeground.guiTexture.color.a + fadeOutRate * Time.deltaTime; blackForeground.guiTexture.color = __i; };
            }
            else
            {
                Application.LoadLevel(levelToLoad);
            }
        }
    }

    public virtual void Main()
    {
    }
}
