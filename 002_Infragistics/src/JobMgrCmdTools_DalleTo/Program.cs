using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace JobMgrCmdTools_DalleTo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {


            // These must come before any window is created, and Run blocks until frmMain closes.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
