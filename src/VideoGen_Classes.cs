/*
 * Turns a list of text blocks into a slideshow AVI and then lays a music track under it.
 * Generate_Video picks one random JPEG background and writes an intro frame with the URL, a title
 * frame, one frame per later block and a closing URL frame, then returns the still-open
 * AviManager. Add_Audio picks a random MP3, repeats it into temp.mp3 when it is shorter than ten
 * seconds per block, decodes it to temp.wav, trims it, adds it as the audio stream and closes the
 * AVI. Both steps report progress through the BackgroundWorker the caller assigns first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AviFile;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using NAudio;
using NAudio.Wave;
using NLayer.NAudioSupport;

using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace VideoGen
{
    public sealed class Class_Generation
    {
        private Font fontFirstScreen = new Font("Verdana", 25);

        /// <summary>
        ///  The font used for the strings ( except first screen )
        /// </summary>
        private Font fontStr = new Font("Verdana", 20);



        /// <summary>
        ///  The font used for the Title 
        /// </summary>
        private Font fontTitle = new Font("Verdana", 25, FontStyle.Bold);


        private SolidBrush brushText, brushUrl;
        private Font fontUrl;
        BackgroundWorker backgroundWorker1;

        string progress;

          public  Class_Generation()
        {
            this.fontFirstScreen = new Font("Verdana", 25);
            this.fontUrl = new Font("Verdana", 25, FontStyle.Underline);
            this.brushText = new SolidBrush(Color.Black);
            this.brushUrl = new SolidBrush(Color.Blue);
        }



        /// <summary>
        /// ReportProgress on this worker throws unless WorkerReportsProgress is true, which the
        /// form's designer code sets.
        /// </summary>
        public BackgroundWorker BackgroundWorker1
        {
            get { return backgroundWorker1; }
            set { backgroundWorker1 = value; }
        }

        public string Progress
        {
            get { return progress; }
                   
            set
            {
                progress = value;
                    
            }
        }
        #region Public Methods






        /// <summary>
        /// imagelength is the block count, and the audio is sized at ten seconds per block, so 5
        /// blocks ask for 50 seconds. The AVI is closed on the no-music, success and caught-failure
        /// paths, so nothing can be added to it afterwards.
        /// </summary>
        public void Add_Audio(string music_folder, int imagelength, AviManager aviManager)
        {
            string audiofile = "";
            string musc_file = "";
            if (music_folder != null && music_folder.Length > 0)
            {
                if (!String.IsNullOrEmpty(musc_file) && musc_file.Length > 0)
                {
                    audiofile = musc_file;
                }
                else
                {
                    // Returns an empty string, not null, when the folder tree holds no MP3, which
                    // the length check below relies on.
                    audiofile = SelectMusicFile(music_folder);
                }

                // Without music the AVI is closed holding only its video stream.
                if (audiofile.Length == 0)
                {
                    progress = "No audio is added to AVI...";
                    this.backgroundWorker1.ReportProgress(95);
                    aviManager.Close();
                    return;
                }

                // MP3 paths are looped and decoded here into a WAV path before being added.
                if (audiofile.EndsWith("mp3", StringComparison.OrdinalIgnoreCase))
                {
                    progress = "Adding audio to AVI...";
                    this.backgroundWorker1.ReportProgress(75);
                    audiofile = this.LoopMP3(audiofile, imagelength * 10);
                }
                // If adding the stream fails the AVI is closed here instead, leaving a video
                // without sound; exceptions from LoopMP3 are outside this try and reach
                // RunWorkerCompleted as e.Error.
                try
                {
                    AddAudio(audiofile, imagelength * 10, aviManager);
                }
                catch (System.Exception)
                {
                    progress = "No audio is added to AVI...";
                    this.backgroundWorker1.ReportProgress(95);
                    aviManager.Close();
                }
            }
        }

        private void AddAudio(string wavefile, int seconds, AviManager aviManager)
        {

            // The audio starts at offset 0 of the video; the Close that follows ends all writing
            // to the file, so this has to be the last step on aviManager.
            aviManager.AddAudioStream(wavefile, 0);

            aviManager.Close();

        }

        /// <summary>
        /// Draws one 960x740 slide: the background image or a white fill, then text placed by type.
        /// Text is measured in an 850x600 box and centred in the top 600 pixels, so a 90-pixel-high
        /// block gets yP = (600 - 90) / 2 = 255. FirstScreen puts a fixed message above the URL,
        /// OtherScreen draws left-aligned body text, 2ndScreen draws a centred bold title, and null
        /// or any other type leaves only the background.
        /// </summary>
        private Bitmap CreateSlide(string lines, string type, string background_file)
        {

            Bitmap objBitmap = new Bitmap(960, 740);

            //Create graphics    object for alteration
            Graphics g = Graphics.FromImage(objBitmap);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            if (background_file != null)
            {
                // The image is drawn at its own size from the top-left corner and clipped to the
                // slide, so a larger picture is cropped rather than scaled.
                g.DrawImageUnscaledAndClipped(Image.FromFile(background_file), new Rectangle(0, 0, 960, 740));
            }
            else
            {
                g.FillRectangle(Brushes.White, 0, 0, 960, 740);
            }
            //Measure the space required for a single Line
            SizeF strSize = g.MeasureString(lines, this.fontStr, new SizeF(850, 600));

            //For centering the lines, calculate the starting Y value
            float yP = (600 - strSize.Height) / 2;


            //StringFormat class use to alignment both Horizontal and Vertical

            StringFormat StrFormat = new StringFormat(StringFormatFlags.FitBlackBox);

            if (type != null)
            {
                if (type == "FirstScreen")
                {
                    StrFormat.Alignment = StringAlignment.Center;
                    string _strMessage = "This presentation is brought to you by";

                    // Measured again with the intro font, so the message sets the vertical
                    // position; the URL goes 10 pixels below it.
                    strSize = g.MeasureString(_strMessage, this.fontFirstScreen, new SizeF(850, 600));
                    yP = (600 - strSize.Height) / 2;

                    float xP = 50;
                    RectangleF _rectDraw = new RectangleF(new PointF(xP, yP), new SizeF(860, strSize.Height));
                    g = DrawString(g, _strMessage, this.fontFirstScreen, this.brushText, _rectDraw, StrFormat);

                    SizeF strSize2 = g.MeasureString(lines, this.fontUrl, new SizeF(860, 600));
                    xP = 50;
                    //Draw string 
                    RectangleF rectF2 = new RectangleF(new PointF(xP, yP + strSize.Height + 10), new SizeF(860,
                         strSize2.Height));
                    g = DrawString(g, lines, this.fontUrl, this.brushUrl, rectF2, StrFormat);

                    return objBitmap;

                }
                else if (type == "OtherScreen")
                {
                    //Set String into horizontal is near
                    StrFormat.Alignment = StringAlignment.Near;

                    //Draw string 
                    RectangleF rectF1 = new RectangleF(new PointF(50, yP), new SizeF(860, strSize.Height));
                    g = DrawString(g, lines, this.fontStr, this.brushText, rectF1, StrFormat);

                    return objBitmap;
                }
                else if (type != "2ndScreen")
                {
                    // Unknown types return the background alone; only 2ndScreen falls through to
                    // the title drawing below.
                    return objBitmap;
                }

                StrFormat.Alignment = StringAlignment.Center;
                RectangleF rectF = new RectangleF(new PointF(50, yP), new SizeF(860, 300));
                g = DrawString(g, lines, this.fontTitle, this.brushText, rectF, StrFormat);

                return objBitmap;
            }
            return objBitmap;
        }

        private Graphics DrawString(Graphics g, string strLine, Font strFont, SolidBrush strBrush, RectangleF recF, StringFormat strFormat)
        {

            g.DrawString(
                strLine, //string of text
                strFont, // font
                strBrush, //Color
                recF, strFormat);

            return g;

        }


        /// <summary>
        /// Builds n + 2 frames for n blocks: intro, title, one per later block and a closing intro.
        /// The returned AviManager is still open, and Add_Audio or the caller's cancellation path
        /// closes it.
        /// </summary>
        public AviManager Generate_Video(List<string> lines, string avifilename, string url, string background_folder)
        {
            progress = "Generating Title for the slide...";
            string background_file = SelectBackgroundFile(background_folder);

            Bitmap bm = this.CreateSlide(url, "FirstScreen", background_file);
            AviManager aviManager = new AviManager(avifilename, false);
            this.backgroundWorker1.ReportProgress(10);
            // Uncompressed stream at 0.1 frames per second, so each frame shows for ten seconds;
            // the intro bitmap becomes the first frame.
            VideoStream aviStream = aviManager.AddVideoStream(false, 0.1, bm);
            int lineno = 1;


            foreach (string line in lines)
            {
                // Cancellation is checked before each slide; after a break the closing frame is
                // still added and the partial manager returned.
                if (this.backgroundWorker1.CancellationPending)
                {
                    break;
                }

                if (lineno == 1)
                {
                    bm = this.CreateSlide(line, "2ndScreen", background_file);
                    progress = "Generating Title for the slide...";
                }
                else
                {
                    bm = this.CreateSlide(line, "OtherScreen", background_file);
                    progress = String.Concat("Generating slide ", lineno.ToString(), "...");
                }
                aviStream.AddFrame(bm);
                lineno++;
            }
            this.backgroundWorker1.ReportProgress(80);

            bm = this.CreateSlide(url, "FirstScreen", background_file);
            aviStream.AddFrame(bm);

            return aviManager;

        }

        /// <summary>
        /// Groups the box text into blocks separated by lines that are empty or only spaces,
        /// joining each block's lines with \n including a trailing one, and rewrites the box as a
        /// numbered list. For A\nB\n\nC the list is [A\nB\n, C\n] and the box becomes 1. A\nB\n
        /// then 2. C\n, each followed by one more newline.
        /// </summary>
        public List<string> Get_File(RichTextBox rtb)
        {
            List<string> lines = new List<string>();
            int linenumber = 1;

            string str = "";
            string line;

            string[] reading = rtb.Text.Split('\n');

            // The text is already split, so clearing first lets the loop append numbered blocks to
            // an empty box.
            rtb.Clear();
            for(int j =0;j<reading.Length;j++)
            {
                line = reading[j];
                if (line.Trim(' ').Length > 0)
                {
                    str = String.Concat(str, line, "\n");
                }
                else
                {
                    // A blank line closes the current block; a run of blank lines adds nothing
                    // because str is already empty.
                    if (str.Trim(' ').Length > 0)
                    {
                        lines.Add(str);
                        rtb.Text = String.Concat(rtb.Text, linenumber, ". ", str, "\n");
                        str = "";
                        linenumber = linenumber + 1;
                    }
                }
            }

            // Flushes the last block when the text does not end with a blank line.
            if (str.Trim(' ').Length > 0)
            {
                lines.Add(str);
                rtb.Text = String.Concat(rtb.Text, linenumber, ". ", str, "\n");

            }

            return lines;


        }


        /// <summary>
        /// Same grouping and numbering as the overload above, read from a file; ReadLine strips
        /// both \r\n and \n endings.
        /// </summary>
        public List<string> Get_File(string filename, RichTextBox rtb)
        {

            rtb.Clear();

            string line;

            StreamReader sr = new StreamReader(filename, Encoding.Default, true);

            List<string> lines = new List<string>();
            int linenumber = 1;

            string str = "";
            while ((line = sr.ReadLine()) != null)
            {
                if (line.Trim(' ').Length>0)
                {
                    str = String.Concat(str, line, "\n");
                }
                else
                {
                    if (str.Trim(' ').Length > 0)
                    {
                        lines.Add(str);
                        rtb.Text = String.Concat(rtb.Text, linenumber, ". ", str, "\n");
                        str = "";
                        linenumber = linenumber + 1;
                    }
                }
            }
            sr.Close();

            if (str.Trim(' ').Length > 0)
            {
                lines.Add(str);
                rtb.Text = String.Concat(rtb.Text, linenumber, ". ", str, "\n");
            }

            return lines;

        }

        /// <summary>
        /// Returns a WAV path covering the needed seconds of audio. A shorter track is concatenated
        /// into temp.mp3 in the working directory: 20 s against 50 s gives counter = 50 / 20 + 1 =
        /// 3.5, so the loop runs for i = 0..3, writes four copies and sets total = 70.
        /// </summary>
        public string LoopMP3(string file, int seconds)
        {
            Mp3FileReader SourceMP3 = new Mp3FileReader(file, wf => new Mp3FrameDecompressor(wf));

            double total_seconds = SourceMP3.TotalTime.TotalSeconds;

            // Created before the length check, so temp.mp3 is emptied on every call even when no
            // looping happens.
            FileStream fsOutput = new FileStream("temp.mp3", FileMode.Create, FileAccess.Write);
            string mp3_file = file;
            double total = total_seconds;
            if (total_seconds < seconds)
            {
                double counter = seconds / total_seconds + 1;
                total = total_seconds * counter;
                progress = "Looping audio...";
                this.backgroundWorker1.ReportProgress(80);

                for (int i = 0; i < counter; i++)
                {
                    this.backgroundWorker1.ReportProgress(85);
                    WriteOnce(file, fsOutput);
                    mp3_file = "temp.mp3";
                }
            }
            fsOutput.Close();

            SourceMP3.Dispose();

            progress = "Converting mp3 to wav...";
            this.backgroundWorker1.ReportProgress(90);
            // total is the length of the file being decoded, which lets Mp3ToWav decide whether to
            // trim.
            return this.Mp3ToWav(mp3_file, "temp.wav", seconds, total);

        }

        /// <summary>
        /// Decodes the whole MP3 to outputFile. When total exceeds seconds, it copies the first
        /// seconds + 1 into tempSlice.wav and returns that path, so total 70 with seconds 50 keeps
        /// 51 seconds; otherwise the untrimmed file is returned.
        /// </summary>
        public string Mp3ToWav(string mp3File, string outputFile,
            int seconds, double total)
        {
            string tempfile = outputFile;
            progress = "Reading mp3...";
            this.backgroundWorker1.ReportProgress(90);
            FileStream fs = new FileStream(mp3File, FileMode.Open);
            Mp3FileReader reader = new Mp3FileReader(fs, wf => new Mp3FrameDecompressor(wf));
            WaveFileWriter.CreateWaveFile(outputFile, reader);
            fs.Close();
            reader.Close();
            progress = "Finalizing wav file...";
            this.backgroundWorker1.ReportProgress(92);
            if (total > seconds)
            {
                var timeSpanToKeep = new TimeSpan(
                    0, 0, seconds + 1);

                outputFile = "tempSlice.wav";
                TrimWavFile(tempfile, outputFile, timeSpanToKeep);

            }

            return outputFile;
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Picks one .jpg uniformly at random from the folder and its subfolders; null makes
        /// CreateSlide use a white fill.
        /// </summary>
        private string SelectBackgroundFile(string folder)
        {
            Random rand = new Random();

            string[] originalFileNames = Directory.GetFiles(folder, "*.jpg", SearchOption.AllDirectories);
            if (originalFileNames.Length > 0)
            {
                int counter = rand.Next(0, originalFileNames.Length);
                return originalFileNames[counter];
            }
            return null;
        }


        private string SelectMusicFile(string folder)
        {
            Random rand = new Random();

            string[] originalFileNames = Directory.GetFiles(folder, "*.mp3", SearchOption.AllDirectories);
            if (originalFileNames.Length > 0)
            {
                int counter = rand.Next(0, originalFileNames.Length);
                return originalFileNames[counter];
            }
            return "";
        }





        /// <summary>
        /// Copies the WAV data from its start in chunks of up to 1024 bytes until endPos bytes are
        /// written, stopping early if the data ends first.
        /// </summary>
        private static void TrimWavFile(WaveFileReader reader, WaveFileWriter writer, Int32 endPos)
        {
            reader.Position = 0;
            byte[] buffer = new byte[1024];
            while (reader.Position < endPos)
            {
                // The last chunk is shortened so exactly endPos bytes are copied.
                var bytesRequired = (int)(endPos - reader.Position);
                if (bytesRequired > 0)
                {
                    var bytesToRead = Math.Min(bytesRequired, buffer.Length);
                    var bytesRead = reader.Read(buffer, 0, bytesToRead);
                    if (bytesRead > 0)
                    {
                        writer.WriteData(buffer, 0, bytesRead);
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        public static void TrimWavFile(string inPath, string outPath, TimeSpan lengthToKeep)
        {
            using (WaveFileReader reader = new WaveFileReader(inPath))
            {
                using (WaveFileWriter writer = new WaveFileWriter(outPath, reader.WaveFormat))
                {
                    // Integer division drops the fraction: 44.1 kHz 16-bit stereo gives 176400 /
                    // 1000 = 176 bytes per ms, so 51 s keeps 8,976,000 bytes, about 50.88 s of
                    // sound.
                    int bytesPerMillisecond = reader.WaveFormat.AverageBytesPerSecond / 1000;

                    int endPos = (int)lengthToKeep.TotalMilliseconds * bytesPerMillisecond;
                    // Rounds down to a whole block so no sample frame is cut in half; with
                    // BlockAlign 4 the value above stays the same.
                    endPos = endPos - (endPos % reader.WaveFormat.BlockAlign);

                    TrimWavFile(reader, writer, endPos);
                }
            }
        }


        /// <summary>
        /// Appends every MP3 frame of file to output as raw bytes without re-encoding; the ID3v2
        /// tag is copied only while output is empty, so a looped file carries one tag at its start.
        /// </summary>
        private void WriteOnce(String file, Stream output)
        {
            Mp3Frame frame;
            Mp3FileReader SourceMP3 = new Mp3FileReader(file, wf => new Mp3FrameDecompressor(wf));

            if (output.Position == 0 && SourceMP3.Id3v2Tag != null)
            {
                output.Write(SourceMP3.Id3v2Tag.RawData, 0, SourceMP3.Id3v2Tag.RawData.Length);
            }

            while ((frame = SourceMP3.ReadNextFrame()) != null)
            {
                output.Write(frame.RawData, 0, frame.RawData.Length);
            }
            SourceMP3.Close();

        }



        #endregion
    }

}
