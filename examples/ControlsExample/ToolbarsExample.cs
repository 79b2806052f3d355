/*
 * Builds a toolbars manager docked to a form, with four shared tools, a Main toolbar and a Home
 * ribbon tab. One timer tick after three seconds checks the tool strip it displays, clicks two
 * tools, and round-trips the layout through XML and binary streams into new managers. Tools are
 * created once in manager.Tools and then placed by key, so the toolbar, the popup menu and the
 * ribbon group take their captions and Enabled state from the same shared props.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace ControlsExample
{
    /// <summary>
    /// C1: a form with a toolbars manager, a toolbar with a button, a state button and a popup menu,
    /// and a ribbon tab with a group. A click on a tool prints the manager's ToolClick; the layout is
    /// saved to XML and binary and loaded into new managers, which print what came back. The form
    /// closes itself after a few seconds.
    /// </summary>
    public static class ToolbarsExample
    {
        public static void Run()
        {
            using (Form form = new Form { Text = "Toolbars example", StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), ClientSize = new Size(520, 240) })
            using (UltraToolbarsManager manager = new UltraToolbarsManager())
            using (Timer timer = new Timer { Interval = 3000 })
            {
                // Docking within the form creates the dock areas that the tick later searches for
                // the ToolStrip.
                manager.DockWithinContainer = form;
                ButtonTool open = new ButtonTool("Open");
                open.SharedProps.Caption = "Open";
                StateButtonTool bold = new StateButtonTool("Bold");
                bold.SharedProps.Caption = "Bold";
                ButtonTool save = new ButtonTool("Save");
                save.SharedProps.Caption = "Save";
                // Disabling through SharedProps disables every placement of Save; the tick and
                // both round trips check this.
                save.SharedProps.Enabled = false;
                PopupMenuTool recent = new PopupMenuTool("Recent");
                recent.SharedProps.Caption = "Recent";
                manager.Tools.AddRange(new ToolBase[] { open, bold, save, recent });
                // A tool has to be in manager.Tools before AddTool can place it by key; the Recent
                // menu gets Open.
                recent.Tools.AddTool("Open");

                UltraToolbar toolbar = new UltraToolbar("Main");
                toolbar.Text = "Main";
                manager.Toolbars.Add(toolbar);
                foreach (string key in new[] { "Open", "Bold", "Save", "Recent" })
                    toolbar.Tools.AddTool(key);

                RibbonTab home = manager.Ribbon.Tabs.Add("Home");
                home.Caption = "Home";
                RibbonGroup file = home.Groups.Add("File");
                file.Caption = "File";
                file.Tools.AddTool("Open");

                // ToolClick sets this. After Open and then Bold are clicked, it holds the last
                // key, "Bold".
                string clicked = null;
                manager.ToolClick += (s, e) =>
                {
                    clicked = e.Tool.Key;
                    Console.WriteLine("info  ToolClick: " + e.Tool.Key);
                };

                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    // This yields null when no strip exists, and the checks below guard against
                    // that.
                    ToolStrip strip = form.Controls.OfType<UltraToolbarsDockArea>().SelectMany(a => a.Controls.OfType<ToolStrip>()).FirstOrDefault();
                    Program.Check("toolbars: the toolbar shows as a tool strip with its four tools",
                        strip != null && strip.Items.Count == 4 && strip.Items[0].Text == "Open");
                    // Strip items are looked up by name, which the code expects to equal the tool
                    // key.
                    Program.Check("toolbars: the disabled tool shows disabled", strip != null && !strip.Items["Save"].Enabled);
                    Program.Check("toolbars: the popup menu shows as a drop-down with its tool",
                        strip != null && ((ToolStripDropDownButton)strip.Items["Recent"]).DropDownItems.Count == 1);
                    if (strip != null)
                    {
                        strip.Items["Open"].PerformClick();
                        strip.Items["Bold"].PerformClick();
                    }
                    Program.Check("toolbars: a click raises ToolClick with the tool", clicked == "Bold");
                    // The strips are rebuilt when a tool changes: look the toolbar's strip up again.
                    strip = form.Controls.OfType<UltraToolbarsDockArea>().SelectMany(a => a.Controls.OfType<ToolStrip>()).FirstOrDefault();
                    // The state button checks itself on click, and the rebuilt strip's button must
                    // show it checked too.
                    Program.Check("toolbars: a state button click checks it", bold.Checked && ((ToolStripButton)strip.Items["Bold"]).Checked);

                    // Both formats are saved from the same live manager, XML first and then
                    // binary.
                    RoundTrip(manager, true);
                    RoundTrip(manager, false);
                    form.Close();
                };
                timer.Start();
                Application.Run(form);
            }
        }

        // Saves the layout and loads it into a new manager; prints what came back.
        private static void RoundTrip(UltraToolbarsManager manager, bool xml)
        {
            string format = xml ? "XML" : "binary";
            using (MemoryStream stream = new MemoryStream())
            using (UltraToolbarsManager loaded = new UltraToolbarsManager())
            {
                if (xml)
                    manager.SaveAsXml(stream);
                else
                    manager.SaveAsBinary(stream);
                // The length is read before rewinding and is only printed.
                long length = stream.Length;
                // Rewinding makes the load read from the start of what was just written.
                stream.Position = 0;
                if (xml)
                    loaded.LoadFromXml(stream);
                else
                    loaded.LoadFromBinary(stream);

                // The tools are expected back in the order they were added, each with its caption,
                // and Save must still be disabled.
                string tools = string.Join(", ", loaded.Tools.Cast<ToolBase>().Select(t => t.Key + "=" + t.SharedProps.Caption));
                string toolbarTools = string.Join(", ", loaded.Toolbars["Main"].Tools.Cast<ToolBase>().Select(t => t.Key));
                Console.WriteLine("info  " + format + " round trip: " + length + " bytes; tools " + tools + "; toolbar Main: " + toolbarTools
                    + "; ribbon tab " + loaded.Ribbon.Tabs[0].Caption + " with group " + loaded.Ribbon.Tabs[0].Groups[0].Caption);
                Program.Check("toolbars: " + format + " round trip brings the tools back",
                    tools == "Open=Open, Bold=Bold, Save=Save, Recent=Recent" && !loaded.Tools["Save"].SharedProps.Enabled);
                Program.Check("toolbars: " + format + " round trip brings the toolbar and its tools back", toolbarTools == "Open, Bold, Save, Recent");
                // The ribbon's single group must still hold Open as its first tool after the load.
                Program.Check("toolbars: " + format + " round trip brings the ribbon tab and group back",
                    loaded.Ribbon.Tabs.Count == 1 && loaded.Ribbon.Tabs[0].Groups[0].Tools[0].Key == "Open");
            }
        }
    }
}
