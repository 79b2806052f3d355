// Stand-in for the absent part of the controls library: the drop-down button of a text editor element.
namespace Infragistics.Win
{
	/// <summary>The drop-down button of a text editor element (drawing is plain).</summary>
	public class EditorWithTextBaseDropDownButtonUIElement : UIElement
	{
		public EditorWithTextBaseDropDownButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}

	/// <summary>The drop-down button of a combo editor element.</summary>
	public class EditorWithComboDropDownButtonUIElement : EditorWithTextBaseDropDownButtonUIElement
	{
		public EditorWithComboDropDownButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}
}
