// Stand-in for the absent part of the controls library: the list view's visible groups (none: the plain view shows no groups).
namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The visible groups of a list view; the stand-in control shows no groups, so it is empty.</summary>
	internal class VisibleGroupsCollection
	{
		internal bool IsDirty { get; set; }

		public int Count
		{
			get { return 0; }
		}

		public UltraListViewGroup this[int index]
		{
			get { throw new System.ArgumentOutOfRangeException("index"); }
		}

		public int IndexOf(UltraListViewGroup group)
		{
			return -1;
		}
	}
}
