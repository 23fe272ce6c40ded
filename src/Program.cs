/*
 * Runs the sign-in window as the message loop's form, handing it the command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace UsbCrypt
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.Run(new ApplicationHost(args));
        }
    }
}
