// Stand-in for the absent part of the controls library: the size grip in the corner of a status bar.
namespace Infragistics.Win
{
	/// <summary>The size grip in the corner of a control (drawing is plain).</summary>
	public class SizeGripUIElement : UIElement
	{
		public SizeGripUIElement(UIElement parent) : base(parent)
		{
		}
	}
}
