// Stand-in for the absent part of the controls library: the collapsing and expanding of the navigation pane, and its flyout.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Collapses the navigation pane to a narrow strip and expands it again (raising the explorer
	/// bar's NavigationPaneCollapsing/Collapsed and Expanding/Expanded events), collapses it when
	/// it is made narrower than the expansion threshold, and shows the selected group in a flyout
	/// beside the collapsed pane.
	/// </summary>
	internal class NavigationPaneExpansionManager : IDisposable
	{
		/// <summary>The width of the collapsed pane.</summary>
		private const int CollapsedPaneWidth = 32;

		private readonly UltraExplorerBar explorerBar;
		private int expandedWidth;
		private bool expandedStateChangePending;
		private bool isResizing;
		private NavigationPaneFlyoutControl flyout;

		public NavigationPaneExpansionManager(UltraExplorerBar explorerBar)
		{
			this.explorerBar = explorerBar;
		}

		/// <summary>The width of the collapsed pane.</summary>
		public int CollapsedWidth
		{
			get { return CollapsedPaneWidth; }
		}

		/// <summary>The width the pane had when it was last expanded (its width now while it is expanded).</summary>
		public int ExpandedWidth
		{
			get { return this.explorerBar.IsNavigationPaneCollapsed || this.expandedWidth > 0 && this.isResizing ? this.expandedWidth : this.explorerBar.Width; }
		}

		/// <summary>The state of the expansion button (plain: normal).</summary>
		public RoleState ExpansionButtonState
		{
			get { return RoleState.Normal; }
		}

		/// <summary>The state of the collapsed pane's group area (plain: normal).</summary>
		public RoleState CollapsedGroupAreaState
		{
			get { return RoleState.Normal; }
		}

		/// <summary>Set when the expanded state was read from a layout and the pane's width still has to follow it.</summary>
		public bool ExpandedStateChangePending
		{
			get { return this.expandedStateChangePending; }
			set { this.expandedStateChangePending = value; }
		}

		/// <summary>Gives the pane the width of its expanded state read from a layout.</summary>
		public void VerifyPendingExpandedStateChange()
		{
			this.expandedStateChangePending = false;
			if (!this.explorerBar.IsOutlookNavigationPaneStyle)
				return;
			this.SetWidth(this.explorerBar.NavigationPaneExpandedState == NavigationPaneExpandedState.Collapsed ? CollapsedPaneWidth : Math.Max(this.expandedWidth, CollapsedPaneWidth * 2));
		}

		/// <summary>
		/// Collapses or expands the pane: raises the Collapsing or Expanding event (a handler may
		/// cancel), sets the state and the width, then raises Collapsed or Expanded. True when
		/// the change was handled here (also when it was cancelled); false when the pane is not
		/// in the navigation pane style, so that the caller stores the state itself.
		/// </summary>
		public bool ExpandNavigationPane(bool expand)
		{
			if (!this.explorerBar.IsOutlookNavigationPaneStyle)
				return false;
			bool expanded = this.explorerBar.NavigationPaneExpandedState == NavigationPaneExpandedState.Expanded;
			if (expand == expanded)
				return true;

			if (expand)
			{
				NavigationPaneExpandingEventArgs e = new NavigationPaneExpandingEventArgs();
				this.explorerBar.FireEvent(UltraExplorerBarEventIds.NavigationPaneExpanding, e);
				if (e.Cancel)
					return true;
			}
			else
			{
				NavigationPaneCollapsingEventArgs e = new NavigationPaneCollapsingEventArgs();
				this.explorerBar.FireEvent(UltraExplorerBarEventIds.NavigationPaneCollapsing, e);
				if (e.Cancel)
					return true;
				this.expandedWidth = this.explorerBar.Width;
			}

			this.CloseNavigationPaneFlyout(false);
			this.explorerBar.InternalSetNavigationPaneExpandedState(expand ? NavigationPaneExpandedState.Expanded : NavigationPaneExpandedState.Collapsed);
			this.SetWidth(expand ? Math.Max(this.expandedWidth, this.explorerBar.NavigationPaneExpansionThresholdResolved) : CollapsedPaneWidth);
			this.explorerBar.FireEvent(expand ? UltraExplorerBarEventIds.NavigationPaneExpanded : UltraExplorerBarEventIds.NavigationPaneCollapsed, EventArgs.Empty);
			return true;
		}

		private void SetWidth(int width)
		{
			if (width <= 0 || width == this.explorerBar.Width)
				return;
			this.isResizing = true;
			try
			{
				this.explorerBar.Width = width;
			}
			finally
			{
				this.isResizing = false;
			}
		}

		/// <summary>
		/// Called when the explorer bar's width is about to change: a pane made narrower than the
		/// expansion threshold collapses (and keeps the collapsed width), a collapsed pane made at
		/// least as wide as the threshold expands. True when <paramref name="newSize"/> was changed.
		/// </summary>
		public bool OnExplorerBarSizeChanged(ref Size newSize)
		{
			if (this.isResizing || !this.explorerBar.IsOutlookNavigationPaneStyle)
				return false;
			int threshold = this.explorerBar.NavigationPaneExpansionThresholdResolved;
			bool collapsed = this.explorerBar.NavigationPaneExpandedState == NavigationPaneExpandedState.Collapsed;
			if (!collapsed && newSize.Width < threshold)
			{
				this.expandedWidth = threshold;
				this.ExpandNavigationPane(false);
				if (this.explorerBar.NavigationPaneExpandedState == NavigationPaneExpandedState.Collapsed)
				{
					newSize.Width = CollapsedPaneWidth;
					return true;
				}
			}
			else if (collapsed && newSize.Width >= threshold)
			{
				this.expandedWidth = newSize.Width;
				this.ExpandNavigationPane(true);
			}
			else if (collapsed)
			{
				newSize.Width = CollapsedPaneWidth;
				return true;
			}
			return false;
		}

		/// <summary>Keeps the flyout's size within the minimum and maximum (each side that is set).</summary>
		public static void ApplyMinMaxFlyoutSize(ref Size size, Size minimum, Size maximum)
		{
			if (minimum.Width > 0)
				size.Width = Math.Max(size.Width, minimum.Width);
			if (minimum.Height > 0)
				size.Height = Math.Max(size.Height, minimum.Height);
			if (maximum.Width > 0)
				size.Width = Math.Min(size.Width, maximum.Width);
			if (maximum.Height > 0)
				size.Height = Math.Min(size.Height, maximum.Height);
		}

		public bool IsFlyoutVisible
		{
			get { return this.flyout != null && this.flyout.Visible; }
		}

		/// <summary>The flyout that shows the selected group (null while none is shown).</summary>
		public NavigationPaneFlyoutControl FlyoutContainerControl
		{
			get { return this.flyout; }
		}

		/// <summary>The main element of the flyout (null while none is shown).</summary>
		public UIElement FlyoutContainerControlElement
		{
			get { return this.flyout != null ? this.flyout.FlyoutElement : null; }
		}

		/// <summary>
		/// Shows the selected group in a flyout beside the collapsed pane, at <paramref name="location"/>
		/// (the explorer bar's coordinates; for the header's location when <paramref name="atHeader"/>).
		/// Raises NavigationPaneFlyoutDisplaying (a handler may cancel or move it) and
		/// NavigationPaneFlyoutDisplayed. True when the flyout shows.
		/// </summary>
		public bool ShowNavigationPaneFlyout(Point location, bool atHeader)
		{
			if (!this.explorerBar.IsNavigationPaneCollapsed || this.explorerBar.SelectedGroup == null)
				return false;
			if (this.IsFlyoutVisible)
				return true;
			Control parent = this.explorerBar.Parent;
			if (parent == null)
				return false;

			NavigationPaneFlyoutDisplayingEventArgs e = new NavigationPaneFlyoutDisplayingEventArgs(location);
			this.explorerBar.FireEvent(UltraExplorerBarEventIds.NavigationPaneFlyoutDisplaying, e);
			if (e.Cancel)
				return false;

			if (this.flyout == null)
				this.flyout = new NavigationPaneFlyoutControl(this.explorerBar);
			Point screen = this.explorerBar.PointToScreen(new Point(this.explorerBar.Width, e.Location.Y));
			this.flyout.Bounds = new Rectangle(parent.PointToClient(screen), this.explorerBar.NavigationPaneFlyoutSizeResolved);
			this.flyout.Parent = parent;
			this.flyout.BringToFront();
			this.flyout.Visible = true;
			this.explorerBar.FireEvent(UltraExplorerBarEventIds.NavigationPaneFlyoutDisplayed, EventArgs.Empty);
			return true;
		}

		/// <summary>Closes the flyout (when it shows) and raises NavigationPaneFlyoutClosed.</summary>
		public void CloseNavigationPaneFlyout(bool commit)
		{
			if (!this.IsFlyoutVisible)
				return;
			this.flyout.Visible = false;
			this.explorerBar.FireEvent(UltraExplorerBarEventIds.NavigationPaneFlyoutClosed, new NavigationPaneFlyoutClosedEventArgs(commit));
		}

		public void Dispose()
		{
			if (this.flyout != null)
			{
				this.flyout.Dispose();
				this.flyout = null;
			}
		}
	}
}
