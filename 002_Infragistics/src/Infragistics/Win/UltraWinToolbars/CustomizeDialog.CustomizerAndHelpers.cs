using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
    #region CustomizeDialog Class

    /// <summary>
    /// Represents a dialog used to customize tools and their arrangement within toolbars at runtime.
    /// </summary>
    public partial class CustomizeDialog : System.Windows.Forms.Form, IOwnedForm
    {
        #region CustomizerDialogCustomizer Class

        /// <summary>
        /// Customizer that links the toolbars manager's customize-mode callbacks to this dialog.
        /// Most overrides forward to the dialog and then call the base. The rest report the dialog
        /// as the capture control, the dock container and the owner of sub-dialogs.
        /// </summary>
        internal class CustomizerDialogCustomizer : DesignTimeToolbarCustomizerBase
        {
            #region Members

            private CustomizeDialog dialog;

            #endregion //Members

            #region Constructor

            internal CustomizerDialogCustomizer(CustomizeDialog dialog)
                : base()
            {
                this.dialog = dialog;
            }

            #endregion //Constructor

            #region Base Overrides

            #region ShouldDisplayToolbarList

            /// <summary>
            /// Determines if the toolbar list should be shown during design time.
            /// </summary>
            public override bool ShouldDisplayToolbarList
            {
                get
                {
                    // Outside design mode the list is never shown, whatever toolbars exist.
                    if (!this.ManagerBeingDesigned.IsDesignMode)
                        return false;

                    // only display the toolbar list if there are non-inherited
                    // toolbars. that way we don't show the toolbar list of
                    // we're in design mode but are only showing inherited tools.
                    foreach (UltraToolbar toolbar in this.ManagerBeingDesigned.Toolbars)
                    {
                        // One non-inherited toolbar is enough to show the list.
                        if (!toolbar.Inherited)
                            return true;
                    }

                    return false;
                }
            }

            #endregion //ShouldDisplayToolbarList

            #region IsCustomizeDialogHandle

            /// <summary>
            /// Called to determine if a window handle is for the Customize dialog.
            /// </summary>
            /// <param name="handle">Window handle</param>
            /// <returns>True if the handle is for the customize dialog</returns>
            public override bool IsCustomizeDialogHandle(IntPtr handle)
            {
                // check to see if the handle passed in is the handle of the dialog
                if (this.dialog != null && this.dialog.IsHandleCreated && this.dialog.Handle == handle)
                    return true;
                else
                    return base.IsCustomizeDialogHandle(handle);    // allow children to inspect it as well
            }

            #endregion //IsCustomizeDialogHandle

            #region ShouldDisplayNewToolPlaceHolder

            /// <summary>
            /// Called to determine if the new tool placeholder should be displayed in the specified destination toolbars collection.
            /// </summary>
            /// <param name="toolsOwner">The owner of the tools collection.</param>
            /// <returns>True if the placeholder should be displayed</returns>
            public override bool ShouldDisplayNewToolPlaceHolder(object toolsOwner)
            {
                // only display the new tool placeholder at design time
                return this.IsDesignMode;
            }

            #endregion //ShouldDisplayNewToolPlaceHolder

            #region OnNewToolAdded

            /// <summary>
            /// Called when a new tool is created at design-time.
            /// </summary>
            /// <param name="tool">Newly created tool</param>
            public override void OnNewToolAdded(ToolBase tool)
            {
                // call the dialog's ReSyncToolAndCategoryLists method
                this.dialog.ReSyncToolAndCategoryLists(tool);

                // Lists are resynced before the popup menu designer is told about the tool, and
                // both happen before the base handling.
                if (this.dialog.popupMenuDesigner != null)
                    this.dialog.popupMenuDesigner.OnNewToolCreated(tool);

                base.OnNewToolAdded(tool);
            }

            #endregion //OnNewToolAdded

            #region OnToolbarClicked

            /// <summary>
            /// Called when a toolbar or ribbon tab has been clicked at design-time.
            /// </summary>
            /// <param name="toolbar">Toolbar that was clicked</param>
            public override void OnToolbarClicked(UltraToolbarBase toolbar)
            {
                // Let the designer tab implementation deal with this.
                //
                if (!(toolbar is UltraToolbar))
                    return;

                // Ribbon tabs and other non-UltraToolbar items return above, so neither the dialog
                // nor the base sees them.
                this.dialog.OnToolbarClicked((UltraToolbar)toolbar);
                base.OnToolbarClicked(toolbar);
            }

            #endregion //OnToolbarClicked

			#region OnExistingToolsInserted

			/// <summary>
			/// Called when an existing tool has been inserted into a popup menu.
			/// </summary>
			/// <param name="destination">ToolCollection of the popup menu.</param>
			public override void OnExistingToolsInserted(ToolsCollectionBase destination)
			{
				// The popup menu designer refreshes only when the destination belongs to a popup
				// menu.
				if (destination != null && destination.OwnerIsPopupMenu && this.dialog.popupMenuDesigner != null)
					this.dialog.popupMenuDesigner.RefreshLists();

				base.OnExistingToolsInserted(destination);
			}

			#endregion //OnExistingToolsInserted

			#region OnNewCustomizeToolSelected

			/// <summary>
			/// Called when a new tool is displayed within the Customize dialog.
			/// </summary>
			/// <param name="tool">Newly created tool selected by the user.</param>
			/// <param name="mousePoint">Screen coordinates of the mouse point where the tool was added to the Customize dialog.</param>
			public override void OnNewCustomizeToolSelected(ToolBase tool, Point mousePoint)
			{
				this.dialog.OnNewCustomizeToolSelected(tool, mousePoint);
				base.OnNewCustomizeToolSelected(tool, mousePoint);
			}

			#endregion //OnNewCustomizeToolSelected

			#region OnToolbarsManagerInitialized

			/// <summary>
			/// Occurs when the UltraToolbarsManager has been fully initialized.
			/// </summary>
			/// <param name="manager">UltraToolbarsManager</param>
			public override void OnToolbarsManagerInitialized( UltraToolbarsManager manager )
			{
				this.dialog.OnToolbarsManagerInitialized(manager);
				base.OnToolbarsManagerInitialized(manager);
			}

			#endregion //OnToolbarsManagerInitialized

			#region DragItemStart

			/// <summary>
			/// Called when an item begins being dragged.
			/// </summary>
			/// <param name="itemType">Indicates if the item being dragged represents a tool or a docked toolbar outside of any dock area.</param>
			public override void DragItemStart(DragItemType itemType)
			{
				this.dialog.DragToolStart();
				base.DragItemStart(itemType);
			}

			#endregion //DragItemStart

			#region DragItemEnd

			/// <summary>
			/// Called when an item has stopped being dragged.
			/// </summary>
			/// <param name="itemType">Indicates if the item being dragged represents a tool or a docked toolbar outside of any dock area.</param>
			public override void DragItemEnd(DragItemType itemType)
			{
				this.dialog.DragToolEnd();
				base.DragItemEnd(itemType);

				// Force the focus back to the dialog
				// after a tool gets dragged since it can get dragged outside 
				// of the application frame
				if (!this.dialog.Disposing && !this.dialog.IsDisposed && this.dialog.Visible)
					ToolbarsManagerUtilities.ActivateForm(this.dialog);

			}

			#endregion //DragItemEnd

            #region IsPointOverCustomizer

            /// <summary>
            /// Determines if the specified point is within the customize dialog
            /// </summary>
            /// <param name="screenPt">Screen coordinates</param>
            /// <returns>True if the point is within the customize dialog, false otherwise</returns>
            public override bool IsPointOverCustomizer(Point screenPt)
            {
                // Without a handle the dialog has no screen position, so no point is over it.
                if (!this.dialog.IsHandleCreated)
                    return false;

                Rectangle r = this.dialog.RectangleToScreen(this.dialog.DisplayRectangle);
                return r.Contains(screenPt);
            }

            #endregion //IsPointOverCustomizer

            #region IsPointInCurrentOpenSubForm

			/// <summary>
			/// Determines if the specified point is within the sub form being displayed by the Customize dialog.
			/// </summary>
			/// <param name="pt">Screen coordinates</param>
			/// <returns>True if the point is within the sub form being displayed by the Customize dialog, False otherwise</returns>
            public override bool IsPointInCurrentOpenSubForm(Point pt)
            {
                return this.dialog.IsPointInCurrentOpenSubForm(pt);
            }

            #endregion //IsPointInCurrentOpenSubForm

            #region IsEnabled

			/// <summary>
			/// Gets a value indicating whether the customizer is enabled.
			/// </summary>
			public override bool IsEnabled
			{
				get
				{
					Form activeForm = ToolbarsManagerUtilities.ActiveForm;

					// If there is a modal dialog open by the application, then ignore any
					// key hook messages so users can't initiate a customizing operation
					// while the modal dialog is open. The rearrange commands dialog
					// is the exception.
					//
					if ( null != activeForm && 
						(object)activeForm != this.dialog && 
						activeForm.Modal &&
						!( activeForm is CustomizeDialogRearrangeCommands ) )
						return false;

					return base.IsEnabled;
				}
			}

			#endregion //IsEnabled

			#region ShowDialog

			/// <summary>
			/// Shows a dialog box at run time.
			/// </summary>
			/// <returns>One of the DialogResult values.</returns>
			public override DialogResult ShowDialog( Form form )
			{
				return form.ShowDialog( this.dialog );
			}

			#endregion //ShowDialog

			#region DialogOwner

			/// <summary>
			/// Returns the window used as the owner for dialogs displayed by the toolbar customizer.
			/// </summary>
			public override IWin32Window DialogOwner
			{
				get { return this.dialog; }
			}

			#endregion //DialogOwner
			
			#endregion //Base Overrides

            #region Protected/Internal Overrides

            #region IsDesignMode

            /// <summary>
            /// Indicates whether the toolbar manager is in design-time mode
            /// </summary>
            protected override bool IsDesignMode
            {
                get { return this.dialog.designMode; }
            }

            #endregion //IsDesignMode

            #region ControlToReceiveCapture

            /// <summary>
            /// Gets the control that should receive mouse capture while tools are being dragged.
            /// </summary>
            protected override Control ControlToReceiveCapture
            {
                get { return this.dialog; }
            }

            #endregion //ControlToReceiveCapture

            #region DockWithinContainer

            /// <summary>
            /// Gets the UltraToolbarDockArea or _UltraToolbarsDockExtender control reference. 
            /// </summary>
            protected override Control DockWithinContainer
            {
                get { return this.dialog; }
            }

            #endregion //DockWithinContainer

            #region ManagerBeingDesigned

            /// <summary>
            /// Gets the reference to the UltraToolbarsManager being designed
            /// </summary>
            protected internal override UltraToolbarsManager ManagerBeingDesigned
            {
                get { return this.dialog.toolbarsManager; }
            }

            #endregion //ManagerBeingDesigned

            #region OnToolContextMenuDropDown

            /// <summary>
            /// Called after the tool context menu is displayed
            /// </summary>
            /// <param name="sender">Context menu</param>
            /// <param name="e">Event arguments</param>
            protected override void OnToolContextMenuDropDown(object sender, ToolDropdownEventArgs e)
            {
                if (e.Tool.OwnerIsToolbarsManager)
                {
                    // While a context menu for a manager-owned tool is open, Enter and Escape no
                    // longer trigger the dialog's accept and cancel buttons.
                    this.dialog.AcceptButton = null;
                    this.dialog.CancelButton = null;
                }

                base.OnToolContextMenuDropDown(sender, e);
            }

            #endregion //OnToolContextMenuDropDown

            #region OnToolContextMenuCloseup

            /// <summary>
            /// Called after the tool context menu is closed
            /// </summary>
            /// <param name="sender">Context menu</param>
            /// <param name="e">Event arguments</param>
            protected override void OnToolContextMenuCloseup(object sender, ToolDropdownEventArgs e)
            {
                // The base handling runs before the dialog is notified, for both close-up and
                // click.
                base.OnToolContextMenuCloseup(sender, e);
                this.dialog.OnToolContextMenuCloseup(sender, e);
            }

            #endregion //OnToolContextMenuCloseup

            #region OnToolContextMenuClick

            /// <summary>
            /// Called after a menu item is clicked in the tool context menu
            /// </summary>
            /// <param name="sender">Context menu</param>
            /// <param name="e">Event arguments</param>
            protected override void OnToolContextMenuClick(object sender, ToolClickEventArgs e)
            {
                base.OnToolContextMenuClick(sender, e);
                this.dialog.OnToolContextMenuClick(sender, e);
            }

            #endregion //OnToolContextMenuClick
            #endregion //Protected/Internal Overrides

            #region Internal Methods

            internal void ClearToolBeingCustomized()
            {
                // Clears the placeholder and the tool being edited together.
                this.PlaceHolderTool = null;
                this.ToolBeingEdited = null;
            }

            #endregion //Internal Methods
        }

		#endregion //CustomizerDialogCustomizer Class

		#region Private Vars

		/// <summary>
		/// Gets the handler hooked to the selected tool's SubObjectPropChanged event.
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
                // Created once and reused, so every subscription uses the same delegate instance.
                if (null == subObjectPropChangeHandler)
                    subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return subObjectPropChangeHandler;
			}
		}

        /// <summary>
		/// Gets a value indicating whether the property grid is fully trusted.
		/// </summary>
		/// <remarks>
		/// <para class="body">The PropertyGrid component's effectiveness varies depending on the level of trust its code can access. PropertyGrid has features that cannot be implemented while running under semitrusted conditions. PropertyGrid can also be limited to run in select locations based on code access permitting.</para>
		/// </remarks>
        [System.ComponentModel.Category("Customize")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Specifies whether the property grid is fully trusted.")]
        protected virtual bool IsFullTrust
        {
            // Always false here. Derived dialogs override it to report full trust.
            get { return false; }
        }


		#endregion //Private Vars

        #region Events

		#region OnToolContextMenuClosed
		/// <summary>
		/// Occurs after the tool context menu has been closed.
		/// </summary>
		public event System.EventHandler OnToolContextMenuClosed
		{
			// Subscriptions are stored in PrimaryEventHandler.
			add { this.PrimaryEventHandler += value; }
			remove { this.PrimaryEventHandler -= value; }
		}
		#endregion //OnToolContextMenuClosed

		#region OnToolContextMenuClicked
		/// <summary>
		/// Occurs after an item in the tool context menu has been clicked.
		/// </summary>
		public event System.EventHandler OnToolContextMenuClicked
		{
			// Subscriptions are stored in SecondaryEventHandler.
			add { this.SecondaryEventHandler += value; }
			remove { this.SecondaryEventHandler -= value; }
		}
		#endregion //OnToolContextMenuClicked

		#endregion //Events
        
		#region ShowDialog

		/// <summary>
		/// Shows a dialog box at run time.
		/// </summary>
		/// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
		private DialogResult ShowDialog( Form dialog )
		{
			AppStyledDialogBase uldialog = dialog as AppStyledDialogBase;
			if ( uldialog != null )
				uldialog.SetApplicationStylingProperties( this.StyleLibraryName, this.StyleSetName,  this.UseAppStyling );

			// Clear this.currentOpenSubForm before showing the subform so that the
			// control doesn't think that mouse is over the currently displayed
			// subform while other subform is being displayed and take its input.
			// Otherwise things like dragging caption of one subform above the other
			// caption will not cause the z-order of the subforms to change.
			//
			
			Form oldCurrentOpenSubForm = this.currentOpenSubForm;

			// The previous sub-form is saved and restored in the finally block, so a sub-form
			// opened from inside another sub-form hands tracking back to the outer one, even when
			// ShowDialog throws.
			try
			{
				this.currentOpenSubForm = dialog;

				// Any tool being edited or placeholder in use is dropped before the modal form
				// takes input.
				this.ToolCustomizer.ClearToolBeingCustomized();

				return dialog.ShowDialog(this);

			}
			finally
			{
				this.currentOpenSubForm = oldCurrentOpenSubForm;
			}
		}

		#endregion //ShowDialog

		#region OnToolSelected

		private void OnToolSelected()
		{
			try
			{
				this.tabProps.SuspendLayout();
				// Clears the previous tool's state before loading the new one. With no selected
				// tool, the tab stays as that call left it, and layout is still resumed in the
				// finally block.
				this.OnToolDeselected();

				Point originalScrollPosition = this.pnlBasicProps.AutoScrollPosition;

				if (this.SelectedTool != null)
				{
					this.tabProps.Enabled = true;
					this.pgTools.Enabled = true;
					this.pgUniqueToolProps.Enabled = true;

					// Attached once per selection, using the cached handler instance.
					this.SelectedTool.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.pgTools.SelectedObject = this.SelectedTool;

					this.txtCaption.Text = this.SelectedTool.SharedProps.Caption;
					this.txtKey.Text = this.SelectedTool.Key;
					this.chEnabled.Checked = this.SelectedTool.SharedProps.Enabled;
					this.chVisible.Checked = this.SelectedTool.SharedProps.Visible;
					this.lblSelectedToolType.Text = LocalizedText.GetString("CustomizeDlgSelectedToolTypeLiteral", new object[] { this.SelectedTool.GetType().Name });

					// load the categories and select the tool's category
					this.coCategory.Items.Clear();
					DesignerUtilities.LoadCategoriesIntoControl(this.toolbarsManager, this.coCategory, true, false);

					int categoryIndex;
					// A tool with no resolved category is matched to the unassigned entry rather
					// than to a user-defined category with an empty name.
					if (string.IsNullOrEmpty(this.SelectedTool.CategoryResolved))
						categoryIndex = DesignerUtilities.FindCategoryInListControl(CategoryType.UnassignedCommands, string.Empty, this.coCategory);
					else
						categoryIndex = DesignerUtilities.FindCategoryInListControl(CategoryType.UserDefined, this.SelectedTool.CategoryResolved, this.coCategory);

					// The flag is raised only around this programmatic selection, so the index
					// change it causes is marked as coming from code rather than from the user.
					this.ignoreCategoryComboIndexChanged = true;
					this.coCategory.SelectedIndex = categoryIndex;
					this.ignoreCategoryComboIndexChanged = false;

					this.SelectEntryInShortcutsList(this.SelectedTool.SharedProps.Shortcut);

					this.imageSelectionControl1.Initialize(this.toolbarsManager, this.toolbarsManager.ImageListSmall, true, this.SelectedTool.SharedProps.AppearancesSmall.Appearance.Image);
					this.imageSelectionControl2.Initialize(this.toolbarsManager, this.toolbarsManager.ImageListLarge, false, this.SelectedTool.SharedProps.AppearancesLarge.Appearance.Image);

					if (this.SelectedToolHasUniqueProps)
					{
						this.pgUniqueToolProps.SelectedObject = new CustomizeToolSurrogate(this.SelectedTool);
						this.lblUniqueToolProps.Text = LocalizedText.GetString("CustomizeToolPropertiesLiteral");
						this.lblUniqueToolProps.Visible = true;
						this.pgUniqueToolProps.Visible = true;

						// make sure the unique properties can be scrolled into view
						int minHeight = this.lblUniqueToolProps.Bottom + 160;
						if (this.pnlBasicProps.AutoScrollMinSize.Height < minHeight)
							this.pnlBasicProps.AutoScrollMinSize = new Size(this.pnlBasicProps.AutoScrollMinSize.Width, minHeight);
					}
					else
					{
						this.lblUniqueToolProps.Visible = false;
						this.pgUniqueToolProps.Visible = false;
					}

					// restore the scroll position
					Point currentScrollPosition = this.pnlBasicProps.AutoScrollPosition;
					// AutoScrollPosition reads back negative offsets but is set with positive
					// ones. For example, a read of (0, -120) is restored by setting (0, 120).
					if (currentScrollPosition.X != originalScrollPosition.X || currentScrollPosition.Y != originalScrollPosition.Y)
						this.pnlBasicProps.AutoScrollPosition = new Point(-originalScrollPosition.X, -originalScrollPosition.Y);

					// Inherited tools are shown but cannot be edited on the basic page.
					if (this.SelectedTool.InheritedResolved)
					{
						this.pnlBasicPropsInner.Enabled = false;
						this.lblInheritedToolWarning.Visible = true;
					}
					else
					{
						this.pnlBasicPropsInner.Enabled = true;
						this.lblInheritedToolWarning.Visible = false;
						this.pgUniqueToolProps.Refresh();
					}
				}
			}
			finally
			{
				this.tabProps.ResumeLayout();
			}
		}

		#endregion //OnToolSelected

		#region ProcessImageSizeChange

		private void ProcessImageSizeChange()
		{
			bool showSmallImages = this.opSmallImages.Checked;

			// Exactly one of the two image panels is visible.
			this.pnlSmallImages.Visible = showSmallImages;
			this.pnlLargeImages.Visible = !showSmallImages;
		}

		#endregion //ProcessImageSizeChange

		#region ReinitializeDialog

		private void ReinitializeDialog()
		{
			ToolbarStyle style = this.toolbarsManager.StyleResolved;
			// Styles not listed leave the spin editor's display style unchanged.
			switch (style)
			{
				case ToolbarStyle.Office2000:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = EmbeddableElementDisplayStyle.Office2000;
					break;
				case ToolbarStyle.Office2003:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = EmbeddableElementDisplayStyle.Office2003;
					break;
				case ToolbarStyle.VisualStudio2005:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = EmbeddableElementDisplayStyle.VisualStudio2005;
					break;
				case ToolbarStyle.OfficeXP:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = EmbeddableElementDisplayStyle.OfficeXP;
					break;
				case ToolbarStyle.Office2007:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
					break;
				case ToolbarStyle.WindowsVista:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = EmbeddableElementDisplayStyle.WindowsVista;
					break;
			}
			InitDialogFields();
		}

		#endregion // ReinitializeDialog 

		#region List Helpers

		private void ReloadToolsList(ToolBase toolToSelectAfterLoad, bool selectFirstToolIfNotFound)
		{
			if (this.coCategories.SelectedIndex < 0)
				return;

			try
			{
				this.lstTools.BeginUpdate();
				this.lstTools.Items.Clear();
				this.OnToolDeselected();

				CategoryWrapper category = this.coCategories.Items[this.coCategories.SelectedIndex].DataValue as CategoryWrapper;
				// When the selected entry carries no category, the list stays empty and nothing is
				// selected, because the return skips the selection step.
				if (category == null)
					return;

				DesignerUtilities.LoadToolsList(this.toolbarsManager, this.lstTools, category, this.designMode);
			}
			finally
			{
				// An exception from EndUpdate is swallowed, so it never replaces one thrown inside
				// the try and never stops the selection step.
				try
				{
					this.lstTools.EndUpdate();
				}
				catch
				{
				}
			}

			this.SelectToolInToolsList(toolToSelectAfterLoad, selectFirstToolIfNotFound);
		}

		private void RemoveToolFromList(int index)
		{
			this.lstTools.Items.RemoveAt(index);
		}

		private void ResetListboxSelectionModes(bool forceNone)
		{
			if (forceNone)
			{
				this.lstCategories.SelectionMode = SelectionMode.None;
				this.lstCommands.SelectionMode = SelectionMode.None;
				this.lstTools.SelectionMode = SelectionMode.None;
				this.lstToolbars.SelectionMode = SelectionMode.None;
			}
			else
			{
				// Restores the modes captured by StoreListboxSelectionModes. Forcing None before
				// storing would make the restore bring back None.
				this.lstCategories.SelectionMode = this.lastSelectModeCategories;
				this.lstCommands.SelectionMode = this.lastSelectModeCommands;
				this.lstTools.SelectionMode = this.lastSelectModeTools;
				this.lstToolbars.SelectionMode = this.lastSelectModeToolbars;
			}
		}

		private void StoreListboxSelectionModes()
		{
			this.lastSelectModeCategories = this.lstCategories.SelectionMode;
			this.lastSelectModeCommands = this.lstCommands.SelectionMode;
			this.lastSelectModeTools = this.lstTools.SelectionMode;
			this.lastSelectModeToolbars = this.lstToolbars.SelectionMode;
		}

		private void SelectEntryInShortcutsList(Shortcut shortcut)
		{
			for (int i = 0; i < this.coShortcut.Items.Count; i++)
			{
				ShortcutWrapper wrapper = this.coShortcut.Items[i].DataValue as ShortcutWrapper;
				if (wrapper != null && wrapper.Shortcut == shortcut)
				{
					this.coShortcut.SelectedIndex = i;
					return;
				}
			}

			// With no matching entry, the first entry is selected.
			this.coShortcut.SelectedIndex = 0;
		}

		private void SelectToolInToolsList(ToolBase tool, bool selectFirstEntryIfNotFound)
		{
			int index = FindToolInListBox(tool, this.lstTools);
			// Falls back to the first entry only when asked and the list is not empty. Otherwise
			// the selection is left unchanged.
			if (index > -1 && index < this.lstTools.Items.Count)
				this.lstTools.SelectedIndex = index;
			else if (selectFirstEntryIfNotFound && this.lstTools.Items.Count > 0)
				this.lstTools.SelectedIndex = 0;
		}

		private void SelectToolbarInToolbarList(UltraToolbar toolbarToSelect, bool selectFirstEntryIfNotFound)
		{
			int index = this.FindToolbarInToolbarList(toolbarToSelect);
			if (index > -1 && index < this.lstToolbars.Items.Count)
				this.lstToolbars.SelectedIndex = index;
			else if (selectFirstEntryIfNotFound && this.lstToolbars.Items.Count > 0)
				this.lstToolbars.SelectedIndex = 0;
		}

		#endregion //List Helpers

		#region SaveSettingsToRegistry

		private void SaveSettingsToRegistry()
		{
			try
			{
				RegistryPermission permission = new RegistryPermission(RegistryPermissionAccess.AllAccess, Registry.CurrentUser.Name);
				if (Utilities.CanAssert)
					permission.Assert();

				// Only an existing key is written to. When the key is missing, nothing is saved,
				// and every failure here is ignored.
				RegistryKey key = Registry.CurrentUser.OpenSubKey(REG_KEY, true);
				if (key != null)
				{
					key.SetValue("DialogX", this.Location.X);
					key.SetValue("DialogY", this.Location.Y);

					// Size, splitter, tab and tool-sort settings are saved only in design mode. At
					// run time only the location and the command sort order are saved.
					if (this.designMode)
					{
						key.SetValue("DialogWidth", this.Size.Width);
						key.SetValue("DialogHeight", this.Size.Height);
						key.SetValue("ToolsSplitterPosition", this.spTools.SplitPosition);
						key.SetValue("ToolbarsSplitterPosition", this.spToolbars.SplitPosition);
						// True only when the first properties tab is selected.
						key.SetValue("BasicProps", this.tabProps.SelectedTab.Index == 0);
						key.SetValue("SortTools", this.mnuSortTools.Checked);
					}
					else
					{
						key.SetValue("SortCommands", this.mnuSortCommands.Checked);
					}
				}
			}
			catch
			{
			}
		}

		#endregion //SaveSettingsToRegistry

		#region Selected Tool Updates

		private void UpdateSelectedToolCaption()
		{
			// Applies only a pending caption edit. Otherwise nothing changes and the edit state is
			// left as it was.
			if (this.activeEditType != ActiveEditType.Caption)
				return;

			if (this.SelectedTool != null)
				this.SelectedTool.SharedProps.Caption = this.txtCaption.Text;

			this.activeEditType = ActiveEditType.None;
		}

		private void UpdateSelectedToolCategory(bool clearActiveEditType)
		{
			if (this.activeEditType != ActiveEditType.Category)
				return;

			if (this.SelectedTool != null)
			{
				// The localized unassigned entry maps to an empty category, not to a category with
				// that name.
				if (this.coCategory.Text != LocalizedText.GetString("CustomizeCategoryUnassigned"))
					this.SelectedTool.SharedProps.Category = this.coCategory.Text;
				else
					this.SelectedTool.SharedProps.Category = "";
			}

			// Callers pass false to keep the category edit pending after applying it.
			if (clearActiveEditType)
				this.activeEditType = ActiveEditType.None;
		}

		private void UpdateSelectedToolKey()
		{
			if (this.activeEditType != ActiveEditType.Key)
				return;

			if (this.SelectedTool != null)
			{
				try
				{
					// Any exception from setting the key is reported as a duplicate-key message,
					// and the edit state is cleared either way.
					this.SelectedTool.Key = this.txtKey.Text;
				}
				catch
				{
					string message = LocalizedText.GetString("CustomizeToolKeyExistsError", new object[] { this.txtKey.Text });
					UltraMessageBoxManager.Show(this, message, LocalizedText.GetString("CustomizeToolKeyExistsErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}

			this.activeEditType = ActiveEditType.None;
		}

		private void UpdateSelectedToolShortcut(bool clearActiveEditType)
		{
			if (this.activeEditType != ActiveEditType.Shortcut)
				return;

			// A negative index means no shortcut is chosen, so the tool keeps its current
			// shortcut.
			if (this.SelectedTool != null && this.coShortcut.SelectedIndex > -1)
			{
				ShortcutWrapper wrapper = this.coShortcut.Items[this.coShortcut.SelectedIndex].DataValue as ShortcutWrapper;
				if (wrapper != null)
					this.SelectedTool.SharedProps.Shortcut = wrapper.Shortcut;
			}

			if (clearActiveEditType)
				this.activeEditType = ActiveEditType.None;
		}

		#endregion //Selected Tool Updates

		#region cmdRearrangeCommands_Click

		private void cmdRearrangeCommands_Click(object sender, EventArgs e)
		{
			CustomizeDialogRearrangeCommands rearrangeDialog = new CustomizeDialogRearrangeCommands(this.toolbarsManager, this);
			this.ShowDialog(rearrangeDialog);
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			rearrangeDialog.Dispose();
		}

		#endregion //cmdRearrangeCommands_Click

		#region PopupMenu Designer Tab
		/// <summary>
		/// Registers the popup menu designer tab.
		/// </summary>
		private void CreatePopupMenuDesignerTab()
		{
			// We only want to show the designer tabs when in design mode
			//
			if (!designMode)
				return;

			// The tab key guards against adding the designer tab and control a second time.
			if ( this.tabMain.Tabs.IndexOf( "PopupMenuDesigner" ) >= 0 )
				return;

			popupMenuDesigner = new PopupMenuDesignerControl( this.ToolCustomizer, this.toolbarsManager );
			popupMenuDesigner.Dock = DockStyle.Fill;
			
			this.tabMain.Tabs.Add( "PopupMenuDesigner", LocalizedText.GetString("CustomizeDialog_PopupMenuDesigner") );
			
			this.tabMain.Tabs[ "PopupMenuDesigner" ].TabPage.Controls.Add( popupMenuDesigner );			
		}

		#endregion // PopupMenu Designer Tab

        #region Private/Internal Methods

		#region ToolCustomizer

		// Support for design time.
		internal CustomizerDialogCustomizer ToolCustomizer
		{
			get
			{
				// Created on first use. If the dialog is disposed before that, this returns null.
				if (this.toolCustomizer == null && !this.IsDisposed)
					this.toolCustomizer = new CustomizerDialogCustomizer(this);

				return this.toolCustomizer;
			}
		}

		#endregion //ToolCustomizer

        #endregion //Private/Internal Methods

        #region IOwnedForm Members

        Control IOwnedForm.Owner 
        { 
            get 
            {
                // The first dock area serves as owner. Null when there is no manager or it has no
                // dock areas.
                if (toolbarsManager == null ||
                    toolbarsManager.GetDockAreas().Length < 1)
                    return null;

                return toolbarsManager.GetDockAreas()[0];
            }
        }

        #endregion        
    }

    #endregion //CustomizeDialog Class
}
