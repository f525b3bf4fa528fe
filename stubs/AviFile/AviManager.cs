// Stand-in for the AviFile library (a .NET wrapper of Windows' avifil32.dll, which no registry serves).
// Holds only what TextToVideoConverter calls. The file is written on Close: RIFF 'AVI ' with an
// uncompressed 24-bit 'vids' stream and, where AddAudioStream was called, an 'auds' stream carrying
// the WAV file's own format and samples, interleaved with the frames, and an idx1 index.
// Only new files are written (the program never opens one), and frames are never compressed.
using System;
using System.Drawing;
using System.IO;
using System.Text;

namespace AviFile
{
    public class AviManager
    {
        private readonly string fileName;
        private VideoStream video;
        private byte[] audioFormat, audioData;
        private int audioStartFrame;

        /// <summary>
        /// The open argument is ignored here, while AviFile opens the existing file when it is
        /// true.
        /// </summary>
        public AviManager(string fileName, bool open)
        {
            this.fileName = fileName;
        }

        public VideoStream AddVideoStream(bool isCompressed, double frameRate, Bitmap firstFrame)
        {
            video = new VideoStream(frameRate, firstFrame);
            return video;
        }

        public void AddAudioStream(string waveFileName, int startAtFrameIndex)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(waveFileName)))
            {
                reader.ReadBytes(12);
                while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                {
                    string id = Encoding.ASCII.GetString(reader.ReadBytes(4));
                    byte[] body = reader.ReadBytes(reader.ReadInt32());
                    if (body.Length % 2 == 1) reader.ReadByte();
                    if (id == "fmt ") audioFormat = body;
                    if (id == "data") audioData = body;
                }
            }
            if (audioFormat == null || audioData == null) throw new InvalidDataException("Not a WAV file: " + waveFileName);
            audioStartFrame = startAtFrameIndex;
        }

        public void Close()
        {
            int frameBytes = video.Frames[0].Length;
            int blockAlign = audioData == null ? 1 : BitConverter.ToUInt16(audioFormat, 12);
            int bytesPerSecond = audioData == null ? 0 : BitConverter.ToInt32(audioFormat, 8);
            int audioPerFrame = (int)(bytesPerSecond / video.FrameRate) / blockAlign * blockAlign;
            BinaryWriter index = new BinaryWriter(new MemoryStream());

            using (BinaryWriter w = new BinaryWriter(File.Create(fileName)))
            {
                long riff = Begin(w, "RIFF", "AVI ");
                long hdrl = Begin(w, "LIST", "hdrl");
                long chunk = Begin(w, "avih", null);
                w.Write((int)(1000000 / video.FrameRate));
                w.Write((int)((frameBytes + audioPerFrame) * video.FrameRate));
                w.Write(0);
                w.Write(0x10);
                w.Write(video.Frames.Count);
                w.Write(0);
                w.Write(audioData == null ? 1 : 2);
                w.Write(Math.Max(frameBytes, audioPerFrame));
                w.Write(video.Width);
                w.Write(video.Height);
                w.Write(new byte[16]);
                End(w, chunk);

                long strl = Begin(w, "LIST", "strl");
                WriteStreamHeader(w, "vids", "DIB ", 1000, (int)Math.Round(video.FrameRate * 1000), 0, video.Frames.Count, frameBytes, 0);
                chunk = Begin(w, "strf", null);
                w.Write(40);
                w.Write(video.Width);
                w.Write(video.Height);
                w.Write((short)1);
                w.Write((short)24);
                w.Write(0);
                w.Write(frameBytes);
                w.Write(new byte[16]);
                End(w, chunk);
                End(w, strl);

                if (audioData != null)
                {
                    strl = Begin(w, "LIST", "strl");
                    WriteStreamHeader(w, "auds", "\0\0\0\0", blockAlign, bytesPerSecond, (int)(audioStartFrame / video.FrameRate * bytesPerSecond / blockAlign),
                        audioData.Length / blockAlign, audioPerFrame, blockAlign);
                    chunk = Begin(w, "strf", null);
                    w.Write(audioFormat);
                    End(w, chunk);
                    End(w, strl);
                }
                End(w, hdrl);

                long movi = Begin(w, "LIST", "movi");
                int audioDone = 0;
                for (int i = 0; i < video.Frames.Count; i++)
                {
                    WriteData(w, movi, index, "00db", video.Frames[i], 0, frameBytes);
                    int audioBytes = audioData == null ? 0 : audioData.Length - audioDone;
                    if (i + 1 < video.Frames.Count) audioBytes = Math.Min(audioBytes, audioPerFrame);
                    if (audioBytes > 0) WriteData(w, movi, index, "01wb", audioData, audioDone, audioBytes);
                    audioDone += audioBytes;
                }
                End(w, movi);

                chunk = Begin(w, "idx1", null);
                w.Write(((MemoryStream)index.BaseStream).ToArray());
                End(w, chunk);
                End(w, riff);
            }
        }

        private static void WriteStreamHeader(BinaryWriter w, string type, string handler, int scale, int rate, int start, int length, int bufferSize, int sampleSize)
        {
            long chunk = Begin(w, "strh", null);
            w.Write(Encoding.ASCII.GetBytes(type));
            w.Write(Encoding.ASCII.GetBytes(handler));
            w.Write(0);
            w.Write(0);
            w.Write(0);
            w.Write(scale);
            w.Write(rate);
            w.Write(start);
            w.Write(length);
            w.Write(bufferSize);
            w.Write(-1);
            w.Write(sampleSize);
            w.Write(new byte[8]);
            End(w, chunk);
        }

        /// <summary>
        ///  Writes one chunk of the movi list and its entry of the index (offset from the list's type)
        /// </summary>
        private static void WriteData(BinaryWriter w, long movi, BinaryWriter index, string id, byte[] data, int offset, int count)
        {
            index.Write(Encoding.ASCII.GetBytes(id));
            index.Write(0x10);
            index.Write((int)(w.BaseStream.Position - movi));
            index.Write(count);
            long chunk = Begin(w, id, null);
            w.Write(data, offset, count);
            End(w, chunk);
        }

        /// <summary>
        ///  Writes a chunk's id, room for its size and the list type, if any; returns where its data begins
        /// </summary>
        private static long Begin(BinaryWriter w, string id, string type)
        {
            w.Write(Encoding.ASCII.GetBytes(id));
            w.Write(0);
            long start = w.BaseStream.Position;
            if (type != null) w.Write(Encoding.ASCII.GetBytes(type));
            return start;
        }

        /// <summary>
        ///  Fills in the size of the chunk whose data began at start, and pads it to an even length
        /// </summary>
        private static void End(BinaryWriter w, long start)
        {
            long end = w.BaseStream.Position;
            w.Seek((int)(start - 4), SeekOrigin.Begin);
            w.Write((int)(end - start));
            w.Seek((int)end, SeekOrigin.Begin);
            if ((end - start) % 2 == 1) w.Write((byte)0);
        }
    }
}
