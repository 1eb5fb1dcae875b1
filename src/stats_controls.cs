/*
 * Shows an end-of-level stats screen for the active save slot. Start reads the slot's current
 * score from PlayerPrefs, sizes a full-height GUITexture and its score text and cables overlay to
 * the screen, and hides them all. Update then runs three phases off the frame time: a wait before
 * showing, an alpha fade-in, and a timed display. The display ends by asking the scene music and
 * the fade object to fade out.
 */
using UnityEngine;

[System.Serializable]
public class stats_controls : MonoBehaviour
{	
	[HideInInspector]
	public float cachedDeltaTime;
	[HideInInspector]
	public float scoreOffset;
	[HideInInspector]
	public string activeSlot;
	[HideInInspector]
	public int currentScore;
	[HideInInspector]
	public Transform statsGraphic;
	[HideInInspector]
	public float textureRatio;
	[HideInInspector]
	public bool fadeInStatsGraphic;
	[HideInInspector]
	public bool statsGraphicDisplayed;
	[HideInInspector]
	public float timeSinceStart;
	[HideInInspector]
	public float timeToInitiateDisplay;
	[HideInInspector]
	public float fadeRate;
	[HideInInspector]
	public float one;
	[HideInInspector]
	public Transform score;
	[HideInInspector]
	public Transform newCablesCount;
	[HideInInspector]
	public int scoreWidth;
	[HideInInspector]
	public int scoreHorizOffset;
	[HideInInspector]
	public int scoreVertOffset;
	[HideInInspector]
	public float timeSinceStatsDisplayed;
	[HideInInspector]
	public float timeToDisplayStats;
	[HideInInspector]
	public bool statsTimeComplete;
	[HideInInspector]
	public fade_controls fadeControls;
	[HideInInspector]
	public AudioSource statsAppear;
	
	void Start ()
	{
		cachedDeltaTime = 0.02f;
		scoreOffset = 50;
		activeSlot = PlayerPrefs.GetString("active slot");

		timeSinceStart = 0;
		timeToInitiateDisplay = 3.8f;	
		fadeRate = 1.4f;
		one = 1.0f;
		scoreHorizOffset = 1;
		scoreVertOffset = 1;
		
		timeSinceStatsDisplayed = 0;
		timeToDisplayStats = 7.5f;
		
		fadeControls = GameObject.Find("fade").GetComponent(typeof(fade_controls)) as fade_controls;
		statsAppear = GameObject.Find("stats_appear").GetComponent(typeof(AudioSource)) as AudioSource;
		
		// A slot other than these four leaves currentScore at its default of 0.
		if (activeSlot == "a")
			currentScore = PlayerPrefs.GetInt("a - current score");
		else if (activeSlot == "b")
			currentScore = PlayerPrefs.GetInt("b - current score");
		else if (activeSlot == "c")
			currentScore = PlayerPrefs.GetInt("c - current score");
		else if (activeSlot == "temp")
			currentScore = PlayerPrefs.GetInt("temp - current score");
		
		statsGraphic = GetComponent(typeof(Transform)) as Transform;
		
		textureRatio = 1.5f;
		
		// The graphic fills the screen height at a 1.5 aspect, centred; on a 1280x720 screen that
		// gives a 1080x720 inset at x 100, y 0.
		var statsInset = statsGraphic.guiTexture.pixelInset;
		statsInset.height = Mathf.Round(Screen.height * 1);
		statsInset.width = Mathf.Round(statsInset.height*textureRatio);
		statsInset.x = Screen.width/2 - statsInset.width/2;
		statsInset.y = Screen.height/2 - statsInset.height/2;
		statsGraphic.guiTexture.pixelInset = statsInset;
		var tempColor = statsGraphic.guiTexture.color;
		tempColor.a = 0.0f;
		statsGraphic.guiTexture.color = tempColor;
		
		statsGraphic.guiTexture.enabled = false;

		score = transform.Find("score");
		// Screen.height is an int, so the division truncates before rounding; a height of 720
		// gives font size 102.
		score.guiText.fontSize = (int)Mathf.Round(Screen.height/7);
		scoreWidth = (int)score.guiText.GetScreenRect().width;
		var scoreOffsetPos = score.guiText.pixelOffset;
		scoreOffsetPos.x = Mathf.Round(Screen.width/2 + Mathf.Round(scoreHorizOffset));
		scoreOffsetPos.y = Mathf.Round(Screen.height*0.79f - Mathf.Round(scoreVertOffset));
		score.guiText.pixelOffset = scoreOffsetPos;
		score.guiText.text = currentScore.ToString();
		score.guiText.enabled = false;
		
		newCablesCount = transform.Find("new_cables_count");
		var cablesInset = newCablesCount.guiTexture.pixelInset;
		// The cables overlay copies the stats graphic's final inset so the two textures line up
		// exactly.
		cablesInset.height = statsGraphic.guiTexture.pixelInset.height;
		cablesInset.width = statsGraphic.guiTexture.pixelInset.width;
		cablesInset.x = statsGraphic.guiTexture.pixelInset.x;
		cablesInset.y = statsGraphic.guiTexture.pixelInset.y;
		newCablesCount.guiTexture.pixelInset = cablesInset;
		newCablesCount.guiTexture.enabled = false;
	}
	
	void Update()
	{
		cachedDeltaTime = Time.deltaTime;
		
		if (!statsGraphicDisplayed)
		{
			timeSinceStart += cachedDeltaTime;
			
			// The fadeInStatsGraphic guard enables the texture only once, 3.8 seconds after Start.
			if (timeSinceStart > timeToInitiateDisplay && !fadeInStatsGraphic)
			{
				statsGraphic.guiTexture.enabled = true;
				fadeInStatsGraphic = true;
			}
			
			if (fadeInStatsGraphic)
			{
				// At a fade rate of 1.4 per second, alpha climbs from 0 to 1 in about 0.71
				// seconds. The last step can overshoot 1, and the else branch clamps it.
				if (statsGraphic.guiTexture.color.a < one)
				{
					var tempColor = statsGraphic.guiTexture.color;
					tempColor.a += fadeRate*cachedDeltaTime;
					statsGraphic.guiTexture.color = tempColor;
				}
				else
				{
					// This branch runs only once, because statsGraphicDisplayed moves Update into
					// the timed display phase. The sound, score and cables count all appear
					// together when the fade completes.
					statsAppear.Play();
					
					var tempColor = statsGraphic.guiTexture.color;
					tempColor.a = one;
					statsGraphic.guiTexture.color = tempColor;
					
					fadeInStatsGraphic = false;
					score.guiText.enabled = true;
					newCablesCount.guiTexture.enabled = true;
					statsGraphicDisplayed = true;
				}
			}
		}
		else if (!statsTimeComplete)
		{
			timeSinceStatsDisplayed += cachedDeltaTime;
			
			// After 7.5 seconds of display, both fade-outs start, and statsTimeComplete stops this
			// branch from running again.
			if (timeSinceStatsDisplayed > timeToDisplayStats)
			{
				(GameObject.Find("scene_music").GetComponent(typeof(scene_music_controls)) as scene_music_controls).fadeOutMusic = true;	
				fadeControls.enableFadeOut = true;
				statsTimeComplete = true;
			}
		}
	}
}
