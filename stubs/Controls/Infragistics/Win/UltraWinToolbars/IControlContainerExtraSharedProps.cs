// Stand-in for the absent part of the controls library: the shared props of a tool that hosts a control.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The shared settings of a tool that hosts a control: the control.</summary>
	internal interface IControlContainerExtraSharedProps
	{
		Control Control { get; set; }
	}
}
