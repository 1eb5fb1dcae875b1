/*
 * Shows a centred load-game prompt and turns one key press into a choice of save slot a, b or c,
 * or a cancel. Start sizes and hides this object's GUITexture and a separate loading graphic. Once
 * other code sets isDisplaying, Update latches the first matching key and acts on it once, then
 * waits keyPressInterval seconds before it accepts another. Picking a slot that has a saved realm
 * in PlayerPrefs makes it the active slot and tells the opening-scene camera to fade out and
 * continue. Cancelling switches to the temp slot and re-enables the continue button.
 */
using System;
using UnityEngine;

[Serializable]
public class load_saved_game_scr : MonoBehaviour
{
    /// <summary>
    /// Bound in the Inspector; Update checks them in the order A, B, C, nevermind and acts only on
    /// the first one held.
    /// </summary>
    public KeyCode slotAKey;
    public KeyCode slotBKey;
    public KeyCode slotCKey;
    public KeyCode nevermindKey;
    /// <summary>
    /// Per-press choice flags. At most one is set per press because each check needs
    /// controlKeyPressed to still be false, and all four are cleared once the press is handled.
    /// </summary>
    [HideInInspector]
    public bool slotAKeyPressed;
    [HideInInspector]
    public bool slotBKeyPressed;
    [HideInInspector]
    public bool slotCKeyPressed;
    [HideInInspector]
    public bool nevermindKeyPressed;
    [HideInInspector]
    public Transform loading;
    /// <summary>
    /// Debounce latch: any recognised key sets it, and it is cleared only after
    /// timeSinceControlKeyPressed passes keyPressInterval.
    /// </summary>
    [HideInInspector]
    public bool controlKeyPressed;
    [HideInInspector]
    public float timeSinceControlKeyPressed;
    [HideInInspector]
    public float keyPressInterval;
    /// <summary>
    /// Set after a press is handled so the action block runs once per press; it is cleared together
    /// with controlKeyPressed.
    /// </summary>
    [HideInInspector]
    public bool attemptingGameLoad;
    /// <summary>
    /// Set once a slot load starts; this class never clears it, so later presses never reach the
    /// action block again.
    /// </summary>
    [HideInInspector]
    public bool loadingGame;
    [HideInInspector]
    public Transform loadMsgGraphic;
    /// <summary>
    /// Width-to-height ratio of whichever graphic Start is sizing; it ends holding the loading
    /// graphic's 2.06.
    /// </summary>
    [HideInInspector]
    public float textureRatio;
    [HideInInspector]
    public bool loadingDisplayed;
    [HideInInspector]
    public float timeSinceLoadingDisplayed;
    [HideInInspector]
    public bool isDisplaying;
    [HideInInspector]
    public AudioSource buttonClick;

