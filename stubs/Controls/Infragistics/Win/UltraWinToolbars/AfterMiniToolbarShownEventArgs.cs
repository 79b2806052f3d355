// Stand-in for the absent part of the controls library: the data of the event raised after the mini toolbar showed.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The data of the event raised after the mini toolbar showed (the plain mini toolbar never raises it).</summary>
	public class AfterMiniToolbarShownEventArgs : System.EventArgs
	{
	}

	/// <summary>Handles the event that AfterMiniToolbarShownEventArgs describes.</summary>
	public delegate void AfterMiniToolbarShownEventHandler(object sender, AfterMiniToolbarShownEventArgs e);
}
