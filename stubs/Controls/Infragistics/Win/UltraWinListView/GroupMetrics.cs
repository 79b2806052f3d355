// Stand-in for the absent part of the controls library: the sizes of the list view's group headers.
namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The sizes of the list view's group headers (one line of the control's font).</summary>
	internal class GroupMetrics
	{
		private readonly UltraListView listView;

		internal GroupMetrics(UltraListView listView)
		{
			this.listView = listView;
		}

		public int GetGroupHeaderHeight(UltraListViewGroup group)
		{
			return this.listView.Font.Height + 6;
		}
	}
}
