// Stand-in for the absent part of the controls library: a form shown on behalf of a control.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>A form (such as a drop-down) shown on behalf of a control.</summary>
	public interface IOwnedForm
	{
		/// <summary>The control the form is shown for.</summary>
		Control Owner { get; }
	}
}
