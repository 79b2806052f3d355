// Stand-in for the absent part of the controls library: the element of one list view item (not made by the plain view).
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The element of one item; the plain view shows WinForms list view items and makes none of these.</summary>
	public class UltraListViewItemUIElement : UIElement
	{
		private UltraListViewItemUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>Whether the mouse is over the item.</summary>
		public bool IsHotTracking
		{
			get { return false; }
		}

		/// <summary>The editor element that shows the item's value.</summary>
		internal EmbeddableUIElementBase ItemEmbeddableElement
		{
			get { return null; }
		}

		/// <summary>The accessible object next to the item in the direction (none).</summary>
		public AccessibleObject Navigate(AccessibleNavigation navdir)
		{
			return null;
		}
	}
}
