using System.Drawing;
using System.Windows.Forms;

namespace TextToVideoConverter
{
    sealed partial class TextToVideoConverter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TxtMusicSource = new System.Windows.Forms.TextBox();
            this.BtnMusicSource = new System.Windows.Forms.Button();
            this.BtnBackgroundSource = new System.Windows.Forms.Button();
            this.TxtBackgroundSource = new System.Windows.Forms.TextBox();
            this.RTBTXT = new System.Windows.Forms.RichTextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_Url = new System.Windows.Forms.TextBox();
            this.txt_Output = new System.Windows.Forms.TextBox();
            this.btnAviPath = new System.Windows.Forms.Button();
            this.grpVideo = new System.Windows.Forms.GroupBox();
            this.grpMusic = new System.Windows.Forms.GroupBox();
            this.grpBackground = new System.Windows.Forms.GroupBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.PanelProgress = new System.Windows.Forms.Panel();
            this.LBLProgress = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblFooter = new System.Windows.Forms.Label();
            this.grpVideo.SuspendLayout();
            this.grpMusic.SuspendLayout();
            this.grpBackground.SuspendLayout();
            this.PanelProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // TxtMusicSource
            // 
            this.TxtMusicSource.Location = new System.Drawing.Point(13, 23);
            this.TxtMusicSource.Name = "TxtMusicSource";
            this.TxtMusicSource.ReadOnly = true;
            this.TxtMusicSource.Size = new System.Drawing.Size(382, 20);
            this.TxtMusicSource.TabIndex = 20;
            // 
            // BtnMusicSource
            // 
            this.BtnMusicSource.Location = new System.Drawing.Point(404, 21);
            this.BtnMusicSource.Name = "BtnMusicSource";
            this.BtnMusicSource.Size = new System.Drawing.Size(37, 23);
            this.BtnMusicSource.TabIndex = 22;
            this.BtnMusicSource.Text = "...";
            this.BtnMusicSource.UseVisualStyleBackColor = true;
            this.BtnMusicSource.Click += new System.EventHandler(this.BtnMusicSource_Click);
            // 
            // BtnBackgroundSource
            // 
            this.BtnBackgroundSource.Location = new System.Drawing.Point(404, 19);
            this.BtnBackgroundSource.Name = "BtnBackgroundSource";
            this.BtnBackgroundSource.Size = new System.Drawing.Size(37, 23);
            this.BtnBackgroundSource.TabIndex = 19;
            this.BtnBackgroundSource.Text = "...";
            this.BtnBackgroundSource.UseVisualStyleBackColor = true;
            this.BtnBackgroundSource.Click += new System.EventHandler(this.BtnBackgroundSource_Click);
            // 
            // TxtBackgroundSource
            // 
            this.TxtBackgroundSource.Location = new System.Drawing.Point(14, 21);
            this.TxtBackgroundSource.Name = "TxtBackgroundSource";
            this.TxtBackgroundSource.ReadOnly = true;
            this.TxtBackgroundSource.Size = new System.Drawing.Size(382, 20);
            this.TxtBackgroundSource.TabIndex = 18;
            // 
            // RTBTXT
            // 
            this.RTBTXT.Location = new System.Drawing.Point(13, 30);
            this.RTBTXT.Name = "RTBTXT";
            this.RTBTXT.Size = new System.Drawing.Size(1026, 191);
            this.RTBTXT.TabIndex = 23;
            this.RTBTXT.Text = "";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(1000, 225);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(39, 23);
            this.btnBrowse.TabIndex = 26;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "Text to Be Converted";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(525, 231);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(272, 13);
            this.label2.TabIndex = 30;
            this.label2.Text = "URL to be shown in AVI (Note : Don\'t include http:// )";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 231);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 13);
            this.label3.TabIndex = 32;
            this.label3.Text = "Output .AVI :";
            // 
            // txt_Url
            // 
            this.txt_Url.Location = new System.Drawing.Point(528, 247);
            this.txt_Url.Name = "txt_Url";
            this.txt_Url.Size = new System.Drawing.Size(512, 20);
            this.txt_Url.TabIndex = 33;
            // 
            // txt_Output
            // 
            this.txt_Output.Location = new System.Drawing.Point(13, 247);
            this.txt_Output.Name = "txt_Output";
            this.txt_Output.Size = new System.Drawing.Size(509, 20);
            this.txt_Output.TabIndex = 34;
            // 
            // btnAviPath
            // 
            this.btnAviPath.Location = new System.Drawing.Point(1000, 277);
            this.btnAviPath.Name = "btnAviPath";
            this.btnAviPath.Size = new System.Drawing.Size(39, 23);
            this.btnAviPath.TabIndex = 35;
            this.btnAviPath.Text = "...";
            this.btnAviPath.UseVisualStyleBackColor = true;
            this.btnAviPath.Click += new System.EventHandler(this.btnAviPath_Click);
            // 
            // grpVideo
            // 
            this.grpVideo.Controls.Add(this.RTBTXT);
            this.grpVideo.Controls.Add(this.label1);
            this.grpVideo.Controls.Add(this.btnAviPath);
            this.grpVideo.Controls.Add(this.btnBrowse);
            this.grpVideo.Controls.Add(this.txt_Output);
            this.grpVideo.Controls.Add(this.label2);
            this.grpVideo.Controls.Add(this.txt_Url);
            this.grpVideo.Controls.Add(this.label3);
            this.grpVideo.Location = new System.Drawing.Point(13, 13);
            this.grpVideo.Name = "grpVideo";
            this.grpVideo.Size = new System.Drawing.Size(1048, 311);
            this.grpVideo.TabIndex = 36;
            this.grpVideo.TabStop = false;
            this.grpVideo.Text = "Video";
            // 
            // grpMusic
            // 
            this.grpMusic.Controls.Add(this.TxtMusicSource);
            this.grpMusic.Controls.Add(this.BtnMusicSource);
            this.grpMusic.Location = new System.Drawing.Point(527, 330);
            this.grpMusic.Name = "grpMusic";
            this.grpMusic.Size = new System.Drawing.Size(534, 55);
            this.grpMusic.TabIndex = 37;
            this.grpMusic.TabStop = false;
            this.grpMusic.Text = "Music for Background";
            // 
            // grpBackground
            // 
            this.grpBackground.Controls.Add(this.TxtBackgroundSource);
            this.grpBackground.Controls.Add(this.BtnBackgroundSource);
            this.grpBackground.Location = new System.Drawing.Point(13, 330);
            this.grpBackground.Name = "grpBackground";
            this.grpBackground.Size = new System.Drawing.Size(512, 55);
            this.grpBackground.TabIndex = 38;
            this.grpBackground.TabStop = false;
            this.grpBackground.Text = "Background";
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(226, 409);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(575, 23);
            this.btnStart.TabIndex = 39;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(805, 409);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(256, 23);
            this.btnStop.TabIndex = 40;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(17, 21);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(972, 22);
            this.progressBar.TabIndex = 41;
            // 
            // PanelProgress
            // 
            this.PanelProgress.Controls.Add(this.LBLProgress);
            this.PanelProgress.Controls.Add(this.progressBar);
            this.PanelProgress.Location = new System.Drawing.Point(12, 438);
            this.PanelProgress.Name = "PanelProgress";
            this.PanelProgress.Size = new System.Drawing.Size(1049, 60);
            this.PanelProgress.TabIndex = 42;
            this.PanelProgress.Visible = false;
            // 
            // LBLProgress
            // 
            this.LBLProgress.AutoSize = true;
            this.LBLProgress.Location = new System.Drawing.Point(388, 5);
            this.LBLProgress.Name = "LBLProgress";
            this.LBLProgress.Size = new System.Drawing.Size(91, 13);
            this.LBLProgress.TabIndex = 42;
            this.LBLProgress.Text = "Loading Progress";
            this.LBLProgress.Visible = false;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Generation_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Generation_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Generation_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblFooter
            // 
            this.lblFooter.AutoSize = true;
            this.lblFooter.Location = new System.Drawing.Point(465, 512);
            this.lblFooter.Name = "lblFooter";
            this.lblFooter.Size = new System.Drawing.Size(133, 13);
            this.lblFooter.TabIndex = 119;
            this.lblFooter.Text = "© Sample Author";
            // 
            // TextToVideoConverter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(26, 10);
            this.Controls.Add(this.lblFooter);
            this.Controls.Add(this.PanelProgress);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.grpBackground);
            this.Controls.Add(this.grpMusic);
            this.Controls.Add(this.grpVideo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(-100, -100);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.grpVideo.ResumeLayout(false);
            this.grpVideo.PerformLayout();
            this.grpMusic.ResumeLayout(false);
            this.grpMusic.PerformLayout();
            this.grpBackground.ResumeLayout(false);
            this.grpBackground.PerformLayout();
            this.PanelProgress.ResumeLayout(false);
            this.PanelProgress.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox TxtMusicSource;
        private System.Windows.Forms.Button BtnMusicSource;
        private System.Windows.Forms.Button BtnBackgroundSource;
        private System.Windows.Forms.TextBox TxtBackgroundSource;
        private System.Windows.Forms.RichTextBox RTBTXT;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_Url;
        private System.Windows.Forms.TextBox txt_Output;
        private System.Windows.Forms.Button btnAviPath;
        private System.Windows.Forms.GroupBox grpVideo;
        private System.Windows.Forms.GroupBox grpMusic;
        private System.Windows.Forms.GroupBox grpBackground;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Panel PanelProgress;
        private System.Windows.Forms.Label LBLProgress;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer timer1;
        private Label lblFooter;
    }
}
