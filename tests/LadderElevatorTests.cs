using System;
using UnityEngine;
using Xunit;

// The ladders and elevators of the realm realm_ladders (ground top at y -3, the hero's centre 0.75
// above it): the hero climbs a ladder with the arrow keys and jumps off, elevators carry him and a
// group or an activator sets them going, and the elevator portal takes him out of the realm.
public class LadderElevatorTests
{
    // The realm after its title, with the hero (and the camera) moved to x, y.
    static Run RealmAt(float x, float y = -2.25f)
    {
        var run = new Run("realm_ladders", "string active slot=temp", "int temp - current score=0", "int temp - current lives=3");
        run.Do("seconds 1.5");
        run.Get<Transform>("hero_lucas").position = new Vector3(x, y, 0f);
        var cam = run.Get<Transform>("MainCamera");
        cam.position = new Vector3(x, cam.position.y, cam.position.z);
        return run;
    }

    static float Y(Run run, string path) { return run.Get<Transform>(path).position.y; }

    [Fact]
    public void HeroClimbsTheLifelineLadderUpAndDownAndJumpsOffWhileItHoldsStill()
    {
        using (var run = new Run("realm_ladders", "string active slot=temp"))
        {
            run.Do("seconds 1.2", "hold RightArrow", "seconds 1.1", "release RightArrow");
            // 3 units in from the right wall, which stands at the camera's right edge (8.89).
            Assert.Equal(5.89f, run.Get<Transform>("lifeline_ladder_right").position.x, 2);
            run.Do("hold UpArrow", "seconds 0.5");
            float ladderY = Y(run, "lifeline_ladder_right");
            run.Do("seconds 1");
            Assert.True(run.Get<AudioSource>("climb_sound").isPlaying);
            run.Do("release UpArrow", "seconds 0.5");
            float up = Y(run, "hero_lucas");
            Assert.True(up > -1f, "climbed up to " + up);
            run.Do("seconds 1");
            Assert.Equal(up, Y(run, "hero_lucas"), 1);
            run.Do("hold DownArrow", "seconds 0.5", "release DownArrow");
            Assert.True(Y(run, "hero_lucas") < up - 1f);
            Assert.Equal(ladderY, Y(run, "lifeline_ladder_right"));
            run.Do("hold Space", "frames 10", "release Space", "seconds 2");
            Assert.False(run.Get<hero_lucas_scr>("hero_lucas").climbStarted);
            Assert.Equal(-2.25f, Y(run, "hero_lucas"), 1);
            Assert.NotEqual(ladderY, Y(run, "lifeline_ladder_right"));
        }
    }

    [Fact]
    public void ElevatorsCarryTheHeroAndTheirGroupSetsThemBack()
    {
        using (var run = RealmAt(48f, 1.1f))
        {
            // The drop elevator falls with the hero on it.
            run.Do("seconds 0.5");
            Assert.True(Y(run, "drop_elevator") < -1f);
            // The group's first elevator rose 20 units from the ground; once its partner is past its
            // bound too, the group sets them back and the first carries the hero up.
            run.Get<Transform>("hero_lucas").position = new Vector3(40f, -2.25f, 0f);
            run.Do("seconds 8");
            Assert.InRange(Y(run, "elevator_group/elevator"), 16.7f, 16.8f);
            run.Do("seconds 5");
            Assert.True(Y(run, "hero_lucas") > 0f);
            Assert.Equal(Y(run, "elevator_group/elevator") + 1f, Y(run, "hero_lucas"), 1);
        }
    }

    [Fact]
    public void ActivatorSetsTheCarnyPlatformsGoingAndTheyCarryTheHero()
    {
        using (var run = RealmAt(55f))
        {
            run.Do("seconds 2");
            Assert.Equal(-3.25f, Y(run, "elevator_set_activator/carny_platform_lead"));
            run.Do("hold RightArrow", "seconds 1.4", "release RightArrow", "seconds 3");
            Assert.True(Y(run, "hero_lucas") > 0f);
        }
    }

    [Fact]
    public void ElevatorPortalTakesTheHeroWithTheCableOutOfTheRealm()
    {
        using (var run = RealmAt(73f))
        {
            run.Do("hold RightArrow", "seconds 2", "hold Return", "seconds 1", "release Return", "seconds 2", "release RightArrow");
            Assert.Equal("realm_ladders", run.Scene);
            run.Do("seconds 6");
            Assert.Equal("map", run.Scene);
        }
    }
}
