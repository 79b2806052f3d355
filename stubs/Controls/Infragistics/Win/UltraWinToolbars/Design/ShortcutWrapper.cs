// Stand-in for the absent part of the controls library: an entry of the customize dialog's shortcut list.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>A shortcut as listed in the customize dialog (shown by its name; None as empty).</summary>
	internal class ShortcutWrapper
	{
		private readonly Shortcut shortcut;

		internal ShortcutWrapper(Shortcut shortcut)
		{
			this.shortcut = shortcut;
		}

		internal Shortcut Shortcut
		{
			get { return this.shortcut; }
		}

		public override string ToString()
		{
			return this.shortcut == Shortcut.None ? string.Empty : this.shortcut.ToString();
		}
	}
}
