// Stand-in for the absent part of the controls library: a dock area at an edge of the manager's container; plain: each docked toolbar shows as a WinForms ToolStrip whose clicks raise the manager's ToolClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	[ToolboxItem(false)]
	public class UltraToolbarsDockArea : Control, IUltraControlElement
	{
		private UltraToolbarsManager manager;
		private DockedPosition dockedPosition;
		private List<DockRow> dockRows = new List<DockRow>();
		private UltraToolbarsDockAreaUIElement controlElement;
		private int updateCount;
		private bool isParentedOnBackStage;

		public UltraToolbarsDockArea()
		{
		}

		// The area of the application menu's backstage view.
		internal UltraToolbarsDockArea(MenuAgentBase menuAgent, bool isParentedOnBackStage)
		{
			this.manager = menuAgent.ToolbarsManager;
			this.dockedPosition = DockedPosition.Floating;
			this.isParentedOnBackStage = isParentedOnBackStage;
		}

		// An area that docks nowhere, e.g. the one of the tools that do not fit a toolbar.
		internal UltraToolbarsDockArea(DockStyle dock)
		{
			this.dockedPosition = DockedPosition.Floating;
			this.Dock = dock;
		}

		internal UltraToolbarsDockArea(UltraToolbarsManager manager, DockedPosition dockedPosition)
		{
			this.manager = manager;
			this.DockedPosition = dockedPosition;
			this.Size = Size.Empty;
		}

		/// <summary>The manager whose toolbars the area shows (set by a form's designer code).</summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.manager; }
			set
			{
				this.manager = value;
				this.RefreshToolbars();
			}
		}

		/// <summary>The edge of the container the area docks at.</summary>
		public DockedPosition DockedPosition
		{
			get { return this.dockedPosition; }
			set
			{
				this.dockedPosition = value;
				switch (value)
				{
					case DockedPosition.Top:
						this.Dock = DockStyle.Top;
						break;
					case DockedPosition.Bottom:
						this.Dock = DockStyle.Bottom;
						break;
					case DockedPosition.Left:
						this.Dock = DockStyle.Left;
						break;
					case DockedPosition.Right:
						this.Dock = DockStyle.Right;
						break;
				}
			}
		}

		internal bool IgnoreNextMouseClick;

		internal Rectangle ClientAreaRect
		{
			get { return this.ClientRectangle; }
		}

		internal AccessibleObject NavigateToolbar(UltraToolbar toolbar, AccessibleNavigation navdir)
		{
			return null;
		}

		internal List<DockRow> DockRows
		{
			get { return this.dockRows; }
		}

		internal ControlUIElementBase ControlElement
		{
			get
			{
				if (this.controlElement == null)
					this.controlElement = new UltraToolbarsDockAreaUIElement(this);
				return this.controlElement;
			}
		}

		internal bool IsParentedOnBackStage
		{
			get { return this.isParentedOnBackStage; }
		}

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get { return this.ControlElement; }
		}

		private bool IsVertical
		{
			get { return this.dockedPosition == DockedPosition.Left || this.dockedPosition == DockedPosition.Right; }
		}

		internal void AddToolbar(UltraToolbarBase toolbar, int dockedRow, int dockedColumn)
		{
			while (this.dockRows.Count <= dockedRow)
				this.dockRows.Add(new DockRow(this));
			if (!this.dockRows[dockedRow].Toolbars.Contains(toolbar))
				this.dockRows[dockedRow].Toolbars.Insert(Math.Min(dockedColumn, this.dockRows[dockedRow].Toolbars.Count), toolbar);
			this.RefreshToolbars();
		}

		internal void RemoveToolbar(UltraToolbarBase toolbar)
		{
			foreach (DockRow row in this.dockRows)
				row.Toolbars.Remove(toolbar);
			this.dockRows.RemoveAll(row => row.Toolbars.Count == 0);
			this.RefreshToolbars();
		}

		internal void EndUpdate(bool invalidate)
		{
			if (this.updateCount > 0)
				this.updateCount--;
			if (this.updateCount == 0 && invalidate)
				this.RefreshToolbars();
		}

		internal void DirtyChildElements()
		{
			this.RefreshToolbars();
		}

		internal void RefreshDockAreaSize()
		{
			this.RefreshToolbars();
		}

		internal void ReparentContainedControls(bool reparent)
		{
		}

		// The controls of the selected ribbon tab's tools (plain: they stay where they are).
		internal void ReparentContainedControls(RibbonTab selectedTab, bool reparent)
		{
		}

		internal Rectangle CalculateGlassRect()
		{
			return Rectangle.Empty;
		}

		internal void AdjustClientRect(ref Rectangle rect)
		{
		}

		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
		{
			this.AccessibilityNotifyClients(accEvent, childID);
		}

		/// <summary>Rebuilds the tool strips of the manager's visible toolbars docked at this edge.</summary>
		internal void RefreshToolbars()
		{
			if (this.updateCount > 0 || this.IsDisposed)
				return;
			this.SuspendLayout();
			try
			{
				foreach (Control control in new List<Control>(this.EnumerateControls()))
				{
					// An open drop-down (a tool clicked in it rebuilds the strips) closes first: mono
					// leaves the drop-down of a disposed item on screen, and its next paint throws.
					ToolStrip oldStrip = control as ToolStrip;
					if (oldStrip != null)
					{
						foreach (ToolStripItem oldItem in oldStrip.Items)
						{
							ToolStripDropDownItem oldDropDown = oldItem as ToolStripDropDownItem;
							if (oldDropDown != null)
								oldDropDown.HideDropDown();
						}
					}
					this.Controls.Remove(control);
					control.Dispose();
				}
				int extent = 0;
				List<UltraToolbar> toolbars = new List<UltraToolbar>();
				// An area that lost its manager (the manager was disposed) shows nothing.
				foreach (UltraToolbar toolbar in this.manager == null ? (System.Collections.IEnumerable)new UltraToolbar[0] : this.manager.Toolbars)
				{
					if (toolbar.DockedPosition == this.dockedPosition && toolbar.Visible)
						toolbars.Add(toolbar);
				}
				// The toolbars stand in docked-row order; the last added strip docks outermost.
				toolbars.Sort((a, b) => b.DockedRow.CompareTo(a.DockedRow));
				foreach (UltraToolbar toolbar in toolbars)
				{
					ToolStrip strip = this.CreateToolStrip(toolbar);
					this.Controls.Add(strip);
					extent += this.IsVertical ? strip.PreferredSize.Width : strip.PreferredSize.Height;
				}
				if (this.IsVertical)
					this.Width = extent;
				else
					this.Height = extent;
			}
			finally
			{
				this.ResumeLayout(true);
			}
		}

		private IEnumerable<Control> EnumerateControls()
		{
			foreach (Control control in this.Controls)
				yield return control;
		}

		private ToolStrip CreateToolStrip(UltraToolbar toolbar)
		{
			ToolStrip strip = new ToolStrip();
			strip.Name = toolbar.Key;
			strip.Text = toolbar.Text;
			strip.GripStyle = ToolStripGripStyle.Hidden;
			strip.Dock = this.IsVertical ? DockStyle.Left : DockStyle.Top;
			if (this.IsVertical)
				strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			strip.Enabled = this.manager.Enabled;
			strip.Tag = toolbar;
			foreach (ToolBase tool in toolbar.Tools)
			{
				ToolStripItem item = this.CreateItem(tool);
				if (item != null)
					strip.Items.Add(item);
			}
			return strip;
		}

		/// <summary>The plain WinForms item of a tool: a drop-down for a popup menu, a checkable button for a state button, else a button.</summary>
		internal ToolStripItem CreateItem(ToolBase tool)
		{
			if (!tool.VisibleResolved)
				return null;
			string caption = tool.CaptionResolved;
			Image image = GetImage(tool);
			ToolStripItem item;
			PopupMenuTool popupMenu = tool as PopupMenuTool;
			StateButtonTool stateButton = tool as StateButtonTool;
			if (popupMenu != null)
			{
				ToolStripDropDownButton dropDown = new ToolStripDropDownButton(caption, image);
				this.FillDropDown(dropDown, popupMenu);
				// Opening drops the popup down (BeforeToolDropdown lets the program change its tools),
				// then shows the tools as they are; closing closes the popup.
				dropDown.DropDownOpening += delegate
				{
					// The program may change the popup's tools in BeforeToolDropdown: the strips are
					// not rebuilt meanwhile, the drop-down takes the tools as they are afterwards.
					this.updateCount++;
					try
					{
						if (!popupMenu.IsOpen)
							popupMenu.DropDown();
					}
					finally
					{
						this.updateCount--;
					}
					if (popupMenu.IsOpen)
						this.FillDropDown(dropDown, popupMenu);
					else
						dropDown.DropDownItems.Clear();
				};
				dropDown.DropDownClosed += delegate
				{
					if (popupMenu.IsOpen)
						popupMenu.ClosePopup();
				};
				item = dropDown;
			}
			else
			{
				ToolStripButton button = new ToolStripButton(caption, image);
				if (stateButton != null)
					button.Checked = stateButton.Checked;
				ToolBase clickedTool = tool;
				button.Click += delegate
				{
					clickedTool.OnToolClick();
					StateButtonTool state = clickedTool as StateButtonTool;
					if (state != null)
						button.Checked = state.Checked;
				};
				item = button;
			}
			item.Name = tool.Key;
			item.Enabled = tool.EnabledResolved;
			item.ToolTipText = tool.SharedProps.ToolTipText;
			item.DisplayStyle = image != null && !string.IsNullOrEmpty(caption) ? ToolStripItemDisplayStyle.ImageAndText
				: image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
			item.Tag = tool;
			return item;
		}

		private void FillDropDown(ToolStripDropDownItem dropDown, PopupMenuTool popupMenu)
		{
			dropDown.DropDownItems.Clear();
			foreach (ToolBase child in popupMenu.Tools)
			{
				ToolStripItem childItem = this.CreateItem(child);
				if (childItem != null)
					dropDown.DropDownItems.Add(childItem);
			}
		}

		private static Image GetImage(ToolBase tool)
		{
			AppearanceBase appearance = tool.SharedProps.AppearancesSmall.Appearance;
			Image image = appearance == null ? null : appearance.Image as Image;
			if (image != null)
				return image;
			if (appearance != null && appearance.Image is int && tool.ToolbarsManager != null && tool.ToolbarsManager.ImageListSmall != null)
			{
				int index = (int)appearance.Image;
				ImageList images = tool.ToolbarsManager.ImageListSmall;
				if (index >= 0 && index < images.Images.Count)
					return images.Images[index];
			}
			return null;
		}
	}
}
