/*
 * Builds a details-view list view of four files with size, type and date sub-items and checks, in
 * order, that the size column's descending sort reorders Items and that checked items come back in
 * item order. One timer tick after three seconds checks that the list view's child ListView
 * displays the four columns and rows. That tick then closes the form, which ends Application.Run.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;

namespace ControlsExample
{
    /// <summary>
    /// C3: a list view in details view with three sub-item columns and a few items, sorted by a
    /// column, with check boxes; prints the sort order and the checked items, and a double-click
    /// on an item prints it. The form closes itself after a few seconds.
    /// </summary>
    public static class ListViewExample
    {
        public static void Run()
        {
            using (Form form = new Form { Text = "List view example", StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), ClientSize = new Size(520, 220) })
            using (UltraListView listView = new UltraListView { Dock = DockStyle.Fill })
            using (Timer timer = new Timer { Interval = 3000 })
            {
                listView.View = UltraListViewStyle.Details;
                listView.ViewSettingsDetails.CheckBoxStyle = CheckBoxStyle.CheckBox;
                listView.MainColumn.Text = "Name";
                listView.SubItemColumns.Add("size").Text = "Size (KB)";
                listView.SubItemColumns.Add("type").Text = "Type";
                listView.SubItemColumns.Add("date").Text = "Date";
                AddFile(listView, "report.txt", 12, "2026-12-01");
                AddFile(listView, "merge_01.tif", 830, "2026-12-03");
                AddFile(listView, "drawing.cgm", 95, "2026-11-28");
                AddFile(listView, "notes.txt", 3, "2026-12-10");
                listView.ItemDoubleClick += (s, e) => Console.WriteLine("info  double-clicked: " + e.Item.Text);
                form.Controls.Add(listView);

                listView.SubItemColumns["size"].Sorting = Sorting.Descending;
                string order = string.Join(", ", listView.Items.Cast<UltraListViewItem>().Select(item => item.Text));
                Console.WriteLine("info  sorted by size, descending: " + order);
                // The expected order 830, 95, 12, 3 is numeric, because the sizes are stored as
                // ints; compared as text, "95" would come before "830".
                Program.Check("list view: items sorted by the size column, descending", order == "merge_01.tif, drawing.cgm, report.txt, notes.txt");

                listView.Items["notes"].CheckState = CheckState.Checked;
                listView.Items["merge"].CheckState = CheckState.Checked;
                // Items come back in item order, not check order: notes was checked first, yet
                // merge_01.tif sorts ahead of it and is listed first.
                string checkedItems = string.Join(", ", listView.CheckedItems.All.Select(item => item.Text));
                Console.WriteLine("info  checked items: " + checkedItems);
                Program.Check("list view: checked items in the order of the items", checkedItems == "merge_01.tif, notes.txt");

                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    // Single throws unless there is exactly one ListView child. SubItems[0] holds
                    // the item text, so SubItems[1] is the size column, and "830" in row 0 shows
                    // that the sort reached the display.
                    ListView shown = listView.Controls.OfType<ListView>().Single();
                    Program.Check("list view: shown with its four columns and four rows",
                        shown.Columns.Count == 4 && shown.Items.Count == 4 && shown.Items[0].SubItems[1].Text == "830");
                    form.Close();
                };
                timer.Start();
                Application.Run(form);
            }
        }

        private static void AddFile(UltraListView listView, string name, int sizeKb, string date)
        {
            // The key is the name up to its first '_' or '.': "merge_01.tif" gives "merge" and
            // "report.txt" gives "report". The CheckState lines look items up by these keys. Each
            // name must contain one of the two characters, or IndexOfAny returns -1 and Substring
            // throws.
            UltraListViewItem item = listView.Items.Add(name.Substring(0, name.IndexOfAny(new[] { '_', '.' })), name);
            item.SubItems[listView.SubItemColumns["size"]].Value = sizeKb;
            // The type is the extension upper-cased plus " file", so "drawing.cgm" gives "CGM
            // file".
            item.SubItems[listView.SubItemColumns["type"]].Value = name.Substring(name.LastIndexOf('.') + 1).ToUpperInvariant() + " file";
            item.SubItems[listView.SubItemColumns["date"]].Value = date;
        }
    }
}
