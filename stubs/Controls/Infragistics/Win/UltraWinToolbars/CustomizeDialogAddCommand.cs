// Stand-in for the absent part of the controls library: the designer's dialog that adds commands.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The designer's dialog that adds commands to a toolbar. The in-place customizer only tests
	/// whether a point lies over it; the stand-in never opens it.
	/// </summary>
	internal class CustomizeDialogAddCommand : Form
	{
	}
}
