// This project's replacement of Microsoft.SmallBasic.Library (no registry serves the original):
// written from the game's own calls, with only the members that src/ uses. The window is a real
// Windows Forms window with its own UI thread, drawn with System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>
    /// The game's window: a lasting background picture that the drawing calls paint on, and the
    /// shapes over it. Before Show() there is no window and every call works on that state alone;
    /// after it, calls from other threads run on the window's UI thread and return when done.
    /// </summary>
    public static class GraphicsWindow
    {
        private static Window form;
        private static Bitmap canvas;
        private static int width = 640, height = 480, left, top;
        private static string title = "";
        private static bool canResize = true;

        public static event SmallBasicCallback KeyDown;
        public static event SmallBasicCallback KeyUp;

        public static Primitive BrushColor { get; set; }
        public static Primitive FontName { get; set; }
        public static Primitive FontSize { get; set; }
        public static Primitive LastKey { get; private set; }

        public static Primitive Title
        {
            get { return title; }
            set { title = value.ToString(); Run(Place); }
        }

        public static Primitive Width
        {
            get { return width; }
            set { width = (int)value.Number; Run(Place); }
        }

        public static Primitive Height
        {
            get { return height; }
            set { height = (int)value.Number; Run(Place); }
        }

        public static Primitive Left
        {
            get { return left; }
            set { left = (int)value.Number; Run(Place); }
        }

        public static Primitive Top
        {
            get { return top; }
            set { top = (int)value.Number; Run(Place); }
        }

        public static Primitive CanResize
        {
            get { return canResize; }
            set { canResize = Primitive.ConvertToBoolean(value); Run(Place); }
        }

        public static void Show()
        {
            if (form != null)
            {
                Run(form.Show);
                return;
            }
            var shown = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                var window = new Window();
                form = window;
                Place();
                window.Shown += (sender, e) => shown.Set();
                Application.Run(window);
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            shown.WaitOne();
        }

        public static void Hide()
        {
            Run(() => { if (form != null) form.Hide(); });
        }

        public static void FillRectangle(Primitive x, Primitive y, Primitive width, Primitive height)
        {
            Paint(g =>
            {
                using (var brush = new SolidBrush(Brush()))
                {
                    g.FillRectangle(brush, (float)x.Number, (float)y.Number, (float)width.Number, (float)height.Number);
                }
            });
        }

        public static void DrawText(Primitive x, Primitive y, Primitive text)
        {
            Paint(g =>
            {
                using (var brush = new SolidBrush(Brush()))
                using (var font = new Font(FontName.ToString() == "" ? "Tahoma" : FontName.ToString(),
                    FontSize.Number > 0 ? (float)FontSize.Number : 12, GraphicsUnit.Pixel))
                {
                    g.DrawString(text.ToString(), font, brush, (float)x.Number, (float)y.Number);
                }
            });
        }

        public static void DrawImage(Primitive imageName, Primitive x, Primitive y)
        {
            Paint(g =>
            {
                Image image = ImageList.Find(imageName.ToString());
                if (image != null)
                {
                    g.DrawImage(image, (float)x.Number, (float)y.Number, image.Width, image.Height);
                }
            });
        }

        /// <summary>Runs the action on the window's UI thread when there is a window, else here.</summary>
        internal static void Run(Action action)
        {
            Window window = form;
            if (window != null && window.InvokeRequired)
            {
                window.Invoke(action);
            }
            else
            {
                action();
            }
        }

        internal static T Run<T>(Func<T> function)
        {
            T result = default(T);
            Run(() => { result = function(); });
            return result;
        }

        private static Color Brush()
        {
            return ColorTranslator.FromHtml(BrushColor.ToString() == "" ? "black" : BrushColor.ToString());
        }

        private static void Paint(Action<Graphics> draw)
        {
            Run(() =>
            {
                if (canvas == null)
                {
                    canvas = new Bitmap(width, height);
                }
                using (Graphics g = Graphics.FromImage(canvas))
                {
                    draw(g);
                }
            });
        }

        private static void Place()
        {
            if (form != null)
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Text = title;
                form.FormBorderStyle = canResize ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
                form.MaximizeBox = canResize;
                form.ClientSize = new Size(width, height);
                form.Location = new Point(left, top);
            }
        }

        private static string KeyName(Keys key)
        {
            // Small Basic's LastKey names this key "Return". Keys.Enter and Keys.Return share one
            // value, so ToString could give either name, and the name is fixed here.
            return key == Keys.Enter ? "Return" : key.ToString();
        }

        private sealed class Window : Form
        {
            public Window()
            {
                DoubleBuffered = true;
                // The window starts black here, whereas Small Basic's graphics window starts with
                // a white background.
                BackColor = Color.Black;
                var timer = new System.Windows.Forms.Timer { Interval = 15 };
                timer.Tick += (sender, e) => Invalidate();
                timer.Start();
                KeyDown += (sender, e) =>
                {
                    LastKey = KeyName(e.KeyCode);
                    var handler = GraphicsWindow.KeyDown;
                    if (handler != null)
                    {
                        handler();
                    }
                };
                KeyUp += (sender, e) =>
                {
                    var handler = GraphicsWindow.KeyUp;
                    if (handler != null)
                    {
                        handler();
                    }
                };
                FormClosed += (sender, e) => Program.End();
            }

            protected override bool IsInputKey(Keys keyData)
            {
                return true;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                if (canvas != null)
                {
                    e.Graphics.DrawImageUnscaled(canvas, 0, 0);
                }
                Shapes.Paint(e.Graphics);
            }
        }
    }

    public static class ImageList
    {
        private static readonly Dictionary<string, Image> images = new Dictionary<string, Image>();

        /// <summary>Loads the picture and returns the name it is kept under.</summary>
        public static Primitive LoadImage(Primitive imagePath)
        {
            string name = "ImageList" + (images.Count + 1);
            images[name] = Load(imagePath.ToString());
            return name;
        }

        /// <summary>The picture kept under a name or, failing that, the file at that path; null when there is none.</summary>
        internal static Image Find(string nameOrPath)
        {
            Image image;
            if (!images.TryGetValue(nameOrPath, out image))
            {
                image = Load(nameOrPath);
                images[nameOrPath] = image;
            }
            return image;
        }

        private static Image Load(string path)
        {
            // Only an existing local file loads here. Any other path, including a web address that
            // Small Basic's ImageList accepts, gives null, which LoadImage still stores under a
            // new name and which drawing then skips.
            return File.Exists(path) ? new Bitmap(new MemoryStream(File.ReadAllBytes(path))) : null;
        }
    }

    /// <summary>Pictures over the window's background, drawn in the order they were added.</summary>
    public static class Shapes
    {
        private static readonly List<Shape> order = new List<Shape>();
        private static readonly Dictionary<string, Shape> byName = new Dictionary<string, Shape>();
        private static int count;

        public static Primitive AddImage(Primitive imageNameOrPath)
        {
            return GraphicsWindow.Run(() =>
            {
                var shape = new Shape { Image = ImageList.Find(imageNameOrPath.ToString()) };
                string name = "Image" + (++count);
                order.Add(shape);
                byName[name] = shape;
                return (Primitive)name;
            });
        }

        public static void Move(Primitive shapeName, Primitive x, Primitive y)
        {
            Change(shapeName, shape => shape.Slide(x.Number, y.Number, 0));
        }

        /// <summary>Slides the shape from where it is now to x, y over the given milliseconds.</summary>
        public static void Animate(Primitive shapeName, Primitive x, Primitive y, Primitive duration)
        {
            Change(shapeName, shape => shape.Slide(x.Number, y.Number, duration.Number));
        }

        public static Primitive GetLeft(Primitive shapeName)
        {
            return GraphicsWindow.Run(() => { Shape shape = Get(shapeName); return shape == null ? 0 : (Primitive)shape.Position().X; });
        }

        public static Primitive GetTop(Primitive shapeName)
        {
            return GraphicsWindow.Run(() => { Shape shape = Get(shapeName); return shape == null ? 0 : (Primitive)shape.Position().Y; });
        }

        /// <summary>Scales the shape about its centre; a factor of 0 or below leaves nothing to see.</summary>
        public static void Zoom(Primitive shapeName, Primitive scaleX, Primitive scaleY)
        {
            Change(shapeName, shape => { shape.ScaleX = scaleX.Number; shape.ScaleY = scaleY.Number; });
        }

        /// <summary>Turns the shape about its centre, in degrees.</summary>
        public static void Rotate(Primitive shapeName, Primitive angle)
        {
            Change(shapeName, shape => shape.Angle = angle.Number);
        }

        public static void Remove(Primitive shapeName)
        {
            Change(shapeName, shape => { order.Remove(shape); byName.Remove(shapeName.ToString()); });
        }

        private static Shape Get(Primitive shapeName)
        {
            Shape shape;
            return byName.TryGetValue(shapeName.ToString(), out shape) ? shape : null;
        }

        private static void Change(Primitive shapeName, Action<Shape> change)
        {
            GraphicsWindow.Run(() =>
            {
                Shape shape = Get(shapeName);
                if (shape != null)
                {
                    change(shape);
                }
            });
        }

        internal static void Paint(Graphics g)
        {
            foreach (Shape shape in order)
            {
                if (shape.Image == null || shape.ScaleX <= 0 || shape.ScaleY <= 0)
                {
                    continue;
                }
                PointF at = shape.Position();
                GraphicsState state = g.Save();
                g.TranslateTransform(at.X + shape.Image.Width / 2f, at.Y + shape.Image.Height / 2f);
                g.RotateTransform((float)shape.Angle);
                g.ScaleTransform((float)shape.ScaleX, (float)shape.ScaleY);
                g.DrawImage(shape.Image, -shape.Image.Width / 2f, -shape.Image.Height / 2f, shape.Image.Width, shape.Image.Height);
                g.Restore(state);
            }
        }

        private sealed class Shape
        {
            public Image Image;
            public double ScaleX = 1, ScaleY = 1, Angle;
            private double fromX, fromY, toX, toY, start, duration;

            public void Slide(double x, double y, double milliseconds)
            {
                PointF now = Position();
                fromX = now.X;
                fromY = now.Y;
                toX = x;
                toY = y;
                start = Clock.ElapsedMilliseconds.Number;
                duration = milliseconds;
            }

            public PointF Position()
            {
                double done = duration <= 0 ? 1 : System.Math.Min(1, (Clock.ElapsedMilliseconds.Number - start) / duration);
                return new PointF((float)(fromX + (toX - fromX) * done), (float)(fromY + (toY - fromY) * done));
            }
        }
    }
}
