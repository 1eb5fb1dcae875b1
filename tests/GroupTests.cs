using System.Linq;
using UnityEngine;
using Xunit;

// The realm realm_special: its camera with the colour foreground, the hero's second sphere type and
// the enemy groups (the mythic bats', the gumbas', and the tcks' that respawn).
public class GroupTests
{
    // The realm after its title, the hero moved to heroX and the camera to cameraX.
    static Run Realm(float heroX, float cameraX)
    {
        GameSetup.GM_HeroScore = 0;
        var run = new Run("realm_special", "string active slot=temp", "int temp - current score=0", "int temp - current lives=3");
        run.Do("seconds 2");
        run.Get<Transform>("hero_lucas").position = new Vector3(heroX, 0.75f, 0f);
        run.Get<Transform>("MainCamera").position = new Vector3(cameraX, 0f, -10f);
        return run;
    }

    // The foreground over the given frames, a letter a frame: o blacked out, - lights on.
    static string Lights(Run run, int frames)
    {
        var blackOut = run.Get<GUITexture>("color_foreground");
        return string.Concat(Enumerable.Range(0, frames).Select(i => { run.Do("frames 1"); return blackOut.enabled ? "o" : "-"; }));
    }

    static float X(Run run, string path) { return run.Get<Transform>(path).position.x; }

    // The game is paused with the lights on (seed 1), which an unpaused foreground puts out within
    // a few frames.
    [Fact]
    public void SpecialCameraForegroundFlickersAndStopsWhileTheGameIsPaused()
    {
        using (var run = Realm(0f, 0.9f))
        {
            Assert.Matches("o-+o", Lights(run, 54));
            run.Do("hold P", "frames 3", "release P");
            Assert.Equal(new string('-', 60), Lights(run, 60));
            run.Do("hold P", "frames 3", "release P");
            Assert.Contains("o", Lights(run, 60));
        }
    }

    [Fact]
    public void HeroFiresTheSecondSphereTypeThatFellsAGumba()
    {
        using (var run = Realm(76f, 84f))
        {
            for (int i = 0; i < 3; i++) run.Do("hold F", "frames 2", "release F", "seconds 1.25");
            Assert.Equal(140, GameSetup.GM_HeroScore);
        }
    }

    // A group's leader, seen by the camera, wakes its group: the member out of sight moves too.
    [Fact]
    public void GroupLeaderInSightWakesTheMemberOutOfSight()
    {
        foreach (var (group, leader, member, heroX) in new[] { ("bat_group", "mythic_bat", "mythic_bat_2", 35f), ("gumba_group", "gumba", "gumba_2", 80f) })
        {
            using (var run = Realm(heroX, heroX + 4))
            {
                float start = X(run, group + "/" + member);
                run.Do("seconds 1");
                Assert.True(run.Get<SpriteRenderer>(group + "/" + leader).isVisible);
                Assert.False(run.Get<SpriteRenderer>(group + "/" + member).isVisible);
                Assert.True(X(run, group + "/" + member) < start - 0.5f, member);
            }
        }
    }

    // The tcks walk at the hero; he picks up the key and walks into their respawn zone with it, and
    // the whole group is back at its places.
    [Fact]
    public void HeroWithTheKeyInTheRespawnZoneRespawnsTheTckGroup()
    {
        using (var run = Realm(7.4f, 16f))
        {
            run.Do("hold E", "frames 3", "release E", "hold RightArrow", "seconds 1.2");
            Assert.True(X(run, "group_to_respawn/tck") < 20f && X(run, "group_to_respawn/tck_2") < 22f);
            run.Do("seconds 0.4");
            Assert.True(X(run, "group_to_respawn/tck") > 20.5f && X(run, "group_to_respawn/tck_2") > 22.5f);
        }
    }
}
