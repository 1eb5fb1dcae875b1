/*
 * Drives realm_platforms through Run one typed command at a time, and checks each platform or
 * block by the positions, enabled flags and component fields it leaves behind. Realm starts the
 * scene and waits 1.2 s, by which time the hold box has let the hero down onto the road. WalkTo
 * steps frame by frame to a given x, and JumpOnto builds on it: it stops 2.9 units short of a
 * station and then plays one fixed jump. Each test opens its own Run in a using block, so the
 * scene and the prefs file start over and Dispose stops the player.
 */
using UnityEngine;
using Xunit;

// The platforms and blocks of the realm realm_platforms: the hero walks from the hold box at the
// start to each station and jumps onto it, and each does its part as its script says.
public class PlatformTests
{
    /// <summary>
    /// The prefs make temp the active slot, with score 0 and 3 lives. The 1.2 s wait is the point
    /// at which the first test finds the hero on the road at y 0.75 and the hold box switched off.
    /// </summary>
    static Run Realm()
    {
        var run = new Run("realm_platforms", "string active slot=temp", "int temp - current score=0", "int temp - current lives=3");
        run.Do("seconds 1.2");
        return run;
    }

    /// <summary>
    /// Reads the world position of the object at a path through its Transform.
    /// </summary>
    static Vector3 At(Run run, string path) { return run.Get<Transform>(path).position; }

    // Walks right until the hero is past x.
    static void WalkTo(Run run, float x)
    {
        run.Do("hold RightArrow");
        while (At(run, "hero_lucas").x < x) run.Do("frames 1");
        run.Do("release RightArrow");
    }

    // From the road short of a platform at x: jumps, floats over it and drops onto it.
    static void JumpOnto(Run run, float x)
    {
        // For x = 7 the hero walks to 4.1, and the fixed jump below carries him the last 2.9 units
        // onto the platform.
        WalkTo(run, x - 2.9f);
        // Right is held for 16 frames and Space for 36, followed by 0.6 s to land. Where the hero
        // comes down depends on these exact counts.
        run.Do("hold RightArrow", "hold Space", "frames 16", "release RightArrow", "frames 20", "release Space", "seconds 0.6");
    }

    [Fact]
    public void TheHoldBoxFloorHoldsTheHeroUntilItLetsGo()
    {
        using (var run = new Run("realm_platforms"))
        {
            run.Do("seconds 0.5");
            // At 0.5 s the hold box floor still has the hero at 2.75. By 1.2 s he stands on the
            // road at 0.75 and the box is inactive.
            Assert.Equal(2.75f, At(run, "hero_lucas").y, 1);
            run.Do("seconds 0.7");
            Assert.Equal(0.75f, At(run, "hero_lucas").y, 1);
            Assert.False(run.Get<Transform>("starting_hold_box").gameObject.activeSelf);
        }
    }

    [Fact]
    public void TheAppearingBlockFadesUnderTheHeroAndComesBackAndTheHiddenBlockShowsWhenItsConditionIsMet()
    {
        using (var run = Realm())
        {
            JumpOnto(run, 7);
            // 3.5 is the hero's height standing on a platform, against 0.75 on the road.
            Assert.Equal(3.5f, At(run, "hero_lucas").y, 1);
            var block = run.Get<BoxCollider2D>("appearing_block");
            // After 4 s the block's collider is off and the hero has dropped back to the road.
            // After 5.5 s more it is solid again, with its sprite fully opaque.
            run.Do("seconds 4");
            Assert.False(block.enabled);
            Assert.Equal(0.75f, At(run, "hero_lucas").y, 1);
            run.Do("seconds 5.5");
            Assert.True(block.enabled);
            Assert.Equal(1f, run.Get<SpriteRenderer>("appearing_block").color.a);

            // hidden_block starts with its collider and sprite both off. Setting conditionMet by
            // hand and letting one frame pass turns both on.
            var hidden = run.Get<delay_until_condition_met_scr>("hidden_block");
            Assert.False(hidden.coll.enabled || hidden.spriteRenderer.enabled);
            hidden.conditionMet = true;
            run.Do("frames 1");
            Assert.True(hidden.coll.enabled && hidden.spriteRenderer.enabled);
        }
    }

    [Fact]
    public void PlatformsDropAndFallAwayUnderTheHero()
    {
        using (var run = Realm())
        {
            // The dropping platform sinks with him to the road and stops when he is off it.
            JumpOnto(run, 14);
            Assert.True(At(run, "dropping_platform").y < 1.5f);
            run.Do("seconds 1");
            Assert.Equal(0.75f, At(run, "hero_lucas").y, 1);
            // The height is taken once the hero is back on the road. It must be exactly the same a
            // second later, so the platform does not move without him.
            float sunk = At(run, "dropping_platform").y;
            run.Do("seconds 1");
            Assert.Equal(sunk, At(run, "dropping_platform").y);

            // The fall-away platform falls for good.
            JumpOnto(run, 21);
            run.Do("seconds 3");
            Assert.False(run.Get<Transform>("fall_away_platform").gameObject.activeSelf);

            // The skull reddens and shakes under him, holds 1.1 s, then falls and pulls him down.
            JumpOnto(run, 28);
            Assert.True(run.Get<Animator>("fall_away_skull").GetBool("shake"));
            // Green at 0.05 is the reddening, and the shake is the Animator's shake bool.
            Assert.Equal(0.05f, run.Get<SpriteRenderer>("fall_away_skull").color.g, 2);
            run.Do("seconds 0.5");
            // Half a second in, the skull still holds at 2.5 with the hero on it at 3.5. By 1.1 s
            // both are lower.
            Assert.Equal(2.5f, At(run, "fall_away_skull").y);
            Assert.Equal(3.5f, At(run, "hero_lucas").y, 1);
            run.Do("seconds 0.6");
            Assert.True(At(run, "fall_away_skull").y < 2f);
            Assert.True(At(run, "hero_lucas").y < 3.3f);
        }
    }

