// Stand-in for the video encoder library: VideoCodec and the VideoFileWriter members that
// SyvezaVideoDisplay calls. Each frame is handed as raw BGR24 to Debian's ffmpeg, which writes
// the file with the codec, frame rate and bit rate asked for.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Accord.Video.FFMPEG
{
    /// <summary>The .avi files here are MPEG-4 either way.</summary>
    public enum VideoCodec
    {
        Default,
        MPEG4
    }

    public class VideoFileWriter : IDisposable
    {
        Process ffmpeg;
        Stream input;
        int width, height;

        public bool IsOpen => ffmpeg != null;

        public void Open(string fileName, int width, int height, int frameRate, VideoCodec codec, int bitRate)
        {
            if (frameRate <= 0)
                throw new ArgumentException("The frame rate must be positive", nameof(frameRate));
            this.width = width;
            this.height = height;
            // The callers write Windows paths; ffmpeg here wants this system's separators.
            fileName = fileName.Replace('\\', Path.DirectorySeparatorChar);
            // Opening fails where the file cannot be made, before any frame is written.
            File.Create(fileName).Dispose();
            var info = new ProcessStartInfo("ffmpeg",
                $"-loglevel error -y -f rawvideo -pix_fmt bgr24 -s {width}x{height} -r {frameRate} -i - -c:v mpeg4 -b:v {bitRate} \"{fileName}\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardError = true,
            };
            ffmpeg = Process.Start(info);
            ffmpeg.ErrorDataReceived += (s, e) => { };
            ffmpeg.BeginErrorReadLine();
            input = ffmpeg.StandardInput.BaseStream;
        }

        public void WriteVideoFrame(Bitmap frame)
        {
            if (input == null)
                throw new IOException("The writer is not open");
            var data = frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            try
            {
                var row = new byte[width * 3];
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
                    input.Write(row, 0, row.Length);
                }
            }
            finally
            {
                frame.UnlockBits(data);
            }
        }

        public void Close()
        {
            if (ffmpeg == null)
                return;
            input.Close();
            ffmpeg.WaitForExit(10000);
            ffmpeg.Dispose();
            ffmpeg = null;
            input = null;
        }

        public void Dispose() => Close();
    }
}
