// Stand-in for NLayer.NAudioSupport (the glue between NAudio and the NLayer MP3 decoder, which no registry serves).
// Shows an NAudio Mp3Frame to NLayer as an IMpegFrame: its header fields, and its bits after the header and CRC.
using NAudio.Wave;

namespace NLayer.NAudioSupport
{
    internal class Mp3FrameView : IMpegFrame
    {
        private int bitPosition;

        public Mp3Frame Frame { get; set; }

        public int SampleRate { get { return Frame.SampleRate; } }
        public int SampleRateIndex { get { return (Frame.RawData[2] >> 2) & 3; } }
        public int FrameLength { get { return Frame.FrameLength; } }
        public int BitRate { get { return Frame.BitRate; } }
        public NLayer.MpegLayer Layer { get { return (NLayer.MpegLayer)(4 - (int)Frame.MpegLayer); } }
        public MpegChannelMode ChannelMode { get { return (MpegChannelMode)Frame.ChannelMode; } }
        public int ChannelModeExtension { get { return Frame.ChannelExtension; } }
        public int SampleCount { get { return Frame.SampleCount; } }
        public int BitRateIndex { get { return Frame.BitRateIndex; } }
        public bool IsCopyrighted { get { return Frame.Copyright; } }
        public bool HasCrc { get { return Frame.CrcPresent; } }
        public bool IsCorrupted { get { return false; } }

        public NLayer.MpegVersion Version
        {
            get
            {
                if (Frame.MpegVersion == NAudio.Wave.MpegVersion.Version1) return NLayer.MpegVersion.Version1;
                if (Frame.MpegVersion == NAudio.Wave.MpegVersion.Version2) return NLayer.MpegVersion.Version2;
                return NLayer.MpegVersion.Version25;
            }
        }

        public void Reset()
        {
            bitPosition = (HasCrc ? 6 : 4) * 8;
        }

        public int ReadBits(int bitCount)
        {
            int value = 0;
            for (int i = 0; i < bitCount; i++, bitPosition++)
            {
                int octet = bitPosition / 8 < Frame.RawData.Length ? Frame.RawData[bitPosition / 8] : 0;
                value = (value << 1) | ((octet >> (7 - bitPosition % 8)) & 1);
            }
            return value;
        }
    }
}
