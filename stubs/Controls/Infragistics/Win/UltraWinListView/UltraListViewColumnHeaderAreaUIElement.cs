// Stand-in for the absent part of the controls library: the element of the details view's column header area (the plain view shows WinForms column headers).
namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The element of the column header area; the headers are shown by the plain WinForms list view, so it has no header elements.</summary>
	public class UltraListViewColumnHeaderAreaUIElement : UIElement
	{
		internal UltraListViewColumnHeaderAreaUIElement(UIElement parent) : base(parent)
		{
		}
	}
}
