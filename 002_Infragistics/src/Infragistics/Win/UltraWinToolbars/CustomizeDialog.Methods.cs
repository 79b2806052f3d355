using Infragistics.Shared;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinToolbars.Design;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class CustomizeDialog : Form, IOwnedForm
	{
		#region Private Methods

		private void mnuRenameToolbar_Click(object sender, EventArgs e)
		{
			// The menu items reuse the button handlers and pass the button as the sender.
			this.cmdRenameToolbar_Click(this.cmdRenameToolbar, EventArgs.Empty);
		}

		private void mnuDeleteToolbar_Click(object sender, EventArgs e)
		{
			this.cmdDeleteToolbar_Click(this.cmdDeleteToolbar, EventArgs.Empty);
		}

		private void mnuResetToolbar_Click(object sender, EventArgs e)
		{
			this.cmdResetToolbar_Click(this.cmdResetToolbar, EventArgs.Empty);
		}

		private void contextMenuImport_Popup(object sender, EventArgs e)
		{ 
			// Importing needs both a dock container and a source; otherwise the menu item is
			// disabled.
			this.mnuImportMenus.Enabled = (
				null != this.toolbarsManager.DockWithinContainer && 
				null != this.toolbarsManager.FormMainMenu);

			this.mnuImportToolbars.Enabled = (
				null != this.toolbarsManager.DockWithinContainer && 
				null != this.toolbarsManager.FormToolbarControls);
		}

		private void mnuImportMenus_Click(object sender, EventArgs e)
		{ 
			this.toolbarsManager.ImportMainMenu();
		}

		private void mnuImportToolbars_Click(object sender, EventArgs e)
		{ 
			this.toolbarsManager.ImportToolbarControls();

			// Rebuilding the list clears it, so the current selection is captured first and
			// restored afterwards.
			UltraToolbar selectedToolbar = null;

			ToolbarListWrapper toolbarWrapper = this.lstToolbars.SelectedItem as ToolbarListWrapper;
			if(null != toolbarWrapper)
				selectedToolbar = toolbarWrapper.Toolbar;

			this.InitToolbarList(selectedToolbar);
		}

		private void lstTools_KeyUp(object sender, KeyEventArgs e)
		{
			if (Keys.Delete == e.KeyCode)
			{
				this.DeleteTool();
			}
		}

		private void chEnabled_CheckedChanged(object sender, EventArgs e)
		{
			this.SelectedTool.SharedProps.Enabled = this.chEnabled.Checked;
		}

		private void chVisible_CheckedChanged(object sender, EventArgs e)
		{
			this.SelectedTool.SharedProps.Visible = this.chVisible.Checked;
		}

		private void spinFloatingToolbarFadeDelay_TextChanged(object sender, EventArgs e)
		{
			// Set only while this handler rewrites the text itself. It stops a second pass through
			// the conversion.
			if (this.ignoreSpinFadeDelayTextChanged)
				return;

			try
			{
				this.toolbarsManager.FloatingToolbarFadeDelay = Convert.ToInt32(this.spinFloatingToolbarFadeDelay.Text);
			}
			catch
			{
				// Any text that Convert.ToInt32 rejects (empty, non-numeric, or outside Int32)
				// resets the delay to 0. The flag is raised around the Text assignment because
				// that assignment fires TextChanged again, and the handler must not run on its own
				// reset.
				this.toolbarsManager.FloatingToolbarFadeDelay = 0;
				this.ignoreSpinFadeDelayTextChanged = true;
				this.spinFloatingToolbarFadeDelay.Text = "0";
				this.ignoreSpinFadeDelayTextChanged = false;
			}
		}

		private void spinFloatingToolbarFadeDelay_ValueChanged(object sender, EventArgs e)
		{
			this.toolbarsManager.FloatingToolbarFadeDelay = Convert.ToInt32(this.spinFloatingToolbarFadeDelay.Value);
		}


		private void opSmallImages_CheckedChanged(object sender, EventArgs e)
		{
			if (this.opSmallImages.Checked)
				this.opLargeImages.CheckState = CheckState.Unchecked;

			this.ProcessImageSizeChange();
		}

		private void opLargeImages_CheckedChanged(object sender, EventArgs e)
		{
			if (this.opLargeImages.Checked)
				this.opSmallImages.CheckState = CheckState.Unchecked;

			this.ProcessImageSizeChange();
		}

		private void pnlBasicPropsInner_Resize(object sender, EventArgs e)
		{
			// Centres the two image options under the label, with a 5-pixel gap. Example: widths
			// 80 and 90 give 175; under a 250-wide label, the first option starts at 250 minus
			// 175, halved to 37 by integer division, past the label's left edge. If they do not
			// fit, they align to the label's left edge.
			int totalWidth = this.opSmallImages.Width + this.opLargeImages.Width + 5;

			if (totalWidth > this.lblImage.Width)
			{
				this.opSmallImages.Left = this.lblImage.Left;
			}
			else
			{
				this.opSmallImages.Left = this.lblImage.Left + (this.lblImage.Width - totalWidth) / 2;
			}

			// The same 5-pixel gap counted in totalWidth above.
			this.opLargeImages.Left = this.opSmallImages.Right + 5;
		}

		#endregion Private Methods

		#region Public methods/properties

		/// <summary>
		/// Gets or sets a path name of the style library that should be used when style manager is enabled.
		/// </summary>
		/// <see cref="UseAppStyling"/>
		/// <see cref="StyleSetName"/>
		[DefaultValue("")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[LocalizedDescriptionAttribute2("LD_P_StyleLibraryName")]
		public string StyleLibraryName
		{
			get
			{ 
				return this.styleLibraryName;
			}
			set
			{
				// Null is stored as an empty string, so the getter never returns null.
				if (value == null)
					value = string.Empty;

				if (value != this.styleLibraryName)
				{
					this.styleLibraryName = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of the style set that should be used from the current
		/// <see cref="StyleLibraryName">style library</see> used by the
		/// <see cref="UltraToolbarsManager">UltraToolbarsManager</see> when style manger
		/// is enabled, meaning <see cref="UseAppStyling">UseAppStyling</see> = true.
		/// </summary>
		/// <see cref="UseAppStyling"/>
		/// <see cref="StyleLibraryName"/>
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[DefaultValue("")]
		[LocalizedDescriptionAttribute2("LD_P_StyleSetName")]
		public string StyleSetName
		{
			get
			{ 
				return this.styleSetName;
			}
			set
			{
				this.styleSetName = value;
			}
		}
		#endregion //Public methods/properties

		#region UseAppStyling

		/// <summary>
		/// Gets or sets a value that determines if the control is under Style Manager control.
		/// </summary>
		[DefaultValue(true)]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[LocalizedDescriptionAttribute2("LD_P_UseAppStyling")]
		public bool UseAppStyling
		{
			get
			{ 
				return this.useAppStyling; 
			}
			set
			{
				this.useAppStyling = value;
			}
		}
		#endregion UseAppStyling

		#region SelectedTool

		private ToolBase SelectedTool
		{
			get
			{
				// Both bounds are checked, so a stale index returns null instead of throwing.
				if (this.lstTools.SelectedIndex < 0)
					return null;

				if (this.lstTools.SelectedIndex >= this.lstTools.Items.Count)
					return null;

				ToolWrapper toolWrapper = this.lstTools.Items[this.lstTools.SelectedIndex] as ToolWrapper;

				if (null != toolWrapper)
					return toolWrapper.Tool;

				return null;
			}
		}

		#endregion SelectedTool

		#region SelectedToolHasUniqueProps

		private bool SelectedToolHasUniqueProps
		{
			get
			{
				if (null == this.SelectedTool)
					return false;
				// Don't show the Unique tab for tools that don't have unique properties.
				if (typeof(ButtonTool) == this.SelectedTool.GetType())
					return false;
				if (typeof(LabelTool) == this.SelectedTool.GetType())
					return false;

				return true;
			}
		}

		#endregion SelectedToolHasUniqueProps

		#region DisplayToolContextMenu

		internal void DisplayToolContextMenu(ToolBase tool, Point point)
		{
			// An empty exclusion rectangle positions the menu from the point alone.
			this.DisplayToolContextMenu(tool, point, Rectangle.Empty, DropDownPosition.RightOfExclusionRect);
		}

		#endregion DisplayToolContextMenu

		#region DisplayToolContextMenu

		internal void DisplayToolContextMenu(ToolBase tool, Point point, Rectangle exclusionRect, DropDownPosition dropdownPosition)
		{
			// A null tool shows no menu.
			if (null == tool)
				return;

			this.ToolCustomizer.DisplayToolContextMenu(tool, point, exclusionRect, dropdownPosition);
		}

		#endregion DisplayToolContextMenu

		#region DragToolStart

		internal void DragToolStart()
		{
			// since we're about to do a drag/drop, we need to disable
			// the accept and cancel buttons (if they're enabled) so that
			// they don't get triggered by the keyboard during the drag
			this.AcceptButton = null;
			this.CancelButton = null;
		}

		#endregion DragToolStart

		#region DragToolEnd

		internal void DragToolEnd()
		{
			// since we've completed the drag/drop, let's restore the
			// accept/cancel buttons so that they'll be able to be
			// actioned again via the keyboard
			this.AcceptButton = this.cmdClose;
			this.CancelButton = this.cmdClose;
		}

		#endregion DragToolEnd

		#region IsPointInCurrentOpenSubForm

		internal bool IsPointInCurrentOpenSubForm(Point point)
		{
			if (null != this.currentOpenSubForm)
			{
				Rectangle rect = new Rectangle(this.currentOpenSubForm.Location, this.currentOpenSubForm.Size);
				return rect.Contains(point);
			}

			return false;
		}

		#endregion IsPointInCurrentOpenSubForm

		#region OnNewCustomizeToolSelected

		internal void OnNewCustomizeToolSelected(ToolBase tool, Point mousePoint)
		{
			// A pending inline edit is committed to the previously selected tool before the
			// selection moves.
			switch (this.activeEditType)
			{
				case ActiveEditType.ToolCategory:
					this.UpdateSelectedToolCategory(true);
					break;
				case ActiveEditType.ToolCaption:
					this.UpdateSelectedToolCaption();
					break;
				case ActiveEditType.ToolKey:
					this.UpdateSelectedToolKey();
					break;
				case ActiveEditType.ToolShortcut:
					this.UpdateSelectedToolShortcut(true);
					break;
			}

			if (this.designMode)
			{
				// if a tool was passed in, and it's already in the tool list,
				// then we can just select it

				if (null != tool)
				{
					// see if the tool is already in the list
					int index = FindToolInListBox(tool.SharedProps.RootTool, this.lstTools);

					if (index > -1)
						this.lstTools.SelectedIndex = index;
					else
					{
						// The tool is not in the current category, so switch to All Commands,
						// which reloads the tool list, and search again.
						CategoryWrapper categoryWrapper = (null != this.coCategories.SelectedItem) ? this.coCategories.SelectedItem.DataValue as CategoryWrapper : null;

						if (null == categoryWrapper || categoryWrapper.Type != CategoryType.AllCommands)
						{
							int allCommandsCategoryIndex = DesignerUtilities.FindCategoryInListControl(CategoryType.AllCommands, string.Empty, this.coCategories);
							if (allCommandsCategoryIndex > -1)
							{
								this.coCategories.SelectedIndex = allCommandsCategoryIndex;

								index = FindToolInListBox(tool.SharedProps.RootTool, this.lstTools);

								if (index > -1)
									this.lstTools.SelectedIndex = index;
							}
						}
					}
				}
			}
			else
			{
				// keep track of the point where the context menu was initiated
				this.selectedCustomizeTool = tool;
				this.selectedCustomizeToolPoint = mousePoint;
				
				
				if (null != tool)
				{
					// Selecting a tool on a toolbar clears the command list selection, so only one
					// source is selected at a time.
					this.lstCommands.SelectedIndex = -1;
					this.cmdModifySelection.Enabled = true;
					this.cmdCommandDescription.Enabled = true;
				}
				else
				{
					this.cmdModifySelection.Enabled = false;
					// With no toolbar tool, the description button depends only on whether a
					// command is selected.
					this.cmdCommandDescription.Enabled = (-1 != this.lstCommands.SelectedIndex);
				}
			}
		}

		#endregion OnNewCustomizeToolSelected

		#region OnToolbarClicked

		internal void OnToolbarClicked(UltraToolbar clickedToolbar)
		{
			// make sure that the toolbar that was clicked is currently selected
			// in the list of toolbars
			for (int i = 0; i < lstToolbars.Items.Count; i++)
			{
				ToolbarListWrapper toolbarWrapper = this.lstToolbars.Items[i] as ToolbarListWrapper;

				// check to see if the item at the current index in the list
				// corresponds to the toolbar that was clicked
				if (null != toolbarWrapper && toolbarWrapper.Toolbar == clickedToolbar)
				{
					// Stops at the first matching row.
					this.lstToolbars.SelectedIndex = i;

					return;
				}
			}
		}

		#endregion OnToolbarClicked

		#region OnToolbarsManagerInitialized

		internal void OnToolbarsManagerInitialized(UltraToolbarsManager manager)
		{
			// causes all the shortcuts to be mapped correctly since they weren't bound yet
			// when the shortcut combo was created
			this.ReloadToolsList(this.SelectedTool, true);
		}

		#endregion OnToolbarsManagerInitialized

		#region ReSyncToolAndCategoryLists

		internal int ReSyncToolAndCategoryLists(ToolBase tool)
		{
			string category = tool.SharedProps.Category;

			// Ensures the combo has a selection before the search; an empty combo would make this
			// assignment throw.
			if (-1 == coCategories.SelectedIndex)
				coCategories.SelectedIndex = 0;
			int categoryIndex = -1;
			int toolIndex = -1;

			if (null != category && category.Length > 0)
			{
				// A non-empty category is looked up among user-defined categories; an empty one
				// goes to the Unassigned category below.
				categoryIndex = DesignerUtilities.FindCategoryInListControl(CategoryType.UserDefined, category, coCategories);

				// suspend layout on the 3 lists that we're going to change
				lstTools.SuspendLayout();
				coCategories.SuspendLayout();
				pgTools.SuspendLayout();

				if (categoryIndex < 0)
				{
					// The tool's category is not in the combo yet, for example a category typed
					// into the property grid. The category list is rebuilt and searched again.
					coCategories.Items.Clear();

					// reset the tool selection and property grid so
					// that they don't refer to an old tool
					this.OnToolDeselected();

					DesignerUtilities.LoadCategoriesIntoControl(this.toolbarsManager, coCategories, true, true);
					categoryIndex = DesignerUtilities.FindCategoryInListControl(CategoryType.UserDefined, category, coCategories);
				}

				if (categoryIndex > -1)
				{
					// Need to force the refresh by first setting to -1.
					if (this.coCategories.SelectedIndex != categoryIndex)
						this.coCategories.SelectedIndex = categoryIndex;
					else
					{
						// Setting the same index again raises no SelectedIndexChanged, so the tool
						// list would not reload. Passing through -1 makes the change fire both
						// times.
						this.coCategories.SelectedIndex = -1;
						this.coCategories.SelectedIndex = categoryIndex;
					}
					

					toolIndex = FindToolInListBox(tool, this.lstTools);

					if (toolIndex > -1)
					{
						this.lstTools.SelectedIndex = toolIndex;
						this.OnToolSelected();
					}
				}
				
				// resume layout on all 3 lists
				this.pgTools.ResumeLayout();
				this.lstTools.ResumeLayout();
				this.coCategories.ResumeLayout();

				return toolIndex;
			}
			else if (null == category || 0 == category.Length)
			{
				categoryIndex = DesignerUtilities.FindCategoryInListControl(CategoryType.UnassignedCommands, string.Empty, coCategories);

				// Without an Unassigned category there is nowhere to show the tool.
				if (categoryIndex < 0)
					return -1;

				this.coCategories.SuspendLayout();
				this.lstTools.SuspendLayout();

				// Need to force the refresh by first setting to -1.
				if (this.coCategories.SelectedIndex != categoryIndex)
					this.coCategories.SelectedIndex = categoryIndex;
				else
				{
					// Same forced refresh as above: going through -1 makes the tool list reload
					// even when the index is unchanged.
					this.coCategories.SelectedIndex = -1;
					this.coCategories.SelectedIndex = categoryIndex;
				}

				toolIndex = FindToolInListBox(tool, this.lstTools);

				if (toolIndex > -1)
					this.lstTools.SelectedIndex = toolIndex;

				this.lstTools.ResumeLayout();
				this.coCategories.ResumeLayout();

				return toolIndex;
			}

			return -1;
		}

		#endregion ReSyncToolAndCategoryLists

		#region ApplySettingsFromRegistry

		private void ApplySettingsFromRegistry()
		{
			try
			{
				string regKeyName = Microsoft.Win32.Registry.CurrentUser.Name;
				RegistryPermission envPerm = new RegistryPermission(RegistryPermissionAccess.AllAccess, regKeyName);

				// Assert only where the permission can be asserted; otherwise the current
				// permissions must suffice.
				if (Utilities.CanAssert)
					envPerm.Assert();

				// CreateSubKey opens the key, or creates it when it does not exist yet.
				RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(CustomizeDialog.REG_KEY);

				if (null != key)
				{
					// A missing registry value falls back to the current location. Non-numeric
					// data throws into the catch below.
					this.Location = new Point(Convert.ToInt32(key.GetValue("DialogX", this.Location.X)), Convert.ToInt32(key.GetValue("DialogY", this.Location.Y)));

					if (this.designMode)
					{
						// Size and splitter positions are restored only in design mode. The
						// defaults are 440 by 488.
						this.Size = new Size(Convert.ToInt32(key.GetValue("DialogWidth", 440)), Convert.ToInt32(key.GetValue("DialogHeight", 488)));
						this.spTools.SplitPosition = Convert.ToInt32(key.GetValue("ToolsSplitterPosition", this.spTools.SplitPosition));
						this.spToolbars.SplitPosition = Convert.ToInt32(key.GetValue("ToolbarsSplitterPosition", this.spToolbars.SplitPosition));
						
						bool showBasicProps = Convert.ToBoolean(key.GetValue("BasicProps", true));

						// Tab 0 holds the basic properties. The stored default is true.
						if (true == showBasicProps)
							this.tabProps.SelectedTab = this.tabProps.Tabs[0];
						else
							this.tabProps.SelectedTab = this.tabProps.Tabs[1];

						this.mnuSortTools.Checked = Convert.ToBoolean(key.GetValue("SortTools", false));
						// The list's sort state follows the stored menu check.
						this.lstTools.Sorted = this.mnuSortTools.Checked;
					}
					else
					{
						this.mnuSortCommands.Checked = Convert.ToBoolean(key.GetValue("SortCommands", false));
						this.lstCommands.Sorted = this.mnuSortCommands.Checked;
					}

					// Pulls the dialog back into the working area. Right is checked before left,
					// so a dialog wider than the area ends up left-aligned. The same holds for
					// bottom and top.
					Rectangle workingRect = SystemInformation.WorkingArea;

					if (!workingRect.Contains(this.Bounds))
					{
						if (workingRect.Right < this.Right)
							this.Left = workingRect.Right - this.Width;

						if (this.Left < workingRect.Left)
							this.Left = workingRect.Left;

						if (workingRect.Bottom < this.Bottom)
							this.Top = workingRect.Bottom - this.Height;

						if (this.Top < workingRect.Top)
							this.Top = workingRect.Top;
					}
				}
			}
			catch
			{
			}
		}

		#endregion ApplySettingsFromRegistry

		#region DeleteTool

		private void DeleteTool()
		{
			if (null == this.SelectedTool)
			{
				this.cmdDeleteTool.Enabled = false;

				return;
			}

			string			message = LocalizedText.GetString("CustomizeConfirmToolDelete", this.SelectedTool.Key);
			DialogResult	result = UltraMessageBox.UltraMessageBoxManager.Show(this, message, LocalizedText.GetString("CustomizeConfirmToolDeleteTitle"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

			if (DialogResult.OK == result)
			{
				// Open popups are closed before their tool leaves the Tools collection.
				if (this.SelectedTool is PopupToolBase)
				{
					((PopupToolBase)this.SelectedTool).ClosePopup();
				}

				this.toolbarsManager.Tools.Remove(this.SelectedTool);

				if (null != this.popupMenuDesigner)
				{
					// SelectedTool still resolves here because the list row has not been removed
					// yet.
					this.popupMenuDesigner.OnToolDeleted(this.SelectedTool);
				}

				// Capture the position before RemoveAt, because removing the selected item clears
				// the selection.
				int index = lstTools.SelectedIndex;

				lstTools.Items.RemoveAt(lstTools.SelectedIndex);

				// Select the item that slid into the removed slot, or else the new last item.
				// Example: with 5 items, deleting index 4 leaves 4, so 5 <= 4 fails and index 3 is
				// chosen. An emptied list keeps no selection.
				if (index + 1 <= lstTools.Items.Count)
				{
					lstTools.SelectedIndex = index;
				}
				else if (lstTools.Items.Count > 0)
				{
					lstTools.SelectedIndex = lstTools.Items.Count - 1;
				}
			}
		}

		#endregion DeleteTool

		#region FindToolInListBox

		private static int FindToolInListBox(ToolBase tool, ListBox listBox)
		{
			if (null == tool)
				return -1;

			for (int i = 0; i < listBox.Items.Count; i++)
			{
				ToolWrapper toolWrapper = null;
				toolWrapper = listBox.Items[i] as ToolWrapper;

				// Matches by Key, not by reference, so any instance with the same key counts as
				// the same tool. The first match wins.
				if (null != toolWrapper && toolWrapper.Tool.Key.Equals(tool.Key))
					return i;
			}

			return -1;
		}

		#endregion FindToolInListBox

		#region FindToolbarInToolbarList

		private int FindToolbarInToolbarList(UltraToolbar toolbar)
		{
			if (null == toolbar)
				return -1;

			for (int i = 0; i < lstToolbars.Items.Count; i++)
			{
				ToolbarListWrapper toolbarWrapper = null;
				toolbarWrapper = lstToolbars.Items[i] as ToolbarListWrapper;

				if (null != toolbarWrapper && toolbarWrapper.Toolbar.Equals(toolbar))
					return i;
			}

			return -1;
		}
		
		#endregion FindToolbarInToolbarList

		#region GetUniqueToolName

		private string GetUniqueToolName(string baseName)
		{
			// A nonempty, unused name is returned unchanged. Otherwise numbered suffixes are
			// tried: if "Button" is taken, "Button1", then "Button2", and so on.
			if ( baseName != null && baseName.Length > 0 && ! this.toolbarsManager.Tools.Exists(baseName) )
				return baseName;
			
			string	tryName = baseName;
			int		suffix = 1;

			// At most 4999 suffixes are tried. When all are taken, the caller gets an empty
			// string. A null base name concatenates as empty, so the tries become "1", "2", and so
			// on.
			while ( suffix < 5000 )
			{
				if ( ! this.toolbarsManager.Tools.Exists(tryName + suffix.ToString()) )
					return (tryName + suffix.ToString());
			
				suffix++;
			}
			
			return string.Empty;
		}		

		#endregion GetUniqueToolName

		#region InitDialogFields

		private void InitDialogFields()
		{
			this.imageSelectionControl1.Initialize(this.toolbarsManager, null, true, null);
			this.imageSelectionControl2.Initialize(this.toolbarsManager, null, false, null);

			this.InitShortcutsList();
			this.InitToolbarList(null);
			this.InitCategoryAndToolsLists();
			this.InitCommandsTabFields();
			this.InitOptionsTabFields();

			this.mnuSortCommands.Text = LocalizedText.GetString("CustomizeDialogContextMenuSortCommandsLiteral");
			this.mnuSortTools.Text = LocalizedText.GetString("CustomizeDialogContextMenuSortToolsLiteral");
		}
		
		#endregion InitDialogFields

		#region InitToolbarList

		private void InitToolbarList(UltraToolbar toolbarToSelect)
		{
			try
			{
				// flag that we're loading the list
				this.loadingToolbarList = true;

				// The flag lets selection and check handlers ignore events raised while the list
				// is rebuilt.
				this.lstToolbars.BeginUpdate();

				// Clear the currently selected item before clearing all items.  This
				// prevents the SelectedIndexChanged event from firing with the items already cleared.
				this.lstToolbars.SelectedIndex = -1;
				this.lstToolbars.Items.Clear();

				foreach (UltraToolbar toolbar in this.toolbarsManager.Toolbars)
				{
					// Outside of design mode, don't show the toolbars whose
					// ShowInToolbarList property is false.
					//
					if ( !this.designMode && !toolbar.ShowInToolbarList )
						continue;

					// Outside of design mode, don't show toolbars hidden by an MDI merge
					// or MDI merged toolbars without an underlying toolbar.
					//
					if ( ! this.designMode && ( toolbar.IsHiddenByMdiMerge || toolbar.IsMdiMergeToolbar && null == toolbar.UnderlyingToolbar ) )
						continue;

					ToolbarListWrapper toolbarWrapper = new ToolbarListWrapper(toolbar);
					// Each row's check state mirrors the toolbar's Visible property at load time.
					this.lstToolbars.Items.Add(toolbarWrapper, toolbar.Visible ? CheckState.Checked : CheckState.Unchecked);
				}

				if (this.lstToolbars.Items.Count > 0)
				{
					// If a particular toolbar was passed to this method, then look for and select
					// it in the list.
					//
					if (null != toolbarToSelect)
						this.SelectToolbarInToolbarList(toolbarToSelect, true);
					else
						this.lstToolbars.SelectedIndex = 0;
				}
			}
			finally
			{
				// loading the list is done, so reset the flag
				this.loadingToolbarList = false;

				// make sure that EndUpdate is always called, even if an exception occurs
				// after BeginUpdate has been called
				try { this.lstToolbars.EndUpdate(); }
				catch { }
			}
		}

		#endregion InitToolbarList

		#region InitCategoryAndToolsLists
		
		private void InitCategoryAndToolsLists()
		{
			if (!this.designMode)
				return;

			this.coCategories.Items.Clear();
			this.lstTools.Items.Clear();

			DesignerUtilities.LoadCategoriesIntoControl(this.toolbarsManager, this.coCategories, true, true);
			// The tool list starts on the All Commands category.
			this.coCategories.SelectedIndex = DesignerUtilities.FindCategoryInListControl(CategoryType.AllCommands, string.Empty, this.coCategories);
		}

		#endregion InitCategoryAndToolsLists

		#region InitCommandsTabFields

		private void InitCommandsTabFields()
		{
			if (this.designMode)
				return;

			this.lstCategories.Items.Clear();
			this.lstCommands.Items.Clear();

			DesignerUtilities.LoadCategoriesIntoControl(this.toolbarsManager, this.lstCategories, true, true);

			this.lstCategories.SelectedIndex = 0;
		}

		#endregion InitCommandsTabFields

		#region InitOptionsTabFields

		private void InitOptionsTabFields()
		{
			// the full menu options are only offered when the style doesn't dictate them
			bool enableFullMenus = true;

			// check for style manager ...
			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder(this.toolbarsManager);
			// When the style is resolved first and sets AlwaysShowMenusExpanded to anything but
			// Default, the style decides. In that case both full-menu options are hidden.
			if (resolutionOrder.UseStyleBefore)
			{
				object val = this.toolbarsManager.ComponentRole.GetProperty("AlwaysShowMenusExpanded");
				if (val is DefaultableBoolean)
					enableFullMenus = ((DefaultableBoolean)val) == DefaultableBoolean.Default;
			}

			if (enableFullMenus == false)
			{
				this.chAlwaysShowFullMenus.Visible = false;
				this.chShowFullMenusAfterShortDelay.Visible = false;
			}
			else
			{
				this.chAlwaysShowFullMenus.Checked = this.toolbarsManager.AlwaysShowMenusExpandedResolved;
				// Only a positive delay checks the box; zero or less leaves its designer state
				// alone.
				if (this.toolbarsManager.ShowFullMenusDelay > 0)
					this.chShowFullMenusAfterShortDelay.Checked = true;
			}

			this.chLargeIconsOnMenus.Checked = this.toolbarsManager.UseLargeImagesOnMenu;
			this.chLargeIconsOnToolbars.Checked = this.toolbarsManager.UseLargeImagesOnToolbar;
			this.chFontNamesInFont.Checked = this.toolbarsManager.ShowFontNamesInFont;
			this.chShowToolTips.Checked = this.toolbarsManager.ShowToolTips;
			this.chShowShortcutKeys.Checked = this.toolbarsManager.ShowShortcutsInToolTips;

			// The wider input mask is needed only when the stored delay has more than seven
			// digits.
			if ( toolbarsManager.FloatingToolbarFadeDelay > 9999999)
				this.spinFloatingToolbarFadeDelay.MaskInput = "nnnnnnnnn";

			this.spinFloatingToolbarFadeDelay.Value = toolbarsManager.FloatingToolbarFadeDelay;

			#region Load animations in the animation combobox
			this.coMenuAnimations.Items.Add(LocalizedText.GetString("CustomizeMenuAnimationNone"));
			this.coMenuAnimations.Items.Add(LocalizedText.GetString("CustomizeMenuAnimationRandom"));
			this.coMenuAnimations.Items.Add(LocalizedText.GetString("CustomizeMenuAnimationUnfold"));
			this.coMenuAnimations.Items.Add(LocalizedText.GetString("CustomizeMenuAnimationSlide"));
			this.coMenuAnimations.Items.Add(LocalizedText.GetString("CustomizeMenuAnimationFade"));

			// The enum value is used directly as the combo index, so the five items above must be
			// added in the same order as MenuAnimationStyle.
			this.coMenuAnimations.SelectedIndex = (int)this.toolbarsManager.MenuAnimationStyle;
			#endregion
		}

		#endregion InitOptionsTabFields

		#region InitShortcutsList

		void InitShortcutsList()
		{
			// Enum.GetValues returns values ordered by magnitude, so index 0 below is the smallest
			// Shortcut value.
			Array list = Enum.GetValues(typeof(Shortcut));

			for (int i = 0; i < list.GetLength(0); ++i)
			{
				this.coShortcut.Items.Add(new ShortcutWrapper((Shortcut)list.GetValue(i)));
			}

			this.coShortcut.SelectedIndex = 0;
		}

		#endregion InitShortcutsList

		#region OnDrawItem

		private void OnDrawItem(object sender, DrawItemEventArgs e)
		{
			DesignerUtilities.ProcessDrawItem(this.toolbarsManager, this, sender, e);
		}

		#endregion OnDrawItem

		#region OnMeasureItem

		private void OnMeasureItem(object sender, MeasureItemEventArgs e)
		{
			DesignerUtilities.ProcessMeasureItem(this.toolbarsManager, this, sender, e);
		}

		#endregion OnMeasureItem

		#region OnSubObjectPropChanged

		private void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			PropChangeInfo info = propChange.FindPropId(PropertyIds.Category);

			// if the category was changed through the Customizer prop page, then
			// we need to update the lists in case the category is new
			if (null != info)
			{
				// Returning here also skips every later property check for this change.
				if (this.ignoreCategoryPropChange)
					return;

				ToolBase tool = this.SelectedTool;

				// only resync when the tool's category differs from the selected one
				if (null != tool && string.Compare(tool.SharedProps.Category, coCategories.Text, true, System.Globalization.CultureInfo.CurrentCulture) != 0)
				{
					int newIndex = ReSyncToolAndCategoryLists(tool);

					this.lstTools.SelectedIndex = newIndex;

					// The focus has to be on the list box in
					// order for the user to be able to give the control focus by typing
					if (!this.isInCategorySelectionChanged)
						ToolbarsManagerUtilities.FocusControl(this.lstTools);
				}
			}

			info = propChange.FindPropId(PropertyIds.Text);

			// If the Text property has changed, then invalidate the list of tools so
			// that the item is redrawn.
			if (null != info)
				this.lstTools.Refresh();

			info = propChange.FindPropId(PropertyIds.CustomizerCaption);

			// if the customizer caption was changed through the Customizer prop page, then
			// we need to reload the tools list
			if (null != info)
			{
				this.ReloadToolsList(this.SelectedTool, true);
			}

			info = propChange.FindPropId(PropertyIds.Caption);

			if (null != info)
			{
				this.ReloadToolsList(this.SelectedTool, true);
			}

			info = propChange.FindPropId(PropertyIds.Key);

			// we need to update our shortcut combobox with the keys
			// so that the keys are displayed there ... since key changes don't touch
			// the caption, we have to add this check.
			//
			if (null != info)
			{
				this.ReloadToolsList(this.SelectedTool, true);
			}

			// keep the toolbar's check state in the list in sync with its Visible property
			info = propChange.FindPropId(PropertyIds.Visible);
			if (null != info)
			{
				// This return ends the whole handler, so the IsMainMenuBar, Text,
				// DropDownArrowStyle and Image checks below are skipped as well.
				if (this.ignoreToolbarVisiblePropChange)
					return;

				UltraToolbar toolbar = info.Source as UltraToolbar;
				if (toolbar != null)
					this.lstToolbars.SetItemChecked(this.lstToolbars.SelectedIndex, toolbar.Visible);
			}

			info = propChange.FindPropId(PropertyIds.IsMainMenuBar);

			if (null != info)
			{
				UltraToolbar toolbar = info.Source as UltraToolbar;
				if (null != toolbar && toolbar.IsMainMenuBar)
				{
					this.lstToolbars.SetItemChecked(this.lstToolbars.SelectedIndex, toolbar.Visible);
				}
			}

			info = propChange.FindPropId(PropertyIds.Text);

			if (null != info)
			{
				UltraToolbar toolbar = info.Source as UltraToolbar;
				if (null != toolbar)
				{
					this.lstToolbars.Refresh();
				}
			}

			// DropDownArrowStyle for pseudo ChildItem drop-down arrows
			info = propChange.FindPropId(PropertyIds.DropDownArrowStyle);
			if (null != info)
				this.lstTools.Refresh();

			// Prop change for Image property (otherwise the preview doesn't update)
			info = propChange.FindPropId(AppearancePropIds.Image);
			if (null != info)
				this.lstTools.Refresh();
		}

		#endregion OnSubObjectPropChanged

		#region OnToolContextMenuClick

		private void OnToolContextMenuClick(object sender, ToolClickEventArgs e)
		{
			// If clicked while in popupmenu designer then
			// the tool's child have to be refreshed
			if (this.popupMenuDesigner != null && this.tabMain.SelectedTab != null && this.tabMain.SelectedTab.Key == "PopupMenuDesigner")
			{
				this.popupMenuDesigner.RefreshLists();
			}

			if (this.SecondaryEventHandler != null)
				this.SecondaryEventHandler(this, EventArgs.Empty);
		}

		#endregion OnToolContextMenuClick

		#region OnToolContextMenuCloseup

		private void OnToolContextMenuCloseup(object sender, ToolDropdownEventArgs e)
		{
			// Don't do this if the whole thing is being shut down. 
			if (e.Tool.OwnerIsToolbarsManager)
			{
				// The accept and cancel buttons, cleared for the drag, are restored only when the
				// tool still belongs to a toolbars manager.
				this.AcceptButton = this.cmdClose;
				this.CancelButton = this.cmdClose;

				if (this.popupMenuDesigner != null && this.tabMain.SelectedTab != null && this.tabMain.SelectedTab.Key == "PopupMenuDesigner")
				{
					this.popupMenuDesigner.RefreshLists();
				}
			}

			if (this.PrimaryEventHandler != null)
				this.PrimaryEventHandler(this, EventArgs.Empty);
		}

		#endregion OnToolContextMenuCloseup

		#region OnToolDeselected

		private void OnToolDeselected()
		{
			if (null != this.pgTools.SelectedObject)
			{
				((ToolBase)this.pgTools.SelectedObject).SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.pgTools.SelectedObject = null;
				this.pgUniqueToolProps.SelectedObject = null;
			}

			// Change the Tool Type label to reflect there's no selection
			this.lblSelectedToolType.Text = LocalizedText.GetString("CustomizeDlgSelectedToolTypeLiteral", LocalizedText.GetString("CustomizeDlgSelectedToolTypeLiteralNone"));
			this.tabProps.Enabled = false;
		}

		#endregion OnToolDeselected

		#region OnToolListResized

		private void OnToolListResized(object sender, EventArgs e)
		{
			((Control)sender).Refresh();
		}

		#endregion OnToolListResized
	}
}
