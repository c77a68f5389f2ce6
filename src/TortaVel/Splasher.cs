using System.Windows.Forms;

namespace TortaVel
{
    /// <summary>
    /// Holds the splash form while the main window is built. Status and Close do nothing when no
    /// splash is shown.
    /// </summary>
    public static class Splasher
    {
        static Form splashForm;

        public static void Show(Form form)
        {
            splashForm = form;
            splashForm.Show();
            Application.DoEvents();
        }

        public static string Status
        {
            set
            {
                ISplashForm splash = splashForm as ISplashForm;
                if (splash != null)
                {
                    splash.SetStatusInfo(value);
                    Application.DoEvents();
                }
            }
        }

        public static void Close()
        {
            if (splashForm != null)
            {
                splashForm.Close();
                splashForm = null;
            }
        }
    }
}
