using System;
using System.Windows.Forms;

namespace TeldetraConsole
{
    static class Program
    {
        /// <summary>
        /// The Lodestar window is hosted by the bar, so s_bHosted is set before the bar builds it.
        /// The splash shows while the bar loads.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LSConfig.s_bHosted = true;

            SplashScreenForm splash = new SplashScreenForm();
            splash.StartSplashScreenMode();
            splash.Show();
            // The splash paints as its expose is handled; no message loop runs until the bar is built.
            Application.DoEvents();

            TeldetraAppBar bar = new TeldetraAppBar();
            bar.Shown += delegate { splash.Close(); };
            Application.Run(bar);
        }
    }
}
