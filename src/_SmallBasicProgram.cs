internal sealed partial class _SmallBasicProgram
{
    private static Microsoft.SmallBasic.Library.Primitive path;

    private static Microsoft.SmallBasic.Library.Primitive background;

    private static Microsoft.SmallBasic.Library.Primitive image;

    private static Microsoft.SmallBasic.Library.Primitive star;

    private static Microsoft.SmallBasic.Library.Primitive heart;

    private static Microsoft.SmallBasic.Library.Primitive leftkey;

    private static Microsoft.SmallBasic.Library.Primitive rightkey;

    private static Microsoft.SmallBasic.Library.Primitive forwardkey;

    private static Microsoft.SmallBasic.Library.Primitive backkey;

    private static Microsoft.SmallBasic.Library.Primitive returnkey;

    private static Microsoft.SmallBasic.Library.Primitive escapekey;

    private static Microsoft.SmallBasic.Library.Primitive pausekey;

    private static Microsoft.SmallBasic.Library.Primitive resetkey;

    private static Microsoft.SmallBasic.Library.Primitive pluskey;

    private static Microsoft.SmallBasic.Library.Primitive minuskey;

    private static Microsoft.SmallBasic.Library.Primitive korrx;

    private static Microsoft.SmallBasic.Library.Primitive animtime;

    private static Microsoft.SmallBasic.Library.Primitive status;

    private static Microsoft.SmallBasic.Library.Primitive game;

    private static Microsoft.SmallBasic.Library.Primitive block;

    private static Microsoft.SmallBasic.Library.Primitive @true;

    private static Microsoft.SmallBasic.Library.Primitive @false;

    private static Microsoft.SmallBasic.Library.Primitive stage;

    private static Microsoft.SmallBasic.Library.Primitive titleshape;

    private static Microsoft.SmallBasic.Library.Primitive txtstart;

    private static Microsoft.SmallBasic.Library.Primitive timestart;

    private static Microsoft.SmallBasic.Library.Primitive i;

    private static Microsoft.SmallBasic.Library.Primitive timeloop;

    private static Microsoft.SmallBasic.Library.Primitive mssec;

    private static Microsoft.SmallBasic.Library.Primitive loopmssec;

    private static Microsoft.SmallBasic.Library.Primitive bleftkey;

    private static Microsoft.SmallBasic.Library.Primitive posy;

    private static Microsoft.SmallBasic.Library.Primitive endtime;

    private static Microsoft.SmallBasic.Library.Primitive starttime;

    private static Microsoft.SmallBasic.Library.Primitive blinktime;

    private static Microsoft.SmallBasic.Library.Primitive gamestarttime;

    private static Microsoft.SmallBasic.Library.Primitive gemfall;

    private static Microsoft.SmallBasic.Library.Primitive freecells;

    private static Microsoft.SmallBasic.Library.Primitive blink;

    private static Microsoft.SmallBasic.Library.Primitive fps;

    private static Microsoft.SmallBasic.Library.Primitive looptime;

    private static Microsoft.SmallBasic.Library.Primitive play;

    private static Microsoft.SmallBasic.Library.Primitive pause;

    private static Microsoft.SmallBasic.Library.Primitive rot;

    private static Microsoft.SmallBasic.Library.Primitive loopdelay;

    private static Microsoft.SmallBasic.Library.Primitive num;

    private static Microsoft.SmallBasic.Library.Primitive gemwater;

    private static Microsoft.SmallBasic.Library.Primitive watertime;

    private static Microsoft.SmallBasic.Library.Primitive crystalimg;

    private static Microsoft.SmallBasic.Library.Primitive gemzoom;

    private static Microsoft.SmallBasic.Library.Primitive gemmove;

    private static Microsoft.SmallBasic.Library.Primitive crystalbnk;

    private static Microsoft.SmallBasic.Library.Primitive gemchng;

    private static Microsoft.SmallBasic.Library.Primitive gemtime;

    private static Microsoft.SmallBasic.Library.Primitive ground;

    private static Microsoft.SmallBasic.Library.Primitive gemy;

    private static Microsoft.SmallBasic.Library.Primitive gemx;

    private static Microsoft.SmallBasic.Library.Primitive y;

    private static Microsoft.SmallBasic.Library.Primitive x;

    private static Microsoft.SmallBasic.Library.Primitive level;

    private static Microsoft.SmallBasic.Library.Primitive newmove;

    private static Microsoft.SmallBasic.Library.Primitive xplayer;

    private static Microsoft.SmallBasic.Library.Primitive movex;

    private static Microsoft.SmallBasic.Library.Primitive yplayer;

    private static Microsoft.SmallBasic.Library.Primitive movey;

    private static Microsoft.SmallBasic.Library.Primitive player1;

    private static Microsoft.SmallBasic.Library.Primitive player2;

    private static Microsoft.SmallBasic.Library.Primitive cryst;

    private static Microsoft.SmallBasic.Library.Primitive x1;

    private static Microsoft.SmallBasic.Library.Primitive y1;

    private static Microsoft.SmallBasic.Library.Primitive x2;

    private static Microsoft.SmallBasic.Library.Primitive y2;

    private static Microsoft.SmallBasic.Library.Primitive resettime;

    private static Microsoft.SmallBasic.Library.Primitive gametime;

    private static Microsoft.SmallBasic.Library.Primitive tsecgesamt;

    private static Microsoft.SmallBasic.Library.Primitive tsec;

    private static Microsoft.SmallBasic.Library.Primitive tmingesamt;

    private static Microsoft.SmallBasic.Library.Primitive tmin;

    private static Microsoft.SmallBasic.Library.Primitive thour;

    private static Microsoft.SmallBasic.Library.Primitive strsec;

    private static Microsoft.SmallBasic.Library.Primitive strmin;

    private static Microsoft.SmallBasic.Library.Primitive wait1;

    private static Microsoft.SmallBasic.Library.Primitive moves;

    private static Microsoft.SmallBasic.Library.Primitive brightkey;

    private static Microsoft.SmallBasic.Library.Primitive bforwardkey;

    private static Microsoft.SmallBasic.Library.Primitive bbackkey;

    private static Microsoft.SmallBasic.Library.Primitive bescapekey;

    private static Microsoft.SmallBasic.Library.Primitive breturnkey;

    private static Microsoft.SmallBasic.Library.Primitive posx;

    private static Microsoft.SmallBasic.Library.Primitive chestarray;

    private static Microsoft.SmallBasic.Library.Primitive levelshapes;

    private static Microsoft.SmallBasic.Library.Primitive shade;

    private static Microsoft.SmallBasic.Library.Primitive angle;

    private static Microsoft.SmallBasic.Library.Primitive xv;

    private static Microsoft.SmallBasic.Library.Primitive yv;

    private static Microsoft.SmallBasic.Library.Primitive shadow;

    private static Microsoft.SmallBasic.Library.Primitive p;

    private static Microsoft.SmallBasic.Library.Primitive blockcode;

    private static Microsoft.SmallBasic.Library.Primitive f;

    private static Microsoft.SmallBasic.Library.Primitive ky;

    private static Microsoft.SmallBasic.Library.Primitive starxv;

    private static Microsoft.SmallBasic.Library.Primitive staryv;

    private static Microsoft.SmallBasic.Library.Primitive starx;

    private static Microsoft.SmallBasic.Library.Primitive stary;

    private static Microsoft.SmallBasic.Library.Primitive startime;

    private static Microsoft.SmallBasic.Library.Primitive heartxv;

    private static Microsoft.SmallBasic.Library.Primitive heartyv;

    private static Microsoft.SmallBasic.Library.Primitive heartx;

    private static Microsoft.SmallBasic.Library.Primitive hearty;

    private static Microsoft.SmallBasic.Library.Primitive hearttime;

    /// <summary>
    /// Sets up a fixed, centred 1024 by 768 window and loads every image from the program's folder.
    /// It then sets the key names and game constants, runs the setup routines and starts the title
    /// animations. Next it times an empty loop to measure machine speed, and only then hands
    /// control to keyup and main.
    /// </summary>
    internal static void _Main()
    {
        // Opens the Small Basic runtime session that EndProgram closes at the end; every library
        // call in this method sits between the two.
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        // The window stays hidden while its size, title and position are set below.
        Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
        Microsoft.SmallBasic.Library.GraphicsWindow.CanResize = "false";
        // The size is fixed at 1024 by 768 and resizing is turned off, so the pixel positions used
        // below, such as 140 and 305, always refer to the same area.
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = 1024;
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = 768;
        Microsoft.SmallBasic.Library.GraphicsWindow.Title = "SOkoCUTE";
        // Centres the window on the desktop. For example, a desktop 1920 wide gives Left = (1920 -
        // 1024) / 2 = 448, and one 1080 high gives Top = (1080 - 768) / 2 = 156.
        Microsoft.SmallBasic.Library.GraphicsWindow.Left = ((Microsoft.SmallBasic.Library.Desktop.Width - 1024) / 2);
        Microsoft.SmallBasic.Library.GraphicsWindow.Top = ((Microsoft.SmallBasic.Library.Desktop.Height - 768) / 2);
        // Program.Directory is the folder of the running program, and each file name below is
        // appended to it. The image files must therefore sit beside the executable for LoadImage
        // to find them.
        path = Microsoft.SmallBasic.Library.Program.Directory;
        // Kept as an ImageList handle and drawn once at (0, 0) further down as the full-window
        // backdrop.
        background = Microsoft.SmallBasic.Library.ImageList.LoadImage((path + "/sokocuteff.png"));
        // SetArrayValue returns the array with one more key set, so assigning the result back to
        // image grows it step by step. On the first call image is still empty, and after ten calls
        // it holds the keys "A", "B" and "7" down to "0".
        image = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.ImageList.LoadImage((path + "/sokocute0a.png")), image, "A");
        image = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.ImageList.LoadImage((path + "/sokocute0b.png")), image, "B");
        image = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.ImageList.LoadImage((path + "/sokocute07.png")), image, "7");
        image = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.ImageList.LoadImage((path + "/sokocute06.png")), image, "6");
        image = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.ImageList.LoadImage((path + "/sokocute05.png")), image, "5");
        image = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.ImageList.LoadImage((path + "/sokocute04.png")), image, "4");
        image = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.ImageList.LoadImage((path + "/sokocute03.png")), image, "3");
        image = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.ImageList.LoadImage((path + "/sokocutegg.png")), image, "2");
        image = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.ImageList.LoadImage((path + "/sokocutess.png")), image, "1");
        image = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.ImageList.LoadImage((path + "/sokocute00.png")), image, "0");
        // Loaded here alongside the other images; they are not drawn within this method.
        star = Microsoft.SmallBasic.Library.ImageList.LoadImage((path + "/sokocutels.png"));
        heart = Microsoft.SmallBasic.Library.ImageList.LoadImage((path + "/sokocutelh.png"));
        // The backdrop is drawn onto the graphics surface before any shape is added, so the title
        // and text shapes added later appear above it.
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawImage(background, 0, 0);
        // These hold key names in the form the graphics window reports them, such as "Left",
        // "Return" and "F1", so a pressed key's name can be matched against these fields.
        leftkey = "Left";
        rightkey = "Right";
        forwardkey = "Up";
        backkey = "Down";
        returnkey = "Return";
        escapekey = "Escape";
        pausekey = "P";
        resetkey = "R";
        pluskey = "F1";
        minuskey = "F2";
        korrx = 36;
        animtime = 1500;
        // The status starts as "start" before the title animation begins.
        status = "start";
        // game and block hold plain name strings, not arrays.
        game = "gamearray";
        block = "blockArray";
        // The @ prefix lets the C# keywords true and false serve as field names. They hold the
        // numbers 1 and 0 as Small Basic values.
        @true = 1;
        @false = 0;
        stage = 0;
        // These three calls run only after every image and key field above is set, so those fields
        // already hold their values when the routines start; stage is already 0 at this point.
        initlevels();
        initstars();
        resetstars();
        // The title shape is placed at y = -350, above the window, and then slides down to (140,
        // 170) over 2500 ms.
        titleshape = Microsoft.SmallBasic.Library.Shapes.AddImage((path + "/sokocute.png"));
        Microsoft.SmallBasic.Library.Shapes.Move(titleshape, 140, -350);
        Microsoft.SmallBasic.Library.Shapes.Animate(titleshape, 140, 170, 2500);
        // The start text begins at y = 1800, well below the 768-pixel window, and rises to (305,
        // 420) over 3000 ms. It therefore settles 500 ms after the title.
        txtstart = Microsoft.SmallBasic.Library.Shapes.AddImage((path + "/sokocutetx.png"));
        Microsoft.SmallBasic.Library.Shapes.Move(txtstart, 305, 1800);
        Microsoft.SmallBasic.Library.Shapes.Animate(txtstart, 305, 420, 3000);
        // The clock reading taken just before the timing loop is subtracted from the reading taken
        // just after it.
        timestart = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
        i = 0;
        // The loop does no work except counting i up to 500000; it exists only so its running time
        // can be measured.
        while (i < 500000)
        {
            i = (i + 1);
        }
        // This is the elapsed milliseconds for all 500000 iterations.
        timeloop = (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - timestart);
        // Gives milliseconds per iteration, and loopmssec below gives its inverse, iterations per
        // millisecond. For example, a loop that takes 250 ms gives mssec = 250 / 500000 = 0.0005
        // and loopmssec = 1 / 0.0005 = 2000.
        mssec = (timeloop / 500000);
        loopmssec = (1 / mssec);
        // Timing is finished before keyup and main run, so loopmssec is already set for them.
        // Animate returns as soon as it starts a move, so the title shapes may still be sliding
        // when these calls begin.
        keyup();
        main();
        // PauseIfVisible waits for a key only if the text window has been shown. After main
        // returns, EndProgram then closes the session.
        Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }
}
