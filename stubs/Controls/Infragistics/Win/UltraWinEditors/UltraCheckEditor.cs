// Stand-in for the absent part of the controls library: the check editor.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>A check box; <c>Checked</c> holds its state.</summary>
	public class UltraCheckEditor : CheckBox
	{
	}
}
