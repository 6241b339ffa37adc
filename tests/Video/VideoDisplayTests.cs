using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Accord.Video.FFMPEG;
using SyvezaVideoDisplay;
using Xunit;

namespace Tests.Video
{
    public class VideoDisplayTests
    {
        static void WaitFor(Func<bool> done, int ms = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end) Thread.Sleep(20);
        }

        [Fact]
        public void PlaysACardWithTheOverlayDrawn()
        {
            var cards = VideoDisplay.LocalCameras;
            Assert.Equal(2, cards.Length);
            Assert.Equal(2, cards.Select(c => c.MonikerString).Distinct().Count());
            using (var display = new VideoDisplay { OverlayText = "WWWW", Overlaydisplay = OverlayDisplay.BottomLeft })
            {
                Bitmap seen = null;
                display.NewFrame += (s, e) => { if (seen == null) seen = (Bitmap)e.Image.Clone(); };
                display.Play(cards[1]);
                WaitFor(() => seen != null);
                Assert.True(display.IsPlaying);
                Assert.NotNull(seen);
                bool White(int x, int y) => seen.GetPixel(x, y).ToArgb() == Color.White.ToArgb();
                Assert.Contains(Enumerable.Range(0, 60), x => Enumerable.Range(seen.Height - 25, 20).Any(y => White(x, y)));
                Assert.DoesNotContain(Enumerable.Range(seen.Width - 60, 60), x => Enumerable.Range(seen.Height - 25, 20).Any(y => White(x, y)));
                display.Stop();
                Assert.False(display.IsPlaying);
            }
        }

        [Fact]
        public void ALostCardIsReported()
        {
            var card = VideoDisplay.LocalCameras[0];
            using (var display = new VideoDisplay())
            {
                string error = null;
                display.VideoError += (s, e) => error = e.Message;
                display.Play(card);
                Thread.Sleep(200);
                VideoCapture.CaptureDevices.Unplug(card.MonikerString);
                try
                {
                    WaitFor(() => error != null);
                    Assert.Equal("Capture device lost", error);
                    Assert.False(display.IsPlaying);
                    Assert.DoesNotContain(VideoDisplay.LocalCameras, c => c.MonikerString == card.MonikerString);
                }
                finally
                {
                    VideoCapture.CaptureDevices.Replug(card.MonikerString);
                }
            }
        }

        [Fact]
        public void RecordsAnAviOfWhatWasShown()
        {
            string file = Path.Combine(Path.GetTempPath(), "record-" + Guid.NewGuid() + ".avi");
            using (var display = new VideoDisplay { OverlayText = "Station 1" })
            {
                int frames = 0;
                display.NewFrame += (s, e) => { if (display.IsRecording) Interlocked.Increment(ref frames); };
                display.Play(VideoDisplay.LocalCameras[0]);
                display.StartRecord(file, VideoCodec.MPEG4, 10, 2000000);
                Assert.True(display.IsRecording);
                Thread.Sleep(1200);
                display.StopRecord();
                Assert.False(display.IsRecording);

                var probe = Process.Start(new ProcessStartInfo("ffprobe", "-v error -count_frames -select_streams v:0 -show_entries stream=codec_name,width,height,r_frame_rate,nb_read_frames -of csv=p=0 \"" + file + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
                string[] info = probe.StandardOutput.ReadToEnd().Trim().Split(',');
                probe.WaitForExit();
                Assert.Equal(new[] { "mpeg4", "320", "240", "10/1" }, info.Take(4).ToArray());
                Assert.InRange(int.Parse(info[4]), frames - 1, frames + 1);
                Assert.InRange(frames, 20, 40);
            }
            File.Delete(file);
        }
    }
}
