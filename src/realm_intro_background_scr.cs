using UnityEngine;

[System.Serializable]
public class realm_intro_background_scr : MonoBehaviour {

	//for scaling issues
	[HideInInspector]
	public SpriteRenderer bg;
	[HideInInspector]
	public float bgWidth;
	[HideInInspector]
	public float bgHeight;
	[HideInInspector]
	public float worldToScreenWidth;
	[HideInInspector]
	public float worldToScreenHeight;

	/// <summary>
	/// Stretches the background to fill the orthographic camera view. For example, an orthographic
	/// size of 5 on a 1920x1080 screen gives a 10 by about 17.78 world view.
	/// </summary>
	void Start(){
		
		//get bounds of background
		bgWidth = bg.sprite.bounds.size.x;
		bgHeight = bg.sprite.bounds.size.y;
		
		//need to scale the images in the background with respect to screen size
		//get screen sizes for frustum height and width based on camera's orthographic size
		worldToScreenHeight = Camera.main.orthographicSize * 2;
		worldToScreenWidth = worldToScreenHeight / Screen.height * Screen.width;
		
		//scale
		Vector3 scale = transform.localScale;
		scale.x = worldToScreenWidth / bgWidth;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = worldToScreenHeight / bgHeight;
		transform.localScale = scale;
	}

	/// <summary>
	/// The engine runs Main once at load, so bg is set before Start reads it.
	/// </summary>
	void Main(){
		bg = renderer as SpriteRenderer;
	}
}
