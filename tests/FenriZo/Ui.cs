using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests.FenriZo
{
    /// <summary>Drives controls as the pointer would, through their protected On* raisers.</summary>
    public static class Ui
    {
        public static void Raise(Control c, string method, EventArgs e) =>
            c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(m => m.Name == method && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(e))
                .Invoke(c, new object[] { e });

        static MouseEventArgs At(Point p, MouseButtons b = MouseButtons.Left) => new MouseEventArgs(b, 1, p.X, p.Y, 0);

        public static void Move(Control c, Point p) => Raise(c, "OnMouseMove", At(p, MouseButtons.None));
        public static void Drag(Control c, Point p) => Raise(c, "OnMouseMove", At(p));
        public static void Down(Control c, Point p) => Raise(c, "OnMouseDown", At(p));
        public static void Up(Control c, Point p) => Raise(c, "OnMouseUp", At(p));

        /// <summary>Moves to, presses, releases and clicks at p.</summary>
        public static void Click(Control c, Point p)
        {
            Move(c, p);
            Down(c, p);
            Up(c, p);
            Raise(c, "OnMouseClick", At(p));
        }

        public static void Paint(Control c)
        {
            using (var bmp = new Bitmap(Math.Max(1, c.Width), Math.Max(1, c.Height)))
            using (var g = Graphics.FromImage(bmp))
                Raise(c, "OnPaint", new PaintEventArgs(g, c.ClientRectangle));
        }

        /// <summary>Clicks a grid over the control; returns, per event name, the first point that raised it.</summary>
        public static Dictionary<string, Point> Scan(Control c, List<string> log, int step = 4)
        {
            var first = new Dictionary<string, Point>();
            for (int y = 1; y < c.Height; y += step)
                for (int x = 1; x < c.Width; x += step)
                {
                    log.Clear();
                    Click(c, new Point(x, y));
                    foreach (var name in log)
                        if (!first.ContainsKey(name)) first[name] = new Point(x, y);
                }
            return first;
        }

        public static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        public static void Pump(int ms)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        [ThreadStatic] static System.Windows.Forms.Timer boxWatch;

        /// <summary>
        /// Closes a message box that nothing answers for 20 s, so that a test goes on to its own
        /// checks: a device that answers after the port's timeout makes the program report the
        /// garbled reply in one.
        /// </summary>
        public static void CloseUnansweredBoxes()
        {
            if (boxWatch != null) return;
            var seen = new Dictionary<Form, DateTime>();
            boxWatch = new System.Windows.Forms.Timer { Interval = 1000 };
            boxWatch.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToArray())
                {
                    if (!seen.ContainsKey(box)) seen[box] = DateTime.Now;
                    else if (DateTime.Now - seen[box] > TimeSpan.FromSeconds(20)) { Console.WriteLine("Closed an unanswered message box: " + box.Text); box.Close(); }
                }
            };
            boxWatch.Start();
        }

        /// <summary>Runs act on the UI loop once a form of type T is open (for modal dialogs).</summary>
        public static void WhenOpen<T>(Action<T> act) where T : Form
        {
            CloseUnansweredBoxes();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f is T t && t.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        act(t);
                        return;
                    }
            };
            timer.Start();
        }
    }
}
