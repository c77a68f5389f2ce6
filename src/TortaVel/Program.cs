using System;
using System.Windows.Forms;

namespace TortaVel
{
    static class Program
    {
        /// <summary>
        /// Shows the splash, whose status Form1's constructor updates and then closes, and runs the
        /// main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Splasher.Show(new SplashForm());
            Application.Run(new Form1());
        }
    }
}
