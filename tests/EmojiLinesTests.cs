/*
 * Plays the emoji-joining levels through Player, tapping cells by their row and column in the
 * level, which Tap maps to the shuffled grid position. Each test loads the gaming scene with
 * progress cleared by PlayerTest.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EmojiLinesTests : PlayerTest
{
    static CanvasController Canvas => CanvasController.Instance;

    static YaSelectContainer Cell(int row, int column) => Player.Cells().Single(c => c.indexX == row && c.indexY == column);

    /// <summary>Taps the emoji of that row and column of the level, wherever the shuffle put it.</summary>
    static void Tap(int row, int column)
    {
        var cells = Player.Cells();
        // The column count is the highest indexY plus one; with 2 columns, list index 3 is tapped
        // as "tap 1 1".
        int i = cells.IndexOf(Cell(row, column)), columns = cells.Max(c => c.indexY) + 1;
        Player.Frame("tap " + i / columns + " " + i % columns);
    }

    /// <summary>
    /// Joins column 0 of leftRow to column 1 of rightRow by two taps; a right join has both rows
    /// equal.
    /// </summary>
    static void Join(int leftRow, int rightRow)
    {
        Tap(leftRow, 0);
        Tap(rightRow, 1);
    }

    [Fact]
    public void JoiningEachRowRightWinsAndTheNextLevelFollows()
    {
        Player.Load("gaming");
        var cells = Player.Cells();
        Assert.Equal("关卡 1", Canvas.levelTitle.text);
        Assert.Equal(6, cells.Count);
        // Every emoji stays in its own column, so grid position i is column i % 2 here.
        for (int i = 0; i < cells.Count; i++)
            Assert.Equal(i % 2, cells[i].indexY);
        Assert.Equal("🦴", Cell(0, 1).emojiText.text);

        Join(0, 0);
        Join(1, 1);
        Assert.Equal(0, Canvas.gameWinUI.alpha);
        Join(2, 2);

        Assert.Equal(1, Canvas.gameWinUI.alpha);
        Assert.Equal(0, Canvas.gameLoseUI.alpha);
        Assert.Contains("sound win", log.ToString());
        Assert.Equal(2, PlayerPrefs.GetInt("Level", 1));
        Assert.Equal(2, PlayerPrefs.GetInt("curLevelShow", 1));

        Player.Frame("StartNextLevel");
        Assert.Equal("关卡 2", Canvas.levelTitle.text);
        Assert.Equal(0, Canvas.gameWinUI.alpha);
        Assert.Equal(6, Player.Cells().Count);

        // Pressing D sets the stored Level back to 1.
        Player.Frame("key D");
        Assert.Equal(1, PlayerPrefs.GetInt("Level", 1));
    }

    [Fact]
    public void JoiningARowWrongLosesAndPaintsThatLineRedThenReplays()
    {
        Player.Load("gaming");
        // Rows 0 and 1 are crossed and row 2 is right, so only the first two lines turn red.
        Join(0, 1);
        Join(1, 0);
        Join(2, 2);

        Assert.Equal(1, Canvas.gameLoseUI.alpha);
        Assert.Equal(0, Canvas.gameWinUI.alpha);
        Assert.Equal(Color.red, Cell(0, 0).rightLineStuff.Value.line.material.color);
        Assert.Equal(Color.red, Cell(1, 0).rightLineStuff.Value.line.material.color);
        Assert.Equal(Color.white, Cell(2, 0).rightLineStuff.Value.line.material.color);
        Assert.Equal(Color.white, Canvas.line.material.color);

        Player.Frame("StartNextLevel");
        Assert.Equal("关卡 1", Canvas.levelTitle.text);
        Assert.Equal(0, Canvas.gameLoseUI.alpha);
        Assert.All(Player.Cells(), c => Assert.Null(c.rightLineStuff));
    }

    [Fact]
    public void ThreeColumnLevelJoinsThroughItsMiddleColumn()
    {
        // Stored Level 2 gives a three-column level; tapping each cell row by row joins 0-1 and
        // 1-2, which wins.
        PlayerPrefs.SetInt("Level", 2);
        Player.Load("gaming");
        for (int row = 0; row < 2; row++)
            for (int column = 0; column < 3; column++)
                Tap(row, column);

        Assert.Equal(Cell(0, 0), Cell(0, 1).leftLineStuff.Value.otherContainer);
        Assert.Equal(Cell(0, 2), Cell(0, 1).rightLineStuff.Value.otherContainer);
        Assert.Equal(1, Canvas.gameWinUI.alpha);
    }

    [Fact]
    public void HintDrawsTheDottedLineBetweenNeighboursOfOneRowUntilAJoin()
    {
        Player.Load("gaming");
        Player.Frame("ShowHint");

        Assert.Equal(2, Canvas.dottedLine.positionCount);
        // The dotted line runs between the facing points' x at each cell's own y, with z 10.
        Assert.Equal(new Vector3(Cell(0, 0).rightPoint.position.x, Cell(0, 0).transform.position.y, 10), Canvas.dottedLine.GetPosition(0));
        Assert.Equal(new Vector3(Cell(0, 1).leftPoint.position.x, Cell(0, 1).transform.position.y, 10), Canvas.dottedLine.GetPosition(1));

        // Any join clears the hint, even on another row.
        Join(1, 1);
        Assert.Equal(0, Canvas.dottedLine.positionCount);
    }

    [Fact]
    public void SettingPanelOpensAndCloses()
    {
        Player.Load("gaming");
        Player.Frame("ShowSetting");
        Assert.Equal(1, Canvas.gameSettingUI.alpha);
        Player.Frame("CloseSetting");
        Assert.Equal(0, Canvas.gameSettingUI.alpha);
    }

    [Fact]
    public void AJoinIsReplacedByANewOneOrClearedByTappingTheEdgeTwice()
    {
        Player.Load("gaming");
        Join(0, 1);
        var oldLine = Cell(0, 0).rightLineStuff.Value.line;
        // Joining row 2 to the same right cell destroys the earlier line and clears row 0's join.
        Join(2, 1);

        Assert.Null(Cell(0, 0).rightLineStuff);
        Assert.Equal(Cell(2, 0), Cell(1, 1).leftLineStuff.Value.otherContainer);
        Assert.False(oldLine);

        // Tapping a joined left cell twice clears both ends of its join.
        Tap(2, 0);
        Tap(2, 0);
        Assert.Null(Cell(2, 0).rightLineStuff);
        Assert.Null(Cell(1, 1).leftLineStuff);
    }

    [Fact]
    public void DraggingFromAnEmojiOntoItsNeighbourJoinsThem()
    {
        Player.Load("gaming");
        // Entering a cell without a press first joins nothing; after OnPointerDown on a neighbour,
        // entering joins the two.
        Cell(0, 1).OnPointerEnter(null);
        Assert.Null(Cell(0, 1).leftLineStuff);

        Cell(0, 0).OnPointerDown(null);
        Cell(0, 1).OnPointerEnter(null);
        Assert.Equal(Cell(0, 0), Cell(0, 1).leftLineStuff.Value.otherContainer);
    }
}
