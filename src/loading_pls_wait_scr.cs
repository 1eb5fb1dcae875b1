/*
 * Sizes and places the loading texture once at Start, then hides it. Its height is derived from
 * its width so the picture keeps a fixed width-to-height ratio. Its inset offsets are moved to
 * half the screen size.
 */
using System;
using UnityEngine;

[Serializable]
public class loading_pls_wait_scr : MonoBehaviour
{
	[HideInInspector]
	public Transform loadingPlsWait;
	[HideInInspector]
	public float textureRatio;
	
	public virtual void Start()
	{
		loadingPlsWait = ((Transform)(GetComponent(typeof(Transform))));
		textureRatio = 3.55f;
		float insetHeight;
		Rect pixelInset;
		float centerX;
		float centerY;
		// Example: a pixelInset width of 355 divided by 3.55 rounds to a height of 100.
		insetHeight = Mathf.Round(loadingPlsWait.guiTexture.pixelInset.width / textureRatio);
		// Rect is a struct, so each change is made on a copy that is then assigned back to
		// pixelInset.
		pixelInset = loadingPlsWait.guiTexture.pixelInset;
		pixelInset.height = insetHeight;
		loadingPlsWait.guiTexture.pixelInset = pixelInset;
		// Screen.width / 2 is integer division, so 1025 gives 512 before Mathf.Round runs, and the
		// rounding changes nothing.
		centerX = Mathf.Round(Screen.width / 2);
		pixelInset = loadingPlsWait.guiTexture.pixelInset;
		pixelInset.x = centerX;
		loadingPlsWait.guiTexture.pixelInset = pixelInset;
		centerY = Mathf.Round(Screen.height / 2);
		pixelInset = loadingPlsWait.guiTexture.pixelInset;
		pixelInset.y = centerY;
		loadingPlsWait.guiTexture.pixelInset = pixelInset;
		loadingPlsWait.guiTexture.enabled = false;
	}

	public virtual void Main()
	{
	}
}
