/*
 * Lays out the leaderboards screen once at start: a centred header image plus main-menu and
 * submit-score buttons, each sized from the screen size and a fixed width/height ratio. The
 * buttons are child GUITextures found by name; each highlighted copy takes its default copy's
 * rectangle and starts hidden, and the submit button sits directly beneath the main menu one.
 */
using UnityEngine;

[System.Serializable]
public class leaderboards_scr : MonoBehaviour 
{
	[HideInInspector]
	public SpriteRenderer spriteRenderer;
	[HideInInspector]
	public float textureRatio; // width/height ratio of the texture for scaling purposes
	[HideInInspector]
	public int menuOffset; // how much to space the menu options horizontally just before the screen edge
	[HideInInspector]
	public int menuBuffer; // how much to space the menu options vertically
	[HideInInspector]
	public Transform leaderboardsGraphic;
	[HideInInspector]
	public Transform mainMenuDefaultBtn;
	[HideInInspector]
	public Transform mainMenuHighlightedBtn;	
	[HideInInspector]
	public Transform submitScoreDefaultBtn;
	[HideInInspector]
	public Transform submitScoreHighlightedBtn;

	public virtual void Start () 
	{
		Rect inset;
		spriteRenderer = this.renderer as SpriteRenderer;
		menuOffset = (int)Mathf.Round(Screen.width * 0.1f);
		menuBuffer = (int)Mathf.Round(Screen.height * 0.025f);
	// particular to the leaderboards header
		leaderboardsGraphic = this.transform.Find("leaderboards_graphic");
		textureRatio = 1.23f;
		inset = leaderboardsGraphic.guiTexture.pixelInset;
		// The header fills 90% of the screen height; at 1000x800 that is 720 high and
		// round(720*1.23)=886 wide, placed at x 57 and y 40.
		inset.height = Mathf.Round(Screen.height * 0.9f);
		inset.width = Mathf.Round(inset.height * textureRatio);
		inset.x = Screen.width/2 - inset.width/2;
		inset.y = Screen.height/2 - inset.height/2;
        leaderboardsGraphic.guiTexture.pixelInset = inset;
        leaderboardsGraphic.guiTexture.enabled = true;
	// particular to the main menu button
		mainMenuDefaultBtn = this.transform.Find("main_menu_default_btn");
		textureRatio = 2.76f;
		inset = mainMenuDefaultBtn.guiTexture.pixelInset;
		inset.width = Mathf.Round(Screen.width * 0.13f);
		// At 1000 pixels wide: width 130, height round(130/2.76)=47.
		inset.height = Mathf.Round(inset.width/textureRatio);
		// menuOffset/3 is integer division before rounding; at 1000 wide, 100/3=33, so
		// x=1000-(130+33)=837, keeping the button near the right edge.
		inset.x = Screen.width - (inset.width + Mathf.Round(menuOffset/3));
		inset.y = Screen.height/2 - inset.height/2;
        mainMenuDefaultBtn.guiTexture.pixelInset = inset;
        mainMenuDefaultBtn.guiTexture.enabled = true;
		mainMenuHighlightedBtn = this.transform.Find("main_menu_highlighted_btn");
		inset = mainMenuHighlightedBtn.guiTexture.pixelInset;
		inset.width = mainMenuDefaultBtn.guiTexture.pixelInset.width;
		inset.height = mainMenuDefaultBtn.guiTexture.pixelInset.height;
		inset.x = mainMenuDefaultBtn.guiTexture.pixelInset.x;
		inset.y = mainMenuDefaultBtn.guiTexture.pixelInset.y;
        mainMenuHighlightedBtn.guiTexture.pixelInset = inset;
        mainMenuHighlightedBtn.guiTexture.enabled = false;
	// particular to the submit score button
		submitScoreDefaultBtn = this.transform.Find("submit_score_default_btn");
		inset = submitScoreDefaultBtn.guiTexture.pixelInset;
		inset.width = mainMenuDefaultBtn.guiTexture.pixelInset.width;
		inset.height = mainMenuDefaultBtn.guiTexture.pixelInset.height;
		inset.x = mainMenuDefaultBtn.guiTexture.pixelInset.x;
		// Pixel inset y grows upward from the screen bottom, so subtracting the height places this
		// button just under the main menu button.
		inset.y = mainMenuDefaultBtn.guiTexture.pixelInset.y - inset.height;
        submitScoreDefaultBtn.guiTexture.pixelInset = inset;
        submitScoreDefaultBtn.guiTexture.enabled = true;
		submitScoreHighlightedBtn = this.transform.Find("submit_score_highlighted_btn");
		inset = submitScoreHighlightedBtn.guiTexture.pixelInset;
		inset.width = submitScoreDefaultBtn.guiTexture.pixelInset.width;
		inset.height = submitScoreDefaultBtn.guiTexture.pixelInset.height;
		inset.x = submitScoreDefaultBtn.guiTexture.pixelInset.x;
		inset.y = submitScoreDefaultBtn.guiTexture.pixelInset.y;
        submitScoreHighlightedBtn.guiTexture.pixelInset = inset;
        submitScoreHighlightedBtn.guiTexture.enabled = false;
	}

	public virtual void Main ()
	{
		
	}
}
