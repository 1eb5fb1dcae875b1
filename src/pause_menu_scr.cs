/*
 * Builds and toggles a pause menu made of child GUITexture objects: a full-screen background, a
 * framed graphic, four buttons that each have a default and a highlighted texture, and a controls
 * graphic. Start finds each child by name, sizes and positions its pixelInset from the current
 * screen resolution, then hides it by disabling both the texture and the GameObject. The unpause
 * button is sized from the screen, and every other button copies its size and sits below the
 * button before it, so the blocks in Start must run in their current order. Update treats the
 * pause and unpause fields as one-shot requests: it shows or hides the pieces, then clears the
 * flag.
 */
using System;
using UnityEngine;

[Serializable]
public class pause_menu_scr : MonoBehaviour
{
	/// <summary>
	/// One-shot request read by Update: when true, the menu pieces are shown on the next frame and
	/// the flag is reset to false.
	/// </summary>
	[HideInInspector]
	public bool pause;
	/// <summary>
	/// One-shot request read by Update after the pause check, so if both flags are set in the same
	/// frame the menu ends up hidden.
	/// </summary>
	[HideInInspector]
	public bool unpause;
	[HideInInspector]
	public int menuOffset;
	[HideInInspector]
	public int menuBuffer;
	/// <summary>
	/// Width-to-height ratio of the texture being laid out, reassigned before each block that
	/// scales by it (1.42, 2.41, 1.593).
	/// </summary>
	[HideInInspector]
	public float textureRatio;
	[HideInInspector]
	public Transform pauseMenuBG;
	[HideInInspector]
	public Transform pauseMenuBgGraphic;
	[HideInInspector]
	public Transform unpauseDefaultBtn;
	[HideInInspector]
	public Transform controlsDefaultBtn;
	[HideInInspector]
	public Transform saveGameDefaultBtn;
	[HideInInspector]
	public Transform quitGameDefaultBtn;
	[HideInInspector]
	public Transform unpauseHighlightedBtn;
	[HideInInspector]
	public Transform controlsHighlightedBtn;
	[HideInInspector]
	public Transform saveGameHighlightedBtn;
	[HideInInspector]
	public Transform quitGameHighlightedBtn;
	[HideInInspector]
	public Transform playerControlsGraphic;

