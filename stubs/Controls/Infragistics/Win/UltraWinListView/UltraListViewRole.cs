// Stand-in for the absent part of the controls library: the style role of the list view and its UI roles.
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The style role of a list view (no style is loaded, so the control's own settings apply).</summary>
	public class UltraListViewRole : ComponentRole
	{
		internal UltraListViewRole(UltraListView listView) : base(listView, "UltraListView")
		{
		}

		/// <summary>The header style that the style gives (none).</summary>
		internal HeaderStyle HeaderStyle
		{
			get { return HeaderStyle.Default; }
		}

		protected override string[] GetRoleNames()
		{
			return System.Enum.GetNames(typeof(UltraListViewApplicationStylingRole));
		}
	}
}
