using System;
using System.Windows.Forms;

namespace DataBaseTemplate
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before any window or control is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new Lang().FillWords();
            Application.Run(new FrmMain());
        }
    }
}
