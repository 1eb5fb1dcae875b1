/*
 * Cycles the title through sprites_realmTitleShake at a fixed frame rate and, once level time
 * passes timeToFadeOut, asks the intro music to fade and lowers the sprite's alpha every frame.
 */
using UnityEngine;

[System.Serializable]
public class realm_intro_scr : MonoBehaviour {

	//animation of title
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	[HideInInspector]
	public float framesPerSecond;
	[HideInInspector]
	public int index;
	public Sprite[] sprites_realmTitleShake;
	[HideInInspector]
	public int i;

	//fade away at the end of the scene
	[HideInInspector]
	public bool enableFade;
	[HideInInspector]
	public float timeToFadeOut;

	//fading
	[HideInInspector]
	public Color transparent;
	[HideInInspector]
	public float currentOpacity;
	[HideInInspector]
	public float fadeOutRate;

	void Start(){
		spriteRenderer = renderer as SpriteRenderer;
		framesPerSecond = 10;
		timeToFadeOut = 2.2f;
		transparent = new Color (1, 1, 1, 0);
		currentOpacity = 1f;
		fadeOutRate = 1.8f;
	}

	void Update()
	{
		//animate title
		index = (int) (Time.timeSinceLevelLoad * framesPerSecond);
		// The frame comes from elapsed level time, not a counter: at 1.25 s and 10 fps the count
		// is 12, which wraps to sprite 2 of five.
		index = index % sprites_realmTitleShake.Length;
		for(i = 0; i <= sprites_realmTitleShake.Length; ++i)
		spriteRenderer.sprite = sprites_realmTitleShake[index];
	
		//fade away at specific time or after the background's music is done
		if(!enableFade){
			// enableFade latches, so the music fade request is sent only once.
			if(Time.timeSinceLevelLoad > timeToFadeOut){
				(GameObject.Find ("realm_intro_music").GetComponent (typeof(scene_music_controls)) as scene_music_controls).fadeOutMusic = true;
				enableFade = true;
			}
		}
		if(enableFade){	
			
			currentOpacity = spriteRenderer.color.a;
			
			// Alpha drops 1.8 per second, so a fade from 1 takes about 0.56 s; once it reaches
			// zero or below, this check stops further changes.
			if(currentOpacity > 0 && currentOpacity <= 1){
				float a = spriteRenderer.color.a - fadeOutRate * Time.deltaTime;
				Color c = spriteRenderer.color;
				c.a = a;
				spriteRenderer.color = c;
				
			}
			
			
		}
	}
}
