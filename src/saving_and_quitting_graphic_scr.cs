/*
 * Shows the object's GUITexture while displayGameSavedGraphic is set, then hides it and resets its
 * state so the graphic can be shown again.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Saving and quitting graphic controller
/// </summary>
[Serializable]
public class saving_and_quitting_graphic_scr : MonoBehaviour
{
	public bool displayGameSavedGraphic;
	
    [HideInInspector]
	public float displayTimer;
	
    [HideInInspector]
	public float timeToDisplay;
	
    [HideInInspector]
	public int x;

	public saving_and_quitting_graphic_scr()
	{
	}

	// Use this for initialization
	public virtual void  Start()
	{
		displayGameSavedGraphic = false;
		displayTimer = 0;
		timeToDisplay = 1.5f;
    }

	// Update is called once per frame
	public virtual void Update()
	{
		// x keeps the texture from being re-enabled on every frame of one display.
		if (displayGameSavedGraphic && x < 1)
        {
            gameObject.GetComponent<GUITexture>().enabled = true;
            x++;
		}
		
		// The timer grows by a fixed 0.02 per frame, not by elapsed time, so reaching 1.5 takes 75
		// frames.
		if (displayGameSavedGraphic)
			displayTimer += 0.02f;

		if (displayTimer >= timeToDisplay)
		{
            gameObject.GetComponent<GUITexture>().enabled = false;
            displayGameSavedGraphic = false;
			displayTimer = 0;
			x = 0;
        }
	}

	public virtual void  Main()
	{
	}
}
