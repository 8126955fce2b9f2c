/*
 * Checks the game scripts by building a scene, feeding frames of held keys through Engine.Frame
 * with Run, and asserting on player position, animation state, jump flag, camera position and the
 * frame-rate settings. Each test calls Scene.Build first, which clears the objects of any earlier
 * test.
 */
using UnityEngine;
using Xunit;

// One class: the stand-in keeps its scene in static state, so these must not run in parallel.
public class GameTests
{
    static void Run(int frames, string keys)
    {
        for (int i = 0; i < frames; i++) Engine.Frame(keys);
    }

    [Fact]
    public void RunsRightThenLeft()
    {
        var s = Scene.Build();
        Run(50, "d");
        float x = s.player.transform.position.x;
        Assert.True(x > 0);
        Assert.Equal("PlayerRun", s.player.anim.state);
        Run(150, "a");
        Assert.True(s.player.transform.position.x < x);
        Assert.Equal("PlayerRunMirror", s.player.anim.state);
    }

    [Fact]
    public void JumpsOnceFromGroundAndNotWhileTimerRuns()
    {
        var s = Scene.Build();
        Run(1, "");
        Run(40, "w"); // held past the jump timer, still in the air
        Assert.True(s.player.isJumping);
        Assert.InRange(s.player.transform.position.y, 1f, 1.28f); // one impulse of 5 peaks at 1.27
        Run(30, "");
        Run(1, "w");
        s.player.isJumping = false; // as a landing would, while the timer runs
        Run(1, "w");
        Assert.False(s.player.isJumping);
    }

    [Fact]
    public void LandsOnlyOnGround()
    {
        var s = Scene.Build();
        Run(1, "w");
        Run(70, "");
        Assert.False(s.player.isJumping);
        // Exact zero holds because the stub's Step snaps a falling body to the collider's top.
        Assert.Equal(0f, s.player.transform.position.y);
        // The collider still stops the fall after the retag, so isJumping staying true means
        // landing is judged by the ground's tag.
        s.ground.tag = "Wall";
        Run(1, "w");
        Run(70, "");
        Assert.True(s.player.isJumping);
    }

    [Fact]
    public void CameraLeadsAfterCooldown()
    {
        var s = Scene.Build();
        Run(20, "d");
        Assert.Equal(-3f, s.camera.transform.position.z);
        Assert.True(s.camera.transform.position.x < s.player.transform.position.x);
        Run(80, "d");
        Assert.True(s.camera.transform.position.x > s.player.transform.position.x + 1);
        // A second Build starts a new player at the origin, so the leftward run is measured from
        // the same start.
        s = Scene.Build();
        Run(100, "a");
        Assert.True(s.camera.transform.position.x < s.player.transform.position.x - 1);
    }

    [Fact]
    public void HoldsFrameRateAtFPS()
    {
        var s = Scene.Build();
        Run(1, "");
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.Equal(60, Application.targetFrameRate);
        s.manager.FPS = 30;
        Run(2, "");
        Assert.Equal(30, Application.targetFrameRate);
        // With vSyncCount 0, Engine.Frame sets deltaTime to 1f / 30, the very expression compared
        // here, so exact equality holds.
        Assert.Equal(1f / 30, Time.deltaTime);
    }
}
