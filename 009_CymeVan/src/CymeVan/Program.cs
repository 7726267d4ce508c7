using System;
using System.Windows.Forms;

namespace CymeVan
{
    static class Program
    {
        /// <summary>
        /// Shows the splash while the main form creates the services, then runs the main form.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SplashScreen.ShowSplashScreen();
            CymeVan mainForm = new CymeVan();
            SplashScreen.CloseForm();
            Application.Run(mainForm);
        }
    }
}
