/*
 * Each test opens the map or realm 1 with a saved slot in its prefs, pauses with P and presses
 * pause-menu or end-menu buttons by pointing at a button's default half and clicking its
 * highlighted half. They check Time.timeScale, which menu textures are enabled, and the
 * PlayerPrefs keys a save writes. The last test takes the prefs file a map save wrote and hands
 * its lines to a new main-menu run, so continuing a game is checked across two runs.
 */
using UnityEngine;
using Xunit;

public class PauseSaveTests
{
    static Run Map()
    {
        // Slot a on the map: current realm intro-to-realm-2, score 700, 2 lives, realm 1's flag
        // and hc1 available.
        return new Run("map", "string active slot=a", "string a - current realm=intro-to-realm-2", "int a - current score=700",
            "int a - current lives=2", "int a-realm-1-unlocked=1", "int a-hc1-available=1");
    }

    // Realm 1 with slot a's score and lives; the statics they load into are reset first.
    static Run Realm(string slot, int lives)
    {
        GameSetup.GM_HeroScore = 0;
        GameSetup.livesLeft = 3;
        GameSetup.starCoinCount = 0;
        // The slot's keys use both forms: "<slot> - current ..." with spaces and
        // "<slot>-realm-1-unlocked" without.
        return new Run("Level-1_Red-Brick-Rd", "string active slot=" + slot, "int " + slot + " - current score=500",
            "int " + slot + " - current lives=" + lives, "int " + slot + "-realm-1-unlocked=1", "int " + slot + "-hc2-available=1");
    }

    static bool Shown(Run run, string path) { return run.Get<GUITexture>(path).enabled; }

    // Points at a pause button's default half (which lights its highlighted half), then clicks that.
    static void Press(Run run, string button)
    {
        run.Do("point pause_menu/" + button + "_default_btn", "frames 1", "point pause_menu/" + button + "_highlighted_btn", "click", "point none");
    }

    /// <summary>
    /// One more frame after release lets the pause show before the test checks it.
    /// </summary>
    static void Pause(Run run) { run.Do("hold P", "frames 3", "release P", "frames 1"); }

    [Fact]
    public void PauseKeyStopsTimeAndShowsTheMenuTheKeyOrUnpauseButtonResumes()
    {
        using (var run = Realm("a", 3))
        {
            run.Do("seconds 2");
            Pause(run);
            Assert.Equal(0f, Time.timeScale);
            Assert.True(Shown(run, "pause_menu/pause_menu_bg") && Shown(run, "pause_menu/quit_game_default_btn"));
            run.Do("hold P", "frames 2", "release P");
            // A second P straight after pausing leaves the game paused; after another second, a P
            // press resumes it.
            Assert.Equal(0f, Time.timeScale);
            run.Do("seconds 1", "hold P", "frames 2", "release P", "frames 2");
            Assert.Equal(1f, Time.timeScale);
            Assert.False(Shown(run, "pause_menu/pause_menu_bg"));
        }
        using (var run = Map())
        {
            run.Do("seconds 2");
            Pause(run);
            Assert.Equal(0f, Time.timeScale);
            // On the map the unpause button resumes the game as well.
            Press(run, "unpause");
            run.Do("frames 2");
            Assert.Equal(1f, Time.timeScale);
            Assert.False(Shown(run, "pause_menu/pause_menu_bg"));
        }
    }

    [Fact]
    public void ControlsButtonShowsTheChartAndAClickHidesIt()
    {
        using (var run = Map())
        {
            run.Do("seconds 2");
            Pause(run);
            Press(run, "controls");
            Assert.True(Shown(run, "pause_menu/player_controls_graphic"));
            run.Do("point pause_menu/player_controls_graphic", "click");
            Assert.False(Shown(run, "pause_menu/player_controls_graphic"));
        }
    }

    [Fact]
    public void SaveGameWritesTheChosenSlotShowsSavingAndResumesASecondSaveIsRefused()
    {
        using (var run = Realm("a", 2))
        {
            run.Do("seconds 2");
            Pause(run);
            Press(run, "save_game");
            Assert.True(Shown(run, "save"));
            // B picks slot b, and the save copies the game into it: the realm key holds
            // intro-to-realm-1 although the scene is Level-1_Red-Brick-Rd, score 500 and 2 lives
            // come from slot a's prefs, and the realm 1 and hc2 flags are copied.
            run.Do("hold B", "frames 2", "release B");
            Assert.Equal("b", PlayerPrefs.GetString("active slot"));
            Assert.Equal("b", run.Get<GameSetup>("_GM").activeSlot);
            Assert.Equal("intro-to-realm-1", PlayerPrefs.GetString("b - current realm"));
            Assert.Equal(500, PlayerPrefs.GetInt("b - current score"));
            Assert.Equal(2, PlayerPrefs.GetInt("b - current lives"));
            Assert.Equal(1, PlayerPrefs.GetInt("b-realm-1-unlocked"));
            Assert.Equal(1, PlayerPrefs.GetInt("b-hc2-available"));
            Assert.True(Shown(run, "saving_graphic"));
            Assert.False(Shown(run, "save"));
            run.Do("frames 2");
            // Time runs again two frames after the slot is chosen.
            Assert.Equal(1f, Time.timeScale);

            run.Do("seconds 2");
            Pause(run);
            Press(run, "save_game");
            // A second save in the same run brings up no slot choice and plays the deny click
            // instead.
            Assert.False(Shown(run, "save"));
            Assert.True(run.Get<AudioSource>("click_deny").isPlaying);
        }
    }

