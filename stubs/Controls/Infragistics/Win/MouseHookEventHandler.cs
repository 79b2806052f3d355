// Stand-in for the absent part of the controls library: the handler of the application-wide mouse hook.
using System.Windows.Forms;

namespace Infragistics.Win
{
	public delegate void MouseHookEventHandler(object sender, MouseEventArgs e);
}
