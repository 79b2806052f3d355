/*
 * Sends application messages to a WinForms text box, to an NLog logger and to a log file, and
 * drives a four-panel Infragistics status bar with action text, status text, colours and a
 * progress bar. Most methods that touch a control check InvokeRequired on the text box and call
 * themselves again through a matching delegate, so control updates run on that box's thread. Print
 * writes each line to the box, logs it at Info level and appends it under a lock to a shared
 * StringBuilder. A worker thread, started on demand, moves that buffer to the file and ends after
 * ten seconds without writes, so a later Print starts a new one. A nested line counter raises an
 * event after more than 25000 printed lines; the handlers rename the log file aside and clear the
 * text box.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using InternalTools;
using VALSALOR.PlmJobManager.JobServer.My;
using VALSALOR.Tools;
using Infragistics.Win.UltraWinStatusBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;

namespace VALSALOR.PlmJobManager.JobServer
{
    /// <summary>
    /// One instance owns one text box, one status bar, one log path, one line counter and at most
    /// one writer thread at a time.
    /// </summary>
    [OptionText()]
    public class JF_InfoSys : IInfoSysPanel
    {
        /// <summary>
        /// Key of the status bar panel that holds the progress bar. StatusBarProgressBarStart uses
        /// the literal "Progress" instead, so both must change together.
        /// </summary>
        private const string PanelProgressName = "Progress";

        private System.Windows.Forms.Timer _StatusStripProzess_Timer;

        /// <summary>
        /// The setter moves the Tick handler from the old timer to the new one, so replacing the
        /// timer never leaves a handler on a dropped timer or attaches it twice.
        /// </summary>
        private System.Windows.Forms.Timer StatusStripProzess_Timer
        {
            get
            {
                return this._StatusStripProzess_Timer;
            }

            // Synchronized locks on the instance for the duration of the setter.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = this.StatusStripProzess_Timer_Tick;
                if (this._StatusStripProzess_Timer != null)
                {
                    this._StatusStripProzess_Timer.Tick -= handler;
                }

                this._StatusStripProzess_Timer = value;
                if (this._StatusStripProzess_Timer != null)
                {
                    this._StatusStripProzess_Timer.Tick += handler;
                }
            }
        }

        private JF_Appl_DebugSetting_cls DebugSettings;
        /// <summary>
        /// Backing field for StopCurActionState, whose setter also prints and recolours the status
        /// bar when it is set to true.
        /// </summary>
        private bool StopCurActionState_lp;
        private UltraStatusBar StatusBar_UltraStatusbar_lp;
        private TextBox TextBox_lp;
        private string PrintString_lp;
        /// <summary>
        /// First text shown in panel 1 since the last StatusBarProgressBarStart. Null or empty
        /// means the next panel 1 text is captured here.
        /// </summary>
        private string StatusBarSetCurrActionInfo_Panel1_StartUpText_lp;
        /// <summary>
        /// The path in this object is filled lazily by the first PrintToSyslogFile and is then
        /// reused for every later write and for rotation.
        /// </summary>
        private JF_FileDef_cls SyslogFile_Obj = new JF_FileDef_cls();
        /// <summary>
        /// The writer thread. When it is null or Stopped, the next PrintToSyslogFile starts a new
        /// one.
        /// </summary>
        private Thread PrintToSyslogFileThread;
        /// <summary>
        /// Polled by the worker every 10 ms and set by Dispose.
        /// </summary>
        private bool PrintToSyslogFileThreadEndRequest;
        /// <summary>
        /// Copy of the log path taken when the worker starts. The worker writes to this path, not
        /// to SyslogFile_Obj.
        /// </summary>
        private string PrintToSyslogFileThreadFileDPNE;
        /// <summary>
        /// Text waiting to be written, shared by the UI thread and the worker. Every access holds
        /// PrintToSyslogFileLineStringBuilderLock.
        /// </summary>
        private StringBuilder PrintToSyslogFileLineStringBuilder = new StringBuilder();
        private object PrintToSyslogFileLineStringBuilderLock = new object();

        /// <summary>
        /// Builds the instance with logging switched off, so PrintDebug writes nothing until the
        /// settings object is switched on.
        /// </summary>
        public JF_InfoSys(InfoSys_uc InfoSysPanel) : this(InfoSysPanel, new JF_Appl_DebugSetting_cls(JF_Appl_DebugSetting_cls.JF_LogOnOff_Enum.isOff))
        {
        }

        /// <summary>
        /// A null DebugSettings_in is replaced by a switched-off settings object before
        /// InitControls subscribes to its event.
        /// </summary>
        public JF_InfoSys(InfoSys_uc InfoSysPanel, JF_Appl_DebugSetting_cls DebugSettings_in)
        {
            // The timer must exist before InitControls, because ResetToStartDefault sets its
            // Interval and StatusBarProzessBarStop disables it.
            StatusStripProzess_Timer = new System.Windows.Forms.Timer();
            InitControls(InfoSysPanel.InfoSys_UltraStatusBar, InfoSysPanel.InfoSys_TextBox, DebugSettingsValidate(DebugSettings_in));
        }

        private JF_Appl_DebugSetting_cls DebugSettingsValidate(JF_Appl_DebugSetting_cls DebugSettings_in)
        {
            if (!ReferenceEquals(DebugSettings_in, null))
            {
                return DebugSettings_in;
            }
            else
            {
                return new JF_Appl_DebugSetting_cls(JF_Appl_DebugSetting_cls.JF_LogOnOff_Enum.isOff);
            }
        }

        public JF_InfoSys(UltraStatusBar StatusBarDest, TextBox TextBoxDest) : this(StatusBarDest, TextBoxDest, new JF_Appl_DebugSetting_cls(JF_Appl_DebugSetting_cls.JF_LogOnOff_Enum.isOff))
        {
        }

        /// <summary>
        /// DebugSettings_in is passed on as given, so it must not be null: InitControls subscribes
        /// to its LogOnOffChanged event.
        /// </summary>
        public JF_InfoSys(UltraStatusBar StatusBar_in, TextBox TextBox_in, JF_Appl_DebugSetting_cls DebugSettings_in)
        {
            StatusStripProzess_Timer = new System.Windows.Forms.Timer();
            InitControls(StatusBar_in, TextBox_in, DebugSettings_in);
        }

        /// <summary>
        /// The text box and the status bar are assigned before ResetToStartDefault, because the
        /// reset clears the box and writes the status bar panels. DebugSettings is only needed by
        /// the event subscription that follows.
        /// </summary>
        private void InitControls(UltraStatusBar StatusBar_in, TextBox TextBox_in, JF_Appl_DebugSetting_cls DebugSettings_in)
        {
            TextBox = TextBox_in;
            StatusBar_UltraStatusbar = StatusBar_in;
            ResetToStartDefault();
            DebugSettings = DebugSettings_in;
            // Each subscription here is undone by RemoveHandlersDoWorkaround.
            DebugSettings.LogOnOffChanged += DebugSettings_PrintLevelChanged;
            // Handlers of a multicast event run in the order they were added, so the log file is
            // renamed before the text box is cleared.
            ClearCheck_Obj.ClearCheckDo_Event += PrintToSyslogFile_ClearDataReNewLogFile;
            ClearCheck_Obj.ClearCheckDo_Event += PrintInfoListClear;
        }

        /// <summary>
        /// Asks the worker to end, then polls its state every 10 ms, at most 100 times (about one
        /// second), before aborting it. On the flag the worker leaves its sleep loop within 10 ms
        /// and writes what is left in the buffer before it stops.
        /// </summary>
        public void Dispose()
        {
            if (!ReferenceEquals(PrintToSyslogFileThread, null))
            {
                this.PrintToSyslogFileThreadEndRequest = true;
                int num = 1;
                do
                {
                    Thread.Sleep(10);
                    if (this.PrintToSyslogFileThread.ThreadState == ThreadState.Stopped)
                    {
                        break;
                    }
                    num = checked(num + 1);
                }
                while (num <= 100);
                if (this.PrintToSyslogFileThread.ThreadState != ThreadState.Stopped)
                {
                    this.PrintToSyslogFileThread.Abort();
                }
                this.PrintToSyslogFileThread = null;
            }
        }

        /// <summary>
        /// Detaches the three handlers attached in InitControls, so the settings object and the
        /// counter no longer call into this instance.
        /// </summary>
        public void RemoveHandlersDoWorkaround()
        {
            DebugSettings.LogOnOffChanged -= DebugSettings_PrintLevelChanged;
            ClearCheck_Obj.ClearCheckDo_Event -= PrintToSyslogFile_ClearDataReNewLogFile;
            ClearCheck_Obj.ClearCheckDo_Event -= PrintInfoListClear;
        }

        private void CodeExampleWithoutCrossThreadAccess(string param1, DateTime param2, int param3 = 0)
        {
            TextBox.Text = "example control access";
        }

        public delegate void CodeExampleForCrossThreadAccess_Delegate(string param1, DateTime param2, int param3);

        /// <summary>
        /// When called off the text box's thread, the method runs again through Invoke with the
        /// same arguments. The delegate's parameter list must match the method's, and a delegate
        /// cannot use param3's default, so all three values are passed.
        /// </summary>
        private void CodeExampleForCrossThreadAccess(string param1, DateTime param2, int param3 = 0)
        {
            if (TextBox.InvokeRequired)
            {
                var del = new CodeExampleForCrossThreadAccess_Delegate(CodeExampleForCrossThreadAccess);
                TextBox.Invoke(del, param1, param2, param3);
            }
            else
            {
                TextBox.Text = "example control access";
            }
        }

        public delegate void DebugSettings_PrintLevelChanged_Delegate(JF_Appl_DebugSetting_cls.JF_LogOnOff_Enum NewLevel);

        /// <summary>
        /// Handler for DebugSettings.LogOnOffChanged, which may be raised on any thread. isOn gives
        /// yellow text on dark cyan; any other value gives black text on ivory.
        /// </summary>
        private void DebugSettings_PrintLevelChanged(JF_Appl_DebugSetting_cls.JF_LogOnOff_Enum NewLevel)
        {
            if (TextBox.InvokeRequired)
            {
                var del = new DebugSettings_PrintLevelChanged_Delegate(DebugSettings_PrintLevelChanged);
                TextBox.Invoke(del, NewLevel);
            }
            else
            {
                if (NewLevel == JF_Appl_DebugSetting_cls.JF_LogOnOff_Enum.isOn)
                {
                    TextBox.BackColor = Color.DarkCyan;
                    TextBox.ForeColor = Color.Yellow;
                }
                else
                {
                    TextBox.ForeColor = Color.Black;
                    TextBox.BackColor = Color.Ivory;
                }
            }
        }

        /// <summary>
        /// Static, so all instances share one logger. Print logs at Info level and PrintDebug at
        /// Debug level.
        /// </summary>
        private static NLog.Logger Debug_NLog = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The two parts are joined with CRLF; for example "Job" and "started" become
        /// "Job\r\nstarted". The result goes only to NLog, not to the text box or the file.
        /// </summary>
        public void PrintDebug(string InfoTextIn, ref string TextLine_inStr)
        {
            string DebugText = InfoTextIn + "\r\n" + TextLine_inStr;
            PrintDebug(ref DebugText);
        }

        public void PrintDebug(ref string TextLine_p)
        {
            // Debug output depends only on the current setting, read on each call.
            if (DebugSettings.LogOnOff == JF_Appl_DebugSetting_cls.JF_LogOnOff_Enum.isOn)
            {
                Debug_NLog.Debug(TextLine_p);
            }
        }

        /// <summary>
        /// Speed level is the timer interval in units of 100 ms. The setter clamps it to at least
        /// 1, so 0 or -5 give 100 ms and 3 gives 300 ms. The checked multiplication throws
        /// OverflowException for values above int.MaxValue / 100.
        /// </summary>
        public int StatusStripProzess_Timer_SpeedLevel
        {
            get
            {
                // The getter divides the interval by 100 and rounds it.
                return checked((int)Math.Round((double)StatusStripProzess_Timer.Interval / 100.0));
            }

            set
            {
                StatusStripProzess_Timer.Interval = checked(100 * Math.Max(value, 1));
            }
        }

        /// <summary>
        /// Returns the display to its start state: 100 ms ticks, stop flag cleared (setting it to
        /// false prints nothing), the text box emptied without printing a line, then idle status
        /// bar panels, which also stops the timer.
        /// </summary>
        public void ResetToStartDefault()
        {
            this.PrintString = "";
            StatusStripProzess_Timer_SpeedLevel = 1;
            StopCurActionState = false;
            string TextLine_In = "";
            PrintInfoListClear(ref TextLine_In);
            StatusBarProgressBarSetIdle();
        }

        public bool StopCurActionState
        {
            get
            {
                return StopCurActionState_lp;
            }

            set
            {
                // Only true triggers the messages, and setting true again repeats them.
                StopCurActionState_lp = value;
                if (StopCurActionState)
                {
                    PrintTrennStrich();
                    string TextLine_In = "Stop button was clicked - current action will be stopped ..";
                    Print(ref TextLine_In);
                    // Panel 1's current text is read before it is overwritten, so the prefix keeps
                    // the action name; for example "Import " becomes "Stopping ...Import " (the
                    // trailing space comes from StatusBarSetCurrActionInfo_Panel1).
                    TextLine_In = "Stopping ..." + StatusBar_UltraStatusbar.Panels[1].Text;
                    StatusBarSetCurrActionInfo_Panel1(ref TextLine_In);
                    Color argColor_p = Color.Red;
                    StatusBarSetCurrActionStatusInfo_Panel1_BackColor(ref argColor_p);
                }
            }
        }

        public UltraStatusBar StatusBar_UltraStatusbar
        {
            get
            {
                return StatusBar_UltraStatusbar_lp;
            }

            set
            {
                StatusBar_UltraStatusbar_lp = value;
            }
        }

        public TextBox TextBox
        {
            get
            {
                return TextBox_lp;
            }

            set
            {
                TextBox_lp = value;
            }
        }

        public string PrintString
        {
            get
            {
                return PrintString_lp;
            }

            set
            {
                PrintString_lp = value;
            }
        }

        /// <summary>
        /// Runs on the UI thread because the timer is a WinForms timer, so no Invoke check is
        /// needed. Each tick adds SegmentWidth until Value reaches Maximum, then returns to
        /// Minimum. With Minimum 0, Maximum 100 and SegmentWidth 10, the values are 0, 10 … 100,
        /// then 0 on the next tick.
        /// </summary>
        private void StatusStripProzess_Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (checked(StatusBar_UltraStatusbar.Panels[PanelProgressName].ProgressBarInfo.Value < StatusBar_UltraStatusbar.Panels[PanelProgressName].ProgressBarInfo.Maximum))
                {
                    checked
                    {
                        StatusBar_UltraStatusbar.Panels[PanelProgressName].ProgressBarInfo.Value += StatusBar_UltraStatusbar.Panels[PanelProgressName].ProgressBarInfo.SegmentWidth;
                    }
                }
                else
                {
                    StatusBar_UltraStatusbar.Panels[PanelProgressName].ProgressBarInfo.Value = StatusBar_UltraStatusbar.Panels[PanelProgressName].ProgressBarInfo.Minimum;
                    StatusBar_UltraStatusbar.Panels[PanelProgressName].ProgressBarInfo.ResetAppearance();
                }

                // Any exception from the progress bar is swallowed, so a tick never raises into
                // the message loop.
                StatusBar_UltraStatusbar.Invalidate();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                ProjectData.ClearProjectError();
            }
        }

        public delegate void StatusBarProgressBarStart_Delegate(string CurrActionInfo, string CurrActionStatusInfo);

        public void StatusBarProgressBarStart(string CurrActionInfo = "", string CurrActionStatusInfo = "")
        {
            if (TextBox.InvokeRequired)
            {
                var del = new StatusBarProgressBarStart_Delegate(StatusBarProgressBarStart);
                TextBox.Invoke(del, CurrActionInfo, CurrActionStatusInfo);
                return;
            }
            // Clearing the start-up text lets the first panel 1 text set after this call be
            // captured as StatusBarSetCurrActionInfo_Panel1_StartUpText.
            StatusBarSetCurrActionInfo_Panel1_StartUpText_lp = "";
            // An empty argument leaves that panel's current text unchanged.
            if (Operators.CompareString(CurrActionInfo, "", false) != 0)
            {
                StatusBarSetCurrActionInfo_Panel1(ref CurrActionInfo);
            }

            if (Operators.CompareString(CurrActionStatusInfo, "", false) != 0)
            {
                StatusBarSetCurrActionStatusInfo_Panel3(ref CurrActionStatusInfo);
            }

            // The animation starts from 0 without a label. Panels 1 and 3 turn green-yellow, and
            // the timer then keeps advancing the value until stopped.
            StatusBar_UltraStatusbar.Panels["Progress"].ProgressBarInfo.ShowLabel = false;
            StatusBar_UltraStatusbar.Panels["Progress"].ProgressBarInfo.Value = 0;
            Color argColor_p = Color.GreenYellow;
            StatusBarSetCurrActionStatusInfo_Panel_1und3_BackColor(ref argColor_p);
            StatusStripProzess_Timer.Enabled = true;
        }

        public delegate void StatusBarProgressSetValue_Delegate(int ProgressValue);

        /// <summary>
        /// Switches from the running animation to a fixed value. The timer is stopped first, so a
        /// tick cannot overwrite the value. The value goes to the progress bar without any range
        /// check here.
        /// </summary>
        public void StatusBarProgressSetValue(int ProgressValue)
        {
            if (TextBox.InvokeRequired)
            {
                var del = new StatusBarProgressSetValue_Delegate(StatusBarProgressSetValue);
                TextBox.Invoke(del, ProgressValue);
                return;
            }
            StatusBar_UltraStatusbar.Panels[PanelProgressName].ProgressBarInfo.ShowLabel = false;
            StatusStripProzess_Timer.Enabled = false;
            StatusBar_UltraStatusbar.Panels[PanelProgressName].ProgressBarInfo.Value = ProgressValue;
        }

        public int StatusBarProgressGetValue
        {
            get
            {
                return StatusBar_UltraStatusbar.Panels[PanelProgressName].ProgressBarInfo.Value;
            }
        }

        public delegate void StatusBarProzessBarStop_Delegate();

        public void StatusBarProzessBarStop()
        {
            if (TextBox.InvokeRequired)
            {
                var del = new StatusBarProzessBarStop_Delegate(StatusBarProzessBarStop);
                TextBox.Invoke(del);
            }
            else
            {
                // Stops the animation and empties the bar. Panel texts and colours are left as
                // they are; StatusBarProgressBarSetIdle resets them.
                StatusStripProzess_Timer.Enabled = false;
                StatusBar_UltraStatusbar.Panels[PanelProgressName].ProgressBarInfo.Value = 0;
                // DoEvents lets the status bar repaint before the caller continues.
                Application.DoEvents();
            }
        }

        public delegate void StatusBarProgressBarSetIdle_Delegate();

        public void StatusBarProgressBarSetIdle()
        {
            if (TextBox.InvokeRequired)
            {
                var del = new StatusBarProgressBarSetIdle_Delegate(StatusBarProgressBarSetIdle);
                TextBox.Invoke(del);
                return;
            }
            // This runs on the UI thread, so the nested calls find InvokeRequired false and update
            // the controls directly.
            StatusBarProzessBarStop();
            Color argColor_p = Color.White;
            StatusBarSetCurrActionStatusInfo_Panel1_BackColor(ref argColor_p);
            string argTextLine_p = "idle:";
            StatusBarSetCurrActionInfo_Panel1(ref argTextLine_p);
            argColor_p = Color.White;
            StatusBarSetCurrActionStatusInfo_Panel3_BackColor(ref argColor_p);
            argTextLine_p = ". . . idle . . . . .";
            StatusBarSetCurrActionStatusInfo_Panel3(ref argTextLine_p);
            Application.DoEvents();
        }

        public delegate void StatusBarSetCurrActionInfo_Panel1_Delegate(ref string TextLine_p);

        /// <summary>
        /// Panels are addressed by position, so the status bar needs at least four panels, with
        /// label, action text, label and status text in that order.
        /// </summary>
        public void StatusBarSetCurrActionInfo_Panel1(ref string TextLine_p)
        {
            if (TextBox.InvokeRequired)
            {
                var del = new StatusBarSetCurrActionInfo_Panel1_Delegate(StatusBarSetCurrActionInfo_Panel1);
                TextBox.Invoke(del, TextLine_p);
            }
            else
            {
                StatusBar_UltraStatusbar.Panels[0].Text = "P:";
                // When panel 3 is visible, panel 1 sizes to its text; otherwise panel 1 springs to
                // fill the free width.
                if (StatusBar_UltraStatusbar.Panels[3].Visible)
                {
                    StatusBar_UltraStatusbar.Panels[1].SizingMode = PanelSizingMode.Automatic;
                }
                else
                {
                    StatusBar_UltraStatusbar.Panels[1].SizingMode = PanelSizingMode.Spring;
                }
                StatusBar_UltraStatusbar.Panels[1].Text = TextLine_p + " ";
                // After construction this field is null, which Operators.CompareString treats as
                // equal to "". The reset's "idle:" is therefore captured until
                // StatusBarProgressBarStart clears it.
                if (Operators.CompareString(StatusBarSetCurrActionInfo_Panel1_StartUpText_lp, "", false) == 0)
                {
                    StatusBarSetCurrActionInfo_Panel1_StartUpText_lp = TextLine_p;
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Empty right after StatusBarProgressBarStart until a panel 1 text is set;
        /// StatusBarProgressBarStart sets one only when CurrActionInfo is non-empty.
        /// </summary>
        public string StatusBarSetCurrActionInfo_Panel1_StartUpText
        {
            get { return StatusBarSetCurrActionInfo_Panel1_StartUpText_lp; }
        }

        public delegate void StatusBarSetCurrActionStatusInfo_Panel1_BackColor_Delegate(ref Color Color_in);

        public void StatusBarSetCurrActionStatusInfo_Panel1_BackColor(ref Color Color_p)
        {
            if (TextBox.InvokeRequired)
            {
                var del = new StatusBarSetCurrActionStatusInfo_Panel1_BackColor_Delegate(StatusBarSetCurrActionStatusInfo_Panel1_BackColor);
                TextBox.Invoke(del, Color_p);
            }
            else
            {
                // Only the panel's appearance back colour changes; the text stays.
                StatusBar_UltraStatusbar.Panels[1].Appearance.BackColor = Color_p;
                Application.DoEvents();
            }
        }

        public delegate void StatusBarSetCurrActionStatusInfo_Panel3_Delegate(ref string TextLine_p);

        public void StatusBarSetCurrActionStatusInfo_Panel3(ref string TextLine_p)
        {
            if (TextBox.InvokeRequired)
            {
                var del = new StatusBarSetCurrActionStatusInfo_Panel3_Delegate(StatusBarSetCurrActionStatusInfo_Panel3);
                TextBox.Invoke(del, TextLine_p);
            }
            else
            {
                // Panel 3 springs to fill the width and panel 2 keeps its label size. Unlike panel
                // 1, no trailing space is added.
                StatusBar_UltraStatusbar.Panels[2].Text = "I:";
                StatusBar_UltraStatusbar.Panels[2].SizingMode = PanelSizingMode.Automatic;
                StatusBar_UltraStatusbar.Panels[3].Text = TextLine_p;
                StatusBar_UltraStatusbar.Panels[3].SizingMode = PanelSizingMode.Spring;
                Application.DoEvents();
            }
        }

        public delegate void StatusBarSetCurrActionStatusInfo_Panel3_BackColor_Delegate(ref Color Color_in);

        public void StatusBarSetCurrActionStatusInfo_Panel3_BackColor(ref Color Color_in)
        {
            if (TextBox.InvokeRequired)
            {
                var del = new StatusBarSetCurrActionStatusInfo_Panel3_BackColor_Delegate(StatusBarSetCurrActionStatusInfo_Panel3_BackColor);
                TextBox.Invoke(del, Color_in);
            }
            else
            {
                StatusBar_UltraStatusbar.Panels[3].Appearance.BackColor = Color_in;
                Application.DoEvents();
            }
        }

        public delegate void StatusBarSetCurrActionStatusInfo_Panel_1und3_BackColor_Delegate(ref Color Color_p);

        /// <summary>
        /// Gives panels 1 and 3 the same back colour.
        /// </summary>
        public void StatusBarSetCurrActionStatusInfo_Panel_1und3_BackColor(ref Color Color_p)
        {
            if (TextBox.InvokeRequired)
            {
                var del = new StatusBarSetCurrActionStatusInfo_Panel_1und3_BackColor_Delegate(StatusBarSetCurrActionStatusInfo_Panel_1und3_BackColor);
                TextBox.Invoke(del, Color_p);
            }
            else
            {
                // Each of these calls makes its own InvokeRequired check, which is false here
                // because this branch already runs on the UI thread.
                StatusBarSetCurrActionStatusInfo_Panel1_BackColor(ref Color_p);
                StatusBarSetCurrActionStatusInfo_Panel3_BackColor(ref Color_p);
            }
        }

        /// <summary>
        /// Handler for ClearCheckDo_Event. The reason text is not used. It renames the current log
        /// aside, so the next buffered write appends to a new file at the same path.
        /// </summary>
        public void PrintToSyslogFile_ClearDataReNewLogFile(ref string DoClearReasonInfo)
        {
            ReadOnlyCollection<string> Arr2FileInfoCol;
            string FileNew_NE;
            try
            {
                var SyslogFile_Obj = this.SyslogFile_Obj;
                {
                    // Counts existing rotated files in the log's folder whose names are the log's
                    // name, then "zz", anything, then the log's extension.
                    Arr2FileInfoCol = My.MyProject.Computer.FileSystem.GetFiles(JF_ToolsFile.ParsePath_DP(SyslogFile_Obj.File_DPNE),
                                    Microsoft.VisualBasic.FileIO.SearchOption.SearchTopLevelOnly, JF_ToolsFile.ParsePath_N(SyslogFile_Obj.File_DPNE) + "zz*" + JF_ToolsFile.ParsePath_E(SyslogFile_Obj.File_DPNE));
                    // The suffix is the existing count plus one, written with at least two digits,
                    // counted on while that name is taken (an older rotated file was deleted).
                    // For example, with 2 rotated files the new name ends in "zz03" before the
                    // extension.
                    int FileNew_Nr = checked(Arr2FileInfoCol.Count + 1);
                    while (My.MyProject.Computer.FileSystem.FileExists(JF_ToolsFile.ParsePath_NExtendAtEnd(SyslogFile_Obj.File_DPNE, "zz" + FileNew_Nr.ToString("00"))))
                    {
                        FileNew_Nr++;
                    }
                    // The new name is built from File_NE, which has no folder, because RenameFile
                    // takes only the new file name and keeps the file in its folder.
                    FileNew_NE = JF_ToolsFile.ParsePath_NExtendAtEnd(SyslogFile_Obj.File_NE, "zz" + FileNew_Nr.ToString("00"));

                    // Any failure, such as the file still being open, is swallowed. In that case
                    // the log is not rotated.
                    My.MyProject.Computer.FileSystem.RenameFile(SyslogFile_Obj.File_DPNE, FileNew_NE);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                ProjectData.ClearProjectError();
            }
        }

        public delegate void PrintToSyslogFile_Delegate(string TextLine_inStr, TextBox TextBoxIn, bool NewLineYes);

        /// <summary>
        /// The text box supplies both the thread check and the log name. Its Tag text is used if
        /// set, otherwise its Name, and this happens only while the path is empty, so the first box
        /// used fixes the file.
        /// </summary>
        public void PrintToSyslogFile(string TextLine_inStr, TextBox TextBoxIn, bool NewLineYes)
        {
            try
            {
                if (TextBoxIn.InvokeRequired)
                {
                    var del = new PrintToSyslogFile_Delegate(PrintToSyslogFile);
                    TextBoxIn.Invoke(del, TextLine_inStr, TextBoxIn, NewLineYes);
                }
                else
                {
                    var SyslogFile_Obj = this.SyslogFile_Obj;

                    if (string.IsNullOrEmpty(SyslogFile_Obj.File_DPNE))
                    {
                        if (TextBoxIn.Tag != null)
                        {
                            SyslogFile_Obj.File_DPNE = MyAppl_Settings.ServerSettings.ServerSysLog_DPNE(TextBoxIn.Tag.ToString());
                        }
                        else
                        {
                            SyslogFile_Obj.File_DPNE = MyAppl_Settings.ServerSettings.ServerSysLog_DPNE(TextBoxIn.Name);
                        }
                    }

                    // A new worker starts when there is none or the last one has stopped. A worker
                    // that is still running is reused, so its copied path stays as it is.
                    if (ReferenceEquals(PrintToSyslogFileThread, null) || PrintToSyslogFileThread.ThreadState == ThreadState.Stopped)
                    {
                        PrintToSyslogFileThreadFileDPNE = SyslogFile_Obj.File_DPNE;
                        var PrintToSyslogFileAsyncDelegate = new ThreadStart(PrintToSyslogFileAsync);
                        PrintToSyslogFileThread = new Thread(PrintToSyslogFileAsyncDelegate);
                        // Threads are foreground by default, so a running worker keeps the process
                        // alive until it ends, at most about ten seconds after its last write.
                        PrintToSyslogFileThread.Start();
                    }

                    // Text added after an ending worker's last flush stays in the buffer and is
                    // written by the next worker.
                    lock (PrintToSyslogFileLineStringBuilderLock)
                    {
                        PrintToSyslogFileLineStringBuilder.Append(TextLine_inStr);
                        // AppendLine adds Environment.NewLine, so NewLineYes false lets later
                        // calls continue the same file line.
                        if (NewLineYes)
                        { 
                            PrintToSyslogFileLineStringBuilder.AppendLine(); 
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                ProjectData.ClearProjectError();
            }
        }

        private void PrintToSyslogFileAsync()
        {
            // Starting the clock at thread start lets an idle worker live about ten seconds before
            // its first timeout check succeeds.
            DateTime lastWriteTimestamp = DateTime.Now;

            while (true)
            {
                try
                {
                    PrintToSyslogFileWriteBuffer(ref lastWriteTimestamp);

                    // Sleep for intervals no longer than 1 second so thread can be cancelled promptly
                    bool endRequested = false;
                    // 101 sleeps of 10 ms, checking the end flag after each one.
                    for (int i = 0; i <= 100; i++)
                    {
                        Thread.Sleep(10);
                        if (PrintToSyslogFileThreadEndRequest)
                        { 
                            endRequested = true;
                            break;
                        }
                    }
                    // When ending, the loop is left without the idle check, and the buffer is
                    // flushed once more below.
                    if (endRequested)
                    {
                        break;
                    }

                    // Stop the thread after 10 seconds without writes
                    var now = DateTime.Now;
                    var elapsedTime = now.Subtract(lastWriteTimestamp);
                    if (elapsedTime.TotalSeconds > 10)
                    {
                        break;
                    }
                }
                catch (ThreadAbortException ex)
                {
                    // Just terminate immediately
                    break;
                }
            }

            // Write remaining buffered text
            DateTime finalWriteTimestamp = new DateTime(31241376000000000L);
            // The timestamp is only a ref target for this last flush; its value is not read.
            PrintToSyslogFileWriteBuffer(ref finalWriteTimestamp);
        }

        private void PrintToSyslogFileWriteBuffer([Optional] [DateTimeConstant(31241376000000000L)] ref DateTime lastWriteTimestamp)
        {
            string TextLineAwTime_Appended = null;
            try
            {
                // The buffer text is taken out and the buffer emptied inside the lock, so the file
                // write happens outside it and PrintToSyslogFile never waits on disk.
                lock (PrintToSyslogFileLineStringBuilderLock)
                {
                    if (PrintToSyslogFileLineStringBuilder.Length > 0)
                    {
                        TextLineAwTime_Appended = PrintToSyslogFileLineStringBuilder.ToString();
                        PrintToSyslogFileLineStringBuilder.Length = 0;
                    }
                }

                if (TextLineAwTime_Appended != null)
                {
                    // Appends to the file, creating it if needed, using code page 1252. Characters
                    // that code page cannot represent are replaced.
                    My.MyProject.Computer.FileSystem.WriteAllText(PrintToSyslogFileThreadFileDPNE,
                                                                  TextLineAwTime_Appended, true, Encoding.GetEncoding(1252));
                    // The timestamp moves only when text was actually written, so the ten-second
                    // idle limit counts from the last real write. If the write throws, the text
                    // already taken from the buffer is dropped and the timestamp keeps its old
                    // value.
                    lastWriteTimestamp = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Counts lines printed through Print. Its event triggers log rotation and clearing of the
        /// text box.
        /// </summary>
        private ClearCheck_cls _ClearCheck_Obj = new ClearCheck_cls();

        private ClearCheck_cls ClearCheck_Obj
        {
            get
            {
                return this._ClearCheck_Obj;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ClearCheck_Obj = value;
            }
        }

        public delegate void PrintInfoListClear_Delegate(ref string TextLine_In);

        /// <summary>
        /// The ref parameter matches ClearCheckDo_EventEventHandler, so this method can be
        /// subscribed to the counter's event directly.
        /// </summary>
        public void PrintInfoListClear([Optional] [DefaultParameterValue("")] ref string TextLine_In)
        {
            if (TextBox.InvokeRequired)
            {
                var del = new PrintInfoListClear_Delegate(PrintInfoListClear);
                TextBox.Invoke(del, TextLine_In);
            }
            else
            {
                PrintString = "";
                Application.DoEvents();
                TextBox textBoxLocal = TextBox;
                // Emptying the box makes the next Print write the application title and a
                // separator line first.
                textBoxLocal.Clear();
                textBoxLocal.ClearUndo();
                textBoxLocal.Multiline = true;
                textBoxLocal.ScrollBars = ScrollBars.Both;
                textBoxLocal.AcceptsReturn = true;
                textBoxLocal.AcceptsTab = true;
                textBoxLocal.WordWrap = false;
                // A non-empty argument is printed after a separator line; for example, a clear
                // raised by the counter prints "I:ClearData Max PrintLines reached: 25001".
                if (Operators.CompareString(TextLine_In, "", false) != 0)
                {
                    PrintInfoLine(ref TextLine_In);
                }
            }
        }

        /// <summary>
        /// Prints an empty line, preceded by the title header when the box is empty.
        /// </summary>
        public void PrintL()
        {
            string argTextLine_p = "";
            Print(ref argTextLine_p);
        }

        /// <summary>
        /// The exception, the message enum and the extra text are turned into one string by
        /// MyAppl_ExToStr, which is printed as one Print call.
        /// </summary>
        public void PrintEx(ref Exception ExIn, [Optional] [DefaultParameterValue("")] string ErrInfoText_in, [Optional] [DefaultParameterValue(JF_ErrHandler_cls.Appl_ErrMsg_Enum.err0001_NotSpec)] ref JF_ErrHandler_cls.Appl_ErrMsg_Enum Appl_ErrMsg_Enum_in)
        {
            string argTextLine_p = JF_ErrHandler_cls.MyAppl_ExToStr(Appl_ErrMsg_Enum_in, ExIn, ErrInfoText_in);
            Print(ref argTextLine_p);
        }

        /// <summary>
        /// Always ends the line.
        /// </summary>
        public void Print(ref string TextLine_p)
        {
            Print(TextLine_p, true);
        }

        public void Print(string TextLine_p, bool PrintIfEmpty, bool NewLineYes)
        {
            // With PrintIfEmpty false, lines that are empty or only whitespace are skipped. The
            // non-short-circuit | always evaluates Trim, so a null line throws
            // NullReferenceException even when PrintIfEmpty is true.
            if (PrintIfEmpty | !(string.Compare(TextLine_p.Trim(), "", false) == 0))
            {
                Print(TextLine_p, NewLineYes);
            }
        }

        public delegate void Print_Delegate(string TextLine_In, bool NewLineYes);

        /// <summary>
        /// Each call counts as one line, even when NewLineYes is false.
        /// </summary>
        public void Print(string TextLine_p, bool NewLineYes)
        {
            try
            {
                if (TextBox.InvokeRequired)
                {
                    var del = new Print_Delegate(Print);
                    TextBox.Invoke(del, TextLine_p, NewLineYes);
                }
                else
                {
                    var textBoxLocal = this.TextBox;
                    // When this increment passes 25000, the counter's handlers rename the log and
                    // clear the box, which prints a header and the reason before this line is
                    // appended. The line then lands in the fresh box.
                    ClearCheck_Obj.NLinesPrintedInc(1);
                    Debug_NLog.Info(TextLine_p);
                    // The title is appended before PrintTrennStrich is called. PrintTrennStrich
                    // calls Print, which then sees a non-empty box; in the other order that nested
                    // Print would start the header again without end.
                    if (textBoxLocal.TextLength == 0)
                    {
                        string TextLine_Title = GlobalInststances.MyAppl_Title;
                        // The title goes to the box and to the log file, but not to NLog.
                        textBoxLocal.AppendText(TextLine_Title + Environment.NewLine);
                        PrintToSyslogFile(TextLine_Title, textBoxLocal, true);
                        PrintTrennStrich();
                    }
                    // The same text goes to the box and to the file, with or without a line end.
                    if (NewLineYes)
                    {
                        textBoxLocal.AppendText(TextLine_p + Environment.NewLine);
                        PrintToSyslogFile(TextLine_p, textBoxLocal, true);
                    }
                    else
                    {
                        textBoxLocal.AppendText(TextLine_p);
                        PrintToSyslogFile(TextLine_p, textBoxLocal, false);
                    }
                }
            }
            catch (Exception exc)
            {
                // On failure, the box is cleared and a description of the error and the line is
                // printed. The inner catch keeps a second failure from escaping.
                ProjectData.SetProjectError(exc);
                try
                {
                    string ErrorText = JF_ErrHandler_cls.MyAppl_ExToStr(JF_ErrHandler_cls.Appl_ErrMsg_Enum.err0001_NotSpec,
                                                                        exc, "Infosys.Print [TextLine_In:" + TextLine_p + "] NewLineYes:[" + NewLineYes.ToString() + "]");
                    PrintInfoListClear(ref ErrorText);
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    Exception ex2 = ex;
                    ProjectData.ClearProjectError();
                }
                ProjectData.ClearProjectError();
            }
        }

        public void Print_and_StatusBarSetCurrActionStatusInfo_Panel3(ref string TextLine_inStr, bool NewLineYes)
        {
            // Panel 3 always gets the whole text, whether or not the printed line ends.
            Print(TextLine_inStr, NewLineYes);
            StatusBarSetCurrActionStatusInfo_Panel3(ref TextLine_inStr);
        }

        public void Print_and_StatusBarSetCurrActionStatusInfo_Panel3(ref string TextLine_inStr)
        {
            Print(ref TextLine_inStr);
            StatusBarSetCurrActionStatusInfo_Panel3(ref TextLine_inStr);
        }

        /// <summary>
        /// Returns 68 dashes, " [", the current local time in the current culture's default format,
        /// and "] --". Its length can change with the culture and the time.
        /// </summary>
        public string PrintTrennStrichGet()
        {
            string TrennStrich_txt = Strings.StrDup(68, "-") + " [" + DateTime.Now.ToLocalTime().ToString() + "] --";
            return TrennStrich_txt;
        }

        public delegate void PrintTrennStrich_Delegate(int Trennstriche_n);

        /// <summary>
        /// Prints Trennstriche_n separator lines, each with its own timestamp; 0 or a negative
        /// count prints none. The parameter is reused as the loop counter after its value is saved
        /// as the bound.
        /// </summary>
        public void PrintTrennStrich(int Trennstriche_n = 1)
        {
            if (TextBox.InvokeRequired)
            {
                var del = new PrintTrennStrich_Delegate(PrintTrennStrich);
                TextBox.Invoke(del, Trennstriche_n);
            }
            else
            {
                int TrennstricheLastCounter = Trennstriche_n;
                for (Trennstriche_n = 1;
                     Trennstriche_n <= TrennstricheLastCounter;
                     Trennstriche_n += 1)
                {
                    string PrintTrennStrichLine = PrintTrennStrichGet();
                    Print(ref PrintTrennStrichLine);
                }
            }
        }

        public string PrintTrennPunkteLinieGet()
        {
            // Builds a fresh separator only to measure it, so the dotted line is as long as a
            // separator printed at that moment.
            string TrennPunkteLinie_txt = Strings.StrDup(checked(Strings.Len(PrintTrennStrichGet())), ".");
            return TrennPunkteLinie_txt;
        }

        public delegate void PrintTrennPunkteLinie_Delegate(int Trennlinien_n);

        public void PrintTrennPunkteLinie(int Trennlinien_n = 1)
        {
            if (TextBox.InvokeRequired)
            {
                var del = new PrintTrennPunkteLinie_Delegate(PrintTrennPunkteLinie);
                TextBox.Invoke(del, Trennlinien_n);
            }
            else
            {
                int TrennlinienLastCounter = Trennlinien_n;
                for (Trennlinien_n = 1;
                     Trennlinien_n <= TrennlinienLastCounter;
                     Trennlinien_n += 1)
                {
                    string PrintTrennPunkeLine = PrintTrennPunkteLinieGet();
                    Print(ref PrintTrennPunkeLine);
                }
            }
        }

        public delegate void PrintInfoLine_Delegate(ref string TextLine_inStr);

        /// <summary>
        /// Always prints a separator line. The text follows only if it is non-empty; Strings.Len
        /// returns 0 for null, so null also prints only the separator.
        /// </summary>
        public void PrintInfoLine(ref string TextLine_p)
        {
            if (TextBox.InvokeRequired)
            {
                var del = new PrintInfoLine_Delegate(PrintInfoLine);
                TextBox.Invoke(del, TextLine_p);
            }
            else
            {
                PrintTrennStrich();
                if (Strings.Len(TextLine_p) > 0)
                {
                    Print(ref TextLine_p);
                }
            }
        }

        /// <summary>
        /// Counts printed lines and raises ClearCheckDo_Event once the count passes the limit.
        /// </summary>
        [OptionText()]
        private class ClearCheck_cls
        {
            public ClearCheck_cls()
            {
                NLinesPrinted = 0;
                DoClearLastReasonInfo = "";
            }

            public event ClearCheckDo_EventEventHandler ClearCheckDo_Event;
            public int NLinesPrinted;
            public string DoClearLastReasonInfo;
            /// <summary>
            /// The reason is passed by ref, so a handler that changes it changes
            /// DoClearLastReasonInfo.
            /// </summary>
            public delegate void ClearCheckDo_EventEventHandler(ref string DoClearReasonInfo);

            /// <summary>
            /// Adds NLinesInc; the checked addition throws on overflow. Going from 25000 to 25001
            /// records "I:ClearData Max PrintLines reached: 25001" and resets the count. The return
            /// value is always false.
            /// </summary>
            public bool NLinesPrintedInc(int NLinesInc)
            {
                NLinesPrinted = checked(NLinesPrinted + NLinesInc);
                if (NLinesPrinted > 25000)
                {
                    DoClearLastReasonInfo = "I:ClearData Max PrintLines reached: " +
                                            NLinesPrinted.ToString();
                    // The count is reset before the event is raised, so lines printed by the
                    // handlers count from 0 and cannot raise the event again.
                    NLinesPrinted = 0;
                    // The delegate is copied to a local first, so a handler removed between the
                    // null check and the call does not cause a null call.
                    ClearCheckDo_EventEventHandler ClearCheckDo_EventEvent = this.ClearCheckDo_Event;
                    if (ClearCheckDo_EventEvent != null)
                    {
                        ClearCheckDo_EventEvent(ref DoClearLastReasonInfo);
                    }
                }
                return false;
            }
        }
    }
}
