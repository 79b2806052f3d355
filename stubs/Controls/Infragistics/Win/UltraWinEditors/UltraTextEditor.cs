// Stand-in for the absent part of the controls library: the text editor control.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>A text editor, shown as a plain text box.</summary>
	public class UltraTextEditor : TextBox
	{
	}
}
