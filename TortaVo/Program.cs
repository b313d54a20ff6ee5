using System;
using System.Windows.Forms;

namespace TortaVo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before any window is created. The splash therefore comes after
            // them.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // If the licence is declined, Application.Run is never reached and the process ends.
            if (ShowLicenceSplash())
                Application.Run(new Form1());            
        }


        /// <summary>
        /// Shows the licence splash if the settings in <see cref="TortaVo.Properties.Settings"/>
        /// is set to show.
        /// </summary>
        /// <returns>False if program should not start, True otherwise</returns>
        private static bool ShowLicenceSplash()
        {
            if (Properties.Settings.Default.ShowLicenceSplash)
            {                
                Galnetia.RCLicenceSplashControl f = new Galnetia.RCLicenceSplashControl();
                f.LicenceText = Properties.Resources.Licence;
                f.Title = CONST.Application.Name;
                f.Copyright = CONST.Application.Copyright;
                // ShowDialog blocks until the splash closes, so the choice is known on the next
                // line.
                f.ShowDialog();
                if (f.UserHasPressed == Galnetia.RCLicenceSplashControl.PRESSED_ACCEPT)
                {
                    // The setting is saved only on accept. A declined licence leaves the splash
                    // enabled for the next launch.
                    Properties.Settings.Default.ShowLicenceSplash = !f.IsCheckedDontShowAgain;                    
                    Properties.Settings.Default.Save();
                    return true;
                }
                else
                    return false;
            }
            else
                return true;
        }
    }
}
