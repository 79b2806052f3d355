// Stand-in for the absent part of the controls library: the version numbers an item keeps to know when its cached values are stale.
namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The version numbers with which an item's cached values were made.</summary>
	internal class UltraListViewItemVersionNumbers
	{
		/// <summary>The number that no live version has: a cached value of this version is always stale.</summary>
		internal const int dirtyNumber = 0;

		public int SortedVersion = dirtyNumber;
		public int TextSizeVersion = dirtyNumber;
		public int TextSizeListVersion = dirtyNumber;

		public void DirtyVersionNumber(ref int versionNumber)
		{
			versionNumber = dirtyNumber;
		}

		public void DirtyAll()
		{
			this.DirtyVersionNumber(ref this.SortedVersion);
			this.DirtyVersionNumber(ref this.TextSizeVersion);
			this.DirtyVersionNumber(ref this.TextSizeListVersion);
		}
	}
}
