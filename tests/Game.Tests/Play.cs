using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.SmallBasic.Library;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Reaches the game's fields and runs its loop, as the program itself does.</summary>
internal static class Play
{
    private static bool booted;

    public static Primitive Get(string name)
    {
        return (Primitive)Field(name).GetValue(null);
    }

    public static void Set(string name, Primitive value)
    {
        Field(name).SetValue(null, value);
    }

    /// <summary>A cell of a grid field such as level, ground or chestarray.</summary>
    public static Primitive Cell(string name, int y, int x)
    {
        return Primitive.GetArrayValue(Primitive.GetArrayValue(Get(name), y), x);
    }

    /// <summary>
    /// Starts the program once, as its start does, and stops its loop; then puts it back on the
    /// title screen with no key held and no gem change or fall pending, whatever ran before.
    /// </summary>
    public static void Boot()
    {
        Key("");
        if (!booted)
        {
            booted = true;
            Stop(Run(_SmallBasicProgram._Main));
        }
        _SmallBasicProgram.keyup();
        Set("status", "start");
        Set("stage", 0);
        Set("gemwater", 99);
        Set("gemchng", 99);
    }

    /// <summary>Runs the body (which enters main) on its own thread until main's loop is running.</summary>
    public static Thread Run(ThreadStart body)
    {
        var thread = new Thread(body) { IsBackground = true };
        thread.Start();
        Until(() => Get("play") == 1, 60000);
        return thread;
    }

    /// <summary>Ends main's loop the only way the code allows: play is no longer 1.</summary>
    public static void Stop(Thread loop)
    {
        Set("play", 0);
        loop.Join();
    }

    /// <summary>Waits until done, then ends main's loop, whatever the wait gave.</summary>
    public static void Stop(Thread loop, Func<bool> done)
    {
        try
        {
            Until(done);
        }
        finally
        {
            Stop(loop);
        }
    }

    public static void Until(Func<bool> done, int milliseconds = 60000)
    {
        var watch = Stopwatch.StartNew();
        while (!done())
        {
            Assert.True(watch.ElapsedMilliseconds < milliseconds, "timed out");
            Thread.Sleep(10);
        }
    }

    /// <summary>Loads a level in a game as a reset does, without the pause that lets the floor fly in first.</summary>
    public static void Load(int stage)
    {
        Boot();
        Primitive speed = Get("loopmssec");
        Set("stage", stage);
        Set("freecells", 1);
        Set("blink", 0);
        Set("loopmssec", 0);
        _SmallBasicProgram.levelrelease();
        _SmallBasicProgram.levelload();
        Set("loopmssec", speed);
        Set("status", "game");
    }

    /// <summary>
    /// Runs main's loop in a game whose clock has run the given seconds, with the panel due on
    /// the loop's next pass, so that up to a second's delay of that pass still shows those seconds.
    /// </summary>
    public static Thread RunClock(int seconds)
    {
        Boot();
        Set("status", "game");
        Set("thour", 0);
        Thread loop = Run(_SmallBasicProgram.main);
        Primitive now = Clock.ElapsedMilliseconds;
        Set("starttime", now - seconds * 1000 + 499);
        Set("endtime", now - 1001);
        return loop;
    }

    public static void Key(string name)
    {
        typeof(GraphicsWindow).GetProperty("LastKey").SetValue(null, (Primitive)name);
    }

    /// <summary>Presses and releases a key, with the step throttle run out, as main's loop does.</summary>
    public static void Step(string key)
    {
        Key(key);
        _SmallBasicProgram.keydown();
        Set("newmove", 25);
        Set("blink", 0);
        _SmallBasicProgram.input();
        _SmallBasicProgram.keyup();
    }

    /// <summary>What the sound stand-in prints from now on.</summary>
    public static StringWriter Listen()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        return output;
    }

    private static FieldInfo Field(string name)
    {
        return typeof(_SmallBasicProgram).GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
    }
}