    // The last life lost, the end menu shows; its save and quit writes the active slot and quits,
    // or with the temp slot asks for one first.
    [Fact]
    public void SaveAndQuitSavesIntoTheActiveSlotOrAsksForOneWithTheTempSlot()
    {
        foreach (string active in new[] { "a", "temp" })
            using (var run = Realm(active, 1))
            {
                run.Do("seconds 1.2");
                // With one life left, damage of 30, the hero's full health, takes the last life,
                // and six seconds later the end menu is up.
                run.Get<hero_lucas_scr>("hero_lucas").gameObject.SendMessage("ApplyDamage", 30);
                run.Do("seconds 6", "point _GM/save_and_quit_default_btn", "frames 1", "point _GM/save_and_quit_highlighted_btn", "click", "point none", "frames 1");
                string slot = active;
                if (slot == "temp")
                {
                    Assert.True(Shown(run, "save"));
                    // With the temp slot the game waits for a slot to be chosen and does not quit
                    // in the meantime.
                    Assert.DoesNotContain("scene_game_outro", run.Do("seconds 2"));
                    run.Do("hold C", "frames 2", "release C");
                    Assert.True(Shown(run, "saving_graphic"));
                    // C picks slot c, so the key checks below read slot c in place of temp.
                    slot = "c";
                }
                else Assert.True(Shown(run, "save_and_quit_graphic"));
                Assert.Equal("intro-to-realm-1", PlayerPrefs.GetString(slot + " - current realm"));
                Assert.Equal(slot, PlayerPrefs.GetString("active slot"));
                // With either slot, the outro loads within 4.5 s of the save.
                Assert.Contains("loaded scene scene_game_outro", run.Do("seconds 4.5"));
            }
    }

    // The end menu's quit is in RealmTests; in a realm the pause menu's quit also clears the score.
    [Fact]
    public void QuitFromThePauseMenuFadesAndLoadsTheOutro()
    {
        foreach (bool map in new[] { false, true })
            using (var run = map ? Map() : Realm("a", 3))
            {
                if (map) GameSetup.GM_HeroScore = 500;
                run.Do("seconds 2");
                Pause(run);
                Press(run, "quit_game");
                run.Do("frames 2");
                Assert.True(run.Get<GUITexture>("fade_texture").gameObject.activeSelf);
                // In a realm the quit leaves the score at 0, though slot a's prefs held 500; on
                // the map the 500 set here stays.
                Assert.Equal(map ? 500 : 0, GameSetup.GM_HeroScore);
                Assert.DoesNotContain("scene_game_outro", run.Printed);
                // The outro is not loaded two frames into the fade, but is within 1.2 s more.
                Assert.Contains("loaded scene scene_game_outro", run.Do("seconds 1.2"));
            }
    }

    [Fact]
    public void ASlotSavedOnTheMapIsContinuedByTheMainMenuOnTheNextRun()
    {
        string[] saved;
        using (var run = Map())
        {
            run.Do("seconds 2");
            Pause(run);
            Press(run, "save_game");
            run.Do("hold B", "frames 2", "release B", "frames 2");
            // The prefs file is read inside the using block, while the run that wrote it is still
            // open.
            saved = System.IO.File.ReadAllLines(PlayerPrefs.FilePath);
        }
        string menu = "point _GM_opening_scene_main_menu/continue_game_btn_";
        using (var run = new Run("main_menu_only_scene", saved))
        {
            // Continue, then B for slot b, loads the map on point 11, the point for
            // intro-to-realm-2, which the map run's slot held.
            run.Do("frames 1", menu + "normal", "frames 1", menu + "highlighted", "click", "hold B");
            Assert.Contains("loaded scene map", run.Do("seconds 1.5", "release B", "frames 2"));
            Assert.Equal(11, run.Get<map_controls>("map").mapPointsIndex);
        }
    }
}
