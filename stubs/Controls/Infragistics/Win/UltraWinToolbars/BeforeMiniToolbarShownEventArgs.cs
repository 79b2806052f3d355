// Stand-in for the absent part of the controls library: the data of the event raised before the mini toolbar shows.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The data of the event raised before the mini toolbar shows (the plain mini toolbar never raises it).</summary>
	public class BeforeMiniToolbarShownEventArgs : CancelEventArgs
	{
	}
}
