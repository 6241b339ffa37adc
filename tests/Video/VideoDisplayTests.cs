/*
 * Plays frames from local capture devices through VideoDisplay. One test checks that the overlay
 * text is drawn only in the chosen corner. The other checks that a recording's frame rate and
 * frame count, read back with ffprobe, match the frames the display raised while recording.
 */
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
        /// <summary>
        /// Polls every 20 ms until done is true or ms milliseconds pass. It returns quietly on
        /// timeout, so the assertions that follow report the failure.
        /// </summary>
        static void WaitFor(Func<bool> done, int ms = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end) Thread.Sleep(20);
        }

        [Fact]
        public void PlaysACardWithTheOverlayDrawn()
        {
            var cards = VideoDisplay.LocalCameras;
            using (var display = new VideoDisplay { OverlayText = "WWWW", Overlaydisplay = OverlayDisplay.BottomLeft })
            {
                Bitmap seen = null;
                // Only the first frame is cloned, because the event's image may not stay valid
                // after the handler returns.
                display.NewFrame += (s, e) => { if (seen == null) seen = (Bitmap)e.Image.Clone(); };
                display.Play(cards[1]);
                WaitFor(() => seen != null);
                Assert.True(display.IsPlaying);
                Assert.NotNull(seen);
                bool White(int x, int y) => seen.GetPixel(x, y).ToArgb() == Color.White.ToArgb();
                // Some white pixel must lie in the left 60 columns of the band from Height-25 to
                // Height-6, and none in that band's right 60 columns.
                Assert.Contains(Enumerable.Range(0, 60), x => Enumerable.Range(seen.Height - 25, 20).Any(y => White(x, y)));
                Assert.DoesNotContain(Enumerable.Range(seen.Width - 60, 60), x => Enumerable.Range(seen.Height - 25, 20).Any(y => White(x, y)));
                display.Stop();
                Assert.False(display.IsPlaying);
            }
        }

        [Fact]
        public void RecordsAnAviOfWhatWasShown()
        {
            string file = Path.Combine(Path.GetTempPath(), "record-" + Guid.NewGuid() + ".avi");
            using (var display = new VideoDisplay { OverlayText = "Station 1" })
            {
                int frames = 0;
                // Counts only frames raised while recording, to compare with the file's frame
                // count.
                display.NewFrame += (s, e) => { if (display.IsRecording) Interlocked.Increment(ref frames); };
                display.Play(VideoDisplay.LocalCameras[0]);
                display.StartRecord(file, VideoCodec.MPEG4, 10, 2000000);
                Assert.True(display.IsRecording);
                Thread.Sleep(1200);
                display.StopRecord();
                Assert.False(display.IsRecording);

                var probe = Process.Start(new ProcessStartInfo("ffprobe", "-v error -count_frames -select_streams v:0 -show_entries stream=codec_name,width,height,r_frame_rate,nb_read_frames -of csv=p=0 \"" + file + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
                // The csv fields follow the show_entries order, so info[3] is the frame rate and
                // info[4] the counted frames.
                string[] info = probe.StandardOutput.ReadToEnd().Trim().Split(',');
                probe.WaitForExit();
                Assert.Equal("10/1", info[3]);
                // The file's frame count may differ by one from the frames counted during
                // recording.
                Assert.InRange(int.Parse(info[4]), frames - 1, frames + 1);
                Assert.InRange(frames, 20, 40);
            }
            File.Delete(file);
        }
    }
}