    public virtual void Start()
    {
        // The prompt is this object's own GUITexture, reached through its Transform.
        loadMsgGraphic = (Transform)this.GetComponent(typeof(Transform));
        textureRatio = 1.593f;
        float msgHeight = Mathf.Round(Screen.height * 0.9f);
        // Rect is a struct, so pixelInset hands back a copy; each edit is made on the copy and
        // written back, or it would be lost.
        Rect msgInset = this.loadMsgGraphic.guiTexture.pixelInset;
        msgInset.height = msgHeight;
        this.loadMsgGraphic.guiTexture.pixelInset = msgInset;
        // Width follows from height to keep the image's proportions: on a 1920x1080 screen the
        // height is 972 and the width is round(972 * 1.593) = 1548.
        float msgWidth = Mathf.Round(this.loadMsgGraphic.guiTexture.pixelInset.height * this.textureRatio);
        msgInset = this.loadMsgGraphic.guiTexture.pixelInset;
        msgInset.width = msgWidth;
        this.loadMsgGraphic.guiTexture.pixelInset = msgInset;
        // Screen.width / 2 is integer division, so an odd width is truncated first; for 1920 wide
        // this gives x = 960 - 774 = 186, and y below works out to 540 - 486 = 54.
        float msgX = Screen.width / 2 - this.loadMsgGraphic.guiTexture.pixelInset.width / 2;
        msgInset = this.loadMsgGraphic.guiTexture.pixelInset;
        msgInset.x = msgX;
        this.loadMsgGraphic.guiTexture.pixelInset = msgInset;
        float msgY = Screen.height / 2 - this.loadMsgGraphic.guiTexture.pixelInset.height / 2;
        msgInset = this.loadMsgGraphic.guiTexture.pixelInset;
        msgInset.y = msgY;
        this.loadMsgGraphic.guiTexture.pixelInset = msgInset;
        loadMsgGraphic.guiTexture.enabled = false;
        this.loading = (Transform)GameObject.Find("loading_graphic").GetComponent(typeof(Transform));
        this.textureRatio = 2.06f;
        float loadingWidth = Mathf.Round(Screen.width * 0.2f);
        Rect loadingInset = this.loading.guiTexture.pixelInset;
        loadingInset.width = loadingWidth;
        this.loading.guiTexture.pixelInset = loadingInset;
        // Loading graphic size for the same screen: width round(384) = 384, height round(384 /
        // 2.06) = 186.
        float loadingHeight = Mathf.Round(this.loading.guiTexture.pixelInset.width / this.textureRatio);
        loadingInset = this.loading.guiTexture.pixelInset;
        loadingInset.height = loadingHeight;
        this.loading.guiTexture.pixelInset = loadingInset;
        // Placed right of centre by a tenth of the prompt's width, which gives 960 + 155 = 1115,
        // and bottom-aligned with the prompt at y = 54.
        float loadingX = Mathf.Round(Screen.width / 2) + Mathf.Round(this.loadMsgGraphic.guiTexture.pixelInset.width * 0.1f);
        loadingInset = this.loading.guiTexture.pixelInset;
        loadingInset.x = loadingX;
        this.loading.guiTexture.pixelInset = loadingInset;
        float loadingY = this.loadMsgGraphic.guiTexture.pixelInset.y;
        loadingInset = this.loading.guiTexture.pixelInset;
        loadingInset.y = loadingY;
        this.loading.guiTexture.pixelInset = loadingInset;
        loading.guiTexture.enabled = false;
        this.timeSinceControlKeyPressed = 0.0f;
        this.keyPressInterval = 0.5f;
        this.timeSinceLoadingDisplayed = 0.0f;
        this.buttonClick = (AudioSource)GameObject.Find("button_click").GetComponent(typeof(AudioSource));
    }

