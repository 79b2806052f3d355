// Stand-in for the absent part of the controls library: the base of its dialogs that take the application style of their owner.
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// A dialog that takes the application-style settings of the control that shows it. No
	/// application style is loaded by the stand-in, so the dialog keeps its plain look.
	/// </summary>
	public class AppStyledDialogBase : Form
	{
		public void SetApplicationStylingProperties(string styleLibraryName, string styleSetName, bool useAppStyling)
		{
		}
	}
}
