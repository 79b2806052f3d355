// Stand-in for the absent part of the controls library: the columns the details view shows, in order.
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The columns the details view shows: the main column first, then the sub-item columns that
	/// are visible in the details view, by their visible position (columns without one keep their
	/// order after those with one).
	/// </summary>
	internal class VisibleColumnsCollection
	{
		private readonly UltraListView listView;

		internal VisibleColumnsCollection(UltraListView listView)
		{
			this.listView = listView;
		}

		/// <summary>The column whose width changed last.</summary>
		internal UltraListViewColumnBase LastResizedColumn { get; set; }

		private List<UltraListViewColumnBase> GetColumns()
		{
			List<UltraListViewColumnBase> columns = new List<UltraListViewColumnBase>();
			columns.Add(this.listView.MainColumn);
			bool visibleByDefault = this.listView.ViewSettingsDetails.SubItemColumnsVisibleByDefault;
			IEnumerable<UltraListViewSubItemColumn> subItemColumns = this.listView.SubItemColumns.Cast<UltraListViewSubItemColumn>()
				.Where(column => column.VisibleInDetailsView == DefaultableBoolean.True || (column.VisibleInDetailsView == DefaultableBoolean.Default && visibleByDefault))
				.OrderBy(column => column.VisiblePositionInDetailsView < 0 ? int.MaxValue : column.VisiblePositionInDetailsView);
			columns.AddRange(subItemColumns);
			return columns;
		}

		public int Count
		{
			get { return this.GetColumns().Count; }
		}

		public UltraListViewColumnBase this[int index]
		{
			get { return this.GetColumns()[index]; }
		}

		public int IndexOf(UltraListViewColumnBase column)
		{
			return this.GetColumns().IndexOf(column);
		}
	}
}
