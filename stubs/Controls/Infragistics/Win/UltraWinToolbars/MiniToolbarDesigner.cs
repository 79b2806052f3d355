// Stand-in for the absent part of the controls library: the window in which the designer edits the mini toolbar.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The window in which the designer edits the mini toolbar; the in-place customizer leaves it alone.</summary>
	internal class MiniToolbarDesigner : Form
	{
	}
}
