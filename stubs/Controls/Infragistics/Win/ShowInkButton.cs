// Stand-in for the absent part of the controls library: when an editor shows its ink (pen input) button.
namespace Infragistics.Win
{
	public enum ShowInkButton
	{
		Default = 0
	}
}
