// Stand-in for the absent part of the controls library: the grid control. It raises the grid's events and shows its rows in a plain DataGridView.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGrid : UltraGridBase
	{
		private static readonly object EventInitializeLayout = new object();
		private static readonly object EventInitializeRow = new object();
		private static readonly object EventCellChange = new object();

		private readonly DataGridView view;
		private readonly List<UltraGridRow> shownRows = new List<UltraGridRow>();
		private readonly List<string> shownColumnKeys = new List<string>();
		private GridKeyActionMappings keyActionMappings;
		private UltraGridRow activeRow;
		private bool refreshingDisplay;

		public UltraGrid()
		{
			this.view = new DataGridView();
			this.view.Dock = DockStyle.Fill;
			// The view is read-only and adds or deletes no rows, so no cell is edited in place as
			// it is in the library grid.
			this.view.ReadOnly = true;
			this.view.AllowUserToAddRows = false;
			this.view.AllowUserToDeleteRows = false;
			this.view.RowHeadersVisible = false;
			this.view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.view.MultiSelect = false;
			this.view.CurrentCellChanged += this.OnViewCurrentCellChanged;
			this.view.CellContentClick += this.OnViewCellContentClick;
			this.view.KeyDown += this.OnViewKeyDown;
			this.Controls.Add(this.view);
		}

		#region Events

		public event InitializeLayoutEventHandler InitializeLayout
		{
			add { this.Events.AddHandler(EventInitializeLayout, value); }
			remove { this.Events.RemoveHandler(EventInitializeLayout, value); }
		}

		public event InitializeRowEventHandler InitializeRow
		{
			add { this.Events.AddHandler(EventInitializeRow, value); }
			remove { this.Events.RemoveHandler(EventInitializeRow, value); }
		}

		public event CellEventHandler CellChange
		{
			add { this.Events.AddHandler(EventCellChange, value); }
			remove { this.Events.RemoveHandler(EventCellChange, value); }
		}

		internal void FireEvent(GridEventIds id, EventArgs e)
		{
			switch (id)
			{
				case GridEventIds.InitializeLayout:
					InitializeLayoutEventHandler initializeLayout = (InitializeLayoutEventHandler)this.Events[EventInitializeLayout];
					if (initializeLayout != null)
						initializeLayout(this, (InitializeLayoutEventArgs)e);
					break;
				case GridEventIds.InitializeRow:
					InitializeRowEventHandler initializeRow = (InitializeRowEventHandler)this.Events[EventInitializeRow];
					if (initializeRow != null)
						initializeRow(this, (InitializeRowEventArgs)e);
					break;
				case GridEventIds.CellChange:
					CellEventHandler cellChange = (CellEventHandler)this.Events[EventCellChange];
					if (cellChange != null)
						cellChange(this, (CellEventArgs)e);
					break;
			}
		}

		internal void FireInitializeRow(UltraGridRow row, bool reInitialize)
		{
			this.FireEvent(GridEventIds.InitializeRow, new InitializeRowEventArgs(row, reInitialize));
		}

		// A new binding: InitializeLayout, then InitializeRow for every row.
		protected override void OnDataBound()
		{
			this.activeRow = null;
			this.FireEvent(GridEventIds.InitializeLayout, new InitializeLayoutEventArgs(this.DisplayLayout));
			InitializeRows(this, this.Rows);
			this.RefreshDisplay();
		}

		private static void InitializeRows(UltraGrid grid, RowsCollection rows)
		{
			foreach (UltraGridRow row in rows)
			{
				grid.FireInitializeRow(row, false);
				if (row.ChildBands != null)
				{
					foreach (UltraGridChildBand childBand in row.ChildBands)
						InitializeRows(grid, childBand.Rows);
				}
			}
		}

		#endregion Events

		public UltraGridRow ActiveRow
		{
			get { return this.activeRow; }
			// Setting the row raises no BeforeRowActivate or AfterRowActivate, unlike the library;
			// it only moves the view's current cell to the row's first shown column when that row
			// is on screen.
			set
			{
				this.activeRow = value;
				int index = value != null ? this.shownRows.IndexOf(value) : -1;
				if (index >= 0 && this.view.Columns.Count > 0 && (this.view.CurrentCell == null || this.view.CurrentCell.RowIndex != index))
					this.view.CurrentCell = this.view.Rows[index].Cells[0];
			}
		}

		// The active cell: the cell of the active row in the view's current column.
		public UltraGridCell ActiveCell
		{
			get
			{
				DataGridViewCell current = this.view.CurrentCell;
				if (this.activeRow == null || current == null || current.ColumnIndex >= this.shownColumnKeys.Count)
					return null;
				string key = this.shownColumnKeys[current.ColumnIndex];
				return this.activeRow.Cells.Exists(key) ? this.activeRow.Cells[key] : null;
			}
		}

		public GridKeyActionMappings KeyActionMappings
		{
			get
			{
				if (this.keyActionMappings == null)
					this.keyActionMappings = new GridKeyActionMappings();
				return this.keyActionMappings;
			}
		}

		protected override void OnLayoutChanged()
		{
			this.RefreshDisplay();
		}

		#region Display

		// Shows the visible columns of the first band and every visible row (expanded child rows
		// indented under their parent) in the view.
		internal void RefreshDisplay()
		{
			if (this.refreshingDisplay || this.IsDisposed)
				return;
			this.refreshingDisplay = true;
			try
			{
				this.view.Rows.Clear();
				this.view.Columns.Clear();
				this.shownRows.Clear();
				this.shownColumnKeys.Clear();
				BandsCollection bands = this.DisplayLayout.Bands;
				if (bands.Count == 0)
					return;
				List<UltraGridColumn> columns = new List<UltraGridColumn>();
				// Only the first band's columns become view columns, so a child row fills just the
				// cells whose keys match them, whereas the library gives each band its own
				// headers.
				foreach (UltraGridColumn column in bands[0].Columns)
				{
					if (!column.Hidden && !column.IsChaptered)
						columns.Add(column);
				}
				columns.Sort(new UltraGridBand.ColumnVisiblePositionComparer().Compare);
				foreach (UltraGridColumn column in columns)
				{
					DataGridViewColumn viewColumn = column.DataType == typeof(bool)
						? new DataGridViewCheckBoxColumn()
						: new DataGridViewTextBoxColumn();
					viewColumn.Name = column.Key;
					viewColumn.HeaderText = column.Header.Caption;
					viewColumn.Width = column.Width;
					if (this.DisplayLayout.AutoFitAllColumns)
						viewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
					this.view.Columns.Add(viewColumn);
					this.shownColumnKeys.Add(column.Key);
				}
				if (columns.Count == 0)
					return;
				RowsEnumerator rows = new RowsEnumerator(this.Rows, null);
				while (rows.MoveNext())
				{
					UltraGridRow row = rows.Current;
					object[] values = new object[columns.Count];
					for (int i = 0; i < columns.Count; i++)
					{
						string key = this.shownColumnKeys[i];
						if (!row.Cells.Exists(key))
							continue;
						UltraGridCell cell = row.Cells[key];
						if (cell.InternalHidden)
							continue;
						object value = cell.Value;
						values[i] = value is DBNull ? null : value;
					}
					int index = this.view.Rows.Add(values);
					int depth = 0;
					for (UltraGridRow parent = row.ParentRow; parent != null; parent = parent.ParentRow)
						depth++;
					this.view.Rows[index].DefaultCellStyle.Padding = new Padding(depth * 16, 0, 0, 0);
					this.shownRows.Add(row);
				}
				int activeIndex = this.activeRow != null ? this.shownRows.IndexOf(this.activeRow) : -1;
				if (activeIndex >= 0)
					this.view.CurrentCell = this.view.Rows[activeIndex].Cells[0];
			}
			finally
			{
				this.refreshingDisplay = false;
			}
		}

		private void OnViewCurrentCellChanged(object sender, EventArgs e)
		{
			if (this.refreshingDisplay)
				return;
			DataGridViewCell current = this.view.CurrentCell;
			this.activeRow = current != null && current.RowIndex < this.shownRows.Count ? this.shownRows[current.RowIndex] : null;
		}

		// A click on a check box changes the cell: the grid raises CellChange and the handlers
		// decide the new value.
		private void OnViewCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= this.shownRows.Count || e.ColumnIndex < 0 || e.ColumnIndex >= this.shownColumnKeys.Count)
				return;
			if (!(this.view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
				return;
			UltraGridRow row = this.shownRows[e.RowIndex];
			string key = this.shownColumnKeys[e.ColumnIndex];
			if (!row.Cells.Exists(key))
				return;
			UltraGridCell cell = row.Cells[key];
			if (cell.InternalHidden || !cell.CanBeModified)
				return;
			this.activeRow = row;
			// CellChange comes only from such check-box clicks here, while the library raises it
			// as the user edits any cell.
			this.FireEvent(GridEventIds.CellChange, new CellEventArgs(cell));
		}

		private void OnViewKeyDown(object sender, KeyEventArgs e)
		{
			this.OnKeyDown(e);
		}

		#endregion Display
	}
}
