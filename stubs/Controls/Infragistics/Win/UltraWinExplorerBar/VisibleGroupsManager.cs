// Stand-in for the absent part of the controls library: the visible groups of an explorer bar and their layout.
using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The visible and the activateable groups of an explorer bar, in order, and their layout
	/// (<see cref="UltraExplorerBarGroup.VirtualRect"/>, in the unscrolled coordinates of the area
	/// inside the margins): stacked with the group spacing between them in the explorer bar style;
	/// headers stacked with the selected group's items between them in the list bar and toolbox
	/// styles; the selected group over the navigation headers and overflow buttons in the
	/// navigation pane style.
	/// </summary>
	internal class VisibleGroupsManager
	{
		private readonly UltraExplorerBar explorerBar;
		private readonly GroupArrayList visibleGroups = new GroupArrayList();
		private readonly GroupArrayList activateableGroups = new GroupArrayList();
		private bool visibleGroupsDirty = true;
		private bool groupPositionsDirty = true;
		private bool activateableGroupsDirty = true;
		private bool isVerifyingVisibleGroups;
		private bool suspendVisibleGroupVerification;
		private int scrollHeight;
		private Size layoutSize = Size.Empty;

		public VisibleGroupsManager(UltraExplorerBar explorerBar)
		{
			this.explorerBar = explorerBar;
		}

		/// <summary>Set to have the visible groups found again (and laid out) on their next use.</summary>
		public bool VisibleGroupsDirty
		{
			get { return this.visibleGroupsDirty; }
			set
			{
				this.visibleGroupsDirty = value;
				if (value)
				{
					this.groupPositionsDirty = true;
					this.activateableGroupsDirty = true;
				}
			}
		}

		/// <summary>Set to have the groups laid out again on their next use.</summary>
		public bool GroupPositionsDirty
		{
			get { return this.groupPositionsDirty; }
			set { this.groupPositionsDirty = value; }
		}

		/// <summary>Set to have the activateable groups found again on their next use.</summary>
		public bool ActivateableGroupsDirty
		{
			get { return this.activateableGroupsDirty; }
			set { this.activateableGroupsDirty = value; }
		}

		public bool IsVerifyingVisibleGroups
		{
			get { return this.isVerifyingVisibleGroups; }
		}

		/// <summary>While set, the groups are not found or laid out again (the explorer bar is changing many at once).</summary>
		public bool SuspendVisibleGroupVerification
		{
			get { return this.suspendVisibleGroupVerification; }
			set { this.suspendVisibleGroupVerification = value; }
		}

		public GroupArrayList VisibleGroups
		{
			get
			{
				this.VerifyVisibleGroups();
				return this.visibleGroups;
			}
		}

		public GroupArrayList VisibleGroupsArray
		{
			get { return this.VisibleGroups; }
		}

		public GroupArrayList ActivateableGroupsArray
		{
			get
			{
				this.VerifyVisibleGroups();
				return this.activateableGroups;
			}
		}

		/// <summary>The height the laid-out groups take (what the explorer bar scrolls through).</summary>
		public int ScrollHeight
		{
			get
			{
				this.VerifyVisibleGroups();
				return this.scrollHeight;
			}
		}

		/// <summary>Finds the visible and activateable groups and lays them out, as far as they are dirty or the explorer bar's size changed.</summary>
		public void VerifyVisibleGroups()
		{
			if (this.isVerifyingVisibleGroups || this.suspendVisibleGroupVerification)
				return;
			Size size = this.explorerBar.ClientSize;
			if (size != this.layoutSize)
				this.groupPositionsDirty = true;
			if (!this.visibleGroupsDirty && !this.activateableGroupsDirty && !this.groupPositionsDirty)
				return;

			this.isVerifyingVisibleGroups = true;
			try
			{
				if (this.visibleGroupsDirty)
				{
					this.visibleGroupsDirty = false;
					this.visibleGroups.Clear();
					foreach (UltraExplorerBarGroup group in this.explorerBar.Groups)
					{
						if (group.VisibleResolved)
							this.visibleGroups.Add(group);
						else
						{
							group.SetVisibleIndexes(-1, -1);
							group.VirtualRect = Rectangle.Empty;
						}
					}
					this.activateableGroupsDirty = true;
					this.groupPositionsDirty = true;
				}

				if (this.activateableGroupsDirty)
				{
					this.activateableGroupsDirty = false;
					this.activateableGroups.Clear();
					for (int i = 0; i < this.visibleGroups.Count; i++)
					{
						UltraExplorerBarGroup group = this.visibleGroups[i];
						int activateableIndex = -1;
						if (group.IsActivateable)
						{
							activateableIndex = this.activateableGroups.Count;
							this.activateableGroups.Add(group);
						}
						group.SetVisibleIndexes(i, activateableIndex);
					}
				}

				if (this.groupPositionsDirty)
				{
					this.groupPositionsDirty = false;
					this.layoutSize = size;
					this.explorerBar.Metrics.NavigationPane.ResetCachedMetrics();
					this.LayOutGroups();
				}
			}
			finally
			{
				this.isVerifyingVisibleGroups = false;
			}
		}

		private void LayOutGroups()
		{
			Margins margins = this.explorerBar.MarginsResolved;
			Rectangle area = this.explorerBar.UIElement != null ? this.explorerBar.UIElement.RectInsideBorders : this.explorerBar.ClientRectangle;
			int width = Math.Max(0, area.Width - margins.Left - margins.Right);
			int height = Math.Max(0, area.Height - margins.Top - margins.Bottom);

			foreach (UltraExplorerBarGroup group in this.visibleGroups)
			{
				group.VirtualRect = Rectangle.Empty;
				group.VirtualRectNavigationGroupHeaderArea = Rectangle.Empty;
				group.VirtualRectNavigationOverflowButtonArea = Rectangle.Empty;
				group.DirtyCachedHeaderHeight();
			}

			if (this.explorerBar.IsOutlookNavigationPaneStyle)
				this.LayOutNavigationPane(width);
			else if (this.explorerBar.IsExplorerBarStyle || this.explorerBar.IsVisualStudio2005ToolboxStyle)
			{
				// The scroll bar's need is judged on this layout's height, not on the one before it (another style's).
				this.LayOutStacked(width);
				int scrollBarWidth = this.explorerBar.ScrollBarWidth;
				if (scrollBarWidth > 0)
					this.LayOutStacked(width - scrollBarWidth);
			}
			else
				this.LayOutListbar(width, height);
		}

		/// <summary>Each group's header and, when it is expanded, its item area, one below the other.</summary>
		private void LayOutStacked(int width)
		{
			int top = 0;
			int spacing = this.explorerBar.GroupSpacingResolved;
			for (int i = 0; i < this.visibleGroups.Count; i++)
			{
				UltraExplorerBarGroup group = this.visibleGroups[i];
				int groupHeight = group.HeaderHeight;
				if (group.Expanded)
					groupHeight += this.GetItemAreaHeight(group);
				if (i > 0)
					top += spacing;
				group.VirtualRect = new Rectangle(0, top, Math.Max(0, width), groupHeight);
				top += groupHeight;
			}
			this.scrollHeight = top;
		}

		/// <summary>The headers one below the other, with the rest of the height for the selected group's items.</summary>
		private void LayOutListbar(int width, int height)
		{
			UltraExplorerBarGroup selected = this.explorerBar.SelectedGroup;
			if (selected == null || !this.visibleGroups.Contains(selected))
				selected = this.visibleGroups.Count > 0 ? this.visibleGroups[0] : null;
			int headers = 0;
			foreach (UltraExplorerBarGroup group in this.visibleGroups)
				headers += group.HeaderHeight;
			int itemAreaHeight = Math.Max(0, height - headers);
			int top = 0;
			foreach (UltraExplorerBarGroup group in this.visibleGroups)
			{
				int groupHeight = group.HeaderHeight + (group == selected ? itemAreaHeight : 0);
				group.VirtualRect = new Rectangle(0, top, width, groupHeight);
				top += groupHeight;
			}
			this.scrollHeight = top;
		}

		/// <summary>The selected group on top; the first groups' headers in the header area, the next ones as overflow buttons.</summary>
		private void LayOutNavigationPane(int width)
		{
			NavigationPaneMetrics metrics = this.explorerBar.Metrics.NavigationPane;
			UltraExplorerBarGroup selected = this.explorerBar.SelectedGroup;
			if (selected != null && this.visibleGroups.Contains(selected))
				selected.VirtualRect = new Rectangle(0, 0, width, metrics.CurrentGroupAreaHeight);

			int headerCount = metrics.NavigationGroupHeaderCount;
			int top = 0;
			int buttonWidth = metrics.NavigationOverflowButtonWidth;
			int buttonHeight = metrics.NavigationOverflowButtonAreaHeight;
			int left = 0;
			for (int i = 0; i < this.visibleGroups.Count; i++)
			{
				UltraExplorerBarGroup group = this.visibleGroups[i];
				if (i < headerCount)
				{
					int headerHeight = group.HeaderHeight;
					group.VirtualRectNavigationGroupHeaderArea = new Rectangle(0, top, width, headerHeight);
					top += headerHeight;
				}
				else if (i < headerCount + metrics.NavigationOverflowButtonCount)
				{
					group.VirtualRectNavigationOverflowButtonArea = new Rectangle(left, 0, buttonWidth, buttonHeight);
					left += buttonWidth;
				}
			}
			this.scrollHeight = metrics.CurrentGroupAreaHeight;
		}

		/// <summary>The height of a group's item area: its container's height, or its items' with the item-area margins.</summary>
		private int GetItemAreaHeight(UltraExplorerBarGroup group)
		{
			Margins outer = group.SettingsResolved.ItemAreaOuterMargins;
			Margins inner = group.SettingsResolved.ItemAreaInnerMargins;
			int content = group.IsControlContainer ? group.SettingsResolved.ContainerHeight : group.ItemAreaScrollHeight;
			return content + outer.Top + outer.Bottom + inner.Top + inner.Bottom;
		}
	}
}
