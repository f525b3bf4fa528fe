/*
 * Tests drive the converter in two ways: through the form's controls, or by calling
 * Class_Generation directly with a worker built here. Every output AVI is checked by running
 * ffprobe or ffmpeg as child processes and comparing their CSV output. Each call to NewFolder
 * gives a fresh temp folder, so tests share no inputs. WaitForReset pumps the message loop until
 * the progress panel hides, so asynchronous runs can finish inside a test.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AviFile;
using NAudio.Wave;
using VideoGen;
using Xunit;

namespace TextToVideoConverter.Tests
{
    /// <summary>
    ///  The jobs of ../shared/JOBS.md, in one class so that the tests, which share the
    ///  working folder (temp.mp3, temp.wav) and libgdiplus, run one after another
    /// </summary>
    public class JobTests
    {
        private static readonly string Mp3 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tone3s.mp3");
        /// <summary>
        /// These are the paragraphs Get_File is expected to return for the text at 347: runs of
        /// blank lines collapse, and each paragraph keeps its trailing "\n".
        /// </summary>
        private static readonly List<string> Paragraphs = new List<string> { "Title\n", "First slide\n", "Second slide\nits second line\n" };

        [Fact]
        public void Start_ShowsEveryControlInsideTheWindow()
        {
            using (Form form = new global::TextToVideoConverter.TextToVideoConverter())
            {
                form.Show();
                AssertInside(form);
                Assert.False(Find(form, "txt_Output").Bounds.IntersectsWith(Find(form, "txt_Url").Bounds), "txt_Output lies over txt_Url");
            }
        }

        [Fact]
        public void Get_File_SplitsAFileIntoNumberedParagraphs()
        {
            string file = Path.Combine(NewFolder(), "text.txt");
            File.WriteAllText(file, "Title\n\nFirst slide\n\n\nSecond slide\nits second line\n");
            RichTextBox rtb = new RichTextBox();

            List<string> lines = new Class_Generation().Get_File(file, rtb);

            Assert.Equal(Paragraphs, lines);
            // Each paragraph is shown with a "N. " prefix and followed by one extra "\n".
            Assert.Equal("1. Title\n\n2. First slide\n\n3. Second slide\nits second line\n\n", rtb.Text);
        }

        [Fact]
        public void Generate_Video_WritesTheUrlScreensAndASlideAParagraphOnTheBackground()
        {
            string avi = Path.Combine(NewFolder(), "out.avi");
            Class_Generation gen = NewGeneration();

            AviManager aviManager = gen.Generate_Video(Paragraphs, avi, "www.example.com", BackgroundFolder(Color.Red));
            // The music folder is new and empty, so no audio should be added, which 366 checks by
            // expecting empty ffprobe output.
            gen.Add_Audio(NewFolder(), Paragraphs.Count, aviManager);

            // Three paragraphs give five frames, two more than one frame per paragraph.
            Assert.Equal("5", Ffprobe("-select_streams v -count_frames -show_entries stream=nb_read_frames " + avi));
            Assert.Equal("", Ffprobe("-select_streams a -show_entries stream=codec_type " + avi));
            Run("ffmpeg", "-v error -i " + avi + " -frames:v 1 " + avi + ".png");
            using (Bitmap first = new Bitmap(avi + ".png"))
            {
                Color corner = first.GetPixel(5, 5);
                // Thresholds rather than exact red, because JPEG compression of the background
                // shifts the colour values.
                Assert.True(corner.R > 200 && corner.G < 60 && corner.B < 60, "background " + corner);
            }
        }

        [Fact]
        public void Add_Audio_AddsTheLoopedMusicForTenSecondsASlide()
        {
            string avi = Path.Combine(NewFolder(), "out.avi");
            string music = NewFolder();
            File.Copy(Mp3, Path.Combine(music, "tone.mp3"));
            Class_Generation gen = NewGeneration();
            // LoopMP3 writes temp.wav and tempSlice.wav relative to the current directory, so each
            // test points that at a fresh folder.
            Environment.CurrentDirectory = NewFolder();

            gen.Add_Audio(music, Paragraphs.Count, gen.Generate_Video(Paragraphs, avi, "www.example.com", NewFolder()));

            // Packet durations are summed by Seconds. The expected 3 × 10 + 1 = 31 seconds is
            // compared after both values are rounded to one decimal place.
            Assert.Equal(Paragraphs.Count * 10 + 1, Seconds(Ffprobe("-select_streams a -show_entries packet=duration_time " + avi)), 1);
        }

        [Fact]
        public void LoopMP3_LoopsPastTheWantedLengthAndTrimWavFileCutsTheRest()
        {
            Class_Generation gen = NewGeneration();
            Environment.CurrentDirectory = NewFolder();

            // The relative name returned here is resolved against the folder set at 393.
            string wav = gen.LoopMP3(Mp3, 10);

            Assert.Equal("tempSlice.wav", wav);
            using (WaveFileReader looped = new WaveFileReader("temp.wav"))
            {
                Assert.True(looped.TotalTime.TotalSeconds > 12, "looped for " + looped.TotalTime);
            }
            using (WaveFileReader trimmed = new WaveFileReader(wav))
            {
                // Asking for 10 seconds yields 11, the same extra second expected at 386.
                Assert.Equal(11, trimmed.TotalTime.TotalSeconds, 1);
            }
        }

        [Fact]
        public void Stop_EndsTheWorkEarlyWithAClosedAviAndStartEnabled()
        {
            string avi = Path.Combine(NewFolder(), "out.avi");
            using (Form form = NewFilledForm(avi))
            {
                ((Button)Find(form, "btnStart")).PerformClick();
                // This assertion holds right after the click returns, so the numbered text is
                // filled in synchronously, before the background work runs.
                Assert.StartsWith("1. x\n\n2. x\n", Find(form, "RTBTXT").Text);
                ((Button)Find(form, "btnStop")).PerformClick();
                // Checked right after Stop: cancellation only takes effect once the worker notices
                // it, and until then Start stays disabled.
                Assert.False(Find(form, "btnStart").Enabled, "Start is enabled while the work is still busy");
                Stopwatch watch = Stopwatch.StartNew();
                WaitForReset(form);

                Assert.True(watch.Elapsed.TotalSeconds < 9, "the work ran on for " + watch.Elapsed);
                Assert.True(Find(form, "btnStart").Enabled);
                int frames = int.Parse(Ffprobe("-select_streams v -count_frames -show_entries stream=nb_read_frames " + avi));
                // Even after an early stop, the AVI must be closed well enough for ffprobe to
                // count its frames.
                Assert.InRange(frames, 2, 21);
            }
        }

        [Fact]
        public void Start_ShowsAMessageWhenTheWorkFails()
        {
            // The output path lies in a folder that does not exist, so writing the AVI should
            // fail.
            using (Form form = NewFilledForm(Path.Combine(NewFolder(), "missing", "out.avi")))
            {
                bool shown = false;
                // A WinForms timer ticks on the UI thread during the DoEvents calls in
                // WaitForReset. Any other open form is taken to be the message and closed, so the
                // wait can end.
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
                closer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open != form)
                        {
                            shown = true;
                            open.Close();
                            return;
                        }
                    }
                };
                closer.Start();

                ((Button)Find(form, "btnStart")).PerformClick();
                WaitForReset(form);

                closer.Stop();
                Assert.True(shown, "no message for the failed work");
            }
        }

        private static Form NewFilledForm(string avi)
        {
            Form form = new global::TextToVideoConverter.TextToVideoConverter();
            form.Show();
            // Joining 20 'x' characters with "\n\n" gives 20 one-letter paragraphs.
            Find(form, "RTBTXT").Text = string.Join("\n\n", new string('x', 20).ToCharArray());
            Find(form, "txt_Url").Text = "www.example.com";
            Find(form, "txt_Output").Text = avi;
            Find(form, "TxtBackgroundSource").Text = NewFolder();
            Find(form, "TxtMusicSource").Text = NewFolder();
            return form;
        }

        private static void WaitForReset(Form form)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Gives up after 30 seconds without failing; the caller's assertions then report the
            // problem.
            while (Find(form, "PanelProgress").Visible && watch.Elapsed.TotalSeconds < 30)
            {
                // Lets the worker's completion and progress events, which are queued to this
                // thread, run.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static void AssertInside(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                // Recursion applies the check to every nested control against its own parent.
                Assert.True(parent.ClientRectangle.Contains(control.Bounds), control.Name + " " + control.Bounds + " lies outside " + parent.Name + " " + parent.ClientRectangle);
                AssertInside(control);
            }
        }

        private static Control Find(Form form, string name)
        {
            // Searches all descendants. A missing name throws IndexOutOfRangeException rather than
            // returning null.
            return form.Controls.Find(name, true)[0];
        }

        private static Class_Generation NewGeneration()
        {
            Class_Generation gen = new Class_Generation();
            // Class_Generation is used here without the form, so it gets its own worker that
            // allows progress reports and cancellation.
            gen.BackgroundWorker1 = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            return gen;
        }

        private static string NewFolder()
        {
            // The "N" format gives 32 hex digits with no dashes. The folders are never deleted.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ttv-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        private static string BackgroundFolder(Color color)
        {
            string folder = NewFolder();
            using (Bitmap bitmap = new Bitmap(960, 740))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(color);
                }
                bitmap.Save(Path.Combine(folder, "background.jpg"), ImageFormat.Jpeg);
            }
            return folder;
        }

        private static double Seconds(string durations)
        {
            double sum = 0;
            foreach (string duration in durations.Split('\n'))
            {
                // ffprobe prints one duration per line. The invariant culture makes '.' parse as
                // the decimal separator whatever the machine's locale.
                sum += double.Parse(duration, System.Globalization.CultureInfo.InvariantCulture);
            }
            return sum;
        }

        private static string Ffprobe(string arguments)
        {
            // -v error hides the banner and warnings, and csv=p=0 prints bare values without
            // section names.
            return Run("ffprobe", "-v error -of csv=p=0 " + arguments);
        }

        private static string Run(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                // Standard output is read to the end before WaitForExit, so a child that fills the
                // pipe cannot block both processes.
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                // A nonzero exit code fails the calling test at once.
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }
    }
}
