// Stand-in for the AviFile library (a .NET wrapper of Windows' avifil32.dll, which no registry serves).
// Holds only what TextToVideoConverter calls: the frames of one uncompressed 24-bit video stream,
// kept as bottom-up DIB rows until AviManager.Close writes them.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AviFile
{
    public class VideoStream
    {
        internal readonly double FrameRate;
        internal readonly int Width, Height;
        internal readonly List<byte[]> Frames = new List<byte[]>();

        internal VideoStream(double frameRate, Bitmap firstFrame)
        {
            FrameRate = frameRate;
            Width = firstFrame.Width;
            Height = firstFrame.Height;
            AddFrame(firstFrame);
        }

        public void AddFrame(Bitmap bitmap)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            byte[] frame = new byte[data.Stride * Height];
            for (int y = 0; y < Height; y++)
            {
                Marshal.Copy(data.Scan0 + (Height - 1 - y) * data.Stride, frame, y * data.Stride, data.Stride);
            }
            bitmap.UnlockBits(data);
            Frames.Add(frame);
        }
    }
}
