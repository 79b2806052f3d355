// Stand-in for the absent part of the controls library: a grid row over one item of the data source's list.
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridRow
	{
		private const int DefaultHeight = 20;

		private readonly RowsCollection parentCollection;
		private readonly object listObject;
		private CellsCollection cells;
		private ChildBandsCollection childBands;
		private bool hidden;
		private bool expanded;
		private Activation activation;
		private int height = DefaultHeight;
		internal bool heightSetManually;
		private RowAutoSizeLayoutManagerHolder rowAutoSizeLayoutManagerHolder;

		internal UltraGridRow(RowsCollection parentCollection, object listObject)
		{
			this.parentCollection = parentCollection;
			this.listObject = listObject;
		}

		public UltraGridBand Band
		{
			get { return this.parentCollection.Band; }
		}

		public UltraGridRow ParentRow
		{
			get { return this.parentCollection.ParentRow; }
		}

		public object ListObject
		{
			get { return this.listObject; }
		}

		public virtual bool IsDataRow
		{
			get { return true; }
		}

		public CellsCollection Cells
		{
			get
			{
				if (this.cells == null)
					this.cells = new CellsCollection(this);
				return this.cells;
			}
		}

		internal bool HasChildBands
		{
			get
			{
				foreach (UltraGridColumn column in this.Band.Columns)
				{
					if (column.IsChaptered)
						return true;
				}
				return false;
			}
		}

		// The rows of the child bands under this row; null when the band has none.
		public ChildBandsCollection ChildBands
		{
			get
			{
				if (this.childBands == null && this.HasChildBands)
					this.childBands = new ChildBandsCollection(this);
				return this.childBands;
			}
		}

		public bool Hidden
		{
			get { return this.hidden; }
			set { this.hidden = value; }
		}

		public bool Expanded
		{
			get { return this.expanded; }
			set { this.expanded = value; }
		}

		public Activation Activation
		{
			get { return this.activation; }
			set { this.activation = value; }
		}

		public int Height
		{
			get { return this.height; }
			set
			{
				this.height = value;
				this.heightSetManually = true;
			}
		}

		// The row's height with the rows shown below it (its expanded child rows).
		public int TotalHeight
		{
			get
			{
				int total = this.hidden ? 0 : this.height;
				if (this.expanded && this.ChildBands != null)
				{
					foreach (UltraGridChildBand childBand in this.ChildBands)
					{
						foreach (UltraGridRow row in childBand.Rows)
							total += row.TotalHeight;
					}
				}
				return total;
			}
		}

		internal void InternalDirtyRowHeight()
		{
			this.height = DefaultHeight;
			this.heightSetManually = false;
		}

		internal RowAutoSizeLayoutManagerHolder RowAutoSizeLayoutManagerHolder
		{
			get
			{
				if (this.rowAutoSizeLayoutManagerHolder == null)
					this.rowAutoSizeLayoutManagerHolder = new RowAutoSizeLayoutManagerHolder();
				return this.rowAutoSizeLayoutManagerHolder;
			}
		}

		internal LayoutManagerBase LayoutManager
		{
			get { return this.Band.HeaderLayoutManager; }
		}

		// Makes this row the grid's active row.
		public bool Activate()
		{
			UltraGrid grid = this.Band.Layout != null ? this.Band.Layout.Grid as UltraGrid : null;
			if (grid == null)
				return false;
			grid.ActiveRow = this;
			return grid.ActiveRow == this;
		}
	}
}
