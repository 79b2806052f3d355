// Stand-in for the absent part of the controls library: the data of the event raised after the mini toolbar was hidden.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The data of the event raised after the mini toolbar was hidden (the plain mini toolbar never raises it).</summary>
	public class AfterMiniToolbarHiddenEventArgs : System.EventArgs
	{
	}

	/// <summary>Handles the event that AfterMiniToolbarHiddenEventArgs describes.</summary>
	public delegate void AfterMiniToolbarHiddenEventHandler(object sender, AfterMiniToolbarHiddenEventArgs e);
}