	public pause_menu_scr() {
	}
	public virtual void Start ()
	{
		// Rect is a struct, so each edit reads pixelInset into this copy, changes one field and
		// writes the copy back; changing the copy alone would leave the texture untouched.
		Rect inset;
		
		pause = false;
		unpause = false;
		
		// Ten percent of each screen dimension, rounded, e.g. 1920x1080 gives 192 and 108.
		menuOffset = (int)Mathf.Round(Screen.width * 0.1f);
		menuBuffer = (int)Mathf.Round(Screen.height * 0.1f);
		
		// transform.Find returns null when no child has this name, and the guiTexture access that
		// follows would then throw, so the child names must match the scene.
		pauseMenuBG = transform.Find("pause_menu_bg");
		textureRatio = 1.42f;
		// Align and scale background
		inset = pauseMenuBG.guiTexture.pixelInset;
		// Stretches the background to the full screen; at 1920x1080, x becomes 960 - 960 = 0 and y
		// becomes 540 - 540 = 0.
		inset.width = Screen.width;
		pauseMenuBG.guiTexture.pixelInset = inset;
		inset = pauseMenuBG.guiTexture.pixelInset;
		inset.height = Screen.height;
		pauseMenuBG.guiTexture.pixelInset = inset;
		inset = pauseMenuBG.guiTexture.pixelInset;
		// Screen.width / 2 is integer division while inset.width / 2 is float, so an odd width
		// such as 1921 gives an x of 960 - 960.5 = -0.5.
		inset.x = Screen.width / 2 - inset.width / 2;
		pauseMenuBG.guiTexture.pixelInset = inset;
		inset = pauseMenuBG.guiTexture.pixelInset;
		inset.y = Screen.height / 2 - inset.height / 2;
		pauseMenuBG.guiTexture.pixelInset = inset;
		// Both the texture and the GameObject start hidden; Update turns on both when pausing.
		pauseMenuBG.guiTexture.enabled = false;
		pauseMenuBG.gameObject.SetActive(false);
		
		pauseMenuBgGraphic = transform.Find("pause_menu_bg_graphic");
		textureRatio = 1.42f;
		// Scale graphic
		inset = pauseMenuBgGraphic.guiTexture.pixelInset;
		// Height is 80% of the screen and width follows from the ratio: at 1080 pixels high,
		// height = 864 and width = round(864 * 1.42) = 1227, giving x = 960 - 613.5 = 346.5 and y
		// = 540 - 432 = 108.
		inset.height = Mathf.Round(Screen.height * 0.8f);
		pauseMenuBgGraphic.guiTexture.pixelInset = inset;
		inset = pauseMenuBgGraphic.guiTexture.pixelInset;
		inset.width = Mathf.Round(inset.height * textureRatio);
		pauseMenuBgGraphic.guiTexture.pixelInset = inset;
		// Align graphic
		inset = pauseMenuBgGraphic.guiTexture.pixelInset;
		inset.x = Screen.width / 2 - inset.width / 2;
		pauseMenuBgGraphic.guiTexture.pixelInset = inset;
		inset = pauseMenuBgGraphic.guiTexture.pixelInset;
		inset.y = Screen.height / 2 - inset.height / 2;
		pauseMenuBgGraphic.guiTexture.pixelInset = inset;
		pauseMenuBgGraphic.guiTexture.enabled = false;
		pauseMenuBgGraphic.gameObject.SetActive(false);
		
		unpauseDefaultBtn = transform.Find("unpause_default_btn");
		textureRatio = 2.41f;
		// Scale button
		inset = unpauseDefaultBtn.guiTexture.pixelInset;
		// The button is 10% of the screen wide and its height comes from the ratio: at 1920 wide,
		// width = 192 and height = round(192 / 2.41) = 80.
		inset.width = Mathf.Round(Screen.width * 0.1f);
		unpauseDefaultBtn.guiTexture.pixelInset = inset;
		inset = unpauseDefaultBtn.guiTexture.pixelInset;
		inset.height = Mathf.Round(inset.width / textureRatio);
		unpauseDefaultBtn.guiTexture.pixelInset = inset;
		// Align button
		inset = unpauseDefaultBtn.guiTexture.pixelInset;
		inset.x = Screen.width / 2 - inset.width / 2;
		unpauseDefaultBtn.guiTexture.pixelInset = inset;
		inset = unpauseDefaultBtn.guiTexture.pixelInset;
		// The unpause button sits above the screen midpoint by 1.75 heights, e.g. 540 + round(80 *
		// 1.75) = 680, and it is the anchor for the buttons below.
		inset.y = Screen.height / 2 + Mathf.Round(inset.height * 1.75f);
		unpauseDefaultBtn.guiTexture.pixelInset = inset;
		unpauseDefaultBtn.guiTexture.enabled = false;
		unpauseDefaultBtn.gameObject.SetActive(false);
		
		unpauseHighlightedBtn = transform.Find("unpause_highlighted_btn");
		// Align button
		inset = unpauseHighlightedBtn.guiTexture.pixelInset;
		// The highlighted version copies the default button's finished inset, so it must come
		// after the default block; the two textures overlap exactly.
		inset.width = unpauseDefaultBtn.guiTexture.pixelInset.width;
		unpauseHighlightedBtn.guiTexture.pixelInset = inset;
		inset = unpauseHighlightedBtn.guiTexture.pixelInset;
		inset.height = unpauseDefaultBtn.guiTexture.pixelInset.height;
		unpauseHighlightedBtn.guiTexture.pixelInset = inset;
		inset = unpauseHighlightedBtn.guiTexture.pixelInset;
		inset.x = unpauseDefaultBtn.guiTexture.pixelInset.x;
		unpauseHighlightedBtn.guiTexture.pixelInset = inset;
		inset = unpauseHighlightedBtn.guiTexture.pixelInset;
		inset.y = unpauseDefaultBtn.guiTexture.pixelInset.y;
		unpauseHighlightedBtn.guiTexture.pixelInset = inset;
		unpauseHighlightedBtn.guiTexture.enabled = false;
		unpauseHighlightedBtn.gameObject.SetActive(false);
		
		controlsDefaultBtn = transform.Find("controls_default_btn");
		// Align and scale button to unpause btn
		inset = controlsDefaultBtn.guiTexture.pixelInset;
		inset.width = unpauseDefaultBtn.guiTexture.pixelInset.width;
		controlsDefaultBtn.guiTexture.pixelInset = inset;
		inset = controlsDefaultBtn.guiTexture.pixelInset;
		inset.height = unpauseDefaultBtn.guiTexture.pixelInset.height;
		controlsDefaultBtn.guiTexture.pixelInset = inset;
		inset = controlsDefaultBtn.guiTexture.pixelInset;
		inset.x = unpauseDefaultBtn.guiTexture.pixelInset.x;
		controlsDefaultBtn.guiTexture.pixelInset = inset;
		inset = controlsDefaultBtn.guiTexture.pixelInset;
		// Steps down 1.5 button heights from the unpause button, leaving half a height of gap: 680
		// - round(80 * 1.5) = 560.
		inset.y = unpauseDefaultBtn.guiTexture.pixelInset.y - Mathf.Round(unpauseDefaultBtn.guiTexture.pixelInset.height * 1.5f);
		controlsDefaultBtn.guiTexture.pixelInset = inset;
		controlsDefaultBtn.guiTexture.enabled = false;
		controlsDefaultBtn.gameObject.SetActive(false);
		
		controlsHighlightedBtn = transform.Find("controls_highlighted_btn");
		// Align and scale button to controls btn
		inset = controlsHighlightedBtn.guiTexture.pixelInset;
		inset.width = controlsDefaultBtn.guiTexture.pixelInset.width;
		controlsHighlightedBtn.guiTexture.pixelInset = inset;
		inset = controlsHighlightedBtn.guiTexture.pixelInset;
		inset.height = controlsDefaultBtn.guiTexture.pixelInset.height;
		controlsHighlightedBtn.guiTexture.pixelInset = inset;
		inset = controlsHighlightedBtn.guiTexture.pixelInset;
		inset.x = controlsDefaultBtn.guiTexture.pixelInset.x;
		controlsHighlightedBtn.guiTexture.pixelInset = inset;
		inset = controlsHighlightedBtn.guiTexture.pixelInset;
		inset.y = controlsDefaultBtn.guiTexture.pixelInset.y;
		controlsHighlightedBtn.guiTexture.pixelInset = inset;
		controlsHighlightedBtn.guiTexture.enabled = false;
		controlsHighlightedBtn.gameObject.SetActive(false);
		
		playerControlsGraphic = transform.Find("player_controls_graphic");
		textureRatio = 1.593f;
		// Scale graphic
		inset = playerControlsGraphic.guiTexture.pixelInset;
		// The controls graphic is 90% of the screen high: at 1080 pixels, height = 972 and width =
		// round(972 * 1.593) = 1548, centred the same way as the background graphic.
		inset.height = Mathf.Round(Screen.height * 0.9f);
		playerControlsGraphic.guiTexture.pixelInset = inset;
		inset = playerControlsGraphic.guiTexture.pixelInset;
		inset.width = Mathf.Round(inset.height * textureRatio);
		playerControlsGraphic.guiTexture.pixelInset = inset;
		// Align graphic
		inset = playerControlsGraphic.guiTexture.pixelInset;
		inset.x = Screen.width / 2 - inset.width / 2;
		playerControlsGraphic.guiTexture.pixelInset = inset;
		inset = playerControlsGraphic.guiTexture.pixelInset;
		inset.y = Screen.height / 2 - inset.height / 2;
		playerControlsGraphic.guiTexture.pixelInset = inset;
		playerControlsGraphic.guiTexture.enabled = false;
		playerControlsGraphic.gameObject.SetActive(false);
		
		saveGameDefaultBtn = transform.Find("save_game_default_btn");
		// Scale and align button to unpause and controls btns
		inset = saveGameDefaultBtn.guiTexture.pixelInset;
		inset.width = unpauseDefaultBtn.guiTexture.pixelInset.width;
		saveGameDefaultBtn.guiTexture.pixelInset = inset;
		inset = saveGameDefaultBtn.guiTexture.pixelInset;
		inset.height = unpauseDefaultBtn.guiTexture.pixelInset.height;
		saveGameDefaultBtn.guiTexture.pixelInset = inset;
		inset = saveGameDefaultBtn.guiTexture.pixelInset;
		inset.x = unpauseDefaultBtn.guiTexture.pixelInset.x;
		saveGameDefaultBtn.guiTexture.pixelInset = inset;
		inset = saveGameDefaultBtn.guiTexture.pixelInset;
		// Steps down from the controls button rather than the unpause button, so the controls
		// block must already be laid out: 560 - 120 = 440.
		inset.y = controlsDefaultBtn.guiTexture.pixelInset.y - Mathf.Round(controlsDefaultBtn.guiTexture.pixelInset.height * 1.5f);
		saveGameDefaultBtn.guiTexture.pixelInset = inset;
		saveGameDefaultBtn.guiTexture.enabled = false;
		saveGameDefaultBtn.gameObject.SetActive(false);
		
		saveGameHighlightedBtn = transform.Find("save_game_highlighted_btn");
		// Scale and align to saveGameDefaultBtn
		inset = saveGameHighlightedBtn.guiTexture.pixelInset;
		inset.width = saveGameDefaultBtn.guiTexture.pixelInset.width;
		saveGameHighlightedBtn.guiTexture.pixelInset = inset;
		inset = saveGameHighlightedBtn.guiTexture.pixelInset;
		inset.height = saveGameDefaultBtn.guiTexture.pixelInset.height;
		saveGameHighlightedBtn.guiTexture.pixelInset = inset;
		inset = saveGameHighlightedBtn.guiTexture.pixelInset;
		inset.x = saveGameDefaultBtn.guiTexture.pixelInset.x;
		saveGameHighlightedBtn.guiTexture.pixelInset = inset;
		inset = saveGameHighlightedBtn.guiTexture.pixelInset;
		inset.y = saveGameDefaultBtn.guiTexture.pixelInset.y;
		saveGameHighlightedBtn.guiTexture.pixelInset = inset;
		saveGameHighlightedBtn.guiTexture.enabled = false;
		saveGameHighlightedBtn.gameObject.SetActive(false);
		
		quitGameDefaultBtn = transform.Find("quit_game_default_btn");
		// Scale and align button to unpause and save game btns
		inset = quitGameDefaultBtn.guiTexture.pixelInset;
		inset.width = unpauseDefaultBtn.guiTexture.pixelInset.width;
		quitGameDefaultBtn.guiTexture.pixelInset = inset;
		inset = quitGameDefaultBtn.guiTexture.pixelInset;
		inset.height = unpauseDefaultBtn.guiTexture.pixelInset.height;
		quitGameDefaultBtn.guiTexture.pixelInset = inset;
		inset = quitGameDefaultBtn.guiTexture.pixelInset;
		inset.x = unpauseDefaultBtn.guiTexture.pixelInset.x;
		quitGameDefaultBtn.guiTexture.pixelInset = inset;
		inset = quitGameDefaultBtn.guiTexture.pixelInset;
		// Continues the chain from the save button: 440 - 120 = 320 at 1920x1080.
		inset.y = saveGameDefaultBtn.guiTexture.pixelInset.y - Mathf.Round(saveGameDefaultBtn.guiTexture.pixelInset.height * 1.5f);
		quitGameDefaultBtn.guiTexture.pixelInset = inset;
		quitGameDefaultBtn.guiTexture.enabled = false;
		quitGameDefaultBtn.gameObject.SetActive(false);
		
		// The highlighted quit button mirrors the quit button's finished inset, like the other
		// highlighted buttons.
		quitGameHighlightedBtn = transform.Find("quit_game_highlighted_btn");
		// Scale and align to quitGameDefaultBtn
		inset = quitGameHighlightedBtn.guiTexture.pixelInset;
		inset.width = quitGameDefaultBtn.guiTexture.pixelInset.width;
		quitGameHighlightedBtn.guiTexture.pixelInset = inset;
		inset = quitGameHighlightedBtn.guiTexture.pixelInset;
		inset.height = quitGameDefaultBtn.guiTexture.pixelInset.height;
		quitGameHighlightedBtn.guiTexture.pixelInset = inset;
		inset = quitGameHighlightedBtn.guiTexture.pixelInset;
		inset.x = quitGameDefaultBtn.guiTexture.pixelInset.x;
		quitGameHighlightedBtn.guiTexture.pixelInset = inset;
		inset = quitGameHighlightedBtn.guiTexture.pixelInset;
		inset.y = quitGameDefaultBtn.guiTexture.pixelInset.y;
		quitGameHighlightedBtn.guiTexture.pixelInset = inset;
		quitGameHighlightedBtn.guiTexture.enabled = false;
		quitGameHighlightedBtn.gameObject.SetActive(false);
	}

