/*
 * Detects drives appearing and disappearing by polling Directory.GetLogicalDrives once a second on
 * a WinForms timer, so ticks and handlers run on the UI thread. Each tick compares the new list
 * with the one kept from the last tick and raises DriveArrived or DriveRemoved for each drive name
 * that differs. OtherChange is declared but not raised here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace UsbCrypt
{
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

    public class ProgressEventArgs : EventArgs
    {
        public readonly string Drive;

        public ProgressEventArgs(string drive)
        {
            Drive = drive;
        }
    }

    //ドライブの追加と取り外しを知らせる（ドライブの一覧を定期的に調べる）
    public class ProgressNotifier
    {
        public event ProgressEventHandler DriveArrived;    //ドライブが追加された
        public event ProgressEventHandler DriveRemoved;    //ドライブが取り外された
        public event ProgressEventHandler OtherChange;     //その他の変更

        private List<string> drives;
        private Timer timer = new Timer();

        public ProgressNotifier()
        {
            // The first list is taken at construction, so drives present then never raise
            // DriveArrived.
            drives = new List<string>(Directory.GetLogicalDrives());
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Enabled = true;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            List<string> current = new List<string>(Directory.GetLogicalDrives());
            foreach (string drive in current)
            {
                if (!drives.Contains(drive) && DriveArrived != null)
                {
                    DriveArrived(this, new ProgressEventArgs(drive));
                }
            }
            foreach (string drive in drives)
            {
                if (!current.Contains(drive) && DriveRemoved != null)
                {
                    DriveRemoved(this, new ProgressEventArgs(drive));
                }
            }
            // The list is replaced even when no handler is attached, so a change seen with no
            // subscriber is not reported on a later tick.
            drives = current;
        }
    }
}
