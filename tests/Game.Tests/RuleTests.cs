/*
 * Tests a Small Basic grid puzzle by driving the program directly. Helpers from Play load a stage,
 * read and set the program's variables and press keys, and the tests call its event handlers
 * themselves. Some tests also run its main routine on a thread until a condition holds. Map tests
 * check every stage's cells, gem ids and start against its row strings, and the others cover
 * stepping, pushing gems onto and off targets, key handling, level advance and the clock. Most
 * tests begin with Load or Boot.
 */
using System.Threading;
using Microsoft.SmallBasic.Library;
using Xunit;
using static Play;

public class MapLoadingTests
{
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    public void EveryMapLoadsItsCellsGemsAndStart(int stage)
    {
        Load(stage);
        // Each map is read from the stage's entry in block, and each of its 16 rows (y 0 to 15)
        // must be 20 characters long.
        Primitive map = Primitive.GetArrayValue(Get("block"), stage);
        int gems = 0;
        for (int y = 0; y <= 15; y++)
        {
            string row = Primitive.GetArrayValue(map, y).ToString();
            Assert.Equal(20, row.Length);
            for (int x = 0; x < row.Length; x++)
            {
                string code = row[x].ToString();
                // Gem and start codes sit over a floor: 2 and X over 0, C and Y over A, D and Z
                // over B, and any other code is its own ground. So C gives ground A and level 2.
                string under = code == "2" || code == "X" ? "0" : code == "C" || code == "Y" ? "A" : code == "D" || code == "Z" ? "B" : code;
                bool gem = code == "2" || code == "C" || code == "D";
                Assert.Equal(under, Cell("ground", y, x).ToString());
                Assert.Equal(gem ? "2" : under, Cell("level", y, x).ToString());
                if (gem)
                {
                    // Gem ids run in row-major order from 0, so cryst ends equal to the number of
                    // gems.
                    Assert.True(Cell("chestarray", y, x) == gems++);
                }
                if (code == "X" || code == "Y" || code == "Z")
                {
                    Assert.True(Get("posx") == x && Get("posy") == y);
                }
            }
        }
        Assert.True(Get("cryst") == gems);
        // Screen position is column*50+36 across and row*40 down, so a start at (12,10) puts the
        // player at left 636, top 400.
        Assert.True(Shapes.GetLeft(Get("player1")) == Get("posx") * 50 + 36 && Shapes.GetTop(Get("player1")) == Get("posy") * 40);
    }
}

public class WalkingAndPushingTests
{
    [Fact]
    public void NoStepBeforeTheLastStepHasSlid()
    {
        Load(0);
        Key("Left");
        _SmallBasicProgram.keydown();
        // With newmove at 24, input must not move the player, who stays at map 0's start column 12
        // with no move counted.
        Set("newmove", 24);
        _SmallBasicProgram.input();
        Assert.True(Get("posx") == 12 && Get("moves") == 0);
    }

    [Fact]
    public void AWallBlocksAStep()
    {
        Load(0);
        Step("Up");
        // Map 0 starts at column 12, row 10, with a wall above.
        Assert.True(Get("posy") == 10 && Get("moves") == 0);
    }

    [Fact]
    public void AGemWithAWallBeyondStaysAndSoDoesThePlayer()
    {
        Load(0);
        // Map 0 has a gem at (3,10) and a wall below it.
        Set("posx", 3);
        Set("posy", 9);
        Primitive gem = Cell("chestarray", 10, 3);
        Step("Down");
        Assert.True(Get("posy") == 9 && Get("moves") == 0);
        Assert.True(Cell("level", 10, 3) == 2 && Cell("chestarray", 10, 3) == gem);
    }

    [Theory]
    [InlineData("Right", 5, 7, 1, 0)]
    [InlineData("Down", 6, 4, 0, 1)]
    [InlineData("Up", 6, 8, 0, -1)]
    public void AGemWithAFreeCellBeyondMovesWithItsId(string key, int x, int y, int dx, int dy)
    {
        Load(0);
        Set("posx", x);
        Set("posy", y);
        Primitive gem = Cell("chestarray", y + dy, x + dx);
        Step(key);
        Assert.True(Get("posx") == x + dx && Get("posy") == y + dy && Get("moves") == 1);
        // Pushing Right from (5,7) moves the player to (6,7) and the gem's id and level code 2 to
        // (7,7). The cell it left holds 99 in chestarray and 0 in level.
        Assert.True(Cell("chestarray", y + 2 * dy, x + 2 * dx) == gem && Cell("chestarray", y + dy, x + dx) == 99);
        Assert.True(Cell("level", y + 2 * dy, x + 2 * dx) == 2 && Cell("level", y + dy, x + dx) == 0);
        // The gem's image position is checked only after a 450 ms pause.
        Thread.Sleep(450);
        Primitive shape = Primitive.GetArrayValue(Get("crystalimg"), gem);
        Assert.True(Shapes.GetLeft(shape) == (x + 2 * dx) * 50 + 36 && Shapes.GetTop(shape) == (y + 2 * dy) * 40);
    }

