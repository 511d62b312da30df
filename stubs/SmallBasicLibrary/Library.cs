// This project's replacement of Microsoft.SmallBasic.Library (no registry serves the original):
// written from the game's own calls, with only the members that src/ uses. Sound is a plain
// stand-in: there is no sound device, so it prints what would play.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    public delegate void SmallBasicCallback();

    public static class Math
    {
        private static readonly Random random = new Random();

        /// <summary>A whole number from 1 to max.</summary>
        public static Primitive GetRandomNumber(Primitive max)
        {
            lock (random)
            {
                return random.Next(1, System.Math.Max(1, (int)max.Number) + 1);
            }
        }

        public static Primitive Cos(Primitive angle)
        {
            return System.Math.Cos(angle.Number);
        }

        public static Primitive Sin(Primitive angle)
        {
            return System.Math.Sin(angle.Number);
        }

        public static Primitive Round(Primitive number)
        {
            return System.Math.Round(number.Number);
        }

        public static Primitive Floor(Primitive number)
        {
            return System.Math.Floor(number.Number);
        }

        public static Primitive Remainder(Primitive dividend, Primitive divisor)
        {
            return dividend.Number % divisor.Number;
        }
    }

    public static class Text
    {
        public static Primitive Append(Primitive text1, Primitive text2)
        {
            return text1.ToString() + text2.ToString();
        }

        public static Primitive GetLength(Primitive text)
        {
            return text.ToString().Length;
        }

        /// <summary>Part of the text, from start (counted from 1) for up to length characters.</summary>
        public static Primitive GetSubText(Primitive text, Primitive start, Primitive length)
        {
            string value = text.ToString();
            int from = (int)start.Number - 1;
            if (from < 0 || from >= value.Length)
            {
                return "";
            }
            return value.Substring(from, System.Math.Max(0, System.Math.Min((int)length.Number, value.Length - from)));
        }
    }

    public static class Clock
    {
        private static readonly Stopwatch watch = Stopwatch.StartNew();

        public static Primitive ElapsedMilliseconds
        {
            get { return watch.Elapsed.TotalMilliseconds; }
        }
    }

    public static class Program
    {
        /// <summary>The folder of the running executable.</summary>
        public static Primitive Directory
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); }
        }

        public static void End()
        {
            Environment.Exit(0);
        }
    }

    public static class Desktop
    {
        public static Primitive Width
        {
            get { return Screen.PrimaryScreen.Bounds.Width; }
        }

        public static Primitive Height
        {
            get { return Screen.PrimaryScreen.Bounds.Height; }
        }
    }

    public static class TextWindow
    {
        /// <summary>The game never shows the text window, so there is nothing to wait for.</summary>
        public static void PauseIfVisible()
        {
        }
    }

    /// <summary>Stand-in: there is no sound device, so each call prints one line with the file's name.</summary>
    public static class Sound
    {
        public static void Play(Primitive filePath)
        {
            Console.WriteLine("Sound.Play " + Path.GetFileName(filePath.ToString()));
        }

        public static void Stop(Primitive filePath)
        {
            Console.WriteLine("Sound.Stop " + Path.GetFileName(filePath.ToString()));
        }
    }
}

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        /// <summary>Nothing to prepare: the window starts on its own thread when it is first shown.</summary>
        public static void BeginProgram()
        {
        }

        /// <summary>Nothing to close: the game's loop only returns when the game is over.</summary>
        public static void EndProgram()
        {
        }
    }
}
