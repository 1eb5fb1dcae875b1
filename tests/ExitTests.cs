using System;
using UnityEngine;
using Xunit;

// The pipes, portals and exits of the realm realm_exits, one station of them along the ground:
// each takes the hero where its script sends him, and an exit ends the realm (the slot saved, then
// the map).
public class ExitTests
{
    // Slot a as the map hands it to a realm; the hero is out of the downward pipe at 1.2 s.
    static Run Start()
    {
        GameSetup.GM_HeroScore = 0;
        GameSetup.livesLeft = 3;
        var run = new Run("realm_exits", "string active slot=a", "int a - current score=0", "int a - current lives=3");
        run.Do("seconds 1.2");
        return run;
    }

    // The realm's cable, a few steps right of the pipe: picked up and its card closed.
    static void TakeTheCable(Run run)
    {
        run.Do("hold RightArrow", "seconds 0.8", "release RightArrow", "seconds 1", "hold Return", "seconds 0.5", "release Return", "seconds 0.5");
    }

    // The hero set down at x on the ground, the camera with him.
    static void At(Run run, float x)
    {
        run.Get<Transform>("hero_lucas").position = new Vector3(x, 0.75f, 0f);
        var cam = run.Get<Transform>("MainCamera");
        cam.position = new Vector3(x, cam.position.y, cam.position.z);
        run.Do("frames 2");
    }

    static void Enter(Run run) { run.Do("hold UpArrow", "frames 3", "release UpArrow"); }
    static bool Completed(Run run) { return run.Get<GameSetup>("_GM").heroCompletedLevel; }

    [Fact]
    public void TheDownwardPipeDropsTheHeroInAndThePortalPipeTakesHimOutWithTheCable()
    {
        GameSetup.GM_HeroScore = 0;
        using (var run = new Run("realm_exits", "string active slot=a", "int a - current score=0", "int a - current lives=3"))
        {
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            run.Do("seconds 0.4");
            Assert.True(hero.freezeMovement && hero.transform.position.y > 2.8f);
            run.Do("seconds 0.8");
            Assert.False(hero.freezeMovement);
            Assert.True(hero.transform.position.y < 0.8f);
            // Without the cable the pipe does not take him.
            At(run, 11);
            Enter(run);
            run.Do("seconds 0.5");
            Assert.True(hero.gameObject.activeSelf);
            At(run, 0);
            TakeTheCable(run);
            // The cycle exit's activator takes the wall away from the way to the pipe.
            run.Do("hold RightArrow", "seconds 1.1", "release RightArrow", "seconds 0.3");
            Assert.False(run.Get<Transform>("exit_wall").gameObject.activeSelf);
            Enter(run);
            run.Do("seconds 0.5");
            Assert.False(hero.gameObject.activeSelf);
            Assert.True(Completed(run));
            Assert.Contains("loaded scene map", run.Do("seconds 5"));
            Assert.Equal("realm_exits", PlayerPrefs.GetString("a - current realm"));
            Assert.Equal(375, PlayerPrefs.GetInt("a - current score"));
            Assert.Equal(1, PlayerPrefs.GetInt("a-realm-2-unlocked"));
        }
    }

    [Fact]
    public void TheFalseMazeDoorSetsTheHeroPastTheWallAndTheRealOneAndThePigExitEndTheRealm()
    {
        using (var run = Start())
        {
            var hero = run.Get<hero_lucas_scr>("hero_lucas");
            At(run, 50);
            Enter(run);
            run.Do("seconds 2.5");
            Assert.Equal(58.5f, hero.transform.position.x, 0.1f);
            run.Do("seconds 4");
            Assert.True(hero.controlsEnabled);
            Assert.False(Completed(run));
            run.Do("hold RightArrow", "seconds 0.5", "release RightArrow", "seconds 0.3");
            Enter(run);
            run.Do("frames 2");
            Assert.True(Completed(run));
        }
        using (var run = Start())
        {
            At(run, 80);
            Enter(run);
            run.Do("seconds 1");
            Assert.False(Completed(run));
            run.Do("seconds 1");
            Assert.True(Completed(run));
        }
    }

    [Fact]
    public void TheInvisiblePortalTheEscapeTunnelAndTheDrillHoleTakeTheHeroOut()
    {
        using (var run = Start())
        {
            At(run, 28);
            run.Do("hold RightArrow", "seconds 0.5");
            Assert.False(run.Get<Transform>("hero_lucas").gameObject.activeSelf);
            Assert.True(Completed(run));
        }
        // The tunnel, opened by its activator: with the cable it takes him out, without it kills him.
        foreach (bool cable in new[] { true, false })
            using (var run = Start())
            {
                if (cable) TakeTheCable(run);
                At(run, 94);
                run.Do("hold RightArrow", "seconds 1.5", "release RightArrow");
                Assert.True(run.Get<SpriteRenderer>("escape_tunnel").enabled);
                run.Do("seconds 1");
                Assert.Equal(cable, Completed(run));
                Assert.Equal(!cable, run.Get<GameSetup>("_GM").GM_HeroDied);
            }
        using (var run = Start())
        {
            At(run, 118);
            run.Do("hold RightArrow", "seconds 1", "release RightArrow", "seconds 0.5");
            Assert.True(run.Get<Animator>("drill_hole").GetBool("hero_escaped"));
            Assert.True(Completed(run));
        }
    }
}
