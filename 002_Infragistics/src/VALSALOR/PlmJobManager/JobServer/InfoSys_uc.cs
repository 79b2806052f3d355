/*
 * Builds a log panel: a fill-docked, unwrapped, two-way scrolling text box above a bottom-docked
 * status bar, both exposed read-only so callers write log text and panel texts directly.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;

namespace VALSALOR.PlmJobManager.JobServer
{
    /// <summary>
    /// The info/log panel: a multi-line log text box above a status bar. JF_InfoSys fills it and
    /// relies on the panel layout: 0 "P:", 1 current action, 2 "I:", 3 action status, and the
    /// progress bar under the key "Progress".
    /// </summary>
    public class InfoSys_uc : UserControl
    {
        private TextBox InfoSys_TextBox_lp;
        private UltraStatusBar InfoSys_UltraStatusBar_lp;

        public InfoSys_uc()
        {
            InitializeComponent();
        }

        public TextBox InfoSys_TextBox
        {
            get { return InfoSys_TextBox_lp; }
        }

        public UltraStatusBar InfoSys_UltraStatusBar
        {
            get { return InfoSys_UltraStatusBar_lp; }
        }

        /// <summary>
        /// The text box is added before the status bar, so the bar docks first and the text box
        /// fills only the space left.
        /// </summary>
        private void InitializeComponent()
        {
            UltraStatusPanel panelActionLabel = new UltraStatusPanel();
            UltraStatusPanel panelAction = new UltraStatusPanel();
            UltraStatusPanel panelStatusLabel = new UltraStatusPanel();
            UltraStatusPanel panelStatus = new UltraStatusPanel();
            UltraStatusPanel panelProgress = new UltraStatusPanel();
            this.InfoSys_TextBox_lp = new TextBox();
            this.InfoSys_UltraStatusBar_lp = new UltraStatusBar();
            this.SuspendLayout();
            //
            // InfoSys_TextBox
            //
            this.InfoSys_TextBox_lp.Dock = DockStyle.Fill;
            this.InfoSys_TextBox_lp.Multiline = true;
            this.InfoSys_TextBox_lp.ScrollBars = ScrollBars.Both;
            this.InfoSys_TextBox_lp.WordWrap = false;
            this.InfoSys_TextBox_lp.Name = "InfoSys_TextBox";
            //
            // InfoSys_UltraStatusBar
            //
            panelActionLabel.SizingMode = PanelSizingMode.Automatic;
            panelAction.SizingMode = PanelSizingMode.Spring;
            panelStatusLabel.SizingMode = PanelSizingMode.Automatic;
            panelStatus.SizingMode = PanelSizingMode.Spring;
            panelProgress.Key = "Progress";
            panelProgress.Style = PanelStyle.Progress;
            panelProgress.SizingMode = PanelSizingMode.Fixed;
            panelProgress.Width = 120;
            this.InfoSys_UltraStatusBar_lp.Panels.AddRange(new UltraStatusPanel[] {
                panelActionLabel,
                panelAction,
                panelStatusLabel,
                panelStatus,
                panelProgress});
            this.InfoSys_UltraStatusBar_lp.Dock = DockStyle.Bottom;
            this.InfoSys_UltraStatusBar_lp.Name = "InfoSys_UltraStatusBar";
            //
            // InfoSys_uc
            //
            this.Controls.Add(this.InfoSys_TextBox_lp);
            this.Controls.Add(this.InfoSys_UltraStatusBar_lp);
            this.Name = "InfoSys_uc";
            this.ResumeLayout(false);
        }
    }
}
