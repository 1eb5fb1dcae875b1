using UnityEngine;
using Xunit;

public class PauseSaveTests
{
    static Run Map()
    {
        return new Run("map", "string active slot=a", "string a - current realm=intro-to-realm-2", "int a - current score=700",
            "int a - current lives=2", "int a-realm-1-unlocked=1", "int a-hc1-available=1");
    }

    static bool Shown(Run run, string path) { return run.Get<GUITexture>(path).enabled; }

    // Points at a pause button's default half (which lights its highlighted half), then clicks that.
    static void Press(Run run, string button)
    {
        run.Do("point pause_menu/" + button + "_default_btn", "frames 1", "point pause_menu/" + button + "_highlighted_btn", "click", "point none");
    }

    static void Pause(Run run) { run.Do("hold P", "frames 3", "release P", "frames 1"); }

    [Fact]
    public void PauseKeyStopsTimeAndShowsTheMenuTheKeyOrUnpauseButtonResumes()
    {
        using (var run = Map())
        {
            run.Do("seconds 2");
            Pause(run);
            Assert.Equal(0f, Time.timeScale);
            Assert.True(Shown(run, "pause_menu/pause_menu_bg") && Shown(run, "pause_menu/quit_game_default_btn"));
            run.Do("seconds 1", "hold P", "frames 2", "release P", "frames 2");
            Assert.Equal(1f, Time.timeScale);
            Assert.False(Shown(run, "pause_menu/pause_menu_bg"));

            run.Do("seconds 1.5");
            Pause(run);
            Assert.Equal(0f, Time.timeScale);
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
        using (var run = Map())
        {
            run.Do("seconds 2");
            Pause(run);
            Press(run, "save_game");
            Assert.True(Shown(run, "save"));
            run.Do("hold B", "frames 2", "release B");
            Assert.Equal("b", PlayerPrefs.GetString("active slot"));
            Assert.Equal("intro-to-realm-2", PlayerPrefs.GetString("b - current realm"));
            Assert.Equal(700, PlayerPrefs.GetInt("b - current score"));
            Assert.Equal(2, PlayerPrefs.GetInt("b - current lives"));
            Assert.Equal(1, PlayerPrefs.GetInt("b-realm-1-unlocked"));
            Assert.Equal(1, PlayerPrefs.GetInt("b-hc1-available"));
            Assert.True(Shown(run, "saving_graphic"));
            Assert.False(Shown(run, "save"));
            run.Do("frames 2");
            Assert.Equal(1f, Time.timeScale);

            run.Do("seconds 2");
            Pause(run);
            Press(run, "save_game");
            Assert.False(Shown(run, "save"));
            Assert.True(run.Get<AudioSource>("click_deny").isPlaying);
        }
    }

    [Fact]
    public void QuitFromThePauseMenuFadesAndLoadsTheOutro()
    {
        using (var run = Map())
        {
            run.Do("seconds 2");
            Pause(run);
            Press(run, "quit_game");
            run.Do("frames 2");
            Assert.True(run.Get<GUITexture>("fade_texture").gameObject.activeSelf);
            Assert.DoesNotContain("scene_game_outro", run.Printed);
            run.Do("seconds 1.2");
            Assert.Contains("loaded scene scene_game_outro", run.Printed);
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
            saved = System.IO.File.ReadAllLines(PlayerPrefs.FilePath);
        }
        string menu = "point _GM_opening_scene_main_menu/continue_game_btn_";
        using (var run = new Run("main_menu_only_scene", saved))
        {
            run.Do("frames 1", menu + "normal", "frames 1", menu + "highlighted", "click", "hold B");
            Assert.Contains("loaded scene map", run.Do("seconds 1.5", "release B", "frames 2"));
            Assert.Equal(11, run.Get<map_controls>("map").mapPointsIndex);
        }
    }
}
