/*
 * Tests for the scenes that run by themselves. Each test opens its scene in a Run, moves time
 * forward with "seconds" steps and presses keys with "hold"/"release". It checks animator flags,
 * sprites, alpha and enabled states at set moments. Each test also checks that the next scene's
 * load message is absent before a final wait and present after it, so the scene change must happen
 * inside that last window.
 */
using UnityEngine;
using Xunit;

// The scenes that run by themselves: the opening cutscene, the outro, the credits, the end text and
// the stats screen.
// Their next scenes are other parts' scene lists: the player prints "no scene list X" while X is
// missing and "loaded scene X" once it is there, so the tests look for the name.
public class CutsceneTests
{
    [Fact]
    public void OpeningCutsceneStepsThroughItsTimelineThenShowsTheLoadingGraphicAndLoadsTheMap()
    {
        using (var run = new Run("opening-cutscene"))
        {
            var anim = run.Get<Animator>("opening_cutscene");
            var loading = run.Get<GUITexture>("loading_pls_wait");
            // Waits add up: the checks fall at 2, 10.5, 227.5 and 230.5 seconds of run time.
            run.Do("seconds 2");
            Assert.True(anim.enabled);
            run.Do("seconds 8.5");
            Assert.True(anim.GetBool("momScream"));
            Assert.True(anim.GetBool("emptyWindow"));
            Assert.False(anim.GetBool("birthingStage1"));
            run.Do("seconds 217");
            Assert.True(anim.GetBool("lucasGrabsThings"));
            Assert.False(loading.enabled);
            // The leading space matches both "no scene list map" and "loaded scene map", so this
            // shows that no load of the map has been tried yet at 227.5 s.
            Assert.DoesNotContain(" map", run.Printed);
            run.Do("seconds 3");
            Assert.Contains("loaded scene map", run.Printed);
            Assert.True(loading.enabled);
        }
    }

    [Fact]
    public void OpeningCutsceneSkipKeyFadesAndLoadsTheMapAtOnce()
    {
        using (var run = new Run("opening-cutscene"))
        {
            var loading = run.Get<GUITexture>("loading_pls_wait");
            // M is held for 0.2 s, starting at 2 s. At 3.2 s the fade is on, and the map must load
            // within the next 2.5 s.
            run.Do("seconds 2", "hold M", "seconds 0.2", "release M", "seconds 1");
            Assert.True(run.Get<fade_out_scr>("fade_out").enableFade);
            Assert.DoesNotContain(" map", run.Printed);
            run.Do("seconds 2.5");
            Assert.Contains("loaded scene map", run.Printed);
            Assert.True(loading.enabled);
        }
    }

    [Fact]
    public void OutroPlaysItsTitleAnimationThenReturnsToTheMainMenu()
    {
        using (var run = new Run("scene_game_outro"))
        {
            var music = run.Get<scene_music_controls>("scene_music");
            var title = run.Get<Animator>("outro_title");
            run.Do("seconds 3.5");
            // The flag is read before the destroyed check that follows.
            Assert.True(title.GetBool("lucasSpinOnTitle"));
            // Its fade-out state (2 s) has already run: the title is gone and the music fades.
            Assert.False(title);
            Assert.True(music.fadeOutMusic);
            // No menu load has been tried at 3.5 s, but one has by 6.5 s.
            Assert.DoesNotContain("opening_scene_main_menu", run.Printed);
            run.Do("seconds 3");
            Assert.Contains("loaded scene opening_scene_main_menu", run.Printed);
        }
    }

    [Fact]
    public void CreditsShowTheirSpritesInTurnThenLoadTheirNextScene()
    {
        using (var run = new Run("credits_scene"))
        {
            var credits = run.Get<SpriteRenderer>("character_credits");
            run.Do("seconds 3");
            // At 3 s the first sprite is already fully opaque.
            Assert.Equal("credit_0", credits.sprite.name);
            Assert.Equal(1f, credits.color.a);
            run.Do("seconds 5");
            Assert.Equal("credit_1", credits.sprite.name);
            // Sprite checks fall at 3, 8 and 266 s, and the scene change comes by 268 s.
            run.Do("seconds 258");
            Assert.Equal("credit_34", credits.sprite.name);
            Assert.DoesNotContain("opening_scene_main_menu", run.Printed);
            run.Do("seconds 2");
            Assert.Contains("loaded scene opening_scene_main_menu", run.Printed);
        }
    }

    [Fact]
    public void EndTextShowsItsLinesInTurnOnTheCoverThenLoadsItsNextScene()
    {
        using (var run = new Run("the_end"))
        {
            var text = run.Get<SpriteRenderer>("end_text");
            run.Do("seconds 7");
            // At 7 s the cover is fully opaque while the text is still transparent. The text
            // reaches full alpha by 9 s.
            Assert.True(run.Get<SpriteRenderer>("screen_cover").color.a >= 1f);
            Assert.Equal(0f, text.color.a);
            run.Do("seconds 2");
            Assert.Equal(1f, text.color.a);
            Assert.Equal("end_line_0", text.sprite.name);
            run.Do("seconds 5");
            Assert.Equal("end_line_1", text.sprite.name);
            run.Do("seconds 54.5");
            Assert.Equal("end_line_11", text.sprite.name);
            // At 68.5 s the last line (index 11) is showing and the camera's exit has begun. The
            // load follows within 2 s.
            Assert.True(run.Get<final_credits_transition_scr>("main_camera_realm_intro").startExit);
            Assert.DoesNotContain("opening_scene_main_menu", run.Printed);
            run.Do("seconds 2");
            Assert.Contains("loaded scene opening_scene_main_menu", run.Printed);
        }
    }

    [Fact]
    public void StatsScreenShowsTheActiveSlotsScoreThenLoadsItsNextScene()
    {
        // The extra arguments seed saved values. Slot b is active, so the screen must show b's
        // 4321 rather than slot a's 99.
        using (var run = new Run("stats", "string active slot=b", "int b - current score=4321", "int a - current score=99"))
        {
            run.Do("seconds 3");
            Assert.False(run.Get<GUIText>("stats_graphic/score").enabled);
            run.Do("seconds 2");
            // Do returns the output of the "show" step, so both the text and its enabled flag are
            // checked at 5 s.
            Assert.Contains("text=\"4321\" guiText.enabled=true", run.Do("show stats_graphic/score"));
            Assert.True(run.Get<AudioSource>("stats_appear").isPlaying);
            Assert.DoesNotContain("opening_scene_main_menu", run.Printed);
            run.Do("seconds 10");
            Assert.Contains("loaded scene opening_scene_main_menu", run.Printed);
        }
    }
}
