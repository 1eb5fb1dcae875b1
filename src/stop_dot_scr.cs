/*
 * Reports to the main camera's controls whether this object's renderer is visible, checking every
 * 0.025 seconds; the sprite is made fully transparent at start, hiding it without turning off its
 * renderer.
 */
using UnityEngine;

[System.Serializable]
public class stop_dot_scr : MonoBehaviour
{
	[HideInInspector]
	public Renderer thisRenderer;
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	[HideInInspector]
	public float interval;
	[HideInInspector]
	public float intervalTimer;
	[HideInInspector]
	public GameObject cam;
	[HideInInspector]
	public main_camera_controls camControls;

	public stop_dot_scr () 
	{	
		interval = 0.025f;
	}

	public virtual void Start () 
	{
		thisRenderer = this.renderer;
		spriteRenderer = this.renderer as SpriteRenderer;
		cam = GameObject.Find("MainCamera");
		camControls = (main_camera_controls)cam.GetComponent(typeof(main_camera_controls));
		spriteRenderer.color = new Color(1, 1, 1, 0);
	}

	public virtual void Update ()
	{
		intervalTimer += Time.deltaTime;
		if(intervalTimer > interval)
		{
			if(thisRenderer.isVisible)
			{
				camControls.leftWallVisible = true;
			}
			else
				camControls.leftWallVisible = false;
		// Reset to zero rather than reduced by interval, so leftover time past the interval is
		// dropped.
		intervalTimer = 0;
		}
	}
	
	public virtual void Main ()
	{
		
	}
}
