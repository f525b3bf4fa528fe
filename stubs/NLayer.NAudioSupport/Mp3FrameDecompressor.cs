// Stand-in for NLayer.NAudioSupport (the glue between NAudio and the NLayer MP3 decoder, which no registry serves).
// Lets NAudio's Mp3FileReader decode through NLayer's fully managed MpegFrameDecoder instead of Windows' ACM codec.
using NAudio.Wave;

namespace NLayer.NAudioSupport
{
    public class Mp3FrameDecompressor : IMp3FrameDecompressor
    {
        private readonly MpegFrameDecoder decoder = new MpegFrameDecoder();
        private readonly Mp3FrameView view = new Mp3FrameView();

        public Mp3FrameDecompressor(WaveFormat waveFormat)
        {
            OutputFormat = WaveFormat.CreateIeeeFloatWaveFormat(waveFormat.SampleRate, waveFormat.Channels);
        }

        public WaveFormat OutputFormat { get; private set; }

        public int DecompressFrame(Mp3Frame frame, byte[] dest, int destOffset)
        {
            view.Frame = frame;
            view.Reset();
            return decoder.DecodeFrame(view, dest, destOffset);
        }

        public void Reset()
        {
            decoder.Reset();
        }

        public void Dispose()
        {
        }
    }
}
