/*
 * Runs a series of control demonstrations and counts failed checks in one shared static counter.
 * ExampleForm runs first, then the list view, explorer bar, tree and toolbars examples, each in
 * its own Application.Run loop, and all of them report through Check. ExampleForm lays out a
 * status bar, tabs with a drawn picture, flow and grid-bag layouts, and a grid with a column
 * chooser. Once shown, it checks their computed bounds, then drives a 200 ms timer that fills the
 * progress panel, closes the styling editor, switches tabs and closes the form. Main returns 0
 * when nothing failed, else 1.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;

namespace ControlsExample
{
    /// <summary>
    /// Shows the controls library's status bar (panels by sizing mode, progress), tab control, picture box,
    /// flow and grid-bag layouts, grid with column chooser and runtime styling editor on one form, prints what it checks and closes
    /// itself after a few seconds (exit code 1 when a check fails).
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Failed checks from every example add up here; Main turns any non-zero count into exit
        /// code 1.
        /// </summary>
        private static int failures;

        /// <summary>
        /// A failed check only prints FAIL and adds to the count, so the run goes on and the later
        /// checks still print.
        /// </summary>
        internal static void Check(string what, bool ok)
        {
            Console.WriteLine((ok ? "ok    " : "FAIL  ") + what);
            if (!ok)
                failures++;
        }

        /// <summary>
        /// Windows Forms needs its UI thread in a single-threaded apartment for the forms and the
        /// editor window shown here.
        /// </summary>
        [STAThread]
        public static int Main()
        {
            Application.EnableVisualStyles();
            using (ExampleForm form = new ExampleForm())
                Application.Run(form);
            // Each example blocks in its own Application.Run until its form closes, so the
            // examples run strictly one after another.
            ListViewExample.Run();
            ExplorerBarExample.Run();
            TreeExample.Run();
            ToolbarsExample.Run();
            Console.WriteLine(failures == 0 ? "all checks passed" : failures + " check(s) failed");
            return failures == 0 ? 0 : 1;
        }

        private sealed class ExampleForm : Form
        {
            private readonly UltraStatusBar statusBar = new UltraStatusBar();
            /// <summary>
            /// Automatic sizing makes this panel as wide as its text. PrintLayout and OnTick
            /// compare its width with AutoSizeWidth.
            /// </summary>
            private readonly UltraStatusPanel autoPanel = new UltraStatusPanel { Key = "Auto", SizingMode = PanelSizingMode.Automatic, Text = "Automatic panel" };
            /// <summary>
            /// The fixed width of 150 is also subtracted in PrintLayout's spring computation, so
            /// both places must change together.
            /// </summary>
            private readonly UltraStatusPanel progressPanel = new UltraStatusPanel { Key = "Progress", SizingMode = PanelSizingMode.Fixed, Width = 150, Style = PanelStyle.Progress };
            private readonly UltraTabControl tabControl = new UltraTabControl();
            private readonly UltraPictureBox pictureBox = new UltraPictureBox();
            private readonly Panel flowPanel = new Panel { BorderStyle = BorderStyle.FixedSingle };
            private readonly Panel gridBagPanel = new Panel { BorderStyle = BorderStyle.FixedSingle };
            private readonly UltraFlowLayoutManager flow = new UltraFlowLayoutManager();
            private readonly UltraGridBagLayoutManager gridBag = new UltraGridBagLayoutManager();
            private readonly AppStylistRuntime stylist = new AppStylistRuntime();
            private readonly UltraGrid grid = new UltraGrid();
            private readonly UltraGridColumnChooser chooser = new UltraGridColumnChooser();
            private readonly Timer timer = new Timer { Interval = 200 };
            private int ticks;

            public ExampleForm()
            {
                Text = "Controls example";
                StartPosition = FormStartPosition.Manual;
                Location = new Point(0, 0);
                ClientSize = new Size(690, 480);

                // Status bar: automatic, spring, fixed (progress) and spring panels, 2 pixels apart.
                statusBar.SizeGripVisible = DefaultableBoolean.False;
                // The order matters: PrintLayout reads the status bar's child controls 0 to 3 as
                // automatic, spring, progress and spring.
                statusBar.Panels.AddRange(new[] { autoPanel, new UltraStatusPanel { SizingMode = PanelSizingMode.Spring, Text = "Spring 1" },
                    progressPanel, new UltraStatusPanel { SizingMode = PanelSizingMode.Spring, Text = "Spring 2" } });
                Controls.Add(statusBar);

                // Tabs: the picture box on the first page, a note on the second.
                tabControl.Bounds = new Rectangle(10, 10, 330, 220);
                UltraTab pictureTab = tabControl.Tabs.Add(new UltraTab { Key = "Picture", Text = "Picture" });
                UltraTab notesTab = tabControl.Tabs.Add(new UltraTab { Key = "Notes", Text = "Notes" });
                pictureBox.Image = DrawImage(new Size(160, 100));
                pictureBox.Bounds = new Rectangle(10, 10, 170, 110);
                pictureTab.TabPage.Controls.Add(pictureBox);
                notesTab.TabPage.Controls.Add(new Label { Text = "Second tab page", Location = new Point(10, 10), AutoSize = true });
                tabControl.SelectedTabChanged += (s, e) => Console.WriteLine("info  selected tab: " + e.Tab.Text);
                Controls.Add(tabControl);

                // Flow layout of five buttons (centred lines, wrapping) and grid-bag layout of three.
                flowPanel.Bounds = new Rectangle(350, 10, 330, 100);
                flow.ContainerControl = flowPanel;
                for (int i = 1; i <= 5; i++)
                    flowPanel.Controls.Add(new Button { Text = "Flow " + i, Size = new Size(80, 30) });
                Controls.Add(flowPanel);

                gridBagPanel.Bounds = new Rectangle(350, 120, 330, 110);
                gridBag.ContainerControl = gridBagPanel;
                // The arguments are column, row, column span, horizontal weight and fill. The wide
                // button spans both columns of row 0. On row 1, the weighted button in column 0
                // takes any spare width, while the weight-0 fixed button keeps 80.
                AddGridBag(new Button { Text = "Wide (2 columns)", Size = new Size(80, 30) }, 0, 0, 2, 0, GridBagFill.Horizontal);
                AddGridBag(new Button { Text = "Weighted", Size = new Size(80, 30) }, 0, 1, 1, 1, GridBagFill.Horizontal);
                AddGridBag(new Button { Text = "Fixed", Size = new Size(80, 30) }, 1, 1, 1, 0, GridBagFill.None);
                Controls.Add(gridBagPanel);

                // A grid over a small table, and the column chooser that lists its columns.
                System.Data.DataTable jobs = new System.Data.DataTable("Jobs");
                jobs.Columns.Add("Id", typeof(int));
                jobs.Columns.Add("Name", typeof(string));
                jobs.Columns.Add("State", typeof(string));
                jobs.Rows.Add(1, "Export", "Done");
                jobs.Rows.Add(2, "Import", "Waiting");
                grid.Bounds = new Rectangle(10, 240, 480, 200);
                chooser.Bounds = new Rectangle(500, 240, 180, 200);
                Controls.Add(grid);
                Controls.Add(chooser);
                // The band's columns come from the table, so hiding State and pointing the chooser
                // at band 0 have to follow SetDataBinding.
                grid.SetDataBinding(jobs, null);
                grid.DisplayLayout.Bands[0].Columns["State"].Hidden = true;
                chooser.SourceGrid = grid;
                chooser.CurrentBand = grid.DisplayLayout.Bands[0];

                // The timer is only hooked up here; OnShown starts it after the layout checks and
                // the styling editor.
                timer.Tick += OnTick;
            }

            private void AddGridBag(Control control, int x, int y, int spanX, float weightX, GridBagFill fill)
            {
                gridBagPanel.Controls.Add(control);
                GridBagConstraint c = gridBag.GetGridBagConstraint(control);
                c.OriginX = x;
                c.OriginY = y;
                c.SpanX = spanX;
                c.WeightX = weightX;
                c.Fill = fill;
            }

            /// <summary>An image drawn here: a gradient, a circle and a caption.</summary>
            private static Image DrawImage(Size size)
            {
                // The bitmap is handed to the picture box, so it stays undisposed; only the
                // Graphics and the brush are disposed here.
                Bitmap image = new Bitmap(size.Width, size.Height);
                using (Graphics g = Graphics.FromImage(image))
                using (LinearGradientBrush back = new LinearGradientBrush(new Rectangle(Point.Empty, size), Color.SteelBlue, Color.LightYellow, 45f))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.FillRectangle(back, 0, 0, size.Width, size.Height);
                    g.FillEllipse(Brushes.OrangeRed, 10, 10, 60, 60);
                    g.DrawString("drawn here", SystemFonts.DefaultFont, Brushes.Black, 75, 35);
                }
                return image;
            }

            protected override void OnShown(EventArgs e)
            {
                base.OnShown(e);
                // The layout checks run after the form is shown because they read the bounds the
                // controls were actually given.
                PrintLayout();
                stylist.ShowRuntimeApplicationStylingEditor(this, "Styles");
                // DoEvents lets the editor window come up before OwnedForms is searched for it by
                // its caption.
                Application.DoEvents();
                Form editor = Array.Find(OwnedForms, f => f.Text == "Styles");
                Check("styling editor open with caption \"Styles\"", editor != null && editor.Visible);
                if (editor != null)
                    editor.Location = new Point(Right + 4, 0);
                timer.Start();
            }

            private void PrintLayout()
            {
                Rectangle[] p = new Rectangle[statusBar.Controls.Count];
                for (int i = 0; i < p.Length; i++)
                    p[i] = statusBar.Controls[i].Bounds;
                Console.WriteLine("info  status bar width " + statusBar.Width + ", panels: " + string.Join(", ", Array.ConvertAll(p, r => r.X + "+" + r.Width)));
                // The spring space is the bar's width minus the automatic panel, the fixed 150 and
                // three 2-pixel gaps between four panels. A width of 690 and a text width of 90
                // leave 444, or 222 per spring. With an odd rest, the first spring gets the floor
                // half and the last gets the remainder.
                int springs = statusBar.Width - autoPanel.AutoSizeWidth - 150 - 3 * 2;
                Check("automatic panel as wide as its text (" + autoPanel.AutoSizeWidth + ")", p[0].Width == autoPanel.AutoSizeWidth);
                Check("spring panels share the rest (" + springs + ")", p[1].Width == springs / 2 && p[1].Width + p[3].Width == springs);
                // The progress panel must start 2 pixels after the first spring's right edge.
                Check("fixed progress panel keeps 150 at " + p[2].X, p[2].Width == 150 && p[2].X == p[1].Right + 2);
                Check("last panel ends at the bar's right edge", p[3].Right == statusBar.Width);

                Control[] f = new Control[5];
                flowPanel.Controls.CopyTo(f, 0);
                Console.WriteLine("info  flow buttons at: " + string.Join(", ", Array.ConvertAll(f, c => c.Location.ToString())));
                int w = flowPanel.ClientSize.Width;
                // A line of three 80-pixel buttons with two 5-pixel gaps is 250 wide, centred at
                // (w - 250) / 2; a client width of 328 puts it at 39. The fourth button wraps to
                // Top 35, which is the 30-pixel height plus a 5-pixel gap.
                Check("flow: first line (3 buttons) centred", f[0].Left == (w - 250) / 2 && f[2].Top == 0 && f[3].Top == 35);
                // Two buttons and one gap make 165 pixels.
                Check("flow: second line (2 buttons) centred", f[3].Left == (w - 165) / 2);

                Control wide = gridBagPanel.Controls[0], weighted = gridBagPanel.Controls[1], fixedButton = gridBagPanel.Controls[2];
                Console.WriteLine("info  grid-bag: wide " + wide.Bounds + ", weighted " + weighted.Bounds + ", fixed " + fixedButton.Bounds);
                Check("grid-bag: wide button spans the panel", wide.Left == 0 && wide.Width == gridBagPanel.ClientSize.Width);
                // The weighted button's right edge meets the fixed button, which keeps its 80
                // pixels and ends at the client edge.
                Check("grid-bag: weighted button takes the extra width", weighted.Right == fixedButton.Left && fixedButton.Width == 80 && fixedButton.Right == gridBagPanel.ClientSize.Width);

                // Size.Empty asks for an unconstrained size; the check expects the 160×100 bitmap,
                // not the 170×110 bounds.
                Check("picture box prefers its image's size " + pictureBox.GetPreferredSize(Size.Empty), pictureBox.GetPreferredSize(Size.Empty) == new Size(160, 100));
                UltraGridBand band = grid.DisplayLayout.Bands[0];
                Console.WriteLine("info  grid: " + grid.Rows.Count + " rows, chooser ideal size " + chooser.GetIdealSize());
                Check("grid: columns Id, Name, State; State hidden", band.Columns.Count == 3 && band.Columns["State"].Hidden && !band.Columns["Name"].Hidden);
                // Calling Equals on the literal means a null or non-string cell value gives false
                // instead of throwing.
                Check("grid: cell value " + grid.Rows[1].Cells["Name"].Value, "Import".Equals(grid.Rows[1].Cells["Name"].Value));
                Check("tab control has 2 tabs, first selected", tabControl.Tabs.Count == 2 && tabControl.SelectedTab == tabControl.Tabs["Picture"]);
            }

            private void OnTick(object sender, EventArgs e)
            {
                ticks++;
                ProgressBarInfo info = progressPanel.ProgressBarInfo;
                // Each tick adds 5, so by tick 20 the value is 100, and the check expects that to
                // be Maximum.
                info.Value += 5;
                // New text resizes the automatic panel; tick 20 checks that its width still
                // matches AutoSizeWidth.
                autoPanel.Text = "Progress " + info.Value + " %";
                if (ticks == 20)
                {
                    Check("progress advanced to " + info.Value, info.Value == info.Maximum);
                    Check("automatic panel follows its new text (" + statusBar.Controls[0].Width + ")", statusBar.Controls[0].Width == autoPanel.AutoSizeWidth);
                    Form editor = Array.Find(OwnedForms, f => f.Text == "Styles");
                    editor.Close();
                    Check("styling editor closed", !editor.Visible);
                    // Switching tabs raises SelectedTabChanged, which prints the Notes tab.
                    tabControl.SelectedTab = tabControl.Tabs["Notes"];
                }
                else if (ticks == 25)
                {
                    // Five ticks (about a second) after tick 20, the timer stops and the form
                    // closes, which ends Application.Run in Main.
                    timer.Stop();
                    Close();
                }
            }

            /// <summary>
            /// The timer, stylist and layout managers are not in Controls, so they are disposed
            /// here explicitly before the base form's own cleanup.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    timer.Dispose();
                    stylist.Dispose();
                    flow.Dispose();
                    gridBag.Dispose();
                }
                base.Dispose(disposing);
            }
        }
    }
}
