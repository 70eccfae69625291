using System;

namespace PelraTo.Application.WindowsForm
{
    static class Program
    {
        /// <summary>Starts on the login; a right login opens the main window.</summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(new FormSystem.FrmLogin());
        }
    }
}
