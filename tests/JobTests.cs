/*
 * xUnit tests drive Game.Step one frame at a time and check the state line it returns or
 * components on Game.player. Game's fields are static, so each test depends on the constructor's
 * reload and on the fixed layout from Game.Build. The frame counts below follow from that layout.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test starts in the menu and goes through the example's scenes and the stand-in's frames.
public class JobTests
{
    public JobTests() => Game.Start();

    /// <summary>
    /// Runs count frames with the same input and returns the last state. A count of 0 gives null.
    /// </summary>
    static string Frames(int count, string line)
    {
        string state = null;
        for (int i = 0; i < count; i++) state = Game.Step(line);
        return state;
    }

    [Fact]
    public void WalkMovesFlipsAndPlaysTheWalkSound()
    {
        Game.Step("Click");
        // Walking covers 0.04 per frame here, so two frames reach x -0.08.
        var state = Frames(2, "Horizontal=-1");
        Assert.Contains("pos=(-0.08, 0.00)", state);
        Assert.Contains("flipX=True", state);
        Assert.True(Game.player.GetComponent<movement>().walk.isPlaying);
        Assert.True(Game.player.GetComponent<Animator>().GetBool("isMoving"));
        Assert.Contains("flipX=False", Game.Step("Horizontal=1"));
    }

    [Fact]
    public void JumpAddsJumpForceOnlyOnTheGround()
    {
        Game.Step("Click");
        Assert.Contains("vel=(0.00, 0.10)", Game.Step("Space"));
        Assert.True(Game.player.GetComponent<movement>().jump.isPlaying);
        Frames(6, "Vertical=1");
        Assert.Contains("vel=(0.00, 0.10)", Game.Step("Space"));
    }

    [Fact]
    public void SpaceLowersHealthOnTheSameFrame()
    {
        Game.Step("Click");
        Assert.Contains("HEALTH :4", Game.Step("Space"));
        Assert.Contains("HEALTH :3", Game.Step("Space"));
    }

    [Fact]
    public void EscapePrintsHiAndQuits()
    {
        Game.Step("Click");
        var output = new StringWriter();
        Console.SetOut(output);
        Game.Step("Escape");
        // Only a line equal to "hi" matches. Game.quit can become true only through
        // Application.quitting.
        Assert.Contains("hi", output.ToString().Split('\n'));
        Assert.True(Game.quit);
    }

    [Fact]
    public void ClimbRaisesThePlayerOnlyOnTheLadderWithUp()
    {
        Game.Step("Click");
        var state = Game.Step("Vertical=1");
        Assert.Contains("pos=(0.00, 0.02) vel=(0.00, 0.00) gravity=0", state);
        Assert.True(Game.player.GetComponent<Animator>().GetBool("canClimb"));
        Assert.Contains("gravity=1", Game.Step("Vertical=0"));
        Frames(2, "Horizontal=1");
        Assert.Contains("pos=(0.08, 0.02) vel=(0.00, 0.00) gravity=1", Game.Step("Horizontal=0 Vertical=1"));
    }

    [Fact]
    public void ScoreGrowsOnceOnTheChest()
    {
        Game.Step("Click");
        // Five frames at 0.04 bring the player to x 0.2, the left edge of the chest box centered
        // at 0.3.
        Assert.Contains("Score:1", Frames(5, "Horizontal=1"));
        Assert.Contains("Score:1", Game.Step("Horizontal=0"));
    }

    [Fact]
    public void ChestOpensOnceWhenThePlayerReachesIt()
    {
        Game.Step("Click");
        var output = new StringWriter();
        Console.SetOut(output);
        Assert.Contains("chest=False", Frames(4, "Horizontal=1"));
        Assert.Contains("chest=True", Frames(3, "Horizontal=1"));
        // Assert.Single with a value requires exactly one output line equal to "player".
        Assert.Single(output.ToString().Split('\n'), "player");
    }

    [Fact]
    public void HazardDestroysThePlayerAndReloadsTheLevel()
    {
        Game.Step("Click");
        var player = Game.player;
        // Five frames left put the player at x -0.2, the hazard box's right edge. The reload
        // builds a new player at the origin, while the old reference stays dead.
        var state = Frames(5, "Horizontal=-1");
        Assert.False(player);
        Assert.StartsWith("level 1 ", state);
        Assert.Contains("pos=(0.00, 0.00)", state);
    }

    [Fact]
    public void PortalLoadsItsScene()
    {
        Game.Step("Click");
        // Fourteen frames reach x 0.56, and the fifteenth reaches 0.6, the portal's left edge. The
        // loaded scene is already active in that step's state.
        Assert.StartsWith("level 1 ", Frames(14, "Horizontal=1"));
        Assert.StartsWith("level 2 ", Game.Step("Horizontal=1"));
    }

    [Fact]
    public void StartButtonLoadsLevelOne()
    {
        Assert.StartsWith("level 1 ", Game.Step("Click"));
    }

    [Fact]
    public void MusicSurvivesSceneLoadsAsOneObject()
    {
        var music = GameObject.FindGameObjectsWithTag("Music");
        Assert.Single(music);
        Game.Step("Click");
        // The Music object found in the menu is still alive after the level load and the hazard
        // reload, and the count stays at one.
        Assert.StartsWith("level 1 music=1 pos=(0.00", Frames(5, "Horizontal=-1"));
        Assert.True(music[0]);
    }
}
