using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class CustomizeDialog : System.Windows.Forms.Form, IOwnedForm
	{
		private void spinFloatingToolbarFadeDelay_EditorSpinButtonClick(object sender, Infragistics.Win.UltraWinEditors.SpinButtonClickEventArgs e)
		{
			int value = (spinFloatingToolbarFadeDelay.Value is IConvertible) ? ((IConvertible)spinFloatingToolbarFadeDelay.Value).ToInt32(null) : 0;
			int maxVal = (spinFloatingToolbarFadeDelay.MaxValue is IConvertible) ? ((IConvertible)spinFloatingToolbarFadeDelay.MaxValue).ToInt32(null) : 0;

			if (e.ButtonType == SpinButtonItem.NextItem)
			{
				if (value + 100 > maxVal)
				{
					spinFloatingToolbarFadeDelay.Value = maxVal;
					return;
				}

				// Make sure we don't overflow our mask.
				//
				if (value + 100 > 9999999)
					this.spinFloatingToolbarFadeDelay.MaskInput = "nnnnnnnnn";
				spinFloatingToolbarFadeDelay.Value = value + 100;
			}
			else if (e.ButtonType == SpinButtonItem.PreviousItem)
			{
                if (value < 100)
                    spinFloatingToolbarFadeDelay.Value = 0;
                else
				    spinFloatingToolbarFadeDelay.Value = value - 100;
			}
		}

		private void CustomizeDialog_Load(object sender, System.EventArgs e)
		{
			// Build the BoldImageOnActivation combo box
			this.PopulateBoldMode();

			this.SuspendLayout();

			this.ResetListboxSelectionModes(false);

			CreatePopupMenuDesignerTab();
			InitDialogFields();

			if (this.designMode)
			{
				// Design mode keeps the Tools tab and drops Commands. Run time does the reverse.
				// Either way, index 0 below is whichever tab remains first.
				tabMain.Tabs.Remove(tabMain.Tabs["Commands"]);

				// show toolbar props now
				spToolbars.Visible = true;
				pgToolbars.Visible = true;

				// resize dialog
				this.Width = (int)(1.3 * this.Width);

				lstTools.Resize += new EventHandler(this.OnToolListResized);

				// Importing needs a form main menu or form toolbar controls to import from.
				this.cmdImport.Enabled = this.toolbarsManager.FormMainMenu != null || this.toolbarsManager.FormToolbarControls != null;

				// show the load/save button when in design mode.
				this.cmdLoadSave.Visible = true;

				// The layout of an inherited manager cannot be loaded or saved from here.
				if (this.toolbarsManager.IsInherited)
					this.cmdLoadSave.Enabled = false;
				else
					this.cmdLoadSave.Enabled = true;

				cmdKeyboard.Visible = false;
				// Reset has no meaning at design time, so both the button and the menu item are
				// hidden.
				cmdResetToolbar.Visible = false;
				mnuResetToolbar.Visible = false;
			}
			else
			{
				tabMain.Tabs.Remove(tabMain.Tabs["Tools"]);

				// toolbar props are not shown in run-time mode.
				spToolbars.Visible = false;
				pgToolbars.Visible = false;
				// don't really need to do this, but this will insure that we don't go
				// thru the points if the sizes were all set correctly.
				lstToolbars.Dock = System.Windows.Forms.DockStyle.Fill;

				cmdResetUsageData.Enabled = true;
				cmdImport.Visible = false;
				cmdLoadSave.Visible = false;

				if (this.toolbarsManager.MSColors != null)
				{
					// Remove the Selected command text. The user will need to 
					// check the description for more details. We could add a
					// button here but a message box seems to actually be fairly
					// appropriate here.
					//
					this.lblSelectedCommand.Visible = false;
					cmdCommandDescription.Visible = false;
					// The modify button takes the label's place, and the rearrange button sits 12
					// pixels to its right.
					this.cmdModifySelection.Location = this.lblSelectedCommand.Location;
					this.cmdRearrangeCommands.Location = new Point(this.cmdModifySelection.Location.X + this.cmdModifySelection.Width+12, this.cmdModifySelection.Location.Y);
					this.cmdRearrangeCommands.Visible = true;
				}
			}

			// select the default tab
			this.tabMain.SelectedTab = this.tabMain.Tabs[0];

			this.ApplySettingsFromRegistry();

			// Before .NET 3.5, we couldn't set the size of the dialog to the preferred stated when an operation is restricted
			if (!this.IsFullTrust)
			{
				// These two labels mark the extent the content needs, so the minimum size grows to
				// cover them. It never shrinks here.
				if (this.lblForSizingMinWidthWhenUsingLargeFonts.Left > this.MinimumSize.Width)
					this.MinimumSize = new Size(this.lblForSizingMinWidthWhenUsingLargeFonts.Left, this.MinimumSize.Height);
				if (this.lblForSizingMinHeightWhenUsingLargeFonts.Top > this.MinimumSize.Height)
					this.MinimumSize = new Size(this.MinimumSize.Width, this.lblForSizingMinHeightWhenUsingLargeFonts.Top);
			}

			this.ResumeLayout();

			// AutoSize is turned on after ResumeLayout so label7 has its final width before the
			// combo is placed 4 pixels past its right edge.
			this.label7.AutoSize = true;
			this.coMenuAnimations.Location = new Point(this.label7.Right+4, this.coMenuAnimations.Top);

			// Force a layout by refreshing the controls so the dialog
			// appears properly.
			//
			if (!this.designMode)
				this.cmdKeyboard.Refresh();

			// The close button no longer participates in the layout so
			// we need to refresh it here.
			//
			this.cmdClose.Refresh();

		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			// The dialog will not close while a tool is being dragged or resized, so neither
			// operation is left half done.
			if (this.toolbarsManager.ToolBeingDragged == null &&
				this.toolbarsManager.ToolBeingResized == null )
			{
				this.Close();
			}
		}

		private void cmdNewToolbar_Click(object sender, System.EventArgs e)
		{
			CustomizeDialogNewToolbar dlg = new CustomizeDialogNewToolbar(toolbarsManager);
			this.ShowDialog(dlg);
			if (dlg.DialogResult == DialogResult.OK)
			{
				InitToolbarList(dlg.NewToolbar);
			}
			// The child dialog is disposed only after its DialogResult and NewToolbar have been
			// read.
			dlg.Dispose();
		}

		private void lstToolbars_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// We allowed the active toolbar to be hidden
			// during startup of the dialog.
			//
			if (this.loadingToolbarList == true)
				return;
			ToolbarListWrapper wrapper = lstToolbars.Items[e.Index] as ToolbarListWrapper;
			if (wrapper != null)
			{
				// First check to see if this toolbar can be
				// hidden
				//
				if ( e.NewValue == CheckState.Unchecked &&
					wrapper.Toolbar.VisibleResolved != false &&
					! wrapper.Toolbar.SettingsResolved.AllowHidingResolved )
				{
					// A visible toolbar that disallows hiding stays checked. Hiding an already
					// hidden toolbar is not blocked here.
					e.NewValue = CheckState.Checked;
					return;
				}

				// The flag is raised only for the duration of this change and is cleared whether
				// or not the change succeeds. It lets the visibility property-change handling tell
				// this change apart from outside ones.
				this.ignoreToolbarVisiblePropChange = true;
				try 
				{
					// Call this to verify we can alter the visibility.
					//
					wrapper.Toolbar.VerifyCanBeModified();

					wrapper.Toolbar.InternalSetVisible( e.NewValue == CheckState.Checked ? true : false, false );
				} 
				catch 
				{
					// Any failure, including VerifyCanBeModified refusing the change, puts the
					// check box back to its current state instead of propagating the exception.
					e.NewValue = e.CurrentValue;
				}
				this.ignoreToolbarVisiblePropChange = false;
			}
		}

		private void cmdNewTool_Click(object sender, System.EventArgs e)
		{
			string category = string.Empty;
			// The new tool gets the selected category only when it is a standard category. Any
			// other kind, or no selection, gives an empty category.
			if (this.coCategories.SelectedIndex > -1)
			{
				CategoryWrapper wrapper = coCategories.Items[ coCategories.SelectedIndex ].DataValue as CategoryWrapper;
				if (wrapper != null && wrapper.Type == CategoryType.Standard)
					category = wrapper.Text;
			}
			CustomizeDialogNewTool dlg = new CustomizeDialogNewTool(toolbarsManager, (IToolbarCustomizer)this.ToolCustomizer, category);

			this.ShowDialog(dlg);
			dlg.Dispose();
		}

		private void lstTools_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// store off the last tool's settings and
			// clear the tool stuff. We want to do this anytime
			// the selection changes since we can modify a tool's
			// key/category/shortcut while it is still selected. We need
			// to update the proper instance. Otherwise, if the user
			// accepted (ok) the dialog we might add the proper instance
			// but we'll have a problem in checking for duplicate keys
			// (since the instance has a duplicate key but we have to add
			// it for 'change' scenario).
			//
			this.OnToolDeselected();

			if (SelectedTool != null)
			{

				this.OnToolSelected();

				if (SelectedTool.InheritedResolved)
				{
					cmdDeleteTool.Enabled = false;
					mnuDeleteTool.Enabled = false;
				}
				else
				{
					cmdDeleteTool.Enabled = true;
					mnuDeleteTool.Enabled = true;
				}

			}
			else
			{
				cmdDeleteTool.Enabled = false;
				mnuDeleteTool.Enabled = false;
			}
		}

		private void coCategories_SelectionChanged(object sender, System.EventArgs e)
		{
			ReloadToolsList( null, true );
		}

		private void cmdDeleteToolbar_Click(object sender, System.EventArgs e)
		{
			if (this.lstToolbars.SelectedIndex < 0)
			{
				this.cmdDeleteToolbar.Enabled = false;
				return;
			}
			ToolbarListWrapper wrapper = lstToolbars.Items[lstToolbars.SelectedIndex] as ToolbarListWrapper;
			if (wrapper == null)
			{
				this.cmdDeleteToolbar.Enabled = false;
				return;
			}

			string message = LocalizedText.GetString("CustomizeConfirmToolbarDelete", new object[] {lstToolbars.Items[lstToolbars.SelectedIndex].ToString()});
			DialogResult result = UltraMessageBoxManager.Show(this, message, LocalizedText.GetString("CustomizeConfirmToolbarDeleteTitle"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
			if (result == DialogResult.OK)
			{
				this.toolbarsManager.Toolbars.Remove( wrapper.Toolbar );
				int iCurSelIndex = lstToolbars.SelectedIndex;
				lstToolbars.Items.RemoveAt(lstToolbars.SelectedIndex);

				// Keeps the selection at the same position, or on the new last item. With three
				// toolbars, deleting index 0 selects the old index 1, now at 0. Deleting index 2
				// leaves a count of 2, so index 1 is selected. Deleting the only toolbar leaves
				// nothing selected.
				if (iCurSelIndex + 1 <= lstToolbars.Items.Count)
					lstToolbars.SelectedIndex = iCurSelIndex ;
				else if (lstToolbars.Items.Count > 0)
					lstToolbars.SelectedIndex = lstToolbars.Items.Count - 1;
			}
		}

		private void lstToolbars_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Hide the label since we may not be showing the pg now
			this.lblInheritedToolbarWarning.Visible = false;


			if ( this.lstToolbars.SelectedIndex < 0 )
			{
				// With no usable selection, every toolbar command is disabled and the method
				// returns early.
				this.cmdDeleteToolbar.Enabled = 
					this.cmdRenameToolbar.Enabled =
					this.cmdResetToolbar.Enabled = false;
				this.mnuDeleteToolbar.Enabled =
					this.mnuRenameToolbar.Enabled =
					this.mnuResetToolbar.Enabled = false;
				return;
			}

			ToolbarListWrapper wrapper = lstToolbars.Items[lstToolbars.SelectedIndex] as ToolbarListWrapper;
			if (wrapper == null)
			{
				this.cmdDeleteToolbar.Enabled = 
					this.cmdRenameToolbar.Enabled =
					this.cmdResetToolbar.Enabled = false;
				this.mnuDeleteToolbar.Enabled =
					this.mnuRenameToolbar.Enabled =
					this.mnuResetToolbar.Enabled = false;
				return;
			}

			if ( this.designMode == true )
			{
				if(wrapper.Toolbar.Inherited)
				{
					// In the designer, inherited toolbars cannot be deleted or renamed, and the
					// warning explains why. The reset button is left alone here because it is
					// hidden in design mode.
					cmdDeleteToolbar.Enabled = false;
					cmdRenameToolbar.Enabled = false;
					this.lblInheritedToolbarWarning.Visible = true;
				}
				else
				{
					cmdDeleteToolbar.Enabled = true;
					cmdRenameToolbar.Enabled = true;
				}
			}
			else
			{
				// At run time, stock toolbars can be reset but not deleted or renamed.
				this.cmdDeleteToolbar.Enabled = ! wrapper.Toolbar.IsStockToolbar;
					this.cmdRenameToolbar.Enabled = ! wrapper.Toolbar.IsStockToolbar;
					this.cmdResetToolbar.Enabled = true;
			}

			if ( this.designMode == true )
			{
                if (this.pgToolbars.SelectedGrid != null)
                    this.pgToolbars.SelectedGrid.SelectedObject = wrapper.Toolbar;
			}


			// Reflect the proper information in the context menu.
			//
			this.mnuDeleteToolbar.Enabled = this.cmdDeleteToolbar.Enabled;
			this.mnuRenameToolbar.Enabled = this.cmdRenameToolbar.Enabled;
			this.mnuResetToolbar.Enabled = this.cmdResetToolbar.Enabled;
		}

		private void cmdRenameToolbar_Click(object sender, System.EventArgs e)
		{
			if ( this.lstToolbars.SelectedIndex < 0 )
			{
				this.cmdRenameToolbar.Enabled = false;
				return;
			}

            ToolbarListWrapper wrapper = lstToolbars.Items[lstToolbars.SelectedIndex] as ToolbarListWrapper;
			if (wrapper == null)
			{
				this.cmdRenameToolbar.Enabled = false;
				return;
			}

			CustomizeDialogRenameToolbar dlg = new CustomizeDialogRenameToolbar(toolbarsManager, wrapper.Toolbar);

			this.ShowDialog(dlg);

			if (dlg.DialogResult == DialogResult.OK )
			{
				InitToolbarList( wrapper.Toolbar );
			}

			dlg.Dispose();
		}

		// delete the selected tool
		//
		private void cmdDeleteTool_Click(object sender, System.EventArgs e)
		{
			this.DeleteTool();
		}

		private void cmdResetToolbar_Click(object sender, System.EventArgs e)
		{
			if ( this.lstToolbars.SelectedIndex < 0 )
			{
				this.cmdResetToolbar.Enabled = false;
				return;
			}

			ToolbarListWrapper wrapper = lstToolbars.Items[lstToolbars.SelectedIndex] as ToolbarListWrapper;
			if (wrapper == null)
			{
				this.cmdResetToolbar.Enabled = false;
				return;
			}

			string message = LocalizedText.GetString("CustomizeConfirmToolbarReset", new object[] {lstToolbars.Items[lstToolbars.SelectedIndex].ToString()});
			DialogResult result = UltraMessageBoxManager.Show(this, message, LocalizedText.GetString("CustomizeConfirmToolbarResetTitle"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

			if (result == DialogResult.OK)
			{
				wrapper.Toolbar.ResetState();
			}
		}

		private void cmdKeyboard_Click(object sender, System.EventArgs e)
		{
			CustomizeDialogKeyboard dlg = new CustomizeDialogKeyboard( toolbarsManager, this.designMode );
			this.ShowDialog(dlg);
			dlg.Dispose();
		}

		private void cmdCommandDescription_Click(object sender, System.EventArgs e)
		{
			// It was possible that the method take place when there is
			// no selected command.
			DescriptionToolTipDialog dlg = null;

			// first check the list of commands
			if (this.lstCommands.SelectedIndex > -1)
			{
				
				ToolWrapper wrapper = lstCommands.Items[lstCommands.SelectedIndex] as ToolWrapper;
				if (null != wrapper)
				{
					dlg = new DescriptionToolTipDialog(wrapper.Tool.CaptionResolved, wrapper.Tool.CustomizerDescriptionResolved);
					// Centers the popup horizontally on the cursor, 10 pixels below it. A
					// 200-pixel-wide popup with the mouse at x 500 opens at x 400.
					dlg.Location = new Point(Control.MousePosition.X - (dlg.Size.Width / 2), Control.MousePosition.Y + 10);
				}
				else
					return;
			}
			// then check the 'selected' command
			else if (this.selectedCustomizeTool != null)
			{
				dlg = new DescriptionToolTipDialog(selectedCustomizeTool.CaptionResolved, selectedCustomizeTool.CustomizerDescriptionResolved);
				dlg.Location = this.selectedCustomizeToolPoint;
			}
			else
				return;

			dlg.Show();
		}

		private void cmdModifySelection_Click(object sender, System.EventArgs e)
		{
			// The menu opens below the button, and the button's own screen rectangle is kept clear
			// of it.
			Point p = this.cmdModifySelection.PointToScreen( new Point( 0, this.cmdModifySelection.Height ) );
			Rectangle exclClientRect = this.cmdModifySelection.RectangleToScreen( this.cmdModifySelection.ClientRectangle );

			// We want this to act more like a command menu - e.g. List Separator drop down tool instead
			// of Connection String drop down tool.
			//
			DisplayToolContextMenu(this.selectedCustomizeTool, p, exclClientRect, DropDownPosition.BelowExclusionRect);
		}

		// Resets the usage data of all tool instances.
		//
		private void cmdResetUsageData_Click(object sender, System.EventArgs e)
		{
			// Resetting usage data happens only at run time. In design mode the click does
			// nothing.
			if (!this.designMode)
			{
				DialogResult result = UltraMessageBoxManager.Show(this, LocalizedText.GetString("CustomizeConfirmResetUsageData"), LocalizedText.GetString("CustomizeConfirmResetUsageDataTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (result == DialogResult.Yes)
				{
					// Handlers may cancel through BeforeComponentReset. In that case no click
					// counts change and AfterComponentReset is not fired.
					CancelEventArgs cancelArgs = new CancelEventArgs();
					this.toolbarsManager.FireEvent(ToolbarEventIds.BeforeComponentReset, cancelArgs);

					if (cancelArgs.Cancel)
						return;

					foreach (ToolBase tool in this.toolbarsManager.Tools)
					{
						// Usage is kept per instance, so every instance of every tool is reset,
						// not just the root tool.
						foreach (ToolBase instance in tool.SharedProps.ToolInstances)
						{
							instance.ResetClickCount();
						}
					}

					this.toolbarsManager.FireEvent(ToolbarEventIds.AfterComponentReset, EventArgs.Empty);
				}
			}
		}

		private void chAlwaysShowFullMenus_CheckedChanged(object sender, System.EventArgs e)
		{
			// Writing only when the resolved value differs avoids setting the property explicitly
			// while the box is being initialised to the value it already has.
			if (this.toolbarsManager.AlwaysShowMenusExpandedResolved != this.chAlwaysShowFullMenus.Checked)
			{
				this.toolbarsManager.AlwaysShowMenusExpanded = this.chAlwaysShowFullMenus.Checked ? DefaultableBoolean.True : DefaultableBoolean.False;

				// The short-delay option means nothing while menus are always expanded, so it is
				// disabled.
				if (this.chAlwaysShowFullMenus.Checked)
					this.chShowFullMenusAfterShortDelay.Enabled = false;
				else
					this.chShowFullMenusAfterShortDelay.Enabled = true;
			}
		}

		private void chShowFullMenusAfterShortDelay_CheckedChanged(object sender, System.EventArgs e)
		{
			// 500 when checked, 0 when not. No other delay can be chosen here.
			this.toolbarsManager.ShowFullMenusDelay = this.chShowFullMenusAfterShortDelay.Checked ? 500 : 0;
		}

		private void chLargeIconsOnMenus_CheckedChanged(object sender, System.EventArgs e)
		{
			this.toolbarsManager.UseLargeImagesOnMenu = this.chLargeIconsOnMenus.Checked;
		}

		private void chLargeIconsOnToolbars_CheckedChanged(object sender, System.EventArgs e)
		{
			this.toolbarsManager.UseLargeImagesOnToolbar = this.chLargeIconsOnToolbars.Checked;
		}

		private void chShowToolTips_CheckedChanged(object sender, System.EventArgs e)
		{
			this.toolbarsManager.ShowToolTips = this.chShowToolTips.Checked;
			// Shortcut keys appear inside tooltips, so the option is usable only while tooltips
			// are shown.
			this.chShowShortcutKeys.Enabled = this.chShowToolTips.Checked;
		}

		private void chShowShortcutKeys_CheckedChanged(object sender, System.EventArgs e)
		{
			this.toolbarsManager.ShowShortcutsInToolTips = this.chShowShortcutKeys.Checked;
		}

		private void chFontNamesInFont_CheckedChanged(object sender, System.EventArgs e)
		{
			this.toolbarsManager.ShowFontNamesInFont = this.chFontNamesInFont.Checked;
		}

		private void coMenuAnimations_SelectionChanged(object sender, System.EventArgs e)
		{
			if (this.coMenuAnimations.SelectedIndex > -1)
				this.toolbarsManager.MenuAnimationStyle = (MenuAnimationStyle)this.coMenuAnimations.SelectedIndex;
		}

		private void lstCategories_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lstCategories.SelectedIndex < 0 )
				return;

			try 
			{
				lstCommands.BeginUpdate();
				lstCommands.Items.Clear();

				CategoryWrapper wrapper = lstCategories.Items[lstCategories.SelectedIndex] as CategoryWrapper;
				// if we couldn't cast don't load the list.
				if (wrapper != null)
					DesignerUtilities.LoadToolsList(this.toolbarsManager, this.lstCommands, wrapper, this.designMode);
			} 
			finally 
			{
				// EndUpdate has its own try so an exception there cannot replace one thrown while
				// loading the list.
				try 
				{
					// Call endupdate to counter beginupdate.
					//
					lstCommands.EndUpdate();
				} 
				catch{}
			}
		}

		private void lstCommands_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( e.Button == MouseButtons.Left &&
				lstCommands.SelectedIndex > -1 &&
				lstCommands.SelectedIndex < lstCommands.Items.Count )
			{
				ToolWrapper wrapper = lstCommands.Items[ lstCommands.SelectedIndex ] as ToolWrapper;
				if ( wrapper != null )
				{
					// Call method on toolbarsManager
					this.toolbarsManager.OnDragToolBegin( wrapper.Tool );
					// Remembered so the mouse-up handler knows which list to re-sync once the drag
					// ends.
					listBoxThatStartedToolDrag = lstCommands;

				}
			}
		}

		private void lstTools_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( e.Button == MouseButtons.Left  &&
				this.SelectedTool != null )
			{
				// Call method on toolbarsManager
				this.toolbarsManager.OnDragToolBegin( this.SelectedTool );
				listBoxThatStartedToolDrag = lstTools;
			}

			// Have the item be selected when the user right clicks on it.
			//
			if(e.Button == MouseButtons.Right)
			{
				int index = lstTools.IndexFromPoint(e.X, e.Y);

				// Right-clicking an item selects it first, so the context menu acts on the item
				// under the cursor. Clicks on empty space leave the selection as it is.
				if (index > -1 && index < lstTools.Items.Count)
					lstTools.SelectedIndex = index;
			}
		}

		private void lstToolbars_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Have the item be selected when the user right clicks on it.
			//
			if(e.Button == MouseButtons.Right)
			{
				int index = lstToolbars.IndexFromPoint(e.X, e.Y);

				if (index > -1 && index < lstToolbars.Items.Count)
					lstToolbars.SelectedIndex = index;
			}
		}

		private void lstCommands_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The description button is usable if either source of a command exists. The modify
			// button needs a tool selected on a toolbar.
			this.cmdCommandDescription.Enabled = this.lstCommands.SelectedIndex > -1 || this.selectedCustomizeTool != null;

			// Enable the command button when we have a command.
			//
			this.cmdModifySelection.Enabled = this.selectedCustomizeTool != null;

			if (!this.designMode)
			{
				// At run time, choosing a command clears the tool selected on a toolbar, so the
				// description and modify buttons stop acting on it.
				if (this.lstCommands.SelectedIndex > -1)
				{
					this.selectedCustomizeTool = null;
					this.selectedCustomizeToolPoint = Point.Empty;
					toolbarsManager.ToolBeingCustomized = null;
				}
			}
		}

		private void cmdImport_Click(object sender, System.EventArgs e)
		{
            // The import menu drops down from the button's lower-left corner.
            this.contextMenuImport.Show(this.cmdImport, new Point(0, this.cmdImport.Height));

			// We should refresh after showing.
			//
			if (this.popupMenuDesigner != null)
				this.popupMenuDesigner.Reset();
		}

		private void CustomizeDialog_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Mouse input reaches the manager only while it holds capture for the dialog.
			if ( this.toolbarsManager.CustomizeDialogHasCapture )
			{
				this.toolbarsManager.OnCustomizeDialogMouseDown( e );
			}
		}


		private void CustomizeDialog_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( this.toolbarsManager.CustomizeDialogHasCapture )
			{
				this.toolbarsManager.OnCustomizeDialogMouseMove( e );
			}
		}


		private void CustomizeDialog_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( this.toolbarsManager.CustomizeDialogHasCapture )
			{
				this.toolbarsManager.OnCustomizeDialogMouseUp( e );
			}

			// After a drag that began in one of the lists, that list's selection handler runs
			// again so the buttons and the tool state catch up with whatever the drag changed. The
			// marker is then cleared so a later mouse-up does not repeat it.
			if ( listBoxThatStartedToolDrag != null )
			{
				if ( listBoxThatStartedToolDrag == lstCommands )
				{
					lstCommands_SelectedIndexChanged( lstCommands, EventArgs.Empty );
				}
				else if ( listBoxThatStartedToolDrag == lstTools )
				{
					lstTools_SelectedIndexChanged( lstTools, EventArgs.Empty );
				}
				listBoxThatStartedToolDrag = null;
			}
		}


		private void CustomizeDialog_Closed(object sender, System.EventArgs e)
		{
			// Settings are saved first. The selection modes are then stored before being reset, so
			// the stored values are the ones the lists had while the dialog was open.
			SaveSettingsToRegistry();

			StoreListboxSelectionModes();
			ResetListboxSelectionModes( true );
		}


		private void txtCaption_Enter(object sender, System.EventArgs e)
		{
			// With no accept button, Enter in this field is handled by CustomizeDialog_KeyPress to
			// commit the edit instead of pressing cmdClose. Leaving the field restores cmdClose
			// and commits.
			this.AcceptButton = null;
			this.activeEditType = ActiveEditType.Caption;
		}

		private void txtCaption_Leave(object sender, System.EventArgs e)
		{
			this.AcceptButton = this.cmdClose;
			UpdateSelectedToolCaption();
		}

		private void txtKey_Enter(object sender, System.EventArgs e)
		{
			this.AcceptButton = null;
			this.activeEditType = ActiveEditType.Key;
		}

		private void txtKey_Leave(object sender, System.EventArgs e)
		{
			this.AcceptButton = this.cmdClose;
			UpdateSelectedToolKey();
		}

		/// <summary>
		/// AcceptButton is left as it is here because the editor also gains focus when items are
		/// added to it from code.
		/// </summary>
		private void coShortcut_Enter(object sender, System.EventArgs e)
		{
			// Since the editor will get selected when we add the item to the list ourselves
			// we should not modify the enter/exit keys for the dialog.
			this.activeEditType = ActiveEditType.Shortcut;
		}

		private void coShortcut_Leave(object sender, System.EventArgs e)
		{
			this.UpdateSelectedToolShortcut(true);
		}

		private void coCategory_Enter(object sender, System.EventArgs e)
		{
			// restore the enter/escape buttons since the dropdown would be visible
			// if the user has it selected.
			this.AcceptButton = null;

			this.activeEditType = ActiveEditType.Category;
		}

		private void coCategory_Leave(object sender, System.EventArgs e)
		{
			this.AcceptButton = this.cmdClose;

			// Whenever we use keys to deactivate the combos
			// the selection changed was not getting fired.
			// So since the result is equivalent to the selection
			// being changed we'll just hook in here to handle it.
			//
			UpdateSelectedToolCategory(true);
		}

		private void coCategory_SelectionChanged(object sender, System.EventArgs e)
		{
			if (this.ignoreCategoryComboIndexChanged)
				return;

			// We were getting recursive behavior here because sometimes this oage
			// was bailing on a non-categroy type item forcing us to again show the 
			// previously selected category in the combo which in turn fired the 
			// SelectionChanged event again because it is not actually being prevented.
			bool wasInCategorySelectionChanged = this.isInCategorySelectionChanged;
			this.isInCategorySelectionChanged = true;

			try
			{
				this.UpdateSelectedToolCategory(false);
			}
			finally
			{
				// The previous value is restored instead of false, so a nested call does not clear
				// the flag while an outer call is still running.
				this.isInCategorySelectionChanged = wasInCategorySelectionChanged; 
			}
		}

		private void coCategory_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// 13 is the carriage return sent by the Enter key.
			if (e.KeyChar == 13)
			{
				this.UpdateSelectedToolCategory(false);
			}
		}

		// Use the combo's selection changed to apply the changes.
		//
		private void coShortcut_SelectionChanged(object sender, System.EventArgs e)
		{
			this.UpdateSelectedToolShortcut(false);
		}

		private void tabProps_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			// Re-running the selection handler reloads the selected tool's fields into the newly
			// shown tab.
			if (this.SelectedTool != null)
				lstTools_SelectedIndexChanged(lstTools, EventArgs.Empty);

			// Reset the autoscroll position for the appearances tab.
			//
			this.pnlBasicProps.AutoScrollPosition = new Point(0,0);
		}

		private void tabMain_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			// Reset the autoscroll position for the toolsets tab.
			//
			this.pnlBasicProps.AutoScrollPosition = new Point(0,0);

			// Tab 0 holds the toolbar list, so its buttons and the inherited-toolbar warning are
			// refreshed. The warning is hidden on any other tab.
			if (e.Tab.Index == 0)
				lstToolbars_SelectedIndexChanged(lstToolbars, EventArgs.Empty);
			else
				this.lblInheritedToolbarWarning.Visible = false;

			if (e.Tab.Key == "PopupMenuDesigner")
			{
				popupMenuDesigner.RefreshLists();
			}
		}

		private void imageSelectionControl1_OnImageSelected(object sender, System.EventArgs e)
		{
			if (SelectedTool != null)
				this.SelectedTool.SharedProps.AppearancesSmall.Appearance.Image = imageSelectionControl1.SelectedImage;
		}

		private void imageSelectionControl2_OnImageSelected(object sender, System.EventArgs e)
		{
			if (SelectedTool != null)
				this.SelectedTool.SharedProps.AppearancesLarge.Appearance.Image = imageSelectionControl2.SelectedImage;
		}

		private void CustomizeDialog_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter commits only the field that has focus. The shortcut combo commits through its
			// own selection and leave handlers.
			if (e.KeyChar == '\r')
			{
				if (this.txtCaption.Focused)
				{
					this.UpdateSelectedToolCaption();
				}
				else if (this.txtKey.Focused)
				{
					this.UpdateSelectedToolKey();
				}
				else if (this.coCategory.Focused)
				{
					this.UpdateSelectedToolCategory(false);
				}
			}

			// Allow the user to escape the drag operation.
			//
			if(e.KeyChar == (char)27 && this.toolbarsManager.ToolBeingDragged != null)
			{
				this.toolbarsManager.DragToolCancelled();
			}
		}

		
		/// <summary>
		/// Displays a dialog that allows for the loading and saving of layout information.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdLoadSave_Click(object sender, System.EventArgs e)
		{
			CustomizeDialogLoadSave dlg = new CustomizeDialogLoadSave(this.toolbarsManager);

			// LoadVersion is read before the load/save dialog opens. A different value afterwards
			// means a layout was loaded and every list in this dialog is stale.
			int loadVersion = this.toolbarsManager.LoadVersion;

			this.ShowDialog(dlg);

			// if a new layout was loaded then reinitialize the dialog
			if (loadVersion != this.toolbarsManager.LoadVersion)
				this.ReinitializeDialog();

			dlg.Dispose();
		}

		
		

		// Allow the various lists to be sorted.
		//
		private void mnuSortCommands_Click(object sender, System.EventArgs e)
		{
			this.mnuSortCommands.Checked = ! this.mnuSortCommands.Checked;
			this.lstCommands.Sorted = this.mnuSortCommands.Checked;

			// Turning Sorted off does not put the items back in their original order, so the list
			// is rebuilt.
			if (!this.mnuSortCommands.Checked)
			{
				// reinitialize the command list.
				this.lstCategories_SelectedIndexChanged(lstCategories, EventArgs.Empty);
			}
		}

		private void mnuSortTools_Click(object sender, System.EventArgs e)
		{
			this.mnuSortTools.Checked = ! this.mnuSortTools.Checked;
			this.lstTools.Sorted = this.mnuSortTools.Checked;

			// As with commands, unsorting needs a reload. The selected tool is passed so it stays
			// selected.
			if (!this.mnuSortTools.Checked)
			{
				// reinitialize the tools list.
				this.ReloadToolsList(this.SelectedTool, true);
			}
		}

		private void mnuCopyTool_Click(object sender, System.EventArgs e)
		{
			if (this.SelectedTool == null)
				return;

			// copy the existing tool.
			ToolBase copiedTool = this.SelectedTool.Clone(false);

			if (copiedTool != null)
			{
				string copyOf = LocalizedText.GetString("CustomizeDlgCopyOf");
				string newName = string.Empty;

				// the current scheme is a nice idea, but
				// 'CopyOf<ToolName>.<Number>' looks a bit clunky
				//
				if ( copiedTool.Key.StartsWith(copyOf) )
					newName = this.GetUniqueToolName( copiedTool.Key );
				else
					newName = this.GetUniqueToolName( copyOf + copiedTool.Key );

				if (newName != null && newName.Length > 0)
				{
					copiedTool.Key = newName;
					// The caption gets the prefix only when it is non-empty and does not already
					// start with it.
					if (!ToolbarsManagerUtilities.IsNullOrEmpty(copiedTool.SharedProps.Caption) && !copiedTool.SharedProps.Caption.StartsWith(copyOf))
						copiedTool.SharedProps.Caption = copyOf + copiedTool.SharedProps.Caption;

					// The copy is added to the manager before the list reloads, so the reload can
					// find and select it. The customizer is told afterwards.
					this.toolbarsManager.Tools.Add(copiedTool);
					ReloadToolsList( copiedTool, true );

					this.toolCustomizer.OnNewToolAdded(copiedTool);
				}
			}
			
			
		}

		private void mnuNewTool_Click(object sender, System.EventArgs e)
		{
			this.cmdNewTool_Click(this.cmdNewTool, EventArgs.Empty);
		}

		private void mnuDeleteTool_Click(object sender, System.EventArgs e)
		{
			this.cmdDeleteTool_Click(this.cmdDeleteTool, EventArgs.Empty);
		}

		private void contextMenuTools_Popup(object sender, System.EventArgs e)
		{
			if (this.SelectedTool == null)
			{
				this.mnuCopyTool.Enabled = false;
				this.mnuDeleteTool.Enabled = false;
			}
			else
			{
				if (this.SelectedTool.InheritedResolved)
				{
					this.cmdDeleteTool.Enabled = false;
					this.mnuDeleteTool.Enabled = false;
				}
				else
				{
					this.mnuCopyTool.Enabled = true;
					this.mnuDeleteTool.Enabled = true;
				}
			}
		}

		private void contextMenuToolbars_Popup(object sender, System.EventArgs e)
		{
			this.mnuDeleteToolbar.Enabled = this.cmdDeleteToolbar.Enabled;
			this.mnuRenameToolbar.Enabled = this.cmdRenameToolbar.Enabled;
			this.mnuResetToolbar.Enabled = this.cmdResetToolbar.Enabled;
		}

		private void mnuNewToolbar_Click(object sender, System.EventArgs e)
		{
			this.cmdNewToolbar_Click(this.cmdNewToolbar, EventArgs.Empty);
		}
	}
}
