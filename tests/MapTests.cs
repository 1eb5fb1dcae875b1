/*
 * The map scene is opened from prefs that Map builds for slot a, the slot's current realm and one
 * unlocked flag for each realm number given; tests then walk the hero with the arrow keys and
 * compare his "hero" transform with fixed waypoint positions. AssertHeroAt compares with Vector3
 * == and prints the coordinates it found when the check fails.
 */
using UnityEngine;
using Xunit;

public class MapTests
{
    /// <summary>
    /// Waypoints along the bottom of the map, ordered left to right by x: Hospital, Waypoint1,
    /// Realm1, then Waypoint3.
    /// </summary>
    static readonly Vector3 Hospital = new Vector3(-7.85f, -2.67f, 0f), Waypoint1 = new Vector3(-7.28f, -2.72f, 0f);
    static readonly Vector3 Realm1 = new Vector3(-6.7f, -2.79f, 0f), Waypoint3 = new Vector3(-6.05f, -2.75f, 0f);

    static Run Map(string currentRealm, params string[] unlocked)
    {
        // The current realm key has spaces around the dash ("a - current realm") while the
        // unlocked flags have none ("a-realm-1-unlocked"); both forms must be kept.
        var prefs = new System.Collections.Generic.List<string> { "string active slot=a", "string a - current realm=" + currentRealm };
        foreach (string n in unlocked) prefs.Add("int a-realm-" + n + "-unlocked=1");
        return new Run("map", prefs.ToArray());
    }

    static void AssertHeroAt(Vector3 waypoint, Run run)
    {
        Vector3 at = run.Get<Transform>("hero").position;
        Assert.True(at == waypoint, "hero at (" + at.x + ", " + at.y + ")");
    }

    [Fact]
    public void MapRestoresTheActiveSlot()
    {
        using (var run = Map("intro-to-realm-2", "1"))
        {
            run.Do("frames 2");
            // With intro-to-realm-2 as the current realm the hero starts at (-3.15, -1.5) on map
            // point 11; only realm 1's progress animator shows complete.
            AssertHeroAt(new Vector3(-3.15f, -1.5f, 0f), run);
            Assert.Equal(11, run.Get<map_controls>("map").mapPointsIndex);
            Assert.True(run.Get<Animator>("realm1_progress").GetBool("complete"));
            Assert.False(run.Get<Animator>("realm2_progress").GetBool("complete"));
        }
    }

    [Fact]
    public void ArrowKeysWalkBetweenWaypointsAndAGateOpensOnceUnlocked()
    {
        using (var run = Map("intro-to-realm-1"))
        {
            run.Do("seconds 1.6", "hold RightArrow", "seconds 1", "release RightArrow");
            // Without realm 1's flag, a full second of right arrow stops him on Realm1 and no
            // further.
            AssertHeroAt(Realm1, run);
            run.Do("hold LeftArrow", "seconds 0.4", "release LeftArrow", "seconds 0.2");
            AssertHeroAt(Waypoint1, run);
        }
        using (var run = Map("intro-to-realm-1", "1"))
        {
            run.Do("seconds 1.6", "hold RightArrow", "seconds 0.4", "release RightArrow", "seconds 0.2");
            // With the flag, 0.4 s of right arrow from the same start carries him past Realm1 to
            // Waypoint3.
            AssertHeroAt(Waypoint3, run);
        }
    }

    [Fact]
    public void EnterOnARealmLoadsItsTitleCardWhichLoadsTheRealm()
    {
        using (var run = Map("hospital"))
        {
            run.Do("seconds 1.6", "hold RightArrow", "seconds 1.5", "release RightArrow");
            AssertHeroAt(Realm1, run);
            run.Do("hold Return", "seconds 3", "release Return");
            // Enter first loads the realm's title card; the realm scene itself is not loaded yet.
            Assert.Equal("intro-to-realm-1", run.Scene);
            Assert.DoesNotContain("Level-1_Red-Brick-Rd", run.Printed);
            run.Do("seconds 4");
            // The title card then loads the realm within about four more seconds.
            Assert.Contains("loaded scene Level-1_Red-Brick-Rd", run.Printed);
        }
    }

    // The walk from realm 24 ends a float rounding off realm 25's waypoint; the engine's == takes
    // them as equal, so enter works there.
    [Fact]
    public void EnterWorksOnARealmReachedFromAnother()
    {
        using (var run = Map("intro-to-realm-24", "24"))
        {
            run.Do("seconds 1.6", "hold LeftArrow", "seconds 3.5", "release LeftArrow");
            // Walking left from realm 24 ends on map point 189, where enter loads realm 25's title
            // card.
            Assert.Equal(189, run.Get<map_controls>("map").mapPointsIndex);
            run.Do("hold Return", "seconds 3");
            Assert.Contains("intro-to-realm-25", run.Printed);
        }
    }
}
