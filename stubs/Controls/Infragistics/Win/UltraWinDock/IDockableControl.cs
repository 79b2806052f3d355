// Stand-in for the absent part of the controls library: a control that says whether a dock manager may dock it.
namespace Infragistics.Win.UltraWinDock
{
	/// <summary>A control that says whether a dock manager may dock it.</summary>
	public interface IDockableControl
	{
		bool AllowDocking { get; }
	}
}
