// Stand-in for the absent part of the controls library: the element of one column header (not made by the plain view).
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The element of one column header; the plain view shows WinForms headers and makes none of these.</summary>
	public class UltraListViewColumnHeaderUIElement : UIElement
	{
		private UltraListViewColumnHeaderUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>The accessible object next to the header in the direction (none).</summary>
		public AccessibleObject Navigate(AccessibleNavigation navdir)
		{
			return null;
		}
	}
}
