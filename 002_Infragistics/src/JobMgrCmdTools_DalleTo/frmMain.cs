using System;
using System.Windows.Forms;

namespace JobMgrCmdTools_DalleTo
{
    /// <summary>
    /// The program's main form: it owns the program's error log and writes to it through
    /// ErrorLogHandler.
    /// </summary>
    public class frmMain : Form
    {
        public const string ERRORLOGFILE = "JobMgrCmdTools_DalleTo_ErrorLog.txt";

        private readonly ErrorLogHandler errorLog;

        public frmMain()
        {
            Text = "JobMgrCmdTools - DalleTo";
            errorLog = new ErrorLogHandler(ERRORLOGFILE);
            Application.ThreadException += (sender, e) => errorLog.writeError(e.Exception.ToString());
            Load += (sender, e) => errorLog.writeInfo(Text + " started");
            FormClosed += (sender, e) => errorLog.writeInfo(Text + " closed");
        }
    }
}
