// Stand-in for the absent part of the controls library: the panel that the library's container controls derive from.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The panel that the library's container controls derive from (a plain WinForms panel).</summary>
	public class IGPanel : Panel
	{
	}
}
