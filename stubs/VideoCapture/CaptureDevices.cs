// Stand-in for the video capture cards (no capture hardware is on this machine). It lists two
// cards, each with a name and a moniker string; the one opened delivers generated frames (a
// moving bar and a band of noise) at a steady rate, and reports an error when the card is lost
// (Unplug, as a test does; or, for a run by hand, the file that VIDEOCAPTURE_UNPLUGGED names
// holding the card's moniker).
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;

namespace VideoCapture
{
    public class CaptureDeviceInfo
    {
        public string Name { get; }
        public string Moniker { get; }

        public CaptureDeviceInfo(string name, string moniker)
        {
            Name = name;
            Moniker = moniker;
        }
    }

    public static class CaptureDevices
    {
        static readonly CaptureDeviceInfo[] cards =
        {
            new CaptureDeviceInfo("Stand-in Capture Card 1", @"@device:pnp:\\?\stand-in#capture#1"),
            new CaptureDeviceInfo("Stand-in Capture Card 2", @"@device:pnp:\\?\stand-in#capture#2"),
        };
        static readonly System.Collections.Generic.HashSet<string> unplugged = new System.Collections.Generic.HashSet<string>();

        public static CaptureDeviceInfo[] List() => cards.Where(c => !IsUnplugged(c.Moniker)).ToArray();

        public static void Unplug(string moniker) { lock (unplugged) unplugged.Add(moniker); }

        public static void Replug(string moniker) { lock (unplugged) unplugged.Remove(moniker); }

        internal static bool IsUnplugged(string moniker)
        {
            lock (unplugged)
                if (unplugged.Contains(moniker)) return true;
            string file = Environment.GetEnvironmentVariable("VIDEOCAPTURE_UNPLUGGED");
            return !string.IsNullOrEmpty(file) && File.Exists(file) && File.ReadAllText(file).Contains(moniker);
        }
    }

    /// <summary>An opened card: raises Frame about FrameRate times a second on its own thread.</summary>
    public class CaptureSource
    {
        public const int Width = 320, Height = 240, FrameRate = 25;
        readonly string moniker;
        volatile bool running;
        Thread thread;

        public event Action<Bitmap> Frame;
        public event Action<string> Error;

        public CaptureSource(string moniker)
        {
            if (!cardExists(moniker))
                throw new ArgumentException("No capture device " + moniker);
            this.moniker = moniker;
        }

        static bool cardExists(string moniker) => CaptureDevices.List().Any(c => c.Moniker == moniker);

        public bool IsRunning => running;

        public void Start()
        {
            running = true;
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            running = false;
            if (thread != null && thread != Thread.CurrentThread)
                thread.Join(1000);
        }

        readonly Random random = new Random();

        /// <summary>A band of noise across the middle, as a live picture has, so video files grow as real ones do.</summary>
        void Snow(Bitmap frame)
        {
            var band = new Rectangle(0, Height / 2 - 30, Width, 60);
            var data = frame.LockBits(band, System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            var bytes = new byte[data.Stride * band.Height];
            random.NextBytes(bytes);
            System.Runtime.InteropServices.Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
            frame.UnlockBits(data);
        }

        void Run()
        {
            int n = 0;
            var next = DateTime.Now;
            // No text is drawn here: libgdiplus's font cache breaks when two threads draw text.
            while (running)
            {
                if (CaptureDevices.IsUnplugged(moniker))
                {
                    running = false;
                    Error?.Invoke("Capture device lost");
                    return;
                }
                using (var frame = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                {
                    using (var g = Graphics.FromImage(frame))
                    {
                        g.Clear(Color.DarkSlateBlue);
                        g.FillRectangle(Brushes.Orange, (n * 4) % Width, 0, 24, Height);
                    }
                    Snow(frame);
                    Frame?.Invoke(frame);
                }
                n++;
                next = next.AddMilliseconds(1000.0 / FrameRate);
                int wait = (int)(next - DateTime.Now).TotalMilliseconds;
                if (wait > 0) Thread.Sleep(wait);
            }
        }
    }
}
