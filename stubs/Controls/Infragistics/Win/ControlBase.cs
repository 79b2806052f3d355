// Stand-in for the absent part of the controls library: the base of its controls.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The base of the library's controls.</summary>
	public abstract class ControlBase : Control
	{
	}
}
