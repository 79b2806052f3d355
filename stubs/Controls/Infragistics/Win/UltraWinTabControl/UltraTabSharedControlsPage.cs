// Stand-in for the absent part of the controls library: the page of controls that every tab of a tab control shows.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>The page of controls that every tab shows (the stand-in keeps it hidden).</summary>
	public class UltraTabSharedControlsPage : Panel
	{
	}
}
