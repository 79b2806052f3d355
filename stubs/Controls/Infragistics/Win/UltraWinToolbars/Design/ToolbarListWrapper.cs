// Stand-in for the absent part of the controls library: an entry of the customize dialog's toolbar list.
namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>A toolbar as listed in the customize dialog: shown by its text (its key when it has none).</summary>
	internal class ToolbarListWrapper
	{
		private readonly UltraToolbar toolbar;

		internal ToolbarListWrapper(UltraToolbar toolbar)
		{
			this.toolbar = toolbar;
		}

		internal UltraToolbar Toolbar
		{
			get { return this.toolbar; }
		}

		public override string ToString()
		{
			string text = this.toolbar.Text;
			return string.IsNullOrEmpty(text) ? this.toolbar.Key : text;
		}
	}
}
