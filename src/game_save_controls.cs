/*
 * Runs an in-game save prompt that lets the player write progress into one of three PlayerPrefs
 * slots, "a", "b" or "c". Start sizes and centres the prompt graphic on this object and a separate
 * "saving" indicator, hides both, and looks up the hero controller and a sound, choosing the
 * lookups by isMap. Nothing here sets isDisplayingSavePrompt, gamePaused or saveAndQuit to true,
 * so the prompt acts only once other code sets those public fields. Update then reads the slot
 * keys, gathers level, score and lives, and copies unlock flags from the previously active slot
 * into the chosen one. It saves, hands control back, and runs two timers that hide the indicator
 * and rearm the keys.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class game_save_controls : MonoBehaviour
{
    /// <summary>
    /// Keys for the three save slots and for leaving the prompt without saving. Update reads them
    /// with Input.GetKey, so a key counts while it is held, not just on the frame it goes down.
    /// </summary>
    public KeyCode slotAKey;
    public KeyCode slotBKey;
    public KeyCode slotCKey;
    public KeyCode nevermindKey;
    /// <summary>
    /// Per-frame latches for which key was taken. All four are cleared together after the selection
    /// is handled.
    /// </summary>
    [HideInInspector] public bool slotAKeyPressed;
    [HideInInspector] public bool slotBKeyPressed;
    [HideInInspector] public bool slotCKeyPressed;
    [HideInInspector] public bool nevermindKeyPressed;
    /// <summary>
    /// The "saving" indicator, found by name in Start and shown for about 2.5 seconds after a slot
    /// is written.
    /// </summary>
    [HideInInspector] public Transform saving;
    /// <summary>
    /// Debounce flag. It is set when any of the four keys is accepted and blocks the other keys. It
    /// is cleared by the timer at the end of Update once keyPressInterval has passed.
    /// </summary>
    [HideInInspector] public bool controlKeyPressed;
    [HideInInspector] public float timeSinceControlKeyPressed;
    [HideInInspector] public float keyPressInterval;
    /// <summary>
    /// Set at the end of a handled selection so the gather-and-save block runs once per key press,
    /// even though controlKeyPressed stays true for the debounce interval.
    /// </summary>
    [HideInInspector] public bool savingGame;
    [HideInInspector] public Transform saveMsgGraphic;
    /// <summary>
    /// Reused for both graphics: width over height for the prompt, then width over height for the
    /// indicator. Its last value is the indicator's ratio.
    /// </summary>
    [HideInInspector] public float textureRatio;
    [HideInInspector] public hero_lucas_scr heroControls;
    [HideInInspector] public map_hero_controls mapHeroControls;
    [HideInInspector] public GameObject _GM;
    /// <summary>
    /// Values copied into the chosen slot. They are refreshed from the live game or from
    /// PlayerPrefs just before each save.
    /// </summary>
    [HideInInspector] public string currentLevel;
    [HideInInspector] public int currentScore;
    [HideInInspector] public int currentLivesLeft;
    /// <summary>
    /// The prompt reacts only while this or saveAndQuit is true; every completed selection clears
    /// both.
    /// </summary>
    [HideInInspector] public bool gamePaused;
    [HideInInspector] public bool saveAndQuit;
    [HideInInspector] public bool savingDisplayed;
    /// <summary>
    /// Seconds the indicator has been visible; it is compared against 2.5 in Update.
    /// </summary>
    [HideInInspector] public float timeSinceSavingDisplayed;
    [HideInInspector] public bool isDisplayingSavePrompt;
    /// <summary>
    /// The slot that was active before this save. Its unlock keys are the source that gets copied
    /// into the new slot.
    /// </summary>
    [HideInInspector] public string slotUponSaving;
    /// <summary>
    /// Chooses between the level scene, which uses hero_lucas and the live GameSetup values, and
    /// the map scene, which uses hero and reads values already stored in PlayerPrefs.
    /// </summary>
    public bool isMap;
    [HideInInspector] public bool savePerformed;
    [HideInInspector] public AudioSource saveGame;

    /// <summary>
    /// Lays out the GUI textures from the current screen size, so the layout is fixed at load and
    /// does not follow a later resolution change. The prompt must be sized first because the
    /// indicator's x and y are taken from the prompt's inset.
    /// </summary>
    public virtual void Start()
    {
        // The prompt graphic is this object's own GUITexture, reached through its Transform.
        saveMsgGraphic = (Transform)this.GetComponent(typeof(Transform));
        textureRatio = 1.593F;

        // Each inset field is set by copying the struct, changing one member and assigning it
        // back, because pixelInset returns a Rect by value. Each later step reads the value
        // written by the step before it.
        var msgInset = saveMsgGraphic.guiTexture.pixelInset;
        // Prompt height is 90% of the screen. For 1920x1080: height = round(972) = 972, width =
        // round(972 * 1.593) = 1548.
        msgInset.height = Mathf.Round(Screen.height * 0.9F);
        saveMsgGraphic.guiTexture.pixelInset = msgInset;

        msgInset = saveMsgGraphic.guiTexture.pixelInset;
        msgInset.width = Mathf.Round(saveMsgGraphic.guiTexture.pixelInset.height*textureRatio);
        saveMsgGraphic.guiTexture.pixelInset = msgInset;

        msgInset = saveMsgGraphic.guiTexture.pixelInset;
        // Centres horizontally. Screen.width / 2 is integer division, and the half-width is a
        // float. With 1920 and width 1548: x = 960 - 774 = 186.
        msgInset.x = Screen.width/2 - saveMsgGraphic.guiTexture.pixelInset.width/2;
        saveMsgGraphic.guiTexture.pixelInset = msgInset;

        msgInset = saveMsgGraphic.guiTexture.pixelInset;
        // Centres vertically. With 1080 and height 972: y = 540 - 486 = 54.
        msgInset.y = Screen.height/2 - saveMsgGraphic.guiTexture.pixelInset.height/2;
        saveMsgGraphic.guiTexture.pixelInset = msgInset;

        // The prompt starts hidden. This file never enables it again; it only disables it on
        // selection.
        saveMsgGraphic.guiTexture.enabled = false;

        // The indicator is found by object name, so Start throws if no object called
        // "saving_graphic" exists in the scene.
        saving = (Transform) GameObject.Find("saving_graphic").GetComponent(typeof(Transform));
        textureRatio = 2.06F;

        var savingInset = saving.guiTexture.pixelInset;
        // Indicator width is 20% of the screen and its height follows the ratio. For 1920 wide:
        // width = 384, height = round(384 / 2.06) = round(186.41) = 186.
        savingInset.width = Mathf.Round(Screen.width * 0.2F);
        saving.guiTexture.pixelInset = savingInset;

        savingInset = saving.guiTexture.pixelInset;
        savingInset.height = Mathf.Round(saving.guiTexture.pixelInset.width/textureRatio);
        saving.guiTexture.pixelInset = savingInset;

        savingInset = saving.guiTexture.pixelInset;
        // Places the indicator just right of the screen centre, offset by a tenth of the prompt
        // width. With the numbers above: 960 + round(154.8) = 960 + 155 = 1115.
        savingInset.x = Mathf.Round(Screen.width / 2) +
                        Mathf.Round(saveMsgGraphic.guiTexture.pixelInset.width*0.1F);
        saving.guiTexture.pixelInset = savingInset;

        savingInset = saving.guiTexture.pixelInset;
        // Top-aligns the indicator with the prompt (y = 54 in the example).
        savingInset.y = saveMsgGraphic.guiTexture.pixelInset.y;
        saving.guiTexture.pixelInset = savingInset;

        saving.guiTexture.enabled = false;
        timeSinceControlKeyPressed = 0;
        // Debounce window in seconds. After a key is accepted, no other key is read until more
        // than 0.5 s has passed.
        keyPressInterval = 0.5F;
        // Scene-specific lookups. Only one of heroControls or mapHeroControls is set, and Update
        // uses the same isMap test to pick which one to unpause.
        if (!isMap)
        {
            heroControls =
                (hero_lucas_scr) GameObject.Find("hero_lucas").GetComponent(typeof (hero_lucas_scr));
            _GM = GameObject.Find("_GM");
        }
        else
        {
            mapHeroControls = (map_hero_controls) GameObject.Find("hero").GetComponent(typeof (map_hero_controls));
        }
        // Defaults that hold until the first selection overwrites them from the game or from
        // PlayerPrefs.
        currentLevel = string.Empty;
        currentScore = 0;
        currentLivesLeft = 3;
        timeSinceSavingDisplayed = 0;
        saveGame = (AudioSource)GameObject.Find("save_game").GetComponent(typeof(AudioSource));
    }

    /// <summary>
    /// Per frame: first the prompt's key handling, then the two timers. Because the timers run
    /// after the key handling, a key accepted this frame starts its debounce count in the same
    /// frame.
    /// </summary>
    public virtual void Update()
    {
        // Nested ifs: the prompt must be marked as shown, and the game must be paused or in
        // save-and-quit mode.
        if (isDisplayingSavePrompt)
            if (gamePaused || saveAndQuit)
            {
                // Hides an indicator still showing from an earlier save when the prompt opens
                // again, so the two graphics do not overlap.
                if (!controlKeyPressed && savingDisplayed)
                {
                    saving.guiTexture.enabled = false;
                    timeSinceSavingDisplayed = 0;
                    savingDisplayed = false;
                }
                // Keys are tested in the order A, B, C, nevermind. The first held key sets
                // controlKeyPressed, and that shuts out the rest. For example, holding B and C
                // together picks B. Only slot A also checks savingGame here.
                if (!savingGame && !controlKeyPressed && Input.GetKey(slotAKey))
                {
                    saveGame.Play();
                    slotAKeyPressed = true;
                    controlKeyPressed = true;
                }
                if (!controlKeyPressed && Input.GetKey(slotBKey))
                {
                    saveGame.Play();
                    slotBKeyPressed = true;
                    controlKeyPressed = true;
                }
                if (!controlKeyPressed && Input.GetKey(slotCKey))
                {
                    saveGame.Play();
                    slotCKeyPressed = true;
                    controlKeyPressed = true;
                }
                // Nevermind plays no sound but still goes through the shared block below,
                // including the unpause or quit step.
                if (!controlKeyPressed && Input.GetKey(nevermindKey))
                {
                    nevermindKeyPressed = true;
                    controlKeyPressed = true;
                }
                // Runs once per accepted key: savingGame is set true at the end of this block and
                // only cleared by the debounce timer.
                if (controlKeyPressed && !savingGame)
                {
                    // In a level, the realm name comes from the current_save_data object and the
                    // score and lives from GameSetup's static fields. These are the live run
                    // values.
                    if (!isMap) {
                        currentLevel =
                            ((current_save_data_scr)
                             GameObject.Find("current_save_data").GetComponent(typeof (current_save_data_scr)))
                                .currentLevel;
                        currentScore = GameSetup.GM_HeroScore;
                        currentLivesLeft = GameSetup.livesLeft;
                    }
                    else {
                        // On the map, the values are re-read from the active slot's own keys. For
                        // example, active slot "b" reads "b - current realm", "b - current score"
                        // and "b - current lives". GetInt returns 0 for a missing key.
                        currentLevel =
                            PlayerPrefs.GetString(
                                RuntimeServices.op_Addition(PlayerPrefs.GetString("active slot"),
                                                            " - current realm"));
                        currentScore =
                            PlayerPrefs.GetInt(
                                RuntimeServices.op_Addition(PlayerPrefs.GetString("active slot"), " - current score"));
                        currentLivesLeft =
                            PlayerPrefs.GetInt(
                                RuntimeServices.op_Addition(PlayerPrefs.GetString("active slot"), " - current lives"));
                    }
                    // Slot A save. The B and C blocks below repeat it with only the slot letter
                    // changed, so any new key added here must be added to all three.
                    if (slotAKeyPressed)
                    {
                        // Must be read before "active slot" is overwritten on the next line.
                        // Otherwise the unlock flags would be copied from the new slot onto
                        // itself.
                        slotUponSaving = PlayerPrefs.GetString("active slot");
                        PlayerPrefs.SetString("active slot", "a");
                        PlayerPrefs.SetString("a - current realm", currentLevel);
                        PlayerPrefs.SetInt("a - current score", currentScore);
                        PlayerPrefs.SetInt("a - current lives", currentLivesLeft);
                        // Carries progress over. Each of the 28 realm flags and the 4 hc flags is
                        // copied from the previous slot into slot a. For example, with previous
                        // slot "c", "c-realm-5-unlocked" goes to "a-realm-5-unlocked". When the
                        // previous slot is already "a", each key is written back with its own
                        // value.
                        PlayerPrefs.SetInt("a-realm-1-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-1-unlocked")));
                        PlayerPrefs.SetInt("a-realm-2-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-2-unlocked")));
                        PlayerPrefs.SetInt("a-realm-3-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-3-unlocked")));
                        PlayerPrefs.SetInt("a-realm-4-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-4-unlocked")));
                        PlayerPrefs.SetInt("a-realm-5-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-5-unlocked")));
                        PlayerPrefs.SetInt("a-realm-6-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-6-unlocked")));
                        PlayerPrefs.SetInt("a-realm-7-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-7-unlocked")));
                        PlayerPrefs.SetInt("a-realm-8-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-8-unlocked")));
                        PlayerPrefs.SetInt("a-realm-9-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-9-unlocked")));
                        PlayerPrefs.SetInt("a-realm-10-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-10-unlocked")));
                        PlayerPrefs.SetInt("a-realm-11-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-11-unlocked")));
                        PlayerPrefs.SetInt("a-realm-12-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-12-unlocked")));
                        PlayerPrefs.SetInt("a-realm-13-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-13-unlocked")));
                        PlayerPrefs.SetInt("a-realm-14-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-14-unlocked")));
                        PlayerPrefs.SetInt("a-realm-15-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-15-unlocked")));
                        PlayerPrefs.SetInt("a-realm-16-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-16-unlocked")));
                        PlayerPrefs.SetInt("a-realm-17-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-17-unlocked")));
                        PlayerPrefs.SetInt("a-realm-18-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-18-unlocked")));
                        PlayerPrefs.SetInt("a-realm-19-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-19-unlocked")));
                        PlayerPrefs.SetInt("a-realm-20-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-20-unlocked")));
                        PlayerPrefs.SetInt("a-realm-21-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-21-unlocked")));
                        PlayerPrefs.SetInt("a-realm-22-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-22-unlocked")));
                        PlayerPrefs.SetInt("a-realm-23-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-23-unlocked")));
                        PlayerPrefs.SetInt("a-realm-24-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-24-unlocked")));
                        PlayerPrefs.SetInt("a-realm-25-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-25-unlocked")));
                        PlayerPrefs.SetInt("a-realm-26-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-26-unlocked")));
                        PlayerPrefs.SetInt("a-realm-27-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-27-unlocked")));
                        PlayerPrefs.SetInt("a-realm-28-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-28-unlocked")));
                        PlayerPrefs.SetInt("a-hc1-available", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-hc1-available")));
                        PlayerPrefs.SetInt("a-hc2-available", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-hc2-available")));
                        PlayerPrefs.SetInt("a-hc3-available", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-hc3-available")));
                        PlayerPrefs.SetInt("a-hc4-available", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-hc4-available")));
                        // Flushes all PlayerPrefs changes to storage now rather than waiting for
                        // the application to quit.
                        PlayerPrefs.Save();
                        savePerformed = true;
                        // In a level, GameSetup's activeSlot on the _GM object is kept in step
                        // with the stored "active slot". The map scene has only the PlayerPrefs
                        // value.
                        if (!isMap)
                            ((GameSetup) GameObject.Find("_GM").GetComponent(typeof (GameSetup))).activeSlot = "a";
                        // Shows the indicator and hides the prompt. The 2.5 s timer at the end of
                        // Update hides the indicator again.
                        saving.guiTexture.enabled = true;
                        savingDisplayed = true;
                        saveMsgGraphic.guiTexture.enabled = false;
                        isDisplayingSavePrompt = false;
                        gamePaused = false;
                    }
                    // Slot B: same sequence as slot A, writing "b" keys and setting activeSlot to
                    // "b".
                    if (slotBKeyPressed)
                    {
                        slotUponSaving = PlayerPrefs.GetString("active slot");
                        PlayerPrefs.SetString("active slot", "b");
                        PlayerPrefs.SetString("b - current realm", currentLevel);
                        PlayerPrefs.SetInt("b - current score", currentScore);
                        PlayerPrefs.SetInt("b - current lives", currentLivesLeft);
                        PlayerPrefs.SetInt("b-realm-1-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-1-unlocked")));
                        PlayerPrefs.SetInt("b-realm-2-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-2-unlocked")));
                        PlayerPrefs.SetInt("b-realm-3-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-3-unlocked")));
                        PlayerPrefs.SetInt("b-realm-4-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-4-unlocked")));
                        PlayerPrefs.SetInt("b-realm-5-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-5-unlocked")));
                        PlayerPrefs.SetInt("b-realm-6-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-6-unlocked")));
                        PlayerPrefs.SetInt("b-realm-7-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-7-unlocked")));
                        PlayerPrefs.SetInt("b-realm-8-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-8-unlocked")));
                        PlayerPrefs.SetInt("b-realm-9-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-9-unlocked")));
                        PlayerPrefs.SetInt("b-realm-10-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-10-unlocked")));
                        PlayerPrefs.SetInt("b-realm-11-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-11-unlocked")));
                        PlayerPrefs.SetInt("b-realm-12-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-12-unlocked")));
                        PlayerPrefs.SetInt("b-realm-13-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-13-unlocked")));
                        PlayerPrefs.SetInt("b-realm-14-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-14-unlocked")));
                        PlayerPrefs.SetInt("b-realm-15-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-15-unlocked")));
                        PlayerPrefs.SetInt("b-realm-16-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-16-unlocked")));
                        PlayerPrefs.SetInt("b-realm-17-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-17-unlocked")));
                        PlayerPrefs.SetInt("b-realm-18-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-18-unlocked")));
                        PlayerPrefs.SetInt("b-realm-19-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-19-unlocked")));
                        PlayerPrefs.SetInt("b-realm-20-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-20-unlocked")));
                        PlayerPrefs.SetInt("b-realm-21-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-21-unlocked")));
                        PlayerPrefs.SetInt("b-realm-22-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-22-unlocked")));
                        PlayerPrefs.SetInt("b-realm-23-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-23-unlocked")));
                        PlayerPrefs.SetInt("b-realm-24-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-24-unlocked")));
                        PlayerPrefs.SetInt("b-realm-25-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-25-unlocked")));
                        PlayerPrefs.SetInt("b-realm-26-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-26-unlocked")));
                        PlayerPrefs.SetInt("b-realm-27-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-27-unlocked")));
                        PlayerPrefs.SetInt("b-realm-28-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-28-unlocked")));
                        PlayerPrefs.SetInt("b-hc1-available", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-hc1-available")));
                        PlayerPrefs.SetInt("b-hc2-available", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-hc2-available")));
                        PlayerPrefs.SetInt("b-hc3-available", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-hc3-available")));
                        PlayerPrefs.SetInt("b-hc4-available", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-hc4-available")));
                        PlayerPrefs.Save();
                        savePerformed = true;
                        if (!isMap)
                            ((GameSetup) GameObject.Find("_GM").GetComponent(typeof (GameSetup))).activeSlot = "b";
                        saving.guiTexture.enabled = true;
                        savingDisplayed = true;
                        saveMsgGraphic.guiTexture.enabled = false;
                        isDisplayingSavePrompt = false;
                        gamePaused = false;
                    }
                    // Slot C: same sequence as slot A, writing "c" keys and setting activeSlot to
                    // "c".
                    if (slotCKeyPressed)
                    {
                        slotUponSaving = PlayerPrefs.GetString("active slot");
                        PlayerPrefs.SetString("active slot", "c");
                        PlayerPrefs.SetString("c - current realm", currentLevel);
                        PlayerPrefs.SetInt("c - current score", currentScore);
                        PlayerPrefs.SetInt("c - current lives", currentLivesLeft);
                        PlayerPrefs.SetInt("c-realm-1-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-1-unlocked")));
                        PlayerPrefs.SetInt("c-realm-2-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-2-unlocked")));
                        PlayerPrefs.SetInt("c-realm-3-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-3-unlocked")));
                        PlayerPrefs.SetInt("c-realm-4-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-4-unlocked")));
                        PlayerPrefs.SetInt("c-realm-5-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-5-unlocked")));
                        PlayerPrefs.SetInt("c-realm-6-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-6-unlocked")));
                        PlayerPrefs.SetInt("c-realm-7-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-7-unlocked")));
                        PlayerPrefs.SetInt("c-realm-8-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-8-unlocked")));
                        PlayerPrefs.SetInt("c-realm-9-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-9-unlocked")));
                        PlayerPrefs.SetInt("c-realm-10-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-10-unlocked")));
                        PlayerPrefs.SetInt("c-realm-11-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-11-unlocked")));
                        PlayerPrefs.SetInt("c-realm-12-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-12-unlocked")));
                        PlayerPrefs.SetInt("c-realm-13-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-13-unlocked")));
                        PlayerPrefs.SetInt("c-realm-14-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-14-unlocked")));
                        PlayerPrefs.SetInt("c-realm-15-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-15-unlocked")));
                        PlayerPrefs.SetInt("c-realm-16-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-16-unlocked")));
                        PlayerPrefs.SetInt("c-realm-17-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-17-unlocked")));
                        PlayerPrefs.SetInt("c-realm-18-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-18-unlocked")));
                        PlayerPrefs.SetInt("c-realm-19-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-19-unlocked")));
                        PlayerPrefs.SetInt("c-realm-20-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-20-unlocked")));
                        PlayerPrefs.SetInt("c-realm-21-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-21-unlocked")));
                        PlayerPrefs.SetInt("c-realm-22-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-22-unlocked")));
                        PlayerPrefs.SetInt("c-realm-23-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-23-unlocked")));
                        PlayerPrefs.SetInt("c-realm-24-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-24-unlocked")));
                        PlayerPrefs.SetInt("c-realm-25-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-25-unlocked")));
                        PlayerPrefs.SetInt("c-realm-26-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-26-unlocked")));
                        PlayerPrefs.SetInt("c-realm-27-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-27-unlocked")));
                        PlayerPrefs.SetInt("c-realm-28-unlocked", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-realm-28-unlocked")));
                        PlayerPrefs.SetInt("c-hc1-available", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-hc1-available")));
                        PlayerPrefs.SetInt("c-hc2-available", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-hc2-available")));
                        PlayerPrefs.SetInt("c-hc3-available", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-hc3-available")));
                        PlayerPrefs.SetInt("c-hc4-available", PlayerPrefs.GetInt(RuntimeServices.op_Addition(slotUponSaving, "-hc4-available")));
                        PlayerPrefs.Save();
                        savePerformed = true;
                        if (!isMap)
                            ((GameSetup) GameObject.Find("_GM").GetComponent(typeof (GameSetup))).activeSlot = "c";
                        saving.guiTexture.enabled = true;
                        savingDisplayed = true;
                        saveMsgGraphic.guiTexture.enabled = false;
                        isDisplayingSavePrompt = false;
                        gamePaused = false;
                    }
                    // Closes the prompt without writing anything, and the game is unpaused or quit
                    // just like after a save.
                    if (nevermindKeyPressed)
                    {
                        saveMsgGraphic.guiTexture.enabled = false;
                        isDisplayingSavePrompt = false;
                        gamePaused = false;
                    }
                    // Clears the latches so the next prompt starts with no slot selected.
                    slotAKeyPressed = false;
                    slotBKeyPressed = false;
                    slotCKeyPressed = false;
                    nevermindKeyPressed = false;
                    // In save-and-quit mode, the quit is handed to the
                    // save_and_quit_highlighted_btn object's script with a 1.5 s timer. Otherwise
                    // the hero controller for this scene is told to unpause. Either way this runs
                    // for slot keys and for nevermind.
                    if (saveAndQuit)
                    {
                        ((save_and_quit_highlighted_btn_scr)GameObject.Find("save_and_quit_highlighted_btn").GetComponent(typeof (save_and_quit_highlighted_btn_scr))).quitTimer =
                            1.5F;
                        ((save_and_quit_highlighted_btn_scr)GameObject.Find("save_and_quit_highlighted_btn").GetComponent(typeof (save_and_quit_highlighted_btn_scr))).startQuitTimer =
                            true;
                    }
                    else if (!isMap)
                        heroControls.unpauseBtnPressed = true;
                    else
                        mapHeroControls.unpauseBtnPressed = true;
                    // Ends the prompt state. savingGame stays true until the debounce timer clears
                    // it, so this block cannot run again within that interval.
                    gamePaused = false;
                    saveAndQuit = false;
                    savingGame = true;
                }
            }
        // Indicator lifetime. It is hidden once its visible time exceeds 2.5 s, and the counter is
        // reset for the next save.
        if (savingDisplayed)
        {
            timeSinceSavingDisplayed += Time.deltaTime;
            if (!(timeSinceSavingDisplayed <= 2.5F))
            {
                saving.guiTexture.enabled = false;
                timeSinceSavingDisplayed = 0;
                savingDisplayed = false;
            }
        }
        // Debounce timer. It starts counting on the frame a key is accepted. Once the total
        // exceeds keyPressInterval it rearms both controlKeyPressed and savingGame. With 0.5 s at
        // 60 fps, that is about 31 frames.
        if (controlKeyPressed)
        {
            timeSinceControlKeyPressed += Time.deltaTime;
            if (!(timeSinceControlKeyPressed <= keyPressInterval))
            {
                timeSinceControlKeyPressed = 0;
                controlKeyPressed = false;
                savingGame = false;
            }
        }
    }
}