    public virtual void Update()
    {
        if (this.isDisplaying)
        {
            // Once controlKeyPressed is true, the later checks are skipped for the rest of the
            // debounce window, so one key wins per press.
            if (!this.attemptingGameLoad && !this.controlKeyPressed && Input.GetKey(this.slotAKey))
            {
                this.slotAKeyPressed = true;
                this.controlKeyPressed = true;
            }
            if (!this.controlKeyPressed && Input.GetKey(this.slotBKey))
            {
                this.slotBKeyPressed = true;
                this.controlKeyPressed = true;
            }
            if (!this.controlKeyPressed && Input.GetKey(this.slotCKey))
            {
                this.slotCKeyPressed = true;
                this.controlKeyPressed = true;
            }
            if (!this.controlKeyPressed && Input.GetKey(this.nevermindKey))
            {
                this.nevermindKeyPressed = true;
                this.controlKeyPressed = true;
            }
            // Runs once per press: attemptingGameLoad is set at the end and stays set until the
            // debounce expires, and loadingGame blocks the block for good after a load starts.
            if (this.controlKeyPressed && !this.attemptingGameLoad && !this.loadingGame)
            {
                // The click plays even for a slot with no save; in that case only the flags are
                // cleared and the prompt stays up.
                this.buttonClick.Play();
                // A slot counts as saved only if its realm key exists; slot_reset_controls writes
                // that key and PlayerPrefs.DeleteAll removes it.
                if (this.slotAKeyPressed && PlayerPrefs.HasKey("a - current realm"))
                {
                    PlayerPrefs.SetString("active slot", "a");
                    // Written to disk before the fade is started, so the chosen slot is already
                    // stored when the camera continues the game.
                    PlayerPrefs.Save();
                    ((opening_scene_fade_in_out_scr)GameObject.Find("main_camera_opening_scene").GetComponent(typeof(opening_scene_fade_in_out_scr))).continueGame = true;
                    ((opening_scene_fade_in_out_scr)GameObject.Find("main_camera_opening_scene").GetComponent(typeof(opening_scene_fade_in_out_scr))).fadeOut = true;
                    this.loadingGame = true;
                }
                if (this.slotBKeyPressed && PlayerPrefs.HasKey("b - current realm"))
                {
                    PlayerPrefs.SetString("active slot", "b");
                    PlayerPrefs.Save();
                    ((opening_scene_fade_in_out_scr)GameObject.Find("main_camera_opening_scene").GetComponent(typeof(opening_scene_fade_in_out_scr))).continueGame = true;
                    ((opening_scene_fade_in_out_scr)GameObject.Find("main_camera_opening_scene").GetComponent(typeof(opening_scene_fade_in_out_scr))).fadeOut = true;
                    this.loadingGame = true;
                }
                if (this.slotCKeyPressed && PlayerPrefs.HasKey("c - current realm"))
                {
                    PlayerPrefs.SetString("active slot", "c");
                    PlayerPrefs.Save();
                    ((opening_scene_fade_in_out_scr)GameObject.Find("main_camera_opening_scene").GetComponent(typeof(opening_scene_fade_in_out_scr))).continueGame = true;
                    ((opening_scene_fade_in_out_scr)GameObject.Find("main_camera_opening_scene").GetComponent(typeof(opening_scene_fade_in_out_scr))).fadeOut = true;
                    this.loadingGame = true;
                }
                if (this.nevermindKeyPressed)
                {
                    // Cancel falls back to the temp slot, hides the prompt and stops key handling
                    // by clearing isDisplaying.
                    PlayerPrefs.SetString("active slot", "temp");
                    PlayerPrefs.Save();
                    loadMsgGraphic.guiTexture.enabled = false;
                    ((continue_game_btn_highlighted_scr)GameObject.Find("continue_game_btn_highlighted").GetComponent(typeof(continue_game_btn_highlighted_scr))).buttonEnabled = true;
                    this.isDisplaying = false;
                }
                this.slotAKeyPressed = false;
                this.slotBKeyPressed = false;
                this.slotCKeyPressed = false;
                this.nevermindKeyPressed = false;
                this.attemptingGameLoad = true;
            }
        }
        // Whenever loadingDisplayed is set, the loading graphic is hidden again after 2.5 seconds
        // and the timer is reset for next time.
        if (this.loadingDisplayed)
        {
            this.timeSinceLoadingDisplayed += Time.deltaTime;
            if (timeSinceLoadingDisplayed > 2.5)
            {
                loading.guiTexture.enabled = false;
                this.timeSinceLoadingDisplayed = 0.0f;
                this.loadingDisplayed = false;
            }
        }
        // Debounce runs whether or not the prompt is shown. At 60 frames per second it takes about
        // 31 frames for the time to pass 0.5 seconds, and then the next key can be accepted.
        if (!this.controlKeyPressed)
            return;
        this.timeSinceControlKeyPressed += Time.deltaTime;
        if (timeSinceControlKeyPressed <= (double)this.keyPressInterval)
            return;
        this.timeSinceControlKeyPressed = 0.0f;
        this.controlKeyPressed = false;
        this.attemptingGameLoad = false;
    }

    public virtual void Main()
    {
    }
}
