// Stand-in for the absent part of the controls library: the buttons of a spin button.
namespace Infragistics.Win
{
	/// <summary>The buttons of a spin button.</summary>
	public enum SpinButtonItem
	{
		NextItem,
		PreviousItem,
	}
}
