/*
 * Shows one capture card's picture. Play stops any earlier source, draws the overlay text once
 * into a small bitmap and subscribes to the new source's Frame and Error events. On the capture
 * thread each frame gets the overlay stamped in the chosen corner, goes to the recorder under
 * recordLock and then to NewFrame. A clone of it then replaces lastFrame, and a posted Invalidate
 * makes OnPaint draw that clone on the UI thread. The old clone is disposed inside a lock on
 * itself, the same lock OnPaint holds while drawing.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Accord.Video.FFMPEG;
using VideoCapture;

namespace SyvezaVideoDisplay
{
    /// <summary>The corner the overlay text is drawn in.</summary>
    public enum OverlayDisplay
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    public class NewFrameEventArgs : EventArgs
    {
        /// <summary>The frame, with the overlay drawn; it is reused after the handlers return.</summary>
        public Bitmap Image { get; }

        public NewFrameEventArgs(Bitmap image)
        {
            Image = image;
        }
    }

    public class VideoErrorEventArgs : EventArgs
    {
        public string Message { get; }

        public VideoErrorEventArgs(string message)
        {
            Message = message;
        }
    }

    /// <summary>
    /// Shows one capture card's live picture with an overlay text, hands each frame on through
    /// NewFrame (on the capture thread) and can record what it shows to a video file.
    /// </summary>
    public class VideoDisplay : Control
    {
        /// <summary>A capture card: its name and the moniker that opens it.</summary>
        public class Camera
        {
            public string Name { get; set; }
            public string MonikerString { get; set; }

            public Camera(string name, string moniker)
            {
                Name = name;
                MonikerString = moniker;
            }
        }

        public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);
        public delegate void VideoErrorEventHandler(object sender, VideoErrorEventArgs eventArgs);

        public event NewFrameEventHandler NewFrame;
        public event VideoErrorEventHandler VideoError;

        /// <summary>The capture cards present.</summary>
        public static Camera[] LocalCameras => CaptureDevices.List().Select(c => new Camera(c.Name, c.Moniker)).ToArray();

        /// <summary>
        /// The text and font are read only in Play, so changes show from the next Play. The corner
        /// is read on each frame.
        /// </summary>
        public string OverlayText { get; set; } = string.Empty;
        public OverlayDisplay Overlaydisplay { get; set; } = OverlayDisplay.BottomLeft;
        public Font OverlayFont { get; set; } = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);

        CaptureSource source;
        VideoFileWriter writer;
        readonly object recordLock = new object();
        Bitmap lastFrame;
        /// <summary>The overlay text drawn once by Play: text drawn on the capture thread while the window draws its own corrupts libgdiplus's font cache.</summary>
        Bitmap overlay;

        public bool IsPlaying => source != null && source.IsRunning;

        public bool IsRecording
        {
            get { lock (recordLock) return writer != null; }
        }

        public VideoDisplay()
        {
            DoubleBuffered = true;
            BackColor = Color.Black;
        }

        public void Play(Camera camera)
        {
            // Closes the previous source and any recording before a new overlay is drawn.
            Stop();
            overlay?.Dispose();
            SizeF size;
            using (var probe = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(probe))
                size = g.MeasureString(OverlayText, OverlayFont);
            // Rounds the measured size up and adds 1 px so the shadow copy drawn at (1, 1) fits.
            // For example, 100.2 × 19.6 gives 102 × 21.
            overlay = new Bitmap((int)Math.Ceiling(size.Width) + 1, (int)Math.Ceiling(size.Height) + 1);
            using (var g = Graphics.FromImage(overlay))
            {
                g.DrawString(OverlayText, OverlayFont, Brushes.Black, 1, 1);
                // Drawing black at (1, 1) under white at (0, 0) gives a shadow that keeps the text
                // readable on light and dark pictures.
                g.DrawString(OverlayText, OverlayFont, Brushes.White, 0, 0);
            }
            source = new CaptureSource(camera.MonikerString);
            source.Frame += Source_Frame;
            // Closes the recording before reporting, so the file is finished when VideoError
            // handlers run.
            source.Error += message =>
            {
                StopRecord();
                VideoError?.Invoke(this, new VideoErrorEventArgs(message));
            };
            source.Start();
        }

        public void Stop()
        {
            if (source != null)
            {
                source.Stop();
                source = null;
            }
            StopRecord();
        }

        void Source_Frame(Bitmap frame)
        {
            using (var g = Graphics.FromImage(frame))
            {
                // Left corners sit 4 px in, and right corners leave 3 px after the overlay. For
                // example, a 720 px frame with a 102 px overlay gives x = 615.
                int x = Overlaydisplay == OverlayDisplay.TopLeft || Overlaydisplay == OverlayDisplay.BottomLeft ? 4 : frame.Width - overlay.Width - 3;
                int y = Overlaydisplay == OverlayDisplay.TopLeft || Overlaydisplay == OverlayDisplay.TopRight ? 4 : frame.Height - overlay.Height - 3;
                g.DrawImage(overlay, x, y, overlay.Width, overlay.Height);
            }
            // StartRecord and StopRecord swap or close the writer under this same lock, so it is
            // not closed in the middle of a frame.
            lock (recordLock)
                writer?.WriteVideoFrame(frame);
            NewFrame?.Invoke(this, new NewFrameEventArgs(frame));
            // NewFrame handlers have returned by now, so the clone is what outlives this call.
            var copy = (Bitmap)frame.Clone();
            // The swap is atomic, so OnPaint reads either the old clone or the new one. Locking
            // the old clone before disposing it waits for a paint that is still drawing it.
            var old = System.Threading.Interlocked.Exchange(ref lastFrame, copy);
            if (old != null)
                lock (old) old.Dispose();
            // BeginInvoke needs a window handle. It posts Invalidate to the UI thread without
            // blocking capture.
            if (IsHandleCreated)
                BeginInvoke((Action)Invalidate);
        }

        /// <summary>Records the frames shown from now on, at fps frames a second.</summary>
        public void StartRecord(string path, VideoCodec codec, int fps, int bitRate)
        {
            var recorder = new VideoFileWriter();
            // The writer opens outside the lock, so frames keep flowing while the file opens. Any
            // writer it replaces is closed inside the lock.
            recorder.Open(path, CaptureSource.Width, CaptureSource.Height, fps, codec, bitRate);
            lock (recordLock)
            {
                writer?.Close();
                writer = recorder;
            }
        }

        public void StopRecord()
        {
            lock (recordLock)
            {
                writer?.Close();
                writer = null;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Reads the field once, so the same bitmap is locked and drawn even if a new frame
            // swaps in meanwhile.
            var frame = lastFrame;
            if (frame != null)
            {
                lock (frame)
                    e.Graphics.DrawImage(frame, ClientRectangle);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Stop();
            base.Dispose(disposing);
        }
    }
}
