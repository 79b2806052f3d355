/*
 * Borderless, topmost, centered splash window showing a title, a progress bar and a label whose
 * placeholder text is replaced on load by the version stamp from Tools_cls.GetTools_obj().
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager {

    public sealed class SplashScreen : Form {

        private IContainer components;

        internal Label Label1 { get; set; }

        internal ProgressBar ProgressBar1 { get; set; }

        internal Label Label2 { get; set; }

        public SplashScreen() {
            // Load fires only when the form is first shown, after construction, so Label2 already
            // exists even though this subscription precedes InitializeComponent.
            Load += new EventHandler(SplashScreen_Load);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            try {
                if (disposing && components != null) {
                    components.Dispose();
                }
            } finally {
                // The finally block lets the base Form dispose even if disposing components
                // throws.
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent() {
            Label1 = new Label();
            ProgressBar1 = new ProgressBar();
            Label2 = new Label();
            SuspendLayout();

            Label1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            Label1.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            Label1.Location = new Point(12, 50);
            Label1.Name = "Label1";
            Label1.Size = new Size(483, 41);
            Label1.TabIndex = 0;
            Label1.Text = "CheckBox Manager";
            Label1.TextAlign = ContentAlignment.MiddleCenter;

            ProgressBar1.Location = new Point(119, 232);
            ProgressBar1.Name = "ProgressBar1";
            ProgressBar1.Size = new Size(260, 23);
            ProgressBar1.TabIndex = 1;

            Label2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            Label2.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            Label2.Location = new Point(12, 134);
            Label2.Name = "Label2";
            Label2.Size = new Size(483, 41);
            Label2.TabIndex = 2;
            Label2.Text = "version";
            Label2.TextAlign = ContentAlignment.MiddleCenter;

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(507, 322);
            ControlBox = false;
            Controls.Add(Label2);
            Controls.Add(ProgressBar1);
            Controls.Add(Label1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "SplashScreen";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "SplashScreen";
            TopMost = true;
            ResumeLayout(false);
        }

        private void SplashScreen_Load(object sender, EventArgs e) {
            // Overwrites the designer's "version" placeholder text.
            Label2.Text = Tools_cls.GetTools_obj().versionStamp;
        }
    }
}
