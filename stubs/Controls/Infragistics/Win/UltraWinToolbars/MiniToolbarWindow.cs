// Stand-in for the absent part of the controls library: the window that shows the mini toolbar.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The window that shows the mini toolbar; its dock area is one of its child controls.</summary>
	internal class MiniToolbarWindow : Form
	{
	}
}
