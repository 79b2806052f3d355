// Stand-in for the absent part of the controls library: a control that has a main UI element.
namespace Infragistics.Win
{
	/// <summary>A control that has a main UI element.</summary>
	public interface IUltraControlElement
	{
		/// <summary>The main element (null when it is not made yet).</summary>
		ControlUIElementBase MainUIElement { get; }
	}
}
