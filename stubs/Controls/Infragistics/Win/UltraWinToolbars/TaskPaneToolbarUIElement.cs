// Stand-in for the absent part of the controls library: the element of a task pane toolbar.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The element of a task pane toolbar; laid out plainly.</summary>
	public class TaskPaneToolbarUIElement : UIElement
	{
		internal TaskPaneToolbarUIElement(UIElement parent)
			: base(parent)
		{
		}
	}
}
