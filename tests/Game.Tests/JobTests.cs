/*
 * Checks each of the game's jobs against its real static fields and methods through Play. A test
 * sets a known state and often calls keydown, input or keyup itself. It then runs main's loop on a
 * thread only until a field shows the result, and stops the loop by setting play to 0. All tests
 * share one program's static state and window, so Play turns off parallel runs.
 */
using System.Threading;
using Microsoft.SmallBasic.Library;
using Xunit;
using static Play;

/// <summary>One test for each of the game's jobs.</summary>
public class JobTests
{
    [Fact]
    public void StartShowsTheTitleScreenCentred()
    {
        Key("");
        Thread loop = Run(_SmallBasicProgram._Main);
        try
        {
            // Centred means half the spare desktop: on 1920×1080 that is (1920 − 1024) / 2 = 448
            // across and (1080 − 768) / 2 = 156 down.
            Assert.True(GraphicsWindow.Width == 1024 && GraphicsWindow.Height == 768);
            Assert.True(GraphicsWindow.Left == (Desktop.Width - 1024) / 2);
            Assert.True(GraphicsWindow.Top == (Desktop.Height - 768) / 2);
            Thread.Sleep(3100);
            Assert.True(Shapes.GetLeft(Get("titleshape")) == 140 && Shapes.GetTop(Get("titleshape")) == 170);
            Assert.True(Shapes.GetLeft(Get("txtstart")) == 305 && Shapes.GetTop(Get("txtstart")) == 420);
            Assert.True(Get("status") == "start");
            Assert.True(Primitive.GetArrayValue(Get("startime"), 0) < 101);
        }
        finally
        {
            Stop(loop);
        }
    }

    /// <summary>
    /// keyup sets status to reset at once. Main's loop then builds level one, whose start at column
    /// 12, row 10 is drawn at 12 × 50 + 36 = 636 across.
    /// </summary>
    [Fact]
    public void ReturnStartsLevelOne()
    {
        Boot();
        Key("Return");
        _SmallBasicProgram.keyup();
        Assert.True(Get("status") == "reset");
        Stop(Run(_SmallBasicProgram.main), () => Get("status") == "game");
        Assert.True(Get("moves") == 0 && Get("stage") == 0);
        Assert.True(Shapes.GetLeft(Get("player1")) == 12 * 50 + 36 && Shapes.GetTop(Get("player1")) == 10 * 40);
        Assert.True(Shapes.GetTop(Get("titleshape")) == -350 && Shapes.GetTop(Get("txtstart")) == 1220);
    }

    /// <summary>
    /// Step updates posx and moves at once, but the sprite only reaches 586 across after main's
    /// loop has run until newmove is back at 25.
    /// </summary>
    [Fact]
    public void ArrowStepsAndSlidesThePlayerOneCell()
    {
        Load(0);
        Step("Left");
        Assert.True(Get("posx") == 11 && Get("posy") == 10 && Get("moves") == 1);
        Stop(Run(_SmallBasicProgram.main), () => Get("newmove") == 25);
        Assert.True(Shapes.GetLeft(Get("player1")) == 11 * 50 + 36 && Shapes.GetTop(Get("player1")) == 10 * 40);
    }

    /// <summary>
    /// Cell takes the row first. From column 7 the player pushes the gem at row 10, column 6 one
    /// cell left, leaving 0 in level and 99 in chestarray behind it.
    /// </summary>
    [Fact]
    public void WalkingIntoAGemPushesIt()
    {
        Load(0);
        Set("posx", 7);
        Primitive gem = Cell("chestarray", 10, 6);
        var sound = Listen();
        Step("Left");
        Assert.True(Get("posx") == 6 && Get("moves") == 1);
        Assert.True(Cell("level", 10, 5) == 2 && Cell("level", 10, 6) == 0);
        Assert.True(Cell("chestarray", 10, 5) == gem && Cell("chestarray", 10, 6) == 99);
        Assert.Contains("Sound.Play sokocute01.wav", sound.ToString());
        Thread.Sleep(450);
        Primitive shape = Primitive.GetArrayValue(Get("crystalimg"), gem);
        Assert.True(Shapes.GetLeft(shape) == 5 * 50 + 36 && Shapes.GetTop(shape) == 10 * 40);
    }

