// Stand-in for the absent part of the controls library: the text box an embedded editor edits in.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The text box an embedded editor edits in.</summary>
	public class EmbeddableTextBox : TextBox
	{
	}
}
