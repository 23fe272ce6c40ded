/*
 * Window with two progress bars, one across files and one within the current file, plus labels for
 * the file and the step. Callers set each bar's maximum before its value. The Stop button only
 * raises a flag, which the worker must poll with IsStopRequested. Nothing here resets the flag, so
 * ClearStopRequest must be called before a new run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UsbCrypt
{
    //処理の進行状況を表示する画面
    public class ProgressDisplay : Form
    {
        private Label lblFile;
        private ProgressBar pbFiles;
        private Label lblStep;
        private ProgressBar pbStep;
        private Button butStop;
        private bool stopRequested;         //中止の要求

        public ProgressDisplay()
        {
            InitializeComponent();
        }

        //ファイル数
        public void SetFileCount(int count)
        {
            pbFiles.Maximum = count;
        }

        //処理中のファイル番号
        public void SetFileIndex(int index)
        {
            // ProgressBar throws ArgumentOutOfRangeException for a value outside 0..Maximum, so
            // SetFileCount must come first.
            pbFiles.Value = index;
        }

        //処理中のファイル
        public void SetCurrentFile(string filePath)
        {
            lblFile.Text = filePath;
        }

        //処理の段階
        public void SetStep(string step)
        {
            lblStep.Text = step;
        }

        //ファイル内の段階数
        public void SetBlockCount(int count)
        {
            pbStep.Maximum = count;
        }

        //ファイル内の進行段階
        public void SetBlock(int step)
        {
            pbStep.Value = step;
        }

        //中止を要求する
        public void RequestStop()
        {
            stopRequested = true;
        }

        //中止が要求されたか
        public bool IsStopRequested()
        {
            return stopRequested;
        }

        //中止の要求を取り消す
        public void ClearStopRequest()
        {
            stopRequested = false;
        }

        private void butStop_Click(object sender, EventArgs e)
        {
            RequestStop();
        }

        private void InitializeComponent()
        {
            lblFile = new Label();
            pbFiles = new ProgressBar();
            lblStep = new Label();
            pbStep = new ProgressBar();
            butStop = new Button();
            SuspendLayout();
            lblFile.AutoEllipsis = true;
            lblFile.Location = new Point(12, 9);
            lblFile.Size = new Size(360, 20);
            pbFiles.Location = new Point(12, 32);
            pbFiles.Size = new Size(360, 20);
            lblStep.Location = new Point(12, 60);
            lblStep.Size = new Size(360, 20);
            pbStep.Location = new Point(12, 83);
            pbStep.Size = new Size(360, 20);
            butStop.Location = new Point(297, 112);
            butStop.Size = new Size(75, 25);
            butStop.Text = "中止";
            butStop.Click += new EventHandler(butStop_Click);
            ClientSize = new Size(384, 148);
            Controls.Add(lblFile);
            Controls.Add(pbFiles);
            Controls.Add(lblStep);
            Controls.Add(pbStep);
            Controls.Add(butStop);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Text = "USBCrypt 処理状況";
            ResumeLayout(false);
        }
    }
}