    /// <summary>
    /// The first Left pushes the gem to column 7, where its number is read; the second pushes it
    /// into the water.
    /// </summary>
    [Fact]
    public void AGemPushedIntoWaterSinksAndIsGone()
    {
        // Level 4: two gems side by side, water two cells left of the first.
        Load(3);
        Set("posx", 9);
        Set("posy", 8);
        Step("Left");
        Primitive gem = Cell("chestarray", 8, 7);
        var sound = Listen();
        Step("Left");
        Assert.True(Get("gemwater") == gem);
        Stop(Run(_SmallBasicProgram.main), () => Get("gemwater") == 99);
        Assert.Contains("Sound.Play sokocute02.wav", sound.ToString());
        Assert.True(Shapes.GetLeft(Primitive.GetArrayValue(Get("crystalimg"), gem)) == 1000);
    }

    /// <summary>
    /// The tenth level is the last, so covering its target sends the game back to the title with
    /// stage 0.
    /// </summary>
    [Fact]
    public void CoveringTheLastTargetOfTheTenthLevelReturnsToTheTitle()
    {
        // Level 10 has one gem, six cells left of its one target.
        Load(9);
        Set("posx", 5);
        for (int push = 0; push < 8; push++)
        {
            Step("Right");
        }
        var sound = Listen();
        Stop(Run(_SmallBasicProgram.main), () => Get("status") == "start");
        Assert.Contains("Sound.Play sokocute03.wav", sound.ToString());
        Assert.True(Get("blink") == 10 && Get("stage") == 0);
    }

    [Fact]
    public void ThePanelShowsTheTimeOnceASecond()
    {
        // 3725 s is 1 h 2 min 5 s, hence thour 1, strmin "02" and strsec ":05".
        Stop(RunClock(3725), () => Get("thour") == 1);
        Assert.True(Get("strmin") == "02" && Get("strsec") == ":05");
    }

    /// <summary>
    /// The wait also needs newmove 25 and gemwater 99, so the restart has settled, with no gem
    /// sinking, before the player and gem places are read.
    /// </summary>
    [Fact]
    public void RRestartsTheSameLevel()
    {
        // Level 4: two steps push the gem from row 8, column 8 into the water, then R at once.
        Load(3);
        Set("posx", 9);
        Set("posy", 8);
        Step("Left");
        Primitive gem = Cell("chestarray", 8, 7);
        Step("Left");
        Assert.True(Get("moves") == 2);
        Key("R");
        _SmallBasicProgram.keyup();
        Stop(Run(_SmallBasicProgram.main), () => Get("status") == "game" && Get("newmove") == 25 && Get("gemwater") == 99);
        Assert.True(Get("moves") == 0 && Get("stage") == 3 && Get("posx") == 3 && Get("posy") == 6);
        Assert.True(Shapes.GetLeft(Get("player1")) == 3 * 50 + 36 && Shapes.GetTop(Get("player1")) == 6 * 40);
        Primitive shape = Primitive.GetArrayValue(Get("crystalimg"), gem);
        Assert.True(Shapes.GetLeft(shape) == 8 * 50 + 36 && Shapes.GetTop(shape) == 8 * 40);
    }

    /// <summary>
    /// No loop runs here: after 1.6 s the floor at row 10, column 13 has left its place and the
    /// player has dropped below 400.
    /// </summary>
    [Fact]
    public void PBlowsTheLevelApart()
    {
        Load(0);
        Key("P");
        _SmallBasicProgram.keyup();
        Thread.Sleep(1600);
        Primitive floor = Cell("levelshapes", 10, 13);
        Assert.False(Shapes.GetLeft(floor) == 13 * 50 + 36 && Shapes.GetTop(floor) == 10 * 40);
        Assert.True(Shapes.GetTop(Get("player1")) > 10 * 40);
    }

    /// <summary>
    /// Load(4) is level 5. Escape returns to the title at once, and Return afterwards starts level
    /// one at column 12, row 10.
    /// </summary>
    [Fact]
    public void EscapeInAGameReturnsToTheTitleAndReturnStartsLevelOne()
    {
        Load(4);
        Set("stage", 4);
        Key("Escape");
        _SmallBasicProgram.keyup();
        Assert.True(Get("status") == "start" && Get("stage") == 0);
        Thread.Sleep(2600);
        Assert.True(Shapes.GetTop(Get("titleshape")) == 170);
        Key("Return");
        _SmallBasicProgram.keyup();
        Stop(Run(_SmallBasicProgram.main), () => Get("status") == "game");
        Assert.True(Get("stage") == 0 && Get("posx") == 12 && Get("posy") == 10);
    }
}
