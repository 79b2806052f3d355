// Stand-in for the absent part of the controls library: how a check editor looks.
namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>How a check editor looks: a check box, or a button that stays pressed while checked.</summary>
	public enum EditCheckStyle
	{
		Default,
		Button,
	}
}
