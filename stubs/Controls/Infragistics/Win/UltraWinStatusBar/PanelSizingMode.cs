// Stand-in for the absent part of the controls library: how a status panel's width is found.
namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>How a status panel's width is found when the bar lays its panels out.</summary>
	public enum PanelSizingMode
	{
		/// <summary>The panel keeps its Width; the user may drag it.</summary>
		Adjustable = 0,
		/// <summary>The panel is as wide as its content.</summary>
		Automatic = 1,
		/// <summary>The panel keeps its Width.</summary>
		Fixed = 2,
		/// <summary>The panel shares the width left over by the other panels (at least MinWidth).</summary>
		Spring = 3,
	}
}
