using System;
using System.Threading;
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
            // The handler goes with the form: a static event would keep writing to this log after it.
            ThreadExceptionEventHandler logThreadException = (sender, e) => errorLog.writeError(e.Exception.ToString());
            Application.ThreadException += logThreadException;
            Disposed += (sender, e) => Application.ThreadException -= logThreadException;
            Load += (sender, e) => errorLog.writeInfo(Text + " started");
            FormClosed += (sender, e) => errorLog.writeInfo(Text + " closed");
        }
    }
}
