/*
 * Drives the game through Program.Do text commands and checks the state text that comes back, one
 * scenario per test. Each test first calls Program.Load, whose frame clears every object and
 * builds a fresh scene. Static state such as Input, Time.timeScale and Application.quit is not
 * reset by it. Put moves a named object between commands, and Run sends commands split on "; " in
 * order and keeps only the last reply.
 */
using System;
using UnityEngine;
using Xunit;

public class GameTests
{
    static void Put(string name, float x, float y) => Engine.objects.Find(o => o.name == name).transform.position = new Vector3(x, y);

    static string Run(string commands) => Array.ConvertAll(commands.Split("; "), Program.Do)[^1];

    [Fact]
    public void MainMenuShowsCreditsStartsAndQuits()
    {
        Program.Load(0);
        Assert.Contains("scale 0\nCreditPanel shown", Run("click Credit"));
        Assert.Contains("scale 1\nCreditPanel hidden", Run("click Back"));
        // Quit only sets Application.quit here, so StartGame still runs in the same Run and loads
        // scene 1.
        Assert.StartsWith("scene 1,", Run("click Quit; click StartGame"));
        Assert.True(Application.quit);
    }

    [Fact]
    public void PlayerWalksAndSprintsTowardTheMouse()
    {
        Program.Load(1);
        Assert.Contains("(1.00, 2.00, 0.00) facing -270 isWalking=True", Run("mouse 400 500; axis Vertical 1; axis Horizontal 1; hold LeftShift; run 10"));
        Assert.Matches("isWalking=False\n.*\nCamera shown at \\(1.00, 2.00, -10.00", Run("axis Vertical 0; axis Horizontal 0; release LeftShift; run 1"));
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Program.Load(1);
        Assert.Matches("scale 0\n.*0.10, 0.00.*\nPauseMenu shown", Run("mouse 400 500; axis Vertical 1; press Escape; run 5"));
        Assert.Matches("scale 1\n.*\nPauseMenu hidden", Run("press Escape"));
        Assert.Matches("scale 1\n.*\nPauseMenu hidden", Run("press Escape; click UnPause; axis Vertical 0"));
        Assert.StartsWith("scene 3,", Run("click Restart3Level"));
        Assert.StartsWith("scene 0,", Run("click BackToMenu"));
    }

    [Fact]
    public void GuardPatrolsToItsLastWaypointAndBack()
    {
        Program.Load(1);
        // 5.92 is 148 steps of 0.04, the guard's speed 2 times the stub's fixed deltaTime of 0.02.
        Assert.Contains("(6.00, 5.92, 0.00) facing 90", Run("run 148"));
        Assert.Contains("(6.00, 5.52, 0.00) facing -90", Run("run 10"));
    }

    [Fact]
    public void GuardSeesThePlayerInLineWithinFiveUnits()
    {
        Program.Load(1);
        Put("Player", 6, 6);
        Run("run 1");
        Put("Player", 5, 3);
        Assert.Contains("scale 1", Run("run 1"));
        Put("Player", 6, 4);
        Assert.Matches("scale 0(.|\n)*FoundHim=True\nYouDiedPanel shown", Run("run 1"));
    }

    [Fact]
    public void ExitLoadsTheNextLevelForThePlayerAlone()
    {
        Program.Load(1);
        // With the guard on the exit, the exit's overlap still fires, yet the scene stays 1.
        Put("Guard", 0, 8);
        Assert.StartsWith("scene 1,", Run("run 1"));
        // The player is 0.5 from the exit, under the summed radii 0.5 + 0.5 = 1, so the trigger
        // fires and scene 2 loads.
        Put("Player", -0.5f, 8);
        Assert.StartsWith("scene 2,", Run("run 1"));
    }
}
