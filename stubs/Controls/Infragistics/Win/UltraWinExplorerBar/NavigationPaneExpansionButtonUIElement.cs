// Stand-in for the absent part of the controls library: the button of the navigation pane header that collapses or expands the pane.
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The button of the navigation pane's header that collapses (or expands) the navigation pane. Drawing is plain.</summary>
	public class NavigationPaneExpansionButtonUIElement : ButtonUIElementBase
	{
		private bool collapse;

		/// <param name="collapse">Whether a click collapses the pane (true while it is expanded).</param>
		public NavigationPaneExpansionButtonUIElement(UIElement parent, bool collapse) : base(parent)
		{
			this.collapse = collapse;
		}

		/// <summary>The size of the button.</summary>
		public static Size ElementSize
		{
			get { return new Size(16, 16); }
		}

		internal void Initialize(bool collapse)
		{
			this.collapse = collapse;
		}

		protected override bool ButtonClick()
		{
			UltraExplorerBar explorerBar = this.Control as UltraExplorerBar;
			if (explorerBar == null)
				return false;
			explorerBar.NavigationPaneExpandedState = this.collapse ? NavigationPaneExpandedState.Collapsed : NavigationPaneExpandedState.Expanded;
			return true;
		}
	}
}
