/*
 * Shows this object's GUITexture when enableGraphic is set, and hides it and resets its counters
 * when disableGraphic is set.
 */
using System;
using UnityEngine;

[Serializable]
public class loading_graphic_scr : MonoBehaviour
{
    [HideInInspector]
    public bool enableGraphic;
    [HideInInspector]
    public bool disableGraphic;
    [HideInInspector]
    public float displayTimer;
    [HideInInspector]
    public int displayIndex;

    public virtual void Start()
    {
        this.displayTimer = 0.0f;
        this.displayIndex = 0;
    }

    public virtual void Update()
    {
        if (this.enableGraphic)
        {
            // Adds a fixed 0.02 per frame, not Time.deltaTime, so the timer's real-time speed
            // depends on frame rate. displayIndex limits the show to the first frame.
            this.displayTimer += 0.02f;
            if (this.displayIndex == 0)
            {
                gameObject.guiTexture.enabled = true;
                this.displayIndex = 1;
            }
        }
        // enableGraphic is not cleared here, so while it stays set, a hide is followed by a new
        // show on the next frame.
        if (!this.disableGraphic)
            return;
        gameObject.guiTexture.enabled = false;
        this.displayTimer = 0.0f;
        this.displayIndex = 0;
        this.disableGraphic = false;
    }

    public virtual void Main()
    {
    }
}
