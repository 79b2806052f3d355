// Stand-in for the absent part of the controls library: the UI roles of the list view and their indexes.
namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The UI roles of the list view.</summary>
	public enum UltraListViewApplicationStylingRole
	{
		ListViewControlArea,
		ListViewColumnHeader
	}

	/// <summary>The indexes of the list view's UI roles.</summary>
	internal static class UltraListViewRoleInfo
	{
		internal static int ToInteger(UltraListViewApplicationStylingRole role)
		{
			return (int)role;
		}
	}
}
