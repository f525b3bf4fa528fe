/*
 * Collects slide text, a URL, an output AVI path and background and music folders on a window
 * locked at 1090x580, then runs generation on a BackgroundWorker. Start validates the fields,
 * rejects any text line over 30 characters, copies the inputs into fields and passes the parsed
 * text blocks as the worker argument. The worker builds the video, stops early if cancellation is
 * pending, then adds audio. The generator reports progress through that same worker, and
 * completion resets the buttons and shows any error.
 */
using System;

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using AviFile;
using NAudio;
using NAudio.Wave;

using System.Drawing.Drawing2D;
using VideoGen;
using System.Threading;

namespace TextToVideoConverter
{
    sealed partial class TextToVideoConverter : Form
    {
        Class_Generation gen;
        /// <summary>
        /// These four fields are copied from the controls in btnStart_Click just before the worker
        /// starts, so Generation_DoWork reads them instead of touching controls from another
        /// thread.
        /// </summary>
        string avifilename;
        string text_to_generate;
        string background_folder;
        string music_folder;
        string url;


		public void ProcessMethod()
		{
			
		}
        
        public TextToVideoConverter()
        {
            
            InitializeComponent();
			 
			 this.Size = new Size(1090, 580);
			
			  this.MinimumSize = new Size(1090, 580);
			  
			   this.MaximumSize = new Size(1090, 580); 
			
			
			// Places the window at the centre of the primary screen; on a 1920x1080 screen the
			// top-left corner lands at (415, 250).
			this.SetBounds(Screen.PrimaryScreen.Bounds.Width/2-this.Size.Width/2,Screen.PrimaryScreen.Bounds.Height/2-this.Size.Height/2,0,0,BoundsSpecified.Location); 
			
			this.CenterToScreen();
			
            // Must run after InitializeComponent because it uses backgroundWorker1 and
            // progressBar, which exist only once the designer code has run.
            Initialize();
        }


        #region Button Events

        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog fileDlg;
            fileDlg = new OpenFileDialog();
            fileDlg.Filter = "Text Files (Tab Delimited)|*.txt|All files (*.*)|*.*";
            if (fileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                // Fills RTBTXT with the file's blank-line-separated blocks, each prefixed with its
                // number; the returned list is not kept, so Start parses the box text again.
                gen.Get_File(fileDlg.FileName, RTBTXT);

            }
        }

