// Replacement of Small Basic's GraphicsWindow: a Windows Forms window, shown at its first drawing,
// that keeps all that was drawn on one bitmap.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    public static class GraphicsWindow
    {
        private static int width = 640, height = 480;
        private static bool canResize = true;
        private static Color brushColor = Color.SlateBlue;
        private static float fontSize = 12;
        private static Form form;
        private static Bitmap canvas;
        private static readonly Dictionary<string, Image> images = new Dictionary<string, Image>();

        /// <summary>
        /// These properties can only be set here, while Small Basic's GraphicsWindow properties can
        /// also be read, and a size set after the first drawing has no effect in this stub.
        /// </summary>
        public static Primitive Width { set => width = (int)value.Number; }
        public static Primitive Height { set => height = (int)value.Number; }
        public static Primitive CanResize { set => canResize = Primitive.ConvertToBoolean(value); }
        public static Primitive BrushColor { set => brushColor = ColorTranslator.FromHtml(value.ToString()); }
        public static Primitive FontSize { set => fontSize = (float)value.Number; }

        /// <summary>
        /// Takes only a local file path, while Small Basic also accepts an ImageList name or a URL.
        /// </summary>
        public static void DrawImage(Primitive imageName, Primitive x, Primitive y)
        {
            string path = File.LocalPath(imageName);
            if (!images.TryGetValue(path, out Image image))
                images[path] = image = Image.FromFile(path);
            Draw(g => g.DrawImage(image, (float)x.Number, (float)y.Number, image.Width, image.Height));
        }

        public static void DrawText(Primitive x, Primitive y, Primitive text)
        {
            Draw(g =>
            {
                using (var font = new Font(FontFamily.GenericSansSerif, fontSize, GraphicsUnit.Pixel))
                using (var brush = new SolidBrush(brushColor))
                    g.DrawString(text.ToString(), font, brush, (float)x.Number, (float)y.Number);
            });
        }

        // Draws on the window's thread, then shows the result at once.
        private static void Draw(Action<Graphics> draw)
        {
            if (form == null)
                Show();
            form.Invoke((Action)(() =>
            {
                using (Graphics g = Graphics.FromImage(canvas))
                    draw(g);
                form.Refresh();
            }));
        }

        private static void Show()
        {
            canvas = new Bitmap(width, height);
            var shown = new ManualResetEvent(false);
            new Thread(() =>
            {
                form = new Form
                {
                    ClientSize = new Size(width, height),
                    FormBorderStyle = canResize ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle,
                    MaximizeBox = canResize,
                };
                form.Controls.Add(new PictureBox { Image = canvas, Dock = DockStyle.Fill });
                form.Shown += (sender, e) => shown.Set();
                form.FormClosed += (sender, e) => Environment.Exit(0);
                Application.Run(form);
            }) { IsBackground = true }.Start();
            shown.WaitOne();
        }
    }
}
