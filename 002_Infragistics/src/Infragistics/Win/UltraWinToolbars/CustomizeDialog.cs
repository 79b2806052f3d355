/*
 * Provides the form that edits an UltraToolbarsManager's toolbars, commands, tools and options,
 * arranged on the tabs of tabMain. The constructor takes the manager and a design-mode flag. It
 * builds the designer controls, replaces their text with localized strings, styles the fade-delay
 * editor to match the manager's toolbar style, and chooses the window border for the mode.
 * InitializeDialogStrings sets every caption first and then copies those captions into
 * accessibility names, so the two blocks depend on their order. OnLoad configures the styler
 * before the base load and afterwards shrinks two group boxes to their header height. Dispose
 * detaches the toolbar shown in pgToolbars, disposes toolCustomizer and, in design mode, removes
 * the tool-list resize handler.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    #region Using directives

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinToolbars.Design;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.AppStyling.Runtime;
    using Infragistics.Win.UltraWinTabControl;
    using System.Security.Policy;
    using System.Security.Permissions;
    using System.Security;

    #endregion Using directives

    /// <summary>
    /// Customize dialog used to configure UltraToolbars.
    /// </summary>
    public partial class CustomizeDialog : System.Windows.Forms.Form, IOwnedForm
    {
        #region Constants

        /// <summary>
        /// Key name for the registry
        /// </summary>
        internal const string REG_KEY = @"Software\Infragistics\UltraWinToolbars\CustomizeDialog";
        #endregion Constants

        #region Control Layout

        private Infragistics.Win.Misc.UltraLabel label2;
        private Infragistics.Win.Misc.UltraLabel label3;
        private Infragistics.Win.Misc.UltraLabel label7;
        private Infragistics.Win.Misc.UltraButton cmdClose;
        /// <summary>
        /// The manager whose toolbars, tools and settings the dialog edits. The constructor assigns
        /// it from its argument before either property grid's Initialize call, and both grids
        /// receive this same instance.
        /// </summary>
        private UltraToolbarsManager toolbarsManager;
        private System.Windows.Forms.ListBox lstCategories;
        private Infragistics.Win.Misc.UltraLabel label8;
        private System.Windows.Forms.Panel pnlTools;
        
        // Flag that's used to ignore the tool change event for the tool selected in pgTools.
        private bool ignoreCategoryPropChange = false;

        private Infragistics.Win.Misc.UltraButton cmdKeyboard;
        private Infragistics.Win.Misc.UltraButton cmdCommandDescription;
        private Infragistics.Win.Misc.UltraButton cmdModifySelection;
        private Infragistics.Win.Misc.UltraButton cmdResetUsageData;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor coMenuAnimations;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chLargeIconsOnMenus;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chAlwaysShowFullMenus;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chShowFullMenusAfterShortDelay;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chFontNamesInFont;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chShowToolTips;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chShowShortcutKeys;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chLargeIconsOnToolbars;
        /// <summary>
        /// Starts false. It is another of the boolean guard flags kept by this form, alongside
        /// ignoreCategoryPropChange, ignoreCategoryComboIndexChanged and
        /// ignoreSpinFadeDelayTextChanged.
        /// </summary>
        private bool ignoreToolbarVisiblePropChange = false;
        private Infragistics.Win.Misc.UltraButton cmdDeleteTool;
        private Infragistics.Win.Misc.UltraButton cmdNewTool;
        private System.Windows.Forms.ListBox lstCommands;
        private System.Windows.Forms.Panel pnlCategoriesAndTools;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor coCategories;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox lstTools;
        private ToolBase selectedCustomizeTool;
        private System.Windows.Forms.Splitter spTools;
        private System.Windows.Forms.ListBox listBoxThatStartedToolDrag;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlBasicProps;
        private System.Windows.Forms.Panel pnlBasicPropsInner;
        private System.Windows.Forms.TextBox txtCaption;
        private Infragistics.Shared.UltraPropPagePropertyGrid pgUniqueToolProps;
        private Infragistics.Win.Misc.UltraLabel lblUniqueToolProps;
        private Infragistics.Win.Misc.UltraLabel label10;
        private Infragistics.Win.Misc.UltraLabel label13;
        private System.Windows.Forms.TextBox txtKey;
        private Infragistics.Win.Misc.UltraLabel label14;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor coShortcut;
        private Infragistics.Win.Misc.UltraLabel lblCaption;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor coCategory;
        private Infragistics.Win.Misc.UltraLabel label11;
        /// <summary>
        /// Starts null, so no sub-form counts as open when the dialog is first built.
        /// </summary>
        private System.Windows.Forms.Form currentOpenSubForm = null;
        private bool ignoreCategoryComboIndexChanged = false;
        private System.Windows.Forms.ContextMenu contextMenuCommands;
        private System.Windows.Forms.MenuItem mnuSortCommands;
        private System.Windows.Forms.MenuItem mnuSortTools;
        private System.Windows.Forms.ContextMenu contextMenuTools;
        private Infragistics.Win.Misc.UltraLabel lblEnabledVisible;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chEnabled;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chVisible;
        private Infragistics.Win.Misc.UltraLabel lblFloatingToolbarFadeDelay;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor spinFloatingToolbarFadeDelay;
        private Infragistics.Win.Misc.UltraLabel lblMilliseconds;
        /// <summary>
        /// Both image selection controls are created in the constructor before InitializeComponent
        /// runs, not by the field initializers.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.ImageSelectionControl imageSelectionControl2;
        private Infragistics.Win.UltraWinToolbars.ImageSelectionControl imageSelectionControl1;
        private Infragistics.Win.Misc.UltraLabel lblSelectedToolType;
        private bool ignoreSpinFadeDelayTextChanged = false;
        private System.Windows.Forms.MenuItem mnuCopyTool;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem mnuDeleteTool;
        private System.Windows.Forms.ContextMenu contextMenuToolbars;
        private System.Windows.Forms.MenuItem mnuNewTool;
        private System.Windows.Forms.MenuItem mnuNewToolbar;
        private System.Windows.Forms.MenuItem mnuRenameToolbar;
        private System.Windows.Forms.MenuItem mnuDeleteToolbar;
        private System.Windows.Forms.MenuItem mnuResetToolbar;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pnlToolbars2;
        private Infragistics.Win.Misc.UltraButton cmdNewToolbar;
        private Infragistics.Win.Misc.UltraButton cmdResetToolbar;
        private Infragistics.Win.Misc.UltraButton cmdRenameToolbar;
        private Infragistics.Win.Misc.UltraButton cmdDeleteToolbar;
        private Infragistics.Win.Misc.UltraButton cmdLoadSave;
        private System.Windows.Forms.Panel pnlToolbars;
        private Infragistics.Shared.UltraPropPagePropertyGrid pgToolbars;
        private System.Windows.Forms.Splitter spToolbars;
        private System.Windows.Forms.CheckedListBox lstToolbars;
        private Infragistics.Win.Misc.UltraLabel label1;
        private System.Windows.Forms.ContextMenu contextMenuImport;
        private System.Windows.Forms.MenuItem mnuImportMenus;
        private System.Windows.Forms.MenuItem mnuImportToolbars;
        private Infragistics.Win.Misc.UltraButton cmdImport;
        internal Infragistics.Win.Misc.UltraLabel lblForSizingMinWidthWhenUsingLargeFonts;
        internal Infragistics.Win.Misc.UltraLabel lblForSizingMinHeightWhenUsingLargeFonts;
        private System.Windows.Forms.Panel pnlSmallImages;
        private System.Windows.Forms.Panel pnlLargeImages;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor opSmallImages;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor opLargeImages;
        private Infragistics.Win.Misc.UltraLabel lblImage;
        // Display the warning about not being able to modify commands in inherited controls.
        //
        private Infragistics.Win.Misc.UltraLabel lblInheritedToolWarning;
        private Infragistics.Win.Misc.UltraLabel lblInheritedToolbarWarning;
        // Keeps track of which checkbox is checked.
        // 
        private ActiveEditType activeEditType;
        private Infragistics.Win.Misc.UltraButton cmdRearrangeCommands;
        private Infragistics.Win.Misc.UltraLabel lblSelectedCommand;
        private bool loadingToolbarList = false;
        private PopupMenuDesignerControl popupMenuDesigner;
        /// <summary>
        /// Owned by the dialog. Dispose disposes it and then clears the field, and the null check
        /// there means a dialog that never created one skips the call.
        /// </summary>
        private CustomizeDialog.CustomizerDialogCustomizer toolCustomizer;
        /// <summary>
        /// One saved SelectionMode per list box: categories here, then commands, tools and, further
        /// down, toolbars. The constructor calls StoreListboxSelectionModes only after
        /// InitializeComponent, so what it records reflects the designer's settings.
        /// </summary>
        private System.Windows.Forms.SelectionMode lastSelectModeCategories;

        private System.Windows.Forms.SelectionMode lastSelectModeCommands;

        private System.Windows.Forms.SelectionMode lastSelectModeTools;

        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        /// <summary>
        /// The main tab control. InitializeDialogStrings looks up its tabs by the keys "Toolbars",
        /// "Commands", "Tools" and "Options", so renaming a tab key in the designer requires
        /// changing those lookups too.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabMain;
        /// <summary>
        /// OnLoad configures this styler before calling the base class: it sets the styling level
        /// from useAppStyling and sets the default style set and library names.
        /// </summary>
        private InboxControlStyler inboxControlStyler1;
        /// <summary>
        /// Holds the tool property tabs, which are looked up by the keys "Basic Props" and "All
        /// Props" when the strings are localized.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabProps;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private Infragistics.Shared.UltraPropPagePropertyGrid pgTools;
        private Infragistics.Win.Misc.UltraGroupBox grpPersonalized;
        private Infragistics.Win.Misc.UltraGroupBox grpOther;
        private System.Windows.Forms.SelectionMode lastSelectModeToolbars;
        private Infragistics.Win.Misc.UltraGroupBox backgroundPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        #endregion Control Layout

        #region Members
        //fields
        //=========================================================================
        private bool designMode = true;
        private bool isInCategorySelectionChanged = false;
        /// <summary>
        /// Applications that use Application Styling are expected have only
        /// the Application Styling level of customization.
        /// </summary>
        private bool useAppStyling; 

        private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;
        private System.EventHandler PrimaryEventHandler;
        private System.EventHandler SecondaryEventHandler;
        /// <summary>
        /// Starts as Point.Empty, which is (0, 0).
        /// </summary>
        private System.Drawing.Point selectedCustomizeToolPoint = Point.Empty;
        /// <summary>
        /// Starts empty. OnLoad copies it into the styler's DefaultStyleLibraryName and also passes
        /// it to SynchronizeComponentRoleSettingsOnChildren.
        /// </summary>
        private string styleLibraryName = string.Empty;
        /// <summary>
        /// Starts empty. OnLoad copies it into the styler's DefaultStyleSetName before the base
        /// load runs.
        /// </summary>
        private string styleSetName = string.Empty;
        #endregion //Members

        #region Constructor and Disposal

        /// <summary>
        /// Builds the dialog for the given manager. A designMode of true makes the form a sizable
        /// tool window and false makes it a fixed dialog. The flag is also kept in a field, which
        /// starts true and is always overwritten here, so that Dispose knows whether to remove the
        /// tool-list resize handler.
        /// </summary>
        internal CustomizeDialog( UltraToolbarsManager toolbarsManager, bool designMode ) {
            // These two controls are created ahead of InitializeComponent, so they already exist
            // when that method runs.
            this.imageSelectionControl1 = new Infragistics.Win.UltraWinToolbars.ImageSelectionControl();
            this.imageSelectionControl2 = new Infragistics.Win.UltraWinToolbars.ImageSelectionControl();

            this.InitializeComponent();

            #region Localize Strings

            // Runs right after InitializeComponent, so the localized strings replace whatever text
            // the designer assigned.
            this.InitializeDialogStrings( );

            #endregion // Localize Strings

            // Set after InitializeComponent so it replaces any designer limit. It lifts the
            // editor's upper bound to int.MaxValue, 2,147,483,647, which the label beside the
            // editor describes as milliseconds.
            this.spinFloatingToolbarFadeDelay.MaxValue = int.MaxValue;

            //capture values
            this.toolbarsManager = toolbarsManager;
            this.designMode = designMode;

            // Match the display style of the fade delay editor to the toolbar style.
            // 
            switch ( toolbarsManager.StyleResolved )
            {
                // Any StyleResolved value that has no case here leaves the editor's DisplayStyle
                // as InitializeComponent set it. IG2007 has no embeddable style of the same name
                // and is mapped to WindowsVista instead.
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

                case ToolbarStyle.IG2007:
                    this.spinFloatingToolbarFadeDelay.DisplayStyle = EmbeddableElementDisplayStyle.WindowsVista;
                    break;
            }

            // Both property grids are initialized with the manager field, which was assigned just
            // above; moving these calls before that assignment would give them the field's earlier
            // value.
            this.pgTools.Initialize( this.toolbarsManager );

            this.pgUniqueToolProps.Initialize(this.toolbarsManager);

            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.ControlBox = true;
            // Design mode gets a resizable tool window. At run time the dialog has a fixed border
            // and cannot be resized by the user.
            if (designMode)
            {
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            }
            else
            {
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            }
            // Whatever the mode, both boxes end up off because the true values set above are
            // replaced here. ControlBox stays true, so the title bar keeps its close button.
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            // Since some of the ui components are too wide, set a larger min size
            // while in partial trust.
            //
            if (!this.IsFullTrust)
                this.MinimumSize = new Size(384, 374);
            
            // Store off the selection modes for our listboxes so we can switch back to them when necessary.
            this.StoreListboxSelectionModes();

            // Keeps the dialog from showing its own taskbar button.
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// Initializes the dialog with localized strings.
        /// </summary>
        private void InitializeDialogStrings( )
        {
            #region Localize Strings
            // Each tab is found by its key, and its text comes from LocalizedText.GetString with a
            // resource name. A key that does not match the designer's tab key breaks this lookup.
            tabMain.Tabs["Toolbars"].Text = LocalizedText.GetString("CustomizeDialog_Toolbars");
            // caption
            label1.Text = LocalizedText.GetString("CustomizeDialog_ToolbarsList");

            // buttons
            cmdNewToolbar.Text = LocalizedText.GetString("CustomizeDialog_New");
            cmdResetToolbar.Text = LocalizedText.GetString("CustomizeDialog_ResetAmp");
            cmdRenameToolbar.Text = LocalizedText.GetString("CustomizeDialog_RenameAmp");
            cmdImport.Text = LocalizedText.GetString("CustomizeDialog_Import");
            cmdDeleteToolbar.Text = LocalizedText.GetString("CustomizeDialog_Delete");
            
            // The toolbar-delete menu item and the tool-delete button reuse the resource used for
            // cmdDeleteToolbar, so all three show the same word.
            this.mnuDeleteToolbar.Text = LocalizedText.GetString("CustomizeDialog_Delete");
            this.cmdDeleteTool.Text = LocalizedText.GetString("CustomizeDialog_Delete");

            cmdLoadSave.Text = LocalizedText.GetString("CustomizeDialog_LoadSave");

            // The load/save button's tooltip comes from its own resource entry, separate from the
            // button caption.
            this.toolTip1.SetToolTip(this.cmdLoadSave, LocalizedText.GetString("CustomizeDialog_LoadSave_ToolTip"));
            
            this.mnuNewToolbar.Text = LocalizedText.GetString("CustomizeDialog_NewToolbar");
            this.mnuRenameToolbar.Text = LocalizedText.GetString("CustomizeDialog_Rename");
            this.mnuResetToolbar.Text = LocalizedText.GetString("CustomizeDialog_ResetMidAmp");

            tabMain.Tabs["Commands"].Text = LocalizedText.GetString("CustomizeDialog_Commands");
            this.mnuSortCommands.Text = LocalizedText.GetString("CustomizeDialog_SortCommands");

            this.lblSelectedCommand.Text = LocalizedText.GetString("CustomizeDialog_SelectedCommand");

            this.cmdModifySelection.Text = LocalizedText.GetString("CustomizeDialog_ModifySelection");
            this.cmdCommandDescription.Text = LocalizedText.GetString("CustomizeDialog_Description");
            this.cmdRearrangeCommands.Text = LocalizedText.GetString("CustomizeDialog_RearrangeCommands");
            label3.Text = LocalizedText.GetString("CustomizeDialog_CommandsEndAmp");
            label2.Text = LocalizedText.GetString("CustomizeDialog_CategoriesMidAmp");

            tabMain.Tabs["Tools"].Text = LocalizedText.GetString("CustomizeDialog_Tools");
            // The property tabs use display-style keys that contain spaces, "Basic Props" and "All
            // Props", and these must match the designer keys exactly.
            tabProps.Tabs["Basic Props"].Text = LocalizedText.GetString("CustomizeDialog_BasicProps");

            this.opSmallImages.Text = LocalizedText.GetString("CustomizeDialog_SmallImage");
            this.opLargeImages.Text = LocalizedText.GetString("CustomizeDialog_LargeImage");

            this.chEnabled.Text = LocalizedText.GetString("CustomizeDialog_Enabled");
            this.label10.Text = LocalizedText.GetString("CustomizeDialog_Caption");            
            this.lblImage.Text = LocalizedText.GetString("CustomizeDialog_Image");

            this.lblCaption.Text = LocalizedText.GetString("CustomizeDialog_CaptionCategoryKey");
            this.lblUniqueToolProps.Text = LocalizedText.GetString("CustomizeDialog_QuestionProperties");
            this.label13.Text = LocalizedText.GetString("CustomizeDialog_Key");
            this.label11.Text = LocalizedText.GetString("CustomizeDialog_Category");
            
            this.lblEnabledVisible.Text = LocalizedText.GetString("CustomizeDialog_EnabledVisible");
            this.label14.Text = LocalizedText.GetString("CustomizeDialog_Shortcut");
            this.chVisible.Text = LocalizedText.GetString("CustomizeDialog_Visible");

            tabProps.Tabs["All Props"].Text = LocalizedText.GetString("CustomizeDialog_AllProps");
            // The Text of the full property grid is localized as well, in the same way as the
            // other controls.
            this.pgTools.Text = LocalizedText.GetString("CustomizeDialog_PgTools");
            this.mnuNewTool.Text = LocalizedText.GetString("CustomizeDialog_NewTool");
            this.mnuCopyTool.Text = LocalizedText.GetString("CustomizeDialog_CreateCopyOfTool");
            this.mnuDeleteTool.Text = LocalizedText.GetString("CustomizeDialog_DeleteTool");
            this.mnuSortTools.Text = LocalizedText.GetString("CustomizeDialog_SortToolsAlphabetically");
            this.label8.Text = LocalizedText.GetString("CustomizeDialog_ToolsByCategory");
            this.cmdNewTool.Text = LocalizedText.GetString("CustomizeDialog_NewBeginAmp");

            tabMain.Tabs["Options"].Text = LocalizedText.GetString("CustomizeDialog_Options");

            this.lblFloatingToolbarFadeDelay.Text = LocalizedText.GetString("CustomizeDialog_FloatingToolbarFadeDelay");
            this.label7.Text = LocalizedText.GetString("CustomizeDialog_MenuAnimations");
            this.chLargeIconsOnMenus.Text = LocalizedText.GetString("CustomizeDialog_LargeIconsOnMenus");
            this.grpOther.Text = LocalizedText.GetString("CustomizeDialog_Other");
            this.grpPersonalized.Text = LocalizedText.GetString("CustomizeDialog_PersonalizedMenusAndToolbars");
            this.cmdResetUsageData.Text = LocalizedText.GetString("CustomizeDialog_ResetMyUsageData");
            this.chAlwaysShowFullMenus.Text = LocalizedText.GetString("CustomizeDialog_AlwaysShowFullMenus");
            this.chShowFullMenusAfterShortDelay.Text = LocalizedText.GetString("CustomizeDialog_ShowFullMenusAfterAShortDelay");
            this.chFontNamesInFont.Text = LocalizedText.GetString("CustomizeDialog_ListFontNamesInTheirFont");
            this.chShowToolTips.Text = LocalizedText.GetString("CustomizeDialog_ShowScreenTipsOnToolbars");
            this.chShowShortcutKeys.Text = LocalizedText.GetString("CustomizeDialog_ShowShortcutKeysInScreenTips");
            this.chLargeIconsOnToolbars.Text = LocalizedText.GetString("CustomizeDialog_LargeIconsOnToolbars");
            this.lblMilliseconds.Text = LocalizedText.GetString("CustomizeDialog_Milliseconds");

            this.cmdClose.Text = LocalizedText.GetString("CustomizeDialog_CloseNoAmp");
            this.cmdKeyboard.Text = LocalizedText.GetString("CustomizeDialog_KeyboardBeginAmp");

            this.mnuImportMenus.Text = LocalizedText.GetString("CustomizeDialog_ImportMenusFromForm");
            this.mnuImportToolbars.Text = LocalizedText.GetString("CustomizeDialog_ImportToolbarsFromForm");

            // The form title is set here. The accessibility block below reads it back for
            // AccessibleName, so this assignment must come first.
            this.Text = LocalizedText.GetString("CustomizeDialog_CustomizeMain");

            this.lblInheritedToolWarning.Text = LocalizedText.GetString("CustomizeDialog_CantModifyInheritedToolProperties");
            this.lblInheritedToolbarWarning.Text = LocalizedText.GetString("CustomizeDialog_CantModifyInheritedToolbarProperties");

            //set tool tips for buttons
            this.toolTip1.SetToolTip( this.cmdDeleteTool, LocalizedText.GetString("CustomizeDlgTooltipDeleteTool") );
            // Only the delete-tool and new-tool buttons get tooltips here; the load/save tooltip
            // is set earlier.
            this.toolTip1.SetToolTip( this.cmdNewTool, LocalizedText.GetString("CustomizeDlgTooltipCreateNewTool") );
            #endregion //Localize Strings
            #region Accessibility
            // Every AccessibleName below is copied from a Text value assigned above. This block
            // must therefore stay after the localization block; moved earlier, it would expose the
            // designer captions instead of the localized ones.
            this.tabMain.Tabs["Toolbars"].AccessibilityObject.Name = this.tabMain.Tabs["Toolbars"].Text;
            this.cmdNewToolbar.AccessibleName = this.cmdNewToolbar.Text;
            this.cmdNewToolbar.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_New_Toolbar_AccessibleDescription" );
            this.cmdResetToolbar.AccessibleName = this.cmdResetToolbar.Text;
            this.cmdResetToolbar.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_Reset_Toolbar_AccessibleDescription" );
            this.cmdRenameToolbar.AccessibleName = this.cmdRenameToolbar.Text;
            this.cmdRenameToolbar.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_Rename_Toolbar_AccessibleDescription" );
            this.cmdDeleteToolbar.AccessibleName = this.cmdDeleteToolbar.Text;
            this.cmdDeleteToolbar.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_Delete_Toolbar_AccessibleDescription" );
            this.cmdDeleteTool.AccessibleName = this.cmdDeleteTool.Text;
            this.cmdDeleteTool.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_Delete_Tool_AccessibleDescription" );
            this.tabMain.Tabs["Commands"].AccessibilityObject.Name = this.tabMain.Tabs["Commands"].Text;
            this.cmdModifySelection.AccessibleName = this.cmdModifySelection.Text;
            this.cmdModifySelection.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_ModifySelection_AccessibleDescription" );
            
            this.cmdRearrangeCommands.AccessibleName = this.cmdRearrangeCommands.Text;
            this.cmdRearrangeCommands.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_RearrangeCommands_AccessibleDescription" );
            this.tabMain.Tabs["Options"].AccessibilityObject.Name = this.tabMain.Tabs["Options"].Text;
            // The numeric editor has no caption of its own, so it takes its accessible name from
            // the label beside it.
            this.spinFloatingToolbarFadeDelay.AccessibleName = this.lblFloatingToolbarFadeDelay.Text;
            this.spinFloatingToolbarFadeDelay.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_FloatingToolbarFadeDelay_AccessibleDescription" );
            
            this.chLargeIconsOnMenus.AccessibleName = this.chLargeIconsOnMenus.Text;
            this.chLargeIconsOnMenus.AccessibleDescription = LocalizedText.GetString("CustomizeDialog_LargeIconsOnMenus_AccessibleDescription");
            this.cmdResetUsageData.AccessibleName = this.cmdResetUsageData.Text;
            this.cmdResetUsageData.AccessibleDescription = LocalizedText.GetString("CustomizeDialog_ResetMyUsageData_AccessibleDescription");
            this.chAlwaysShowFullMenus.AccessibleName = this.chAlwaysShowFullMenus.Text;
            this.chAlwaysShowFullMenus.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_AlwaysShowFullMenus_AccessibleDescription" );
            this.chShowFullMenusAfterShortDelay.AccessibleName = this.chShowFullMenusAfterShortDelay.Text;
            this.chShowFullMenusAfterShortDelay.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_ShowFullMenusAfterAShortDelay_AccessibleDescription" );
            this.chFontNamesInFont.AccessibleName = this.chFontNamesInFont.Text;
            this.chFontNamesInFont.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_ListFontNamesInTheirFont_AccessibleDescription" );
            this.chShowToolTips.AccessibleName = this.chShowToolTips.Text;
            this.chShowToolTips.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_ShowScreenTipsOnToolbars_AccessibleDescription" );
            this.chShowShortcutKeys.AccessibleName = this.chShowShortcutKeys.Text;
            this.chShowShortcutKeys.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_ShowShortcutKeysInScreenTips_AccessibleDescription" );
            this.chLargeIconsOnToolbars.AccessibleName = this.chLargeIconsOnToolbars.Text;
            this.chLargeIconsOnToolbars.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_LargeIconsOnToolbars_AccessibleDescription" );

            // Like the fade-delay editor, the combo has no caption, so label7's localized text
            // serves as its accessible name.
            this.coMenuAnimations.AccessibleName = this.label7.Text;
            this.coMenuAnimations.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_MenuAnimations_AccessibleDescription" );

            // The close button gets an accessible name but no description, unlike the other
            // buttons here.
            this.cmdClose.AccessibleName = this.cmdClose.Text;
            
            this.cmdKeyboard.AccessibleName = this.cmdKeyboard.Text;
            this.cmdKeyboard.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_KeyboardBeginAmp_AccessibleDescription" );
            this.AccessibleName = this.Text;
            this.AccessibleDescription = LocalizedText.GetString( "CustomizeDialog_CustomizeMain_AccessibleDescription" );
            #endregion //Accessibility
        }

        /// <summary>
        /// Unhook events
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed cleanup happens only when disposing is true. On the finalizer path, when
            // disposing is false, only the base call below runs.
            if ( disposing )
            {
                // Tool deselection runs first, before the toolbar grid and the customizer are torn
                // down.
                this.OnToolDeselected();

                // Release the reference in the ToolGridProperty to the toolbar on dispose.
                // 
                if (this.pgToolbars.SelectedObject != null)
                {
                    ((UltraToolbar)this.pgToolbars.SelectedObject).SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    // The handler is removed before SelectedObject is cleared, because once the
                    // grid is cleared the toolbar can no longer be reached to unsubscribe.
                    this.pgToolbars.SelectedObject = null;
                }
                
                // The field is set to null after disposal, so a second Dispose call skips this
                // block.
                if (this.toolCustomizer != null)
                {
                    this.toolCustomizer.Dispose();
                    this.toolCustomizer = null;
                }

                // The resize handler is removed only when the dialog was built in design mode. In
                // C#, removing a delegate that was never attached has no effect.
                if ( this.designMode ) {
                    //unhook some events in design mode
                    this.lstTools.Resize -= new EventHandler( this.OnToolListResized );
                }
            }

            // The base call runs whether disposing is true or false.
            base.Dispose (disposing);
        }	
        #endregion //Constructor and Disposal

        #region Base class overrides
        /// <summary>
        /// Applies the application styling settings and sizes the group boxes to their headers.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The style is set before the base call since the base resizes things
            // based on the font which may conflict with the appstyling settings.
            //
            inboxControlStyler1.ApplyAppStyling = useAppStyling ? ApplyAppStyling.Full : ApplyAppStyling.Off;
            // Both names are applied before base.OnLoad, because the base load resizes controls
            // based on the font, as the comment above explains.
            inboxControlStyler1.DefaultStyleSetName = this.styleSetName;
            inboxControlStyler1.DefaultStyleLibraryName = this.styleLibraryName;

            // Form.OnLoad raises the Load event, so Load handlers see the styler already
            // configured.
            base.OnLoad(e);

            // After the base load, this pushes the styling flag, the style set and the library
            // name down to the form's child controls. This call reads the StyleSetName property,
            // while the styler above took the styleSetName field.
            Infragistics.Win.AppStyling.StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(this, this.useAppStyling, this.StyleSetName, true, this.styleLibraryName);
                            
            // The group box element is drawn based on the header because the header extends to the edges.
            Infragistics.Win.Misc.GroupBoxHeaderUIElement headerElement = this.grpOther.UIElement.GetDescendant(typeof(Infragistics.Win.Misc.GroupBoxHeaderUIElement)) as Infragistics.Win.Misc.GroupBoxHeaderUIElement;
            
            // If no header element is found, the height keeps its designer value. If the header is
            // found and, for example, 20 pixels tall, the group box becomes 20 pixels tall,
            // because its border is drawn from the header.
            if (headerElement != null)
                this.grpOther.Height = headerElement.Rect.Height;

            // The personalized-menus group box is handled the same way: it looks up its header
            // element and, if one is found, takes the header's height.
            headerElement = this.grpPersonalized.UIElement.GetDescendant(typeof(Infragistics.Win.Misc.GroupBoxHeaderUIElement)) as Infragistics.Win.Misc.GroupBoxHeaderUIElement;

            if (headerElement != null)
                this.grpPersonalized.Height = headerElement.Rect.Height;
        }
        #endregion //Base class overrides
    }
}