        private void btnAviPath_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDlg;
            fileDlg = new SaveFileDialog();
            fileDlg.Filter = "AVI(*.avi)|*.avi";
            if (fileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txt_Output.Text = fileDlg.FileName;
            }
        }

        private void BtnMusicSource_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDlgMusc;
            folderDlgMusc = new FolderBrowserDialog();
            if (folderDlgMusc.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                TxtMusicSource.Text = folderDlgMusc.SelectedPath;
            }
        }

        private void BtnBackgroundSource_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDlgBg;
            folderDlgBg = new FolderBrowserDialog();
            if (folderDlgBg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {  
                TxtBackgroundSource.Text = folderDlgBg.SelectedPath;
            }
        }
        #endregion
        #region Utilities
        /// <summary>
        /// Checks text, URL, output path, background folder and music folder in that order; the
        /// first one that is empty or only whitespace gets a message and focus, and false is
        /// returned.
        /// </summary>
        private bool CheckFields()
        {
            if (RTBTXT.Text.Trim().Length > 0)
            {
                if (txt_Url.Text.Trim().Length > 0)
                {
                    if (txt_Output.Text.Trim().Length > 0)
                    {
                        if (TxtBackgroundSource.Text.Trim().Length > 0)
                        {
                            if (TxtMusicSource.Text.Trim().Length > 0)
                            {
                                return true;
                            }
                            else
                            {
                                MessageBox.Show("Please select Music Folder.");
                                BtnMusicSource.Focus();
                                return false;
                            }


                        }
                        else
                        {
                            MessageBox.Show("Please select Background Folder.");
                            BtnBackgroundSource.Focus();
                            return false;
                        }



                    }
                    else
                    {
                        MessageBox.Show("Please select Output AVI file.");
                        btnAviPath.Focus();
                        return false;
                    }



                }
                else
                {
                    MessageBox.Show("Please Enter URL.");
                    txt_Url.Focus();
                    return false;

                }


            }
            else
            {
                MessageBox.Show("Please Enter Text Per Slide.");
                RTBTXT.Focus();
                return false;

            }

        }
        #endregion

        #region Event handlers
        private void Generation_DoWork(object sender, DoWorkEventArgs e)
        {

            // The argument is the block list that btnStart_Click got from Get_File(RTBTXT); each
            // entry becomes one slide.
            List<string> lines = (List<string>)e.Argument;
			

            //Genearate video without Audio 
            AviManager aviManager = gen.Generate_Video(lines, avifilename, url, background_folder);
            // Generate_Video checks for cancellation only between slides, so the AVI is closed
            // here with the frames written so far.
            if (backgroundWorker1.CancellationPending)
            {
                aviManager.Close();
                e.Cancel = true;
                return;
            }
            //Audio is added to AVI 

            gen.Add_Audio(music_folder, lines.Count, aviManager);

            // Add_Audio closes the AVI itself; setting e.Cancel makes RunWorkerCompleted see a
            // cancelled run rather than a finished one.
            e.Cancel = backgroundWorker1.CancellationPending;
            if (!e.Cancel)
            {
                // On success the worker thread waits ten more seconds, so the progress panel stays
                // visible that long before completion resets the form.
                Thread.Sleep(10000);
            }
        }

        private void Generation_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread; the generator reports fixed percentages from 10 to 95, inside
            // the 0-100 range set in Initialize.
            progressBar.Value = e.ProgressPercentage;

        }

        private void Generation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after success, cancellation or an exception thrown in DoWork;
            // only the exception case shows a message.
            ResetForm();
            this.LBLProgress.Visible = false;
            this.PanelProgress.Visible = false;

			this.StartPosition = FormStartPosition.CenterScreen;

            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
        }

        #endregion
        #region Private Methods
        private void Initialize()
        {
            Thread.Sleep(200);
            gen = new Class_Generation();
            // The generator reports progress and checks cancellation through this worker, so it
            // has to be set before any generation call.
            gen.BackgroundWorker1 = backgroundWorker1;
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
        }

        private void ResetForm()
        {
            timer1.Stop();
            progressBar.Value = 0;
            btnStop.Enabled = false;
            btnStart.Enabled = true;
            btnStart.Text = "Start";
        }
        #endregion

        /// <summary>
        /// Starts generation only when CheckFields passes, the user agrees to overwrite an existing
        /// output file, and each physical line of text is at most 30 characters.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (CheckFields())
            {

                DialogResult result;


                if (File.Exists(txt_Output.Text))
                {
                    result = MessageBox.Show("Do you want to overwrite " + txt_Output.Text + "?", "Confirm Overwrite", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }


                btnStart.Enabled = false;
                btnStop.Enabled = true;
                avifilename = txt_Output.Text;

                text_to_generate = RTBTXT.Text;



                // Both line-ending styles are split so each visual line is counted; blank lines
                // count too, so the reported number matches the line's position in the box.
                string[] lines = text_to_generate.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                int linecount = 1;
                foreach (string line in lines)
                {
                    if (linecount >= 1)
                    {
                        if (line.Length > 30)
                        {
                            MessageBox.Show(String.Format("Error!!! Line {0} exceeded 30 chars limit. Please reduce the number of characters in Line {0}", linecount));

                            return;
                        }
                    }
                    linecount++;
                }





                url = txt_Url.Text;
                background_folder = TxtBackgroundSource.Text;
                music_folder = TxtMusicSource.Text;
                btnStart.Text = "Processing";
                LBLProgress.Visible = true;
                PanelProgress.Visible = true;
                progressBar.Value = 0;
                // Get_File runs here on the UI thread because it rewrites RTBTXT with numbered
                // blocks; its list becomes the worker argument.
                backgroundWorker1.RunWorkerAsync(gen.Get_File(RTBTXT));
            }
        }



        private void btnStop_Click(object sender, EventArgs e)
        {

            // A running worker only receives a cancellation request and the form is reset later by
            // RunWorkerCompleted; otherwise the buttons are reset at once.
            if (backgroundWorker1.IsBusy)
            {
                backgroundWorker1.CancelAsync();

            }
            else
            {
                ResetForm();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }


    }

    static class Program
    {
        /// <summary>
        /// WinForms and its file dialogs need a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new TextToVideoConverter());
        }
    }

}