	/// <summary>
	/// Each flag is cleared once handled, so a request takes effect on one frame only and setting
	/// it again later repeats the action.
	/// </summary>
	public virtual void Update ()
	{
		
		// Pause
		
		if (pause) {
			// All eleven GameObjects are activated, including the highlighted buttons and the
			// controls graphic.
			pauseMenuBG.gameObject.SetActive(true);
			pauseMenuBgGraphic.gameObject.SetActive(true);
			unpauseDefaultBtn.gameObject.SetActive(true);
			unpauseHighlightedBtn.gameObject.SetActive(true);
			controlsDefaultBtn.gameObject.SetActive(true);
			controlsHighlightedBtn.gameObject.SetActive(true);
			playerControlsGraphic.gameObject.SetActive(true);
			saveGameDefaultBtn.gameObject.SetActive(true);
			saveGameHighlightedBtn.gameObject.SetActive(true);
			quitGameDefaultBtn.gameObject.SetActive(true);
			quitGameHighlightedBtn.gameObject.SetActive(true);
			// Only the background, the framed graphic and the four default buttons get their
			// textures enabled; the highlighted buttons and the controls graphic stay active but
			// invisible until their textures are enabled.
			pauseMenuBG.guiTexture.enabled = true;
			pauseMenuBgGraphic.guiTexture.enabled = true;
			unpauseDefaultBtn.guiTexture.enabled = true;
			controlsDefaultBtn.guiTexture.enabled = true;
			saveGameDefaultBtn.guiTexture.enabled = true;
			quitGameDefaultBtn.guiTexture.enabled = true;
			// Clearing the flag stops the show block from running again on later frames.
			pause = false;
		}
		
		// Unpause
		
		if (unpause) {
			// Every texture is disabled, including the highlighted ones and the controls graphic,
			// so the menu hides no matter which pieces were visible.
			pauseMenuBG.guiTexture.enabled = false;
			pauseMenuBgGraphic.guiTexture.enabled = false;
			playerControlsGraphic.guiTexture.enabled = false;
			unpauseDefaultBtn.guiTexture.enabled = false;
			controlsDefaultBtn.guiTexture.enabled = false;
			saveGameDefaultBtn.guiTexture.enabled = false;
			quitGameDefaultBtn.guiTexture.enabled = false;
			unpauseHighlightedBtn.guiTexture.enabled = false;
			controlsHighlightedBtn.guiTexture.enabled = false;
			saveGameHighlightedBtn.guiTexture.enabled = false;
			quitGameHighlightedBtn.guiTexture.enabled = false;
			// The GameObjects are deactivated after their textures are disabled, which returns
			// every piece to the state Start left it in.
			pauseMenuBG.gameObject.SetActive(false);
			pauseMenuBgGraphic.gameObject.SetActive(false);
			playerControlsGraphic.gameObject.SetActive(false);
			unpauseDefaultBtn.gameObject.SetActive(false);
			controlsDefaultBtn.gameObject.SetActive(false);
			saveGameDefaultBtn.gameObject.SetActive(false);
			quitGameDefaultBtn.gameObject.SetActive(false);
			unpauseHighlightedBtn.gameObject.SetActive(false);
			controlsHighlightedBtn.gameObject.SetActive(false);
			saveGameHighlightedBtn.gameObject.SetActive(false);
			quitGameHighlightedBtn.gameObject.SetActive(false);
			unpause = false;
		}
	}

	public virtual void Main ()
	{
	}
}
