// Stand-in for the absent part of the controls library: the kinds of mouse input an element can be told about.
namespace Infragistics.Win
{
	/// <summary>The kinds of mouse input an element can be told about.</summary>
	public enum UIElementInputType
	{
		MouseDown,
		MouseUp,
		MouseMove,
		MouseLeave,
		MouseDoubleClick,
	}
}