    [Fact]
    public void OnlyPushesOntoOrOffATargetStartTheGemChangeAndALevelLoadEndsIt()
    {
        // In map 9 the player starts on row 14 with a gem at column 6. Pushes 1 to 7 take the gem
        // to column 13, push 8 onto the target at 14, and push 9 off to 15.
        Load(9);
        Set("posx", 5);
        Primitive gem = Cell("chestarray", 14, 6);
        for (int push = 0; push < 7; push++)
        {
            Step("Right");
        }
        Assert.True(Get("gemchng") == 99);
        Step("Right");
        Assert.True(Get("gemchng") == gem && Get("gemx") == 14 && Get("gemy") == 14);
        // Clearing gemchng to 99 shows that push 9 sets it again.
        Set("gemchng", 99);
        Step("Right");
        Assert.True(Get("gemchng") == gem && Get("gemx") == 15 && Get("gemy") == 14);
        Key("R");
        _SmallBasicProgram.keyup();
        // Pressing R and running the main loop until status is game and gemchng is 99 reloads the
        // level, which puts the gem image back at left 336, top 560.
        Stop(Run(_SmallBasicProgram.main), () => Get("status") == "game" && Get("gemchng") == 99);
        Primitive shape = Primitive.GetArrayValue(Get("crystalimg"), gem);
        Assert.True(Shapes.GetLeft(shape) == 6 * 50 + 36 && Shapes.GetTop(shape) == 14 * 40);
    }

    [Fact]
    public void AGemOnATargetShowsTheSecondImageAndTheFirstWhenPushedOff()
    {
        // Level 10 with a second open target beyond its one target, so the level is not finished.
        Load(9);
        Set("posx", 5);
        // The row 14 array is copied, its index 15 set to 1, and the row is written back into
        // level.
        Set("level", Primitive.SetArrayValue(Primitive.SetArrayValue(1, Primitive.GetArrayValue(Get("level"), 14), 15), Get("level"), 14));
        Primitive gem = Cell("chestarray", 14, 6);
        Primitive first = Primitive.GetArrayValue(Get("crystalimg"), gem);
        Primitive second = Primitive.GetArrayValue(Get("crystalbnk"), gem);
        for (int push = 0; push < 8; push++)
        {
            Step("Right");
        }
        Thread.Sleep(450);
        Stop(Run(_SmallBasicProgram.main), () => Get("gemchng") == 99);
        // On the target the second image sits at left 736 and the first has top -100. Once the gem
        // is pushed off to column 15 they swap, with the first at left 786.
        Assert.True(Shapes.GetLeft(second) == 14 * 50 + 36 && Shapes.GetTop(first) == -100);
        Step("Right");
        Thread.Sleep(450);
        Stop(Run(_SmallBasicProgram.main), () => Get("gemchng") == 99);
        Assert.True(Shapes.GetLeft(first) == 15 * 50 + 36 && Shapes.GetTop(second) == -100);
    }
}

public class KeyTests
{
    [Theory]
    [InlineData("F1")]
    [InlineData("F2")]
    public void F1AndF2RestartTheLevel(string key)
    {
        Load(2);
        Key(key);
        _SmallBasicProgram.keyup();
        // Status becomes reset while stage stays 2.
        Assert.True(Get("status") == "reset" && Get("stage") == 2);
    }

    [Fact]
    public void ReturnInAGameDoesNotRestart()
    {
        Load(0);
        Key("Return");
        _SmallBasicProgram.keyup();
        Assert.True(Get("status") == "game");
    }

    [Fact]
    public void OnlyTheLatestArrowKeyCounts()
    {
        Boot();
        Key("Left");
        _SmallBasicProgram.keydown();
        Key("Up");
        _SmallBasicProgram.keydown();
        // The Up keydown clears the bleftkey set by Left.
        Assert.True(Get("bleftkey") == 0 && Get("bforwardkey") == 1);
    }
}

public class MainLoopTests
{
    [Fact]
    public void AFinishedLevelLoadsTheNext()
    {
        Load(0);
        Thread loop = Run(_SmallBasicProgram.main);
        // Setting freecells to 0 while main runs finishes the level, so stage 1 starts at (9,7)
        // with moves reset.
        Set("freecells", 0);
        Stop(loop, () => Get("stage") == 1 && Get("status") == "game");
        Assert.True(Get("posx") == 9 && Get("posy") == 7 && Get("moves") == 0);
    }

    [Fact]
    public void TheClockPadsOnlyMinutesAndSecondsBelowTen()
    {
        // 4354 seconds is 1 h 12 min 34 s, so the minutes 12 get no pad and the seconds come as
        // ":34".
        Stop(RunClock(4354), () => Get("thour") == 1);
        Assert.True(Get("strmin") == "12" && Get("strsec") == ":34");
    }
}
