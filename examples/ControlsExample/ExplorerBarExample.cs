using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;

namespace ControlsExample
{
    /// <summary>
    /// C2: an explorer bar with two groups of items on a form. The Down key's action (the one its
    /// key-action mapping gives in the bar's current state) moves the active item across the
    /// groups and the active-item events are printed; a group collapses and expands; the layout
    /// is saved and loaded into a new explorer bar, which prints that its groups and items came
    /// back. The form closes itself after a few seconds.
    /// </summary>
    public static class ExplorerBarExample
    {
        public static void Run()
        {
            using (Form form = new Form { Text = "Explorer bar example", StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), ClientSize = new Size(260, 360) })
            using (UltraExplorerBar bar = new UltraExplorerBar { Dock = DockStyle.Fill, AnimationEnabled = false })
            using (Timer timer = new Timer { Interval = 3000 })
            {
                UltraExplorerBarGroup jobs = bar.Groups.Add("jobs", "Jobs");
                jobs.Items.Add("export", "Export");
                jobs.Items.Add("import", "Import");
                UltraExplorerBarGroup logs = bar.Groups.Add("logs", "Logs");
                logs.Items.Add("today", "Today");
                logs.Items.Add("older", "Older");
                form.Controls.Add(bar);
                bar.ActiveItemChanging += (s, e) => Console.WriteLine("info  active item changing to " + e.Item.Text);
                bar.ActiveItemChanged += (s, e) => Console.WriteLine("info  active item changed to " + e.Item.Text);
                bar.ActiveGroupChanged += (s, e) => Console.WriteLine("info  active group changed to " + e.Group.Text);

                bar.ActiveItem = jobs.Items["export"];
                for (int i = 0; i < 3; i++)
                {
                    UltraExplorerBarAction action = ActionFor(bar, Keys.Down);
                    Console.WriteLine("info  Down: " + action);
                    bar.PerformKeyAction(action, false, false);
                }
                Program.Check("explorer bar: the Down key's actions moved the active item into the second group",
                    bar.ActiveItem == logs.Items["today"]);

                string expansion = "";
                bar.GroupCollapsed += (s, e) => expansion += "collapsed " + e.Group.Text + "; ";
                bar.GroupExpanded += (s, e) => expansion += "expanded " + e.Group.Text + "; ";
                jobs.Expanded = false;
                bool collapsed = !jobs.Expanded;
                jobs.Expanded = true;
                Console.WriteLine("info  " + expansion);
                Program.Check("explorer bar: a group collapses and expands again, with its events",
                    collapsed && jobs.Expanded && expansion == "collapsed Jobs; expanded Jobs; ");

                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    using (MemoryStream stream = new MemoryStream())
                    using (UltraExplorerBar loaded = new UltraExplorerBar())
                    {
                        bar.SaveAsXml(stream);
                        stream.Position = 0;
                        loaded.LoadFromXml(stream);
                        string layout = string.Join("; ", loaded.Groups.Cast<UltraExplorerBarGroup>()
                            .Select(g => g.Text + ": " + string.Join(", ", g.Items.Cast<UltraExplorerBarItem>().Select(item => item.Text))));
                        Console.WriteLine("info  loaded layout: " + layout);
                        Program.Check("explorer bar: groups and items came back in a new explorer bar",
                            layout == "Jobs: Export, Import; Logs: Today, Older");
                    }
                    form.Close();
                };
                timer.Start();
                Application.Run(form);
            }
        }

        /// <summary>The action of the first key-action mapping for the key (no modifiers) that fits the bar's current state.</summary>
        private static UltraExplorerBarAction ActionFor(UltraExplorerBar bar, Keys key)
        {
            UltraExplorerBarStates state = bar.CurrentState;
            return bar.KeyActionMappings.Cast<UltraExplorerBarKeyActionMapping>()
                .First(m => m.KeyCode == key && (state & m.StateDisallowed) == 0 && (state & m.StateRequired) == m.StateRequired)
                .ActionCode;
        }
    }
}
