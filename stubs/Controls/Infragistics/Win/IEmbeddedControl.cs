// Stand-in for the absent part of the controls library: a control placed inside an element of another control.
namespace Infragistics.Win
{
	/// <summary>A control placed inside an element of another control.</summary>
	public interface IEmbeddedControl
	{
		/// <summary>The element that holds the control.</summary>
		UIElement OwningElement { get; }
	}
}
