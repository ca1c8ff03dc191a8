/*
 * Draws strokes through Player's draw command on the gaming scene's paint panel: a stroke across
 * the target fills sp2, hides sp1 and wins, while a short stroke, one outside the target or one
 * touching the obstacle plays the wrong sound and leaves sp2 clear.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PaintTests : PlayerTest
{
    static LevelStuff Stuff => PaintPanel.Instance.levelStuff;

    [Fact]
    public void AStrokeAcrossTheTargetFillsItAndWins()
    {
        Player.Load("gaming");
        Player.Frame("draw -1.8 0 0 0.5 1.8 0");

        Assert.Equal(1, Stuff.sp2.color.a);
        Assert.Equal(0, Stuff.sp1.color.a);
        Assert.Equal(1, CanvasController.Instance.gameWinUI.alpha);
        Assert.Equal(0, PaintPanel.Instance.line.positionCount);
    }

    [Fact]
    public void AShortStrokeOrOneOutsideTheTargetPlaysTheWrongSound()
    {
        Player.Load("gaming");
        Player.Frame("draw 0 0 0.5 0");
        Player.Frame("draw 6 -2 6 2");

        Assert.Equal(2, Regex.Matches(log.ToString(), "sound wrong").Count);
        Assert.Equal(0, Stuff.sp2.color.a);
        Assert.Equal(0, CanvasController.Instance.gameWinUI.alpha);
    }

    [Fact]
    public void AStrokeTouchingTheObstacleDoesNotWin()
    {
        Player.Load("gaming");
        Player.Frame("draw -2 0 4 0");
        Assert.Equal(0, Stuff.sp2.color.a);
        Assert.Contains("sound wrong", log.ToString());

        // Stopping at x 3 instead of 4 keeps off the obstacle, so this stroke wins.
        Player.Frame("draw -2 0 3 0");
        Assert.Equal(1, Stuff.sp2.color.a);
    }
}
