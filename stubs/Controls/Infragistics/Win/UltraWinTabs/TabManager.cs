// Stand-in for the absent part of the controls library: the object that lays out and selects the tabs of a tab provider.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// Keeps the selected tab of an <see cref="ITabProvider"/>, walks its visible and selectable
	/// tabs and measures them. The stand-in shows all tabs in one row without scrolling; drawing is
	/// plain.
	/// </summary>
	public class TabManager
	{
		private readonly ITabProvider tabProvider;
		private ITabItem selectedTabItem;
		private Font metricsFont;

		public TabManager(ITabProvider tabProvider)
		{
			this.tabProvider = tabProvider;
		}

		/// <summary>The owner of the tabs.</summary>
		/// <summary>The border style of the tab page (the stand-in lays out no tab area: the default).</summary>
		public UIElementBorderStyle TabPageBorderStyle
		{
			get { return UIElementBorderStyle.Default; }
		}

		/// <summary>The size the tab items take (the stand-in lays out no tab area: empty).</summary>
		public Size TabAreaSize
		{
			get { return Size.Empty; }
		}

		public ITabProvider TabProvider
		{
			get { return this.tabProvider; }
		}

		#region Events

		public delegate void SelectedTabItemChangingEventHandler(object sender, SelectedTabItemChangingEventArgs e);

		public delegate void SelectedTabItemChangedEventHandler(object sender, SelectedTabItemChangedEventArgs e);

		public delegate void TabItemMovingEventHandler(object sender, TabItemMovingEventArgs e);

		/// <summary>Raised before the selected tab changes; setting Cancel keeps the old one.</summary>
		public event SelectedTabItemChangingEventHandler SelectedTabItemChanging;

		/// <summary>Raised after the selected tab changed.</summary>
		public event SelectedTabItemChangedEventHandler SelectedTabItemChanged;

		/// <summary>Raised before the tabs scroll (the stand-in does not scroll its tabs).</summary>
		public event TabScrollingEventHandler TabScrolling;

		/// <summary>Raised after the tabs scrolled (the stand-in does not scroll its tabs).</summary>
		public event TabScrolledEventHandler TabScrolled;

		/// <summary>Raised before a tab is dragged to another place (the stand-in does not drag tabs).</summary>
		public event TabItemMovingEventHandler TabItemMoving;

		public class SelectedTabItemChangingEventArgs : CancelEventArgs
		{
			private readonly ITabItem tabItem;

			public SelectedTabItemChangingEventArgs(ITabItem tabItem)
			{
				this.tabItem = tabItem;
			}

			/// <summary>The tab that is about to be selected.</summary>
			public ITabItem TabItem
			{
				get { return this.tabItem; }
			}
		}

		public class SelectedTabItemChangedEventArgs : EventArgs
		{
			private readonly ITabItem tabItem;

			public SelectedTabItemChangedEventArgs(ITabItem tabItem)
			{
				this.tabItem = tabItem;
			}

			/// <summary>The tab that is now selected.</summary>
			public ITabItem TabItem
			{
				get { return this.tabItem; }
			}
		}

		public class TabItemMovingEventArgs : CancelEventArgs
		{
			private readonly ITabItem tabItem;
			private readonly ITabItem relativeTab;
			private readonly RelativePosition relativePosition;

			public TabItemMovingEventArgs(ITabItem tabItem, ITabItem relativeTab, RelativePosition relativePosition)
			{
				this.tabItem = tabItem;
				this.relativeTab = relativeTab;
				this.relativePosition = relativePosition;
			}

			/// <summary>The tab being moved.</summary>
			public ITabItem TabItem
			{
				get { return this.tabItem; }
			}

			/// <summary>The tab next to which it goes.</summary>
			public ITabItem RelativeTab
			{
				get { return this.relativeTab; }
			}

			/// <summary>Whether it goes before or after <see cref="RelativeTab"/>.</summary>
			public RelativePosition RelativePosition
			{
				get { return this.relativePosition; }
			}
		}

		#endregion // Events

		#region Selection

		/// <summary>
		/// The selected tab. Setting it raises <see cref="SelectedTabItemChanging"/> (which may
		/// cancel the change) and then <see cref="SelectedTabItemChanged"/>.
		/// </summary>
		public ITabItem SelectedTabItem
		{
			get { return this.selectedTabItem; }
			set
			{
				if (object.ReferenceEquals(value, this.selectedTabItem))
					return;
				SelectedTabItemChangingEventHandler changing = this.SelectedTabItemChanging;
				if (changing != null)
				{
					SelectedTabItemChangingEventArgs e = new SelectedTabItemChangingEventArgs(value);
					changing(this, e);
					if (e.Cancel)
						return;
				}
				this.selectedTabItem = value;
				SelectedTabItemChangedEventHandler changed = this.SelectedTabItemChanged;
				if (changed != null)
					changed(this, new SelectedTabItemChangedEventArgs(value));
			}
		}

		/// <summary>The tab under the mouse (null: the stand-in does not track the mouse over tabs).</summary>
		public ITabItem HotTrackTabItem
		{
			get { return null; }
		}

		#endregion // Selection

		#region Walking the tabs

		private IList Tabs
		{
			get { return this.tabProvider == null || this.tabProvider.Tabs == null ? new ITabItem[0] : this.tabProvider.Tabs; }
		}

		private static bool IsVisible(ITabItem item)
		{
			return item != null && item.Visible;
		}

		private static bool IsSelectable(ITabItem item)
		{
			return item != null && item.Visible && item.Enabled;
		}

		private ITabItem Find(ITabItem start, int step, bool wrap, Predicate<ITabItem> match)
		{
			IList tabs = this.Tabs;
			int count = tabs.Count;
			if (count == 0)
				return null;
			int index = start == null ? (step > 0 ? -1 : count) : tabs.IndexOf(start);
			for (int visited = 0; visited < count; visited++)
			{
				index += step;
				if (index < 0 || index >= count)
				{
					if (!wrap || start == null)
						return null;
					index = step > 0 ? 0 : count - 1;
				}
				ITabItem item = tabs[index] as ITabItem;
				if (object.ReferenceEquals(item, start))
					return null;
				if (match(item))
					return item;
			}
			return null;
		}

		public ITabItem FirstVisibleTabItem
		{
			get { return this.Find(null, 1, false, IsVisible); }
		}

		public ITabItem LastVisibleTabItem
		{
			get { return this.Find(null, -1, false, IsVisible); }
		}

		/// <summary>The first tab shown in the tab area (the first visible one: the stand-in does not scroll).</summary>
		public ITabItem FirstDisplayedTabItem
		{
			get { return this.FirstVisibleTabItem; }
		}

		public ITabItem FirstSelectableTabItem
		{
			get { return this.Find(null, 1, false, IsSelectable); }
		}

		public ITabItem LastSelectableTabItem
		{
			get { return this.Find(null, -1, false, IsSelectable); }
		}

		/// <summary>The next visible tab after <paramref name="item"/>; with <paramref name="wrap"/> it goes round to the first.</summary>
		public ITabItem GetNextVisibleTabItem(ITabItem item, bool wrap)
		{
			return this.Find(item, 1, wrap, IsVisible);
		}

		public ITabItem GetPreviousVisibleTabItem(ITabItem item)
		{
			return this.GetPreviousVisibleTabItem(item, false);
		}

		public ITabItem GetPreviousVisibleTabItem(ITabItem item, bool wrap)
		{
			return this.Find(item, -1, wrap, IsVisible);
		}

		public ITabItem GetNextSelectableTabItem(ITabItem item, bool wrap)
		{
			return this.Find(item, 1, wrap, IsSelectable);
		}

		public ITabItem GetPreviousSelectableTabItem(ITabItem item, bool wrap)
		{
			return this.Find(item, -1, wrap, IsSelectable);
		}

		#endregion // Walking the tabs

		#region Metrics

		/// <summary>The space between two tabs (the provider's, else 0).</summary>
		public int InterTabSpacingResolved
		{
			get
			{
				DefaultableInteger spacing = this.tabProvider == null ? DefaultableInteger.Default : this.tabProvider.InterTabSpacing;
				return spacing.IsDefault ? 0 : spacing.Value;
			}
		}

		/// <summary>The space before the first tab.</summary>
		public int SpaceBeforeTabsResolved
		{
			get { return 0; }
		}

		/// <summary>The space after the last tab.</summary>
		public int SpaceAfterTabsResolved
		{
			get { return 0; }
		}

		public TabOrientation TabOrientationResolved
		{
			get { return this.tabProvider == null ? TabOrientation.TopLeft : this.tabProvider.TabOrientation; }
		}

		/// <summary>
		/// The size of a tab: its fixed width or the width of its text and image plus the
		/// provider's padding, kept within the provider's minimum and maximum widths.
		/// </summary>
		public Size GetTabItemSize(ITabItem item)
		{
			if (item == null)
				return Size.Empty;
			if (this.metricsFont == null && this.tabProvider != null)
				this.metricsFont = this.tabProvider.CreateMetricsFont();
			Font font = this.metricsFont ?? Control.DefaultFont;
			Size text = TextRenderer.MeasureText(item.Text ?? string.Empty, font);
			Size image = item.ImageSize;
			Size padding = this.tabProvider == null ? Size.Empty : this.tabProvider.TabPadding;
			int width = text.Width + (image.Width > 0 ? image.Width + 2 : 0) + 2 * padding.Width;
			int height = Math.Max(text.Height, image.Height) + 2 * padding.Height;
			if (item.FixedWidth > 0)
				width = item.FixedWidth;
			if (this.tabProvider != null)
			{
				if (this.tabProvider.MinTabWidth > 0)
					width = Math.Max(width, this.tabProvider.MinTabWidth);
				if (this.tabProvider.MaxTabWidth > 0)
					width = Math.Min(width, this.tabProvider.MaxTabWidth);
				if (this.tabProvider.TabSize.Height > 0)
					height = this.tabProvider.TabSize.Height;
			}
			return new Size(width, height);
		}

		/// <summary>Forgets the measuring font (made again from the provider on the next measure).</summary>
		public void DirtyFont()
		{
			if (this.metricsFont != null)
				this.metricsFont.Dispose();
			this.metricsFont = null;
		}

		/// <summary>Marks the layout out of date (the stand-in measures on demand).</summary>
		public void Dirty(bool invalidate, bool tabCollectionChanged, bool allMetrics)
		{
			if (allMetrics)
				this.DirtyFont();
		}

		/// <summary>Marks one tab's metrics out of date (the stand-in measures on demand).</summary>
		public void DirtyTabItem(ITabItem item, bool invalidate, bool textChanged, bool imageChanged)
		{
		}

		/// <summary>Repaints a tab (the stand-in has no tab elements of its own to repaint).</summary>
		public void InvalidateTabItem(ITabItem item)
		{
		}

		#endregion // Metrics

		#region Elements

		/// <summary>Makes the element that shows the tabs.</summary>
		public virtual UIElement CreateTabAreaUIElement(UIElement parent)
		{
			return new TabGroupUIElement(parent, this);
		}

		/// <summary>The element that shows a tab (null: the stand-in makes no element per tab).</summary>
		public UIElement GetUIElement(ITabItem item)
		{
			return null;
		}

		/// <summary>The accessible object of one tab.</summary>
		public class TabItemAccessibleObject : AccessibleObjectWrapper
		{
			private readonly ITabItem tabItem;
			private readonly TabManager tabManager;

			public TabItemAccessibleObject(ITabItem tabItem, TabManager tabManager)
			{
				this.tabItem = tabItem;
				this.tabManager = tabManager;
			}

			public override string Name
			{
				get { return this.tabItem == null ? null : this.tabItem.Text; }
				set { }
			}

			/// <summary>The tab item the object stands for.</summary>
			public ITabItem TabItem
			{
				get { return this.tabItem; }
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.PageTab; }
			}

			public override AccessibleObject Parent
			{
				get { return this.tabManager == null || this.tabManager.TabProvider == null ? null : this.tabManager.TabProvider.GetTabParentAccessibleObject(); }
			}
		}

		#endregion // Elements
	}
}
