// Stand-in for the absent part of the controls library: a context menu with the library's looks.
using System.Windows.Forms;

namespace Infragistics.Win.IGControls
{
	/// <summary>A context menu with the library's looks, shown as a plain WinForms context menu.</summary>
	public class IGContextMenu : ContextMenu
	{
		/// <summary>The look of the menu (kept; the plain menu looks the same in every style).</summary>
		public MenuStyle Style { get; set; }
	}
}
