// Stand-in for the absent part of the controls library: the library's message box.
using System.Windows.Forms;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>Shows the library's message boxes; the stand-in shows them as plain WinForms message boxes.</summary>
	public static class UltraMessageBoxManager
	{
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(text, caption, buttons, icon);
		}

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon);
		}

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
		}
	}
}
