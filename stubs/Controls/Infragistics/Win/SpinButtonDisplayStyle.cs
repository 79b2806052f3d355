// Stand-in for the absent part of the controls library: where an editor shows its spin buttons.
namespace Infragistics.Win
{
	/// <summary>Where an editor shows its spin buttons.</summary>
	public enum SpinButtonDisplayStyle
	{
		None,
	}
}
