// Stand-in for the absent part of the controls library: the data of the event raised after the navigation toolbar moved to another page.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The data of the event raised after the navigation toolbar moved to another page (the plain navigation toolbar never raises it).</summary>
	public class AfterNavigationEventArgs : System.EventArgs
	{
	}

	/// <summary>Handles the event that AfterNavigationEventArgs describes.</summary>
	public delegate void AfterNavigationEventHandler(object sender, AfterNavigationEventArgs e);
}
