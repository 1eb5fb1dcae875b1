/*
 * Checks the opening scenes: the intro's timer and key, the demo and menu in
 * opening_scene_main_menu, and each button of main_menu_only_scene. A button is pressed in a set
 * order: one frame, point at its normal texture, a frame for the highlighted texture to show, then
 * point at that texture and click. Results are read from GUITexture enabled flags, PlayerPrefs and
 * the 'loaded scene' lines.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    /// <summary>
    /// Every menu texture sits under this object, so a path is this prefix plus the texture's name.
    /// </summary>
    const string Menu = "_GM_opening_scene_main_menu/";

    [Fact]
    public void IntroMovesOnToTheMainMenuAfterItsTimer()
    {
        using (var run = new Run("intro"))
        {
            // At 4.5 s the intro is still up, and within 2 s more it loads the menu. Its timer
            // therefore ends between 4.5 and 6.5 s.
            run.Do("seconds 4.5");
            Assert.Equal("intro", run.Scene);
            Assert.Contains("loaded scene opening_scene_main_menu", run.Do("seconds 2"));
        }
    }

    [Fact]
    public void IntroMovesOnAtOnceOnItsKey()
    {
        using (var run = new Run("intro"))
        {
            // Holding M at 1 s loads the menu within a second, well before the timer.
            run.Do("seconds 1", "hold M");
            Assert.Contains("loaded scene opening_scene_main_menu", run.Do("seconds 1"));
        }
    }

    [Fact]
    public void TheDemoHeroShootsTheEnemyAndTheMenuAppearsWhenTheDemoEnds()
    {
        using (var run = new Run("opening_scene_main_menu"))
        {
            // At 5 s the demo hero has killed the enemy but the menu is still hidden. By 11 s the
            // demo hero is gone and the menu graphic and buttons show.
            run.Do("seconds 5");
            Assert.True(run.Get<phm_controls_opening_scene>("phm").enemyDied);
            Assert.False(run.Get<GUITexture>(Menu + "main_menu_graphic").enabled);
            run.Do("seconds 6");
            Assert.Null(Engine.FindAny("hero_lucas_(opening_scene)"));
            Assert.True(run.Get<GUITexture>(Menu + "main_menu_graphic").enabled);
            Assert.True(run.Get<GUITexture>(Menu + "exit_game_btn_normal").enabled);
        }
    }

    [Fact]
    public void TheMenuKeyShowsTheMenuAtOnce()
    {
        using (var run = new Run("opening_scene_main_menu"))
        {
            run.Do("seconds 1");
            Assert.False(run.Get<GUITexture>(Menu + "start_game_btn_normal").enabled);
            // M shows the buttons on the next frame, at 1 s, without waiting for the demo.
            run.Do("hold M", "frames 1");
            Assert.True(run.Get<GUITexture>(Menu + "start_game_btn_normal").enabled);
        }
    }

    [Fact]
    public void PointingAtAButtonHighlightsItAndNoOther()
    {
        using (var run = new Run("main_menu_only_scene"))
        {
            // After the pointer moves from start to credits, only credits is highlighted and start
            // is back on its normal texture.
            run.Do("frames 1", "point " + Menu + "start_game_btn_normal", "frames 1", "point " + Menu + "credits_btn_normal", "frames 1");
            Assert.True(run.Get<GUITexture>(Menu + "credits_btn_highlighted").enabled);
            Assert.False(run.Get<GUITexture>(Menu + "credits_btn_normal").enabled);
            Assert.False(run.Get<GUITexture>(Menu + "start_game_btn_highlighted").enabled);
            Assert.True(run.Get<GUITexture>(Menu + "start_game_btn_normal").enabled);
        }
    }

    [Fact]
    public void StartWritesTheNewGameIntoTheTempSlotAndLoadsTheCutscene()
    {
        // Old temp values are seeded so the test can see Start overwrite them with slot temp,
        // realm hospital, score 0, 3 lives and realm 3 locked.
        using (var run = new Run("main_menu_only_scene", "string temp - current realm=castle", "int temp - current score=900", "int temp-realm-3-unlocked=1"))
        {
            run.Do("frames 1", "point " + Menu + "start_game_btn_normal", "frames 1", "point " + Menu + "start_game_btn_highlighted", "click");
            Assert.Equal("temp", PlayerPrefs.GetString("active slot"));
            Assert.Equal("hospital", PlayerPrefs.GetString("temp - current realm"));
            Assert.Equal(0, PlayerPrefs.GetInt("temp - current score"));
            Assert.Equal(3, PlayerPrefs.GetInt("temp - current lives"));
            Assert.Equal(0, PlayerPrefs.GetInt("temp-realm-3-unlocked"));
            Assert.Contains("loaded scene opening-cutscene", run.Do("seconds 1"));
        }
    }

    [Fact]
    public void ContinueLoadsTheMapOnlyForASavedSlotAndNevermindGoesBack()
    {
        using (var run = new Run("main_menu_only_scene", "string b - current realm=hospital"))
        {
            // Continue shows the load texture. Slot a has no saved realm, so A loads nothing, and
            // N hides the texture. A click reopens it, and B, which has a realm, loads the map and
            // becomes the active slot.
            run.Do("frames 1", "point " + Menu + "continue_game_btn_normal", "frames 1", "point " + Menu + "continue_game_btn_highlighted", "click");
            Assert.True(run.Get<GUITexture>("load").enabled);
            Assert.DoesNotContain("map", run.Do("hold A", "seconds 1.5", "release A"));
            run.Do("hold N", "frames 2", "release N");
            Assert.False(run.Get<GUITexture>("load").enabled);
            run.Do("seconds 1", "click", "hold B");
            Assert.Contains("loaded scene map", run.Do("seconds 1.5"));
            Assert.Equal("b", PlayerPrefs.GetString("active slot"));
        }
    }

    [Fact]
    public void ControlsShowsTheSheetAndAClickOnItHidesIt()
    {
        using (var run = new Run("main_menu_only_scene"))
        {
            run.Do("frames 1", "point " + Menu + "controls_btn_normal", "frames 1", "point " + Menu + "controls_btn_highlighted", "click");
            Assert.True(run.Get<GUITexture>(Menu + "main_menu_controls_graphic").enabled);
            // Clicking the sheet hides it and leaves the controls button enabled again.
            run.Do("point " + Menu + "main_menu_controls_graphic", "click");
            Assert.False(run.Get<GUITexture>(Menu + "main_menu_controls_graphic").enabled);
            Assert.True(run.Get<controls_btn_highlighted_scr>(Menu + "controls_btn_highlighted").buttonEnabled);
        }
    }

    [Theory]
    [InlineData("leaderboards", "scene_high_scores")]
    [InlineData("credits", "credits_scene")]
    [InlineData("exit_game", "quit")]
    public void LeaderboardsCreditsAndExitLeaveTheMenu(string button, string printed)
    {
        using (var run = new Run("main_menu_only_scene"))
        {
            // Each case presses one button and waits 1.5 s. Printed holds the whole output, so the
            // expected text, such as quit for exit_game, may appear anywhere in it.
            run.Do("frames 1", "point " + Menu + button + "_btn_normal", "frames 1", "point " + Menu + button + "_btn_highlighted", "click");
            run.Do("seconds 1.5");
            Assert.Contains(printed, run.Printed);
        }
    }
}