    [Fact]
    public void PlatformsCarryTheHeroAndTheRideTurnsUpWhenHeLandsOnItAgain()
    {
        using (var run = Realm())
        {
            // The side-moving platform carries him left to its bound, pauses and brings him back.
            JumpOnto(run, 35);
            // Just after the jump at the platform near 35, x is already under 34.3. Three seconds
            // later he is more than 1.5 to the right of that x and still at platform height.
            float x = At(run, "hero_lucas").x;
            Assert.True(x < 34.3f);
            run.Do("seconds 3");
            Assert.True(At(run, "hero_lucas").x > x + 1.5f);
            Assert.Equal(3.5f, At(run, "hero_lucas").y, 1);

            // The ride sets off right with him; he floats up off it and lands on it again.
            JumpOnto(run, 42);
            x = At(run, "hero_lucas").x;
            run.Do("seconds 1");
            Assert.True(At(run, "hero_lucas").x > x + 1.5f);
            var ride = run.Get<platform_ride_controls>("platform_ride");
            Assert.True(ride.moveRight);
            // Space stays down for 42 frames while right is pressed for 20 of them, so he floats
            // up off the ride, drifts right and lands on it again. That landing sets moveUp and
            // plays directionSwitch.
            run.Do("hold Space", "frames 20", "hold RightArrow", "frames 20", "release RightArrow", "frames 2", "release Space", "frames 40");
            Assert.True(ride.moveUp && ride.directionSwitch.isPlaying);
            run.Do("seconds 1");
            Assert.True(At(run, "hero_lucas").y > 5f);
            run.Do("seconds 5");
            Assert.False(ride.gameObject.activeSelf);
        }
    }

    [Fact]
    public void TheBoingPadThrowsTheHeroHighTheWheelThrowsHimRightAndTheBlockBounces()
    {
        using (var run = Realm())
        {
            // Walking left from the start for 1.5 s ends with the boing sound playing and the hero
            // above 8 and left of -6.
            run.Do("hold LeftArrow", "seconds 1.5");
            Assert.True(run.Get<AudioSource>("boing_sound").isPlaying);
            Assert.True(At(run, "hero_lucas").y > 8f && At(run, "hero_lucas").x < -6f);
        }
        // Each case gets its own Run, so the hero starts from the hold box every time.
        using (var run = Realm())
        {
            WalkTo(run, 55.1f);
            // This is the same jump as in JumpOnto, made from 55.1 and without its final wait.
            // That way x is read at the jump's end and compared after he has landed on the wheel
            // at 5.25.
            run.Do("hold RightArrow", "hold Space", "frames 16", "release RightArrow", "frames 20", "release Space");
            float x = At(run, "hero_lucas").x;
            run.Do("seconds 0.6");
            Assert.True(run.Get<spinning_wheel_controls>("spinning_wheel").isSpinning);
            Assert.Equal(5.25f, At(run, "hero_lucas").y, 1);
            Assert.True(At(run, "hero_lucas").x > x + 0.05f);
        }
        using (var run = Realm())
        {
            WalkTo(run, 76);
            run.Do("hold RightArrow", "seconds 1");
            // After 1 s of walking from 76, the block is above 2 and the hero is past 78.5.
            Assert.True(At(run, "bouncing_block").y > 2f);
            Assert.True(At(run, "hero_lucas").x > 78.5f);
        }
    }

    [Fact]
    public void TheObstacleBoxDropsItsRocksWhenTheHeroWalksUnder()
    {
        using (var run = Realm())
        {
            // The rock starts inactive. After the walk under the box at 67 and 2 s of waiting,
            // boxSide1 and activator are both off and both rocks rest at 0.3.
            Assert.False(run.Get<Transform>("obstacle_drop/rock").gameObject.activeSelf);
            WalkTo(run, 67);
            run.Do("seconds 2");
            var box = run.Get<trigger_obstacle_drop>("obstacle_drop");
            Assert.False(box.boxSide1.enabled || box.activator.enabled);
            Assert.Equal(0.3f, At(run, "obstacle_drop/rock").y, 1);
            Assert.Equal(0.3f, At(run, "obstacle_drop/rock_2").y, 1);
        }
    }

    [Fact]
    public void TheBossRamsTheGoldBlocksAndTheWoollyBullyTheSnowBlocksTillTheyCrumble()
    {
        using (var run = Realm())
        {
            // No input is given. Within Realm's 1.2 s, both wall sounds are playing and each gold
            // and snow block has its collider off, with wobble and destruct both set.
            Assert.True(run.Get<AudioSource>("ram_brick_wall").isPlaying);
            Assert.True(run.Get<AudioSource>("crumble_brick_wall").isPlaying);
            foreach (string block in new[] { "gold_block", "gold_block_2", "snow_block", "snow_block_2" })
            {
                Assert.False(run.Get<BoxCollider2D>(block).enabled);
                Assert.True(run.Get<Animator>(block).GetBool("wobble") && run.Get<Animator>(block).GetBool("destruct"));
            }
        }
    }
}
