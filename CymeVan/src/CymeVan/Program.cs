using System;
using System.Threading;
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
            // Before the splash thread makes its form: Mono's WindowsFormsSynchronizationContext
            // posts to the thread that made the first one, and the code after an await in a
            // window's handler must resume on this thread, not on the ended splash thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            SplashScreen.ShowSplashScreen();
            CymeVan mainForm = new CymeVan();
            SplashScreen.CloseForm();
            Application.Run(mainForm);
        }
    }
}
