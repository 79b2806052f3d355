// Stand-in for the absent part of the controls library: the handlers of the ribbon tab and group events.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Handles the events that concern one ribbon tab.</summary>
	public delegate void RibbonTabEventHandler(object sender, RibbonTabEventArgs e);

	/// <summary>Handles the events that concern one ribbon group.</summary>
	public delegate void RibbonGroupEventHandler(object sender, RibbonGroupEventArgs e);
}
