using UnityEngine;
using Xunit;

// The realm realm_zones: the gravity trigger on the road, the zones its zone trigger switches, the
// screen walls the camera carries and the stop dots that hold the camera from panning left.
public class ZoneTests
{
    // The realm after its title (the hero's controls on), the hero moved to x, the camera with him.
    static Run RealmAt(float x)
    {
        var run = new Run("realm_zones", "string active slot=temp", "int temp - current lives=3");
        run.Do("seconds 1.2");
        MoveTo(run, x);
        return run;
    }

    static void MoveTo(Run run, float x)
    {
        foreach (string path in new[] { "hero_lucas", "MainCamera" })
        {
            var t = run.Get<Transform>(path);
            t.position = new Vector3(x, t.position.y, t.position.z);
        }
    }

    static float X(Run run, string path) { return run.Get<Transform>(path).position.x; }

    [Fact]
    public void GravityTriggerRaisesTheHerosGravityWhileHeIsInIt()
    {
        using (var run = RealmAt(10))
        {
            var body = run.Get<Rigidbody2D>("hero_lucas");
            run.Do("hold RightArrow", "seconds 1");
            Assert.InRange(X(run, "hero_lucas"), 13.5f, 16.5f);
            Assert.True(body.gravityScale >= 3.75f);
            run.Do("seconds 1");
            Assert.True(X(run, "hero_lucas") > 17.5f);
            Assert.Equal(1f, body.gravityScale);
        }
    }

    [Fact]
    public void ZoneTriggerSeenByTheCameraSwitchesTheZones()
    {
        using (var run = RealmAt(52))
        {
            Assert.False(run.Get<Transform>("zone_b/test_dot").gameObject.activeSelf);
            run.Do("hold RightArrow", "seconds 1");
            Assert.True(X(run, "MainCamera") < 60f);
            Assert.True(run.Get<Transform>("zone_a/stop_dot").gameObject.activeSelf);
            run.Do("seconds 1");
            Assert.False(run.Get<Transform>("zone_a/stop_dot").gameObject.activeSelf);
            Assert.False(run.Get<Transform>("zone_start/gravity_trigger").gameObject.activeSelf);
            Assert.True(run.Get<Transform>("zone_b/test_dot").gameObject.activeSelf);
        }
    }

    [Fact]
    public void ScreenWallsGoWithTheCameraAndStopDotsInViewHoldItFromPanningLeft()
    {
        // The stop dot (40), or the test dot (100) once its zone is on, comes into view; walking
        // back, the hero leaves the camera behind and meets the left wall at its edge.
        foreach (float x in new[] { 34f, 94f })
            using (var run = RealmAt(x < 70 ? x : 64))
            {
                if (x > 70) { run.Do("frames 2"); MoveTo(run, x); }
                run.Do("hold RightArrow", "seconds 1", "release RightArrow", "hold LeftArrow", "seconds 3");
                float cam = X(run, "MainCamera");
                Assert.True(cam > x + 2);
                Assert.Equal(cam - 8.89f, X(run, "MainCamera/left_wall"), 2);
                Assert.InRange(X(run, "hero_lucas"), cam - 8.1f, cam - 7.9f);
                Assert.Equal(-8.89f, X(run, "left_wall_w_ladder"), 2);
            }
        // At the road's end the camera stops and the hero meets the right wall at its edge.
        using (var run = RealmAt(118))
        {
            run.Do("hold RightArrow", "seconds 2");
            float cam = X(run, "MainCamera");
            Assert.Equal(cam + 8.89f, X(run, "MainCamera/right_wall"), 2);
            Assert.InRange(X(run, "hero_lucas"), cam + 7.9f, cam + 8.1f);
        }
    }
}
