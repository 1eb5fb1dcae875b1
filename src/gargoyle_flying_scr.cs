using UnityEngine;

[System.Serializable]
public class gargoyle_flying_scr : MonoBehaviour
{
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	
	[HideInInspector]
	public Color hurtColor1;
	[HideInInspector]
	public Color hurtColor2;
	[HideInInspector]
	public Color hurtColor3;
	
	[HideInInspector]
	public Color currentColor;
	
	// We take the current SpriteRenderer object and its corresponding component,
	// and we store it into a variable. We also assign three different colors
	// to three different variables, to be used later.
	public void Start ()
	{
		this.spriteRenderer = this.renderer as SpriteRenderer;
		
		// The vector components map to the color in the order (Red, Green, Blue, alpha).
		this.hurtColor1 = new Vector4(0.3f, 0.85f, 0.75f, 1f);
		this.hurtColor2 = new Vector4(0.15f, 0.45f, 0.45f, 1f);
		// Alpha 0.5 makes the sprite half transparent on every third frame.
		this.hurtColor3 = new Vector4(0.5f, 0.15f, 0.15f, 0.5f);
		
		// We assign the first color.
		this.spriteRenderer.color = this.hurtColor1;
	}
	
	public void Update ()
	{
		// We store the color of the sprite that was applied on the previous frame.
		// This data is compared next.
		if (this.currentColor == this.hurtColor1)
		{
			this.spriteRenderer.color = this.hurtColor2;
		}
		if (this.currentColor == this.hurtColor2)
		{
			this.spriteRenderer.color = this.hurtColor3;
		}
		if (this.currentColor == this.hurtColor3)
		{
			this.spriteRenderer.color = this.hurtColor1;
		}
		
		this.currentColor = this.spriteRenderer.color;
	}
}
