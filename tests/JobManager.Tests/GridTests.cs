/*
 * Binds grids to small in-memory DataTables and checks what a grid and its column chooser derive
 * from them. Jobs builds the shared three-column, two-row table, and ViewOf finds the DataGridView
 * nested in a grid or a chooser. The chooser tests link the chooser to a grid through SourceGrid
 * and CurrentBand, then call GetIdealSize before reading its rows. The layout tests copy settings
 * through Clone and CopyFrom and pass a band through binary serialization.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace JobManager.Tests
{
	/// <summary>
	/// C5 of the controls library: a grid's band, column and override settings over bound data, the
	/// column chooser that lists the grid's columns, and a band saved and loaded with its columns.
	/// </summary>
	public class GridTests
	{
		private static DataTable Jobs()
		{
			DataTable jobs = new DataTable("Jobs");
			jobs.Columns.Add("Id", typeof(int));
			jobs.Columns.Add("Name", typeof(string));
			jobs.Columns.Add("State", typeof(string));
			jobs.Rows.Add(1, "Export", "Done");
			jobs.Rows.Add(2, "Import", "Waiting");
			return jobs;
		}

		private static DataGridView ViewOf(Control control)
		{
			// Direct children are checked first, then each child's subtree in order; the result is
			// null when no DataGridView exists anywhere below.
			return control.Controls.OfType<DataGridView>().FirstOrDefault()
				?? control.Controls.Cast<Control>().Select(ViewOf).FirstOrDefault(v => v != null);
		}

		[Fact]
		public void ColumnChooser_ListsGridColumnsAndFollowsHiddenState()
		{
			DataTable jobs = Jobs();
			using (Form form = new Form())
			using (UltraGrid grid = new UltraGrid())
			using (UltraGridColumnChooser chooser = new UltraGridColumnChooser())
			{
				int layoutEvents = 0;
				grid.InitializeLayout += (s, e) => layoutEvents++;
				form.Controls.Add(grid);
				form.Controls.Add(chooser);
				// Binding raises InitializeLayout, which the count below expects exactly once.
				grid.SetDataBinding(jobs, null);

				UltraGridBand band = grid.DisplayLayout.Bands[0];
				Assert.Equal(1, layoutEvents);
				Assert.Equal(new[] { "Id", "Name", "State" }, band.Columns.Cast<UltraGridColumn>().Select(c => c.Key));
				Assert.Equal("Import", grid.Rows[1].Cells["Name"].Value);
				// A cell edit writes through to the bound DataRow.
				grid.Rows[0].Cells["State"].Value = "Running";
				Assert.Equal("Running", jobs.Rows[0]["State"]);

				chooser.SourceGrid = grid;
				chooser.CurrentBand = band;
				chooser.GetIdealSize();
				UltraGridColumn shown = chooser.DisplayLayout.Bands[0].Columns[0];
				// Narrowed between the two measurements, so the second call can be checked against
				// this width.
				shown.Width = 33;
				chooser.GetIdealSize();
				Assert.Equal(33, shown.Width); // measuring restores the chooser's layout
				DataGridView view = ViewOf(chooser);
				// One row per grid column: Id, Name and State.
				Assert.Equal(3, view.Rows.Count);

				band.Columns["State"].Hidden = true;
				// Finds the chooser row that names State, then expects one of its cells to hold
				// false once the column is hidden.
				DataGridViewRow stateRow = view.Rows.Cast<DataGridViewRow>().Single(r => r.Cells.Cast<DataGridViewCell>().Any(c => c.Value != null && c.Value.ToString() == "State"));
				Assert.Contains(stateRow.Cells.Cast<DataGridViewCell>(), c => false.Equals(c.Value));
			}
		}

		[Fact]
		public void ColumnChooser_SameAsGridFollowsSetVisiblePosition()
		{
			DataTable parts = new DataTable("Parts");
			foreach (string key in new[] { "A", "B", "C", "D", "E" })
				parts.Columns.Add(key, typeof(string));
			using (Form form = new Form())
			using (UltraGrid grid = new UltraGrid())
			using (UltraGridColumnChooser chooser = new UltraGridColumnChooser())
			{
				form.Controls.Add(grid);
				form.Controls.Add(chooser);
				grid.SetDataBinding(parts, null);
				// SameAsGrid ties the chooser's row order to the grid's visible positions.
				chooser.ColumnDisplayOrder = ColumnDisplayOrder.SameAsGrid;
				chooser.SourceGrid = grid;
				chooser.CurrentBand = grid.DisplayLayout.Bands[0];
				chooser.GetIdealSize();

				// Moving D to position 1 shifts B and C one place right, giving A, D, B, C, E in
				// both views.
				grid.DisplayLayout.Bands[0].Columns["D"].Header.VisiblePosition = 1;
				chooser.GetIdealSize(); // the chooser lists the columns again before it measures them
				string[] expected = { "A", "D", "B", "C", "E" };
				Assert.Equal(expected, ViewOf(grid).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
				Assert.Equal(expected, ViewOf(chooser).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Value"].Value.ToString()));
			}
		}

		[Fact]
		public void Layout_CloneAndCopyFromKeepOverrideAndColumns()
		{
			using (UltraGrid grid = new UltraGrid())
			{
				grid.SetDataBinding(Jobs(), null);
				UltraGridLayout layout = grid.DisplayLayout;
				UltraGridColumn name = layout.Bands[0].Columns["Name"];
				layout.Override.HeaderClickAction = HeaderClickAction.Select;
				name.Width = 55;
				name.Hidden = true;

				// The clone must keep the values set above while the original is changed back
				// below.
				UltraGridLayout copy = layout.Clone();
				layout.Override.HeaderClickAction = HeaderClickAction.Default;
				name.Width = 200;
				name.Hidden = false;
				Assert.Equal(HeaderClickAction.Select, copy.Override.HeaderClickAction);
				Assert.Equal(55, copy.Bands[0].Columns["Name"].Width);

				// CopyFrom restores the cloned override, width and hidden state onto the same
				// column object and keeps all three columns.
				layout.CopyFrom(copy);
				Assert.Equal(HeaderClickAction.Select, layout.Override.HeaderClickAction);
				Assert.Equal(55, name.Width);
				Assert.True(name.Hidden);
				Assert.Equal(3, layout.Bands[0].Columns.Count);
			}
		}

		[Fact]
		public void Band_SavedAndLoadedWithItsColumns()
		{
			using (UltraGrid grid = new UltraGrid())
			{
				grid.SetDataBinding(Jobs(), null);
				UltraGridBand band = grid.DisplayLayout.Bands[0];
				band.Columns["Name"].Hidden = true;
				band.Columns["State"].Header.Caption = "Status";

				MemoryStream stream = new MemoryStream();
				// Serializes the band alone and reads it back as a new object with its columns and
				// their settings.
				new BinaryFormatter().Serialize(stream, band);
				stream.Position = 0;
				UltraGridBand loaded = (UltraGridBand)new BinaryFormatter().Deserialize(stream);

				Assert.Equal(3, loaded.Columns.Count);
				Assert.True(loaded.Columns["Name"].Hidden);
				Assert.False(loaded.Columns["Id"].Hidden);
				Assert.Equal("Status", loaded.Columns["State"].Header.Caption);
			}
		}
	}
}
