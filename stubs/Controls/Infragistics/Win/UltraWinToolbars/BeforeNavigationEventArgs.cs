// Stand-in for the absent part of the controls library: the data of the event raised before the navigation toolbar moves to another page.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The data of the event raised before the navigation toolbar moves to another page (the plain navigation toolbar never raises it).</summary>
	public class BeforeNavigationEventArgs : CancelEventArgs
	{
	}
}
