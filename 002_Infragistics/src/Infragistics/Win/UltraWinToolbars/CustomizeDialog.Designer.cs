namespace Infragistics.Win.UltraWinToolbars
{
    public partial class CustomizeDialog : System.Windows.Forms.Form, IOwnedForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinEditors.SpinEditorButton spinEditorButton1 = new Infragistics.Win.UltraWinEditors.SpinEditorButton();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizeDialog));
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pnlBasicProps = new System.Windows.Forms.Panel();
            this.pnlBasicPropsInner = new System.Windows.Forms.Panel();
            this.opSmallImages = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.coCategory = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.coShortcut = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.label10 = new Infragistics.Win.Misc.UltraLabel();
            this.lblImage = new Infragistics.Win.Misc.UltraLabel();
            this.pgUniqueToolProps = new Infragistics.Shared.UltraPropPagePropertyGrid();
            this.txtCaption = new System.Windows.Forms.TextBox();
            this.lblCaption = new Infragistics.Win.Misc.UltraLabel();
            this.lblUniqueToolProps = new Infragistics.Win.Misc.UltraLabel();
            this.label13 = new Infragistics.Win.Misc.UltraLabel();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.label14 = new Infragistics.Win.Misc.UltraLabel();
            this.label11 = new Infragistics.Win.Misc.UltraLabel();
            this.lblEnabledVisible = new Infragistics.Win.Misc.UltraLabel();
            this.chVisible = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.pnlSmallImages = new System.Windows.Forms.Panel();
            this.pnlLargeImages = new System.Windows.Forms.Panel();
            this.opLargeImages = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pgTools = new Infragistics.Shared.UltraPropPagePropertyGrid();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlToolbars2 = new System.Windows.Forms.Panel();
            this.cmdNewToolbar = new Infragistics.Win.Misc.UltraButton();
            this.cmdResetToolbar = new Infragistics.Win.Misc.UltraButton();
            this.cmdRenameToolbar = new Infragistics.Win.Misc.UltraButton();
            this.cmdImport = new Infragistics.Win.Misc.UltraButton();
            this.cmdDeleteToolbar = new Infragistics.Win.Misc.UltraButton();
            this.cmdLoadSave = new Infragistics.Win.Misc.UltraButton();
            this.pnlToolbars = new System.Windows.Forms.Panel();
            this.pgToolbars = new Infragistics.Shared.UltraPropPagePropertyGrid();
            this.spToolbars = new System.Windows.Forms.Splitter();
            this.lstToolbars = new System.Windows.Forms.CheckedListBox();
            this.contextMenuToolbars = new System.Windows.Forms.ContextMenu();
            this.mnuNewToolbar = new System.Windows.Forms.MenuItem();
            this.mnuRenameToolbar = new System.Windows.Forms.MenuItem();
            this.mnuDeleteToolbar = new System.Windows.Forms.MenuItem();
            this.mnuResetToolbar = new System.Windows.Forms.MenuItem();
            this.label1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lstCommands = new System.Windows.Forms.ListBox();
            this.contextMenuCommands = new System.Windows.Forms.ContextMenu();
            this.mnuSortCommands = new System.Windows.Forms.MenuItem();
            this.lblSelectedCommand = new Infragistics.Win.Misc.UltraLabel();
            this.cmdModifySelection = new Infragistics.Win.Misc.UltraButton();
            this.cmdCommandDescription = new Infragistics.Win.Misc.UltraButton();
            this.label3 = new Infragistics.Win.Misc.UltraLabel();
            this.lstCategories = new System.Windows.Forms.ListBox();
            this.label2 = new Infragistics.Win.Misc.UltraLabel();
            this.cmdRearrangeCommands = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblInheritedToolWarning = new Infragistics.Win.Misc.UltraLabel();
            this.pnlTools = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabProps = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSelectedToolType = new Infragistics.Win.Misc.UltraLabel();
            this.spTools = new System.Windows.Forms.Splitter();
            this.pnlCategoriesAndTools = new System.Windows.Forms.Panel();
            this.lstTools = new System.Windows.Forms.ListBox();
            this.contextMenuTools = new System.Windows.Forms.ContextMenu();
            this.mnuNewTool = new System.Windows.Forms.MenuItem();
            this.mnuCopyTool = new System.Windows.Forms.MenuItem();
            this.mnuDeleteTool = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mnuSortTools = new System.Windows.Forms.MenuItem();
            this.coCategories = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.label8 = new Infragistics.Win.Misc.UltraLabel();
            this.cmdDeleteTool = new Infragistics.Win.Misc.UltraButton();
            this.cmdNewTool = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label7 = new Infragistics.Win.Misc.UltraLabel();
            this.coMenuAnimations = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.chShowShortcutKeys = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chAlwaysShowFullMenus = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chFontNamesInFont = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.grpOther = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblMilliseconds = new Infragistics.Win.Misc.UltraLabel();
            this.grpPersonalized = new Infragistics.Win.Misc.UltraGroupBox();
            this.cmdResetUsageData = new Infragistics.Win.Misc.UltraButton();
            this.spinFloatingToolbarFadeDelay = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.chShowFullMenusAfterShortDelay = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chLargeIconsOnToolbars = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.chLargeIconsOnMenus = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblFloatingToolbarFadeDelay = new Infragistics.Win.Misc.UltraLabel();
            this.chShowToolTips = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.cmdClose = new Infragistics.Win.Misc.UltraButton();
            this.cmdKeyboard = new Infragistics.Win.Misc.UltraButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuImport = new System.Windows.Forms.ContextMenu();
            this.mnuImportMenus = new System.Windows.Forms.MenuItem();
            this.mnuImportToolbars = new System.Windows.Forms.MenuItem();
            this.lblForSizingMinWidthWhenUsingLargeFonts = new Infragistics.Win.Misc.UltraLabel();
            this.lblForSizingMinHeightWhenUsingLargeFonts = new Infragistics.Win.Misc.UltraLabel();
            this.lblInheritedToolbarWarning = new Infragistics.Win.Misc.UltraLabel();
            this.tabMain = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
            this.backgroundPanel = new Infragistics.Win.Misc.UltraGroupBox();
            ultraTabPageControl5.SuspendLayout();
            this.pnlBasicProps.SuspendLayout();
            this.pnlBasicPropsInner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opSmallImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coShortcut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chVisible)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.opLargeImages)).BeginInit();
            this.ultraTabPageControl6.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlToolbars2.SuspendLayout();
            this.pnlToolbars.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.pnlTools.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabProps)).BeginInit();
            this.tabProps.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlCategoriesAndTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coCategories)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coMenuAnimations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chShowShortcutKeys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chAlwaysShowFullMenus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chFontNamesInFont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPersonalized)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFloatingToolbarFadeDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chShowFullMenusAfterShortDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chLargeIconsOnToolbars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chLargeIconsOnMenus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chShowToolTips)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundPanel)).BeginInit();
            this.backgroundPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl5
            // 
            ultraTabPageControl5.Controls.Add(this.pnlBasicProps);
            ultraTabPageControl5.Location = new System.Drawing.Point(0, 20);
            ultraTabPageControl5.Name = "ultraTabPageControl5";
            ultraTabPageControl5.Size = new System.Drawing.Size(194, 168);
            // 
            // pnlBasicProps
            // 
            this.pnlBasicProps.AutoScroll = true;
            this.pnlBasicProps.AutoScrollMinSize = new System.Drawing.Size(154, 600);
            this.pnlBasicProps.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBasicProps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBasicProps.Controls.Add(this.pnlBasicPropsInner);
            this.pnlBasicProps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBasicProps.Location = new System.Drawing.Point(0, 0);
            this.pnlBasicProps.Name = "pnlBasicProps";
            this.pnlBasicProps.Size = new System.Drawing.Size(194, 168);
            this.inboxControlStyler1.SetStyleSettings(this.pnlBasicProps, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlBasicProps.TabIndex = 0;
            // 
            // pnlBasicPropsInner
            // 
            this.pnlBasicPropsInner.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBasicPropsInner.Controls.Add(this.opSmallImages);
            this.pnlBasicPropsInner.Controls.Add(this.chEnabled);
            this.pnlBasicPropsInner.Controls.Add(this.coCategory);
            this.pnlBasicPropsInner.Controls.Add(this.coShortcut);
            this.pnlBasicPropsInner.Controls.Add(this.label10);
            this.pnlBasicPropsInner.Controls.Add(this.lblImage);
            this.pnlBasicPropsInner.Controls.Add(this.pgUniqueToolProps);
            this.pnlBasicPropsInner.Controls.Add(this.txtCaption);
            this.pnlBasicPropsInner.Controls.Add(this.lblCaption);
            this.pnlBasicPropsInner.Controls.Add(this.lblUniqueToolProps);
            this.pnlBasicPropsInner.Controls.Add(this.label13);
            this.pnlBasicPropsInner.Controls.Add(this.txtKey);
            this.pnlBasicPropsInner.Controls.Add(this.label14);
            this.pnlBasicPropsInner.Controls.Add(this.label11);
            this.pnlBasicPropsInner.Controls.Add(this.lblEnabledVisible);
            this.pnlBasicPropsInner.Controls.Add(this.chVisible);
            this.pnlBasicPropsInner.Controls.Add(this.pnlSmallImages);
            this.pnlBasicPropsInner.Controls.Add(this.pnlLargeImages);
            this.pnlBasicPropsInner.Controls.Add(this.opLargeImages);
            this.pnlBasicPropsInner.Cursor = System.Windows.Forms.Cursors.Default;
            this.pnlBasicPropsInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBasicPropsInner.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlBasicPropsInner.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlBasicPropsInner.Location = new System.Drawing.Point(0, 0);
            this.pnlBasicPropsInner.Name = "pnlBasicPropsInner";
            this.pnlBasicPropsInner.Size = new System.Drawing.Size(175, 600);
            this.inboxControlStyler1.SetStyleSettings(this.pnlBasicPropsInner, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlBasicPropsInner.TabIndex = 0;
            this.pnlBasicPropsInner.Resize += new System.EventHandler(this.pnlBasicPropsInner_Resize);
            // 
            // opSmallImages
            // 
            appearance2.TextHAlignAsString = "Center";
            appearance2.TextVAlignAsString = "Middle";
            this.opSmallImages.Appearance = appearance2;
            this.opSmallImages.Checked = true;
            this.opSmallImages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.opSmallImages.Location = new System.Drawing.Point(8, 187);
            this.opSmallImages.Name = "opSmallImages";
            this.opSmallImages.Size = new System.Drawing.Size(80, 24);
            this.opSmallImages.Style = Infragistics.Win.UltraWinEditors.EditCheckStyle.Button;
            this.opSmallImages.TabIndex = 22;
            this.opSmallImages.Text = "Small Image";
            this.opSmallImages.UseMnemonics = true;
            this.opSmallImages.CheckedChanged += new System.EventHandler(this.opSmallImages_CheckedChanged);
            // 
            // chEnabled
            // 
            this.chEnabled.BackColor = System.Drawing.Color.Transparent;
            this.chEnabled.BackColorInternal = System.Drawing.Color.Transparent;
            this.chEnabled.Location = new System.Drawing.Point(8, 138);
            this.chEnabled.Name = "chEnabled";
            this.chEnabled.Size = new System.Drawing.Size(96, 16);
            this.chEnabled.TabIndex = 21;
            this.chEnabled.Text = "Enabled";
            this.chEnabled.UseMnemonics = true;
            this.chEnabled.CheckedChanged += new System.EventHandler(this.chEnabled_CheckedChanged);
            // 
            // coCategory
            // 
            this.coCategory.AlwaysInEditMode = true;
            this.coCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.coCategory.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.None;
            this.coCategory.Location = new System.Drawing.Point(56, 56);
            this.coCategory.Name = "coCategory";
            this.coCategory.Size = new System.Drawing.Size(109, 22);
            this.coCategory.TabIndex = 20;
            this.coCategory.SelectionChanged += new System.EventHandler(this.coCategory_SelectionChanged);
            this.coCategory.Enter += new System.EventHandler(this.coCategory_Enter);
            this.coCategory.Leave += new System.EventHandler(this.coCategory_Leave);
            this.coCategory.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.coCategory_KeyPress);
            // 
            // coShortcut
            // 
            this.coShortcut.AlwaysInEditMode = true;
            this.coShortcut.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.None;
            this.coShortcut.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.coShortcut.Location = new System.Drawing.Point(8, 409);
            this.coShortcut.Name = "coShortcut";
            this.coShortcut.Size = new System.Drawing.Size(140, 22);
            this.coShortcut.TabIndex = 18;
            this.coShortcut.SelectionChanged += new System.EventHandler(this.coShortcut_SelectionChanged);
            this.coShortcut.Enter += new System.EventHandler(this.coShortcut_Enter);
            this.coShortcut.Leave += new System.EventHandler(this.coShortcut_Leave);
            // 
            // label10
            // 
            appearance3.TextHAlignAsString = "Right";
            appearance3.TextVAlignAsString = "Top";
            this.label10.Appearance = appearance3;
            this.label10.BackColorInternal = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(8, 31);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 16);
            this.label10.TabIndex = 17;
            this.label10.Text = "Caption";
            // 
            // lblImage
            // 
            this.lblImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance11.TextHAlignAsString = "Center";
            appearance11.TextVAlignAsString = "Middle";
            this.lblImage.Appearance = appearance11;
            this.lblImage.BackColorInternal = System.Drawing.Color.Transparent;
            this.lblImage.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblImage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImage.Location = new System.Drawing.Point(9, 166);
            this.lblImage.Name = "lblImage";
            this.lblImage.Size = new System.Drawing.Size(158, 16);
            this.lblImage.TabIndex = 13;
            this.lblImage.Text = "&Image";
            // 
            // pgUniqueToolProps
            // 
            this.pgUniqueToolProps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pgUniqueToolProps.BackColor = System.Drawing.SystemColors.Window;
            this.pgUniqueToolProps.CommandsActiveLinkColor = System.Drawing.SystemColors.ActiveCaption;
            this.pgUniqueToolProps.CommandsBackColor = System.Drawing.SystemColors.Window;
            this.pgUniqueToolProps.CommandsDisabledLinkColor = System.Drawing.SystemColors.ControlDark;
            this.pgUniqueToolProps.CommandsLinkColor = System.Drawing.SystemColors.ActiveCaption;
            this.pgUniqueToolProps.Cursor = System.Windows.Forms.Cursors.Default;
            this.pgUniqueToolProps.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pgUniqueToolProps.HelpVisible = false;
            this.pgUniqueToolProps.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.pgUniqueToolProps.Location = new System.Drawing.Point(9, 466);
            this.pgUniqueToolProps.Name = "pgUniqueToolProps";
            this.pgUniqueToolProps.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.pgUniqueToolProps.Size = new System.Drawing.Size(158, 112);
            this.inboxControlStyler1.SetStyleSettings(this.pgUniqueToolProps, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.pgUniqueToolProps.TabIndex = 16;
            this.pgUniqueToolProps.ToolbarVisible = false;
            // 
            // txtCaption
            // 
            this.txtCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCaption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCaption.Location = new System.Drawing.Point(56, 28);
            this.txtCaption.Name = "txtCaption";
            this.txtCaption.Size = new System.Drawing.Size(108, 21);
            this.inboxControlStyler1.SetStyleSettings(this.txtCaption, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.txtCaption.TabIndex = 12;
            this.txtCaption.Leave += new System.EventHandler(this.txtCaption_Leave);
            this.txtCaption.Enter += new System.EventHandler(this.txtCaption_Enter);
            // 
            // lblCaption
            // 
            this.lblCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.TextHAlignAsString = "Center";
            appearance4.TextVAlignAsString = "Middle";
            this.lblCaption.Appearance = appearance4;
            this.lblCaption.BackColorInternal = System.Drawing.Color.Transparent;
            this.lblCaption.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCaption.Location = new System.Drawing.Point(8, 6);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(159, 16);
            this.lblCaption.TabIndex = 11;
            this.lblCaption.Text = "&Caption, Category, Key";
            // 
            // lblUniqueToolProps
            // 
            this.lblUniqueToolProps.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance5.TextHAlignAsString = "Center";
            appearance5.TextVAlignAsString = "Middle";
            this.lblUniqueToolProps.Appearance = appearance5;
            this.lblUniqueToolProps.BackColorInternal = System.Drawing.Color.Transparent;
            this.lblUniqueToolProps.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblUniqueToolProps.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUniqueToolProps.Location = new System.Drawing.Point(9, 442);
            this.lblUniqueToolProps.Name = "lblUniqueToolProps";
            this.lblUniqueToolProps.Size = new System.Drawing.Size(158, 16);
            this.lblUniqueToolProps.TabIndex = 15;
            this.lblUniqueToolProps.Text = "\'?????\" Properties";
            // 
            // label13
            // 
            appearance6.TextHAlignAsString = "Right";
            appearance6.TextVAlignAsString = "Top";
            this.label13.Appearance = appearance6;
            this.label13.BackColorInternal = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(8, 87);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(48, 16);
            this.label13.TabIndex = 17;
            this.label13.Text = "Key";
            // 
            // txtKey
            // 
            this.txtKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtKey.Location = new System.Drawing.Point(56, 84);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(108, 21);
            this.inboxControlStyler1.SetStyleSettings(this.txtKey, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.txtKey.TabIndex = 12;
            this.txtKey.Leave += new System.EventHandler(this.txtKey_Leave);
            this.txtKey.Enter += new System.EventHandler(this.txtKey_Enter);
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance7.TextHAlignAsString = "Center";
            appearance7.TextVAlignAsString = "Middle";
            this.label14.Appearance = appearance7;
            this.label14.BackColorInternal = System.Drawing.Color.Transparent;
            this.label14.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.label14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(9, 385);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(158, 16);
            this.label14.TabIndex = 15;
            this.label14.Text = "Shortcut";
            // 
            // label11
            // 
            appearance8.TextHAlignAsString = "Right";
            appearance8.TextVAlignAsString = "Top";
            this.label11.Appearance = appearance8;
            this.label11.BackColorInternal = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(0, 59);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(56, 16);
            this.label11.TabIndex = 17;
            this.label11.Text = "Category";
            // 
            // lblEnabledVisible
            // 
            this.lblEnabledVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.TextHAlignAsString = "Center";
            appearance1.TextVAlignAsString = "Middle";
            this.lblEnabledVisible.Appearance = appearance1;
            this.lblEnabledVisible.BackColorInternal = System.Drawing.Color.Transparent;
            this.lblEnabledVisible.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblEnabledVisible.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnabledVisible.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEnabledVisible.Location = new System.Drawing.Point(8, 117);
            this.lblEnabledVisible.Name = "lblEnabledVisible";
            this.lblEnabledVisible.Size = new System.Drawing.Size(159, 16);
            this.lblEnabledVisible.TabIndex = 11;
            this.lblEnabledVisible.Text = "Enabled, Visible";
            // 
            // chVisible
            // 
            this.chVisible.BackColor = System.Drawing.Color.Transparent;
            this.chVisible.BackColorInternal = System.Drawing.Color.Transparent;
            this.chVisible.Location = new System.Drawing.Point(104, 138);
            this.chVisible.Name = "chVisible";
            this.chVisible.Size = new System.Drawing.Size(96, 16);
            this.chVisible.TabIndex = 21;
            this.chVisible.Text = "Visible";
            this.chVisible.UseMnemonics = true;
            this.chVisible.CheckedChanged += new System.EventHandler(this.chVisible_CheckedChanged);
            // 
            // pnlSmallImages
            // 
            this.pnlSmallImages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSmallImages.Location = new System.Drawing.Point(8, 215);
            this.pnlSmallImages.Name = "pnlSmallImages";
            this.pnlSmallImages.Size = new System.Drawing.Size(159, 159);
            this.inboxControlStyler1.SetStyleSettings(this.pnlSmallImages, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlSmallImages.TabIndex = 13;
            this.pnlSmallImages.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.imageSelectionControl1});
            this.imageSelectionControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.imageSelectionControl1.Name = "imageSelectionControl1";
            this.imageSelectionControl1.ShowPreview = true;
            this.imageSelectionControl1.Size = new System.Drawing.Size(144, 159);
            this.imageSelectionControl1.TabIndex = 0;
            this.imageSelectionControl1.OnImageSelected += new ImageSelectionControl.OnImageSelectedEventHandler(this.imageSelectionControl1_OnImageSelected);
            // 
            // pnlLargeImages
            // 
            this.pnlLargeImages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLargeImages.Location = new System.Drawing.Point(8, 215);
            this.pnlLargeImages.Name = "pnlLargeImages";
            this.pnlLargeImages.Size = new System.Drawing.Size(159, 159);
            this.inboxControlStyler1.SetStyleSettings(this.pnlLargeImages, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlLargeImages.TabIndex = 14;
            this.pnlLargeImages.Visible = false;
            this.pnlLargeImages.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.imageSelectionControl2});
            this.imageSelectionControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.imageSelectionControl2.Name = "imageSelectionControl2";
            this.imageSelectionControl2.ShowPreview = true;
            this.imageSelectionControl2.Size = new System.Drawing.Size(144, 159);
            this.imageSelectionControl2.TabIndex = 0;
            this.imageSelectionControl2.OnImageSelected += new ImageSelectionControl.OnImageSelectedEventHandler(this.imageSelectionControl2_OnImageSelected);
            // 
            // opLargeImages
            // 
            this.opLargeImages.Cursor = System.Windows.Forms.Cursors.Default;
            this.opLargeImages.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.opLargeImages.ForeColor = System.Drawing.SystemColors.ControlText;
            this.opLargeImages.Location = new System.Drawing.Point(104, 187);
            this.opLargeImages.Name = "opLargeImages";
            this.opLargeImages.Size = new System.Drawing.Size(80, 24);
            this.opLargeImages.Style = Infragistics.Win.UltraWinEditors.EditCheckStyle.Button;
            this.opLargeImages.TabIndex = 22;
            this.opLargeImages.Text = "Large Image";
            this.opLargeImages.UseMnemonics = true;
            this.opLargeImages.CheckedChanged += new System.EventHandler(this.opLargeImages_CheckedChanged);
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.pgTools);
            this.ultraTabPageControl6.Cursor = System.Windows.Forms.Cursors.Default;
            this.ultraTabPageControl6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(194, 168);
            // 
            // pgTools
            // 
            this.pgTools.BackColor = System.Drawing.SystemColors.Control;
            this.pgTools.CommandsActiveLinkColor = System.Drawing.SystemColors.ActiveCaption;
            this.pgTools.CommandsBackColor = System.Drawing.SystemColors.Window;
            this.pgTools.CommandsDisabledLinkColor = System.Drawing.SystemColors.ControlDark;
            this.pgTools.CommandsLinkColor = System.Drawing.SystemColors.ActiveCaption;
            this.pgTools.Cursor = System.Windows.Forms.Cursors.Default;
            this.pgTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgTools.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pgTools.HelpVisible = false;
            this.pgTools.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.pgTools.Location = new System.Drawing.Point(0, 0);
            this.pgTools.Name = "pgTools";
            this.pgTools.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.pgTools.Size = new System.Drawing.Size(194, 168);
            this.inboxControlStyler1.SetStyleSettings(this.pgTools, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.pgTools.TabIndex = 20;
            this.pgTools.ToolbarVisible = false;
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.panel3);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(364, 271);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.pnlToolbars2);
            this.panel3.Controls.Add(this.pnlToolbars);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(364, 271);
            this.inboxControlStyler1.SetStyleSettings(this.panel3, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.panel3.TabIndex = 0;
            // 
            // pnlToolbars2
            // 
            this.pnlToolbars2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlToolbars2.BackColor = System.Drawing.Color.Transparent;
            this.pnlToolbars2.Controls.Add(this.cmdNewToolbar);
            this.pnlToolbars2.Controls.Add(this.cmdResetToolbar);
            this.pnlToolbars2.Controls.Add(this.cmdRenameToolbar);
            this.pnlToolbars2.Controls.Add(this.cmdImport);
            this.pnlToolbars2.Controls.Add(this.cmdDeleteToolbar);
            this.pnlToolbars2.Controls.Add(this.cmdLoadSave);
            this.pnlToolbars2.Location = new System.Drawing.Point(247, 24);
            this.pnlToolbars2.Name = "pnlToolbars2";
            this.pnlToolbars2.Size = new System.Drawing.Size(104, 240);
            this.inboxControlStyler1.SetStyleSettings(this.pnlToolbars2, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlToolbars2.TabIndex = 9;
            // 
            // cmdNewToolbar
            // 
            this.cmdNewToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNewToolbar.Location = new System.Drawing.Point(0, 0);
            this.cmdNewToolbar.Name = "cmdNewToolbar";
            this.cmdNewToolbar.Size = new System.Drawing.Size(104, 22);
            this.cmdNewToolbar.TabIndex = 0;
            this.cmdNewToolbar.Text = "&New...";
            this.cmdNewToolbar.Click += new System.EventHandler(this.cmdNewToolbar_Click);
            // 
            // cmdResetToolbar
            // 
            this.cmdResetToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdResetToolbar.Enabled = false;
            this.cmdResetToolbar.Location = new System.Drawing.Point(0, 84);
            this.cmdResetToolbar.Name = "cmdResetToolbar";
            this.cmdResetToolbar.Size = new System.Drawing.Size(104, 22);
            this.cmdResetToolbar.TabIndex = 3;
            this.cmdResetToolbar.Text = "&Reset...";
            this.cmdResetToolbar.Click += new System.EventHandler(this.cmdResetToolbar_Click);
            // 
            // cmdRenameToolbar
            // 
            this.cmdRenameToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRenameToolbar.Enabled = false;
            this.cmdRenameToolbar.Location = new System.Drawing.Point(0, 28);
            this.cmdRenameToolbar.Name = "cmdRenameToolbar";
            this.cmdRenameToolbar.Size = new System.Drawing.Size(104, 22);
            this.cmdRenameToolbar.TabIndex = 1;
            this.cmdRenameToolbar.Text = "R&ename...";
            this.cmdRenameToolbar.Click += new System.EventHandler(this.cmdRenameToolbar_Click);
            // 
            // cmdImport
            // 
            this.cmdImport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdImport.Location = new System.Drawing.Point(0, 216);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(104, 22);
            this.cmdImport.TabIndex = 5;
            this.cmdImport.Text = "Import..";
            this.toolTip1.SetToolTip(this.cmdImport, "Import Form\'s Main Menu");
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // cmdDeleteToolbar
            // 
            this.cmdDeleteToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDeleteToolbar.Enabled = false;
            this.cmdDeleteToolbar.Location = new System.Drawing.Point(0, 56);
            this.cmdDeleteToolbar.Name = "cmdDeleteToolbar";
            this.cmdDeleteToolbar.Size = new System.Drawing.Size(104, 22);
            this.cmdDeleteToolbar.TabIndex = 2;
            this.cmdDeleteToolbar.Text = "&Delete...";
            this.cmdDeleteToolbar.Click += new System.EventHandler(this.cmdDeleteToolbar_Click);
            // 
            // cmdLoadSave
            // 
            this.cmdLoadSave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdLoadSave.Location = new System.Drawing.Point(0, 187);
            this.cmdLoadSave.Name = "cmdLoadSave";
            this.cmdLoadSave.Size = new System.Drawing.Size(104, 22);
            this.cmdLoadSave.TabIndex = 4;
            this.cmdLoadSave.Text = "Load/Save...";
            this.toolTip1.SetToolTip(this.cmdLoadSave, "Load/Save UltraToolbarsManager Configuration");
            this.cmdLoadSave.Click += new System.EventHandler(this.cmdLoadSave_Click);
            // 
            // pnlToolbars
            // 
            this.pnlToolbars.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlToolbars.BackColor = System.Drawing.Color.Transparent;
            this.pnlToolbars.Controls.Add(this.pgToolbars);
            this.pnlToolbars.Controls.Add(this.spToolbars);
            this.pnlToolbars.Controls.Add(this.lstToolbars);
            this.pnlToolbars.Location = new System.Drawing.Point(7, 24);
            this.pnlToolbars.Name = "pnlToolbars";
            this.pnlToolbars.Size = new System.Drawing.Size(232, 239);
            this.inboxControlStyler1.SetStyleSettings(this.pnlToolbars, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlToolbars.TabIndex = 8;
            // 
            // pgToolbars
            // 
            this.pgToolbars.CommandsActiveLinkColor = System.Drawing.SystemColors.ActiveCaption;
            this.pgToolbars.CommandsBackColor = System.Drawing.SystemColors.Window;
            this.pgToolbars.CommandsDisabledLinkColor = System.Drawing.SystemColors.ControlDark;
            this.pgToolbars.CommandsLinkColor = System.Drawing.SystemColors.ActiveCaption;
            this.pgToolbars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgToolbars.HelpVisible = false;
            this.pgToolbars.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.pgToolbars.Location = new System.Drawing.Point(140, 0);
            this.pgToolbars.Name = "pgToolbars";
            this.pgToolbars.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.pgToolbars.Size = new System.Drawing.Size(92, 239);
            this.inboxControlStyler1.SetStyleSettings(this.pgToolbars, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.pgToolbars.TabIndex = 3;
            this.pgToolbars.ToolbarVisible = false;
            // 
            // spToolbars
            // 
            this.spToolbars.BackColor = System.Drawing.SystemColors.Window;
            this.spToolbars.Location = new System.Drawing.Point(136, 0);
            this.spToolbars.Name = "spToolbars";
            this.spToolbars.Size = new System.Drawing.Size(4, 239);
            this.inboxControlStyler1.SetStyleSettings(this.spToolbars, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.spToolbars.TabIndex = 2;
            this.spToolbars.TabStop = false;
            // 
            // lstToolbars
            // 
            this.lstToolbars.ContextMenu = this.contextMenuToolbars;
            this.lstToolbars.Dock = System.Windows.Forms.DockStyle.Left;
            this.lstToolbars.IntegralHeight = false;
            this.lstToolbars.Location = new System.Drawing.Point(0, 0);
            this.lstToolbars.Name = "lstToolbars";
            this.lstToolbars.Size = new System.Drawing.Size(136, 239);
            this.inboxControlStyler1.SetStyleSettings(this.lstToolbars, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.lstToolbars.TabIndex = 1;
            this.lstToolbars.SelectedIndexChanged += new System.EventHandler(this.lstToolbars_SelectedIndexChanged);
            this.lstToolbars.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstToolbars_ItemCheck);
            this.lstToolbars.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstToolbars_MouseDown);
            // 
            // contextMenuToolbars
            // 
            this.contextMenuToolbars.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuNewToolbar,
            this.mnuRenameToolbar,
            this.mnuDeleteToolbar,
            this.mnuResetToolbar});
            this.contextMenuToolbars.Popup += new System.EventHandler(this.contextMenuToolbars_Popup);
            // 
            // mnuNewToolbar
            // 
            this.mnuNewToolbar.Index = 0;
            this.mnuNewToolbar.Text = "&New Toolbar...";
            this.mnuNewToolbar.Click += new System.EventHandler(this.mnuNewToolbar_Click);
            // 
            // mnuRenameToolbar
            // 
            this.mnuRenameToolbar.Index = 1;
            this.mnuRenameToolbar.Text = "&Rename...";
            this.mnuRenameToolbar.Click += new System.EventHandler(this.mnuRenameToolbar_Click);
            // 
            // mnuDeleteToolbar
            // 
            this.mnuDeleteToolbar.Index = 2;
            this.mnuDeleteToolbar.Text = "&Delete...";
            this.mnuDeleteToolbar.Click += new System.EventHandler(this.mnuDeleteToolbar_Click);
            // 
            // mnuResetToolbar
            // 
            this.mnuResetToolbar.Index = 3;
            this.mnuResetToolbar.Text = "R&eset...";
            this.mnuResetToolbar.Click += new System.EventHandler(this.mnuResetToolbar_Click);
            // 
            // label1
            // 
            this.label1.BackColorInternal = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(7, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 16);
            this.label1.TabIndex = 7;
            this.label1.Text = "Toolbars";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.lstCommands);
            this.ultraTabPageControl2.Controls.Add(this.lblSelectedCommand);
            this.ultraTabPageControl2.Controls.Add(this.cmdModifySelection);
            this.ultraTabPageControl2.Controls.Add(this.cmdCommandDescription);
            this.ultraTabPageControl2.Controls.Add(this.label3);
            this.ultraTabPageControl2.Controls.Add(this.lstCategories);
            this.ultraTabPageControl2.Controls.Add(this.label2);
            this.ultraTabPageControl2.Controls.Add(this.cmdRearrangeCommands);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(364, 271);
            // 
            // lstCommands
            // 
            this.lstCommands.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lstCommands.ContextMenu = this.contextMenuCommands;
            this.lstCommands.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lstCommands.IntegralHeight = false;
            this.lstCommands.Location = new System.Drawing.Point(160, 24);
            this.lstCommands.Name = "lstCommands";
            this.lstCommands.ScrollAlwaysVisible = true;
            this.lstCommands.Size = new System.Drawing.Size(184, 142);
            this.inboxControlStyler1.SetStyleSettings(this.lstCommands, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.lstCommands.TabIndex = 3;
            this.lstCommands.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawItem);
            this.lstCommands.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.OnMeasureItem);
            this.lstCommands.SelectedIndexChanged += new System.EventHandler(this.lstCommands_SelectedIndexChanged);
            this.lstCommands.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstCommands_MouseDown);
            // 
            // contextMenuCommands
            // 
            this.contextMenuCommands.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuSortCommands});
            // 
            // mnuSortCommands
            // 
            this.mnuSortCommands.Index = 0;
            this.mnuSortCommands.Text = "Sort Commands Alphabetically";
            this.mnuSortCommands.Click += new System.EventHandler(this.mnuSortCommands_Click);
            // 
            // lblSelectedCommand
            // 
            this.lblSelectedCommand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSelectedCommand.BackColorInternal = System.Drawing.Color.Transparent;
            this.lblSelectedCommand.Location = new System.Drawing.Point(8, 175);
            this.lblSelectedCommand.Name = "lblSelectedCommand";
            this.lblSelectedCommand.Size = new System.Drawing.Size(144, 16);
            this.lblSelectedCommand.TabIndex = 4;
            this.lblSelectedCommand.Text = "Selected command:";
            // 
            // cmdModifySelection
            // 
            this.cmdModifySelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
            appearance10.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance10.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance10.TextHAlignAsString = "Center";
            appearance10.TextVAlignAsString = "Middle";
            this.cmdModifySelection.Appearance = appearance10;
            this.cmdModifySelection.Enabled = false;
            this.cmdModifySelection.Location = new System.Drawing.Point(136, 191);
            this.cmdModifySelection.Name = "cmdModifySelection";
            this.cmdModifySelection.Size = new System.Drawing.Size(192, 24);
            this.cmdModifySelection.TabIndex = 6;
            this.cmdModifySelection.Text = "Modify Selection";
            this.cmdModifySelection.Click += new System.EventHandler(this.cmdModifySelection_Click);
            // 
            // cmdCommandDescription
            // 
            this.cmdCommandDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance12.TextHAlignAsString = "Center";
            appearance12.TextVAlignAsString = "Middle";
            this.cmdCommandDescription.Appearance = appearance12;
            this.cmdCommandDescription.Enabled = false;
            this.cmdCommandDescription.Location = new System.Drawing.Point(24, 191);
            this.cmdCommandDescription.Name = "cmdCommandDescription";
            this.cmdCommandDescription.Size = new System.Drawing.Size(104, 24);
            this.cmdCommandDescription.TabIndex = 5;
            this.cmdCommandDescription.Text = "Description";
            this.cmdCommandDescription.Click += new System.EventHandler(this.cmdCommandDescription_Click);
            // 
            // label3
            // 
            this.label3.BackColorInternal = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(160, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(128, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "Comman&ds";
            // 
            // lstCategories
            // 
            this.lstCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lstCategories.IntegralHeight = false;
            this.lstCategories.Location = new System.Drawing.Point(8, 24);
            this.lstCategories.Name = "lstCategories";
            this.lstCategories.Size = new System.Drawing.Size(144, 142);
            this.lstCategories.Sorted = true;
            this.inboxControlStyler1.SetStyleSettings(this.lstCategories, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.lstCategories.TabIndex = 1;
            this.lstCategories.SelectedIndexChanged += new System.EventHandler(this.lstCategories_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.BackColorInternal = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Cate&gories:";
            // 
            // cmdRearrangeCommands
            // 
            this.cmdRearrangeCommands.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdRearrangeCommands.Location = new System.Drawing.Point(136, 224);
            this.cmdRearrangeCommands.Name = "cmdRearrangeCommands";
            this.cmdRearrangeCommands.Size = new System.Drawing.Size(136, 24);
            this.cmdRearrangeCommands.TabIndex = 7;
            this.cmdRearrangeCommands.Text = "&Rearrange Commands...";
            this.cmdRearrangeCommands.Visible = false;
            this.cmdRearrangeCommands.Click += new System.EventHandler(this.cmdRearrangeCommands_Click);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.lblInheritedToolWarning);
            this.ultraTabPageControl3.Controls.Add(this.pnlTools);
            this.ultraTabPageControl3.Controls.Add(this.label8);
            this.ultraTabPageControl3.Controls.Add(this.cmdDeleteTool);
            this.ultraTabPageControl3.Controls.Add(this.cmdNewTool);
            this.ultraTabPageControl3.Cursor = System.Windows.Forms.Cursors.Default;
            this.ultraTabPageControl3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(364, 271);
            // 
            // lblInheritedToolWarning
            // 
            this.lblInheritedToolWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance13.TextHAlignAsString = "Left";
            appearance13.TextVAlignAsString = "Middle";
            this.lblInheritedToolWarning.Appearance = appearance13;
            this.lblInheritedToolWarning.BackColorInternal = System.Drawing.Color.Transparent;
            this.lblInheritedToolWarning.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblInheritedToolWarning.Location = new System.Drawing.Point(168, 243);
            this.lblInheritedToolWarning.Name = "lblInheritedToolWarning";
            this.lblInheritedToolWarning.Size = new System.Drawing.Size(183, 24);
            this.lblInheritedToolWarning.TabIndex = 13;
            this.lblInheritedToolWarning.Text = "Note: Can\'t modify properties of selected tool since it is inherited";
            this.lblInheritedToolWarning.Visible = false;
            // 
            // pnlTools
            // 
            this.pnlTools.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTools.BackColor = System.Drawing.Color.Transparent;
            this.pnlTools.Controls.Add(this.panel2);
            this.pnlTools.Controls.Add(this.panel1);
            this.pnlTools.Controls.Add(this.spTools);
            this.pnlTools.Controls.Add(this.pnlCategoriesAndTools);
            this.pnlTools.Cursor = System.Windows.Forms.Cursors.Default;
            this.pnlTools.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTools.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlTools.Location = new System.Drawing.Point(8, 24);
            this.pnlTools.Name = "pnlTools";
            this.pnlTools.Size = new System.Drawing.Size(348, 210);
            this.inboxControlStyler1.SetStyleSettings(this.pnlTools, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlTools.TabIndex = 12;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tabProps);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(154, 22);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(194, 188);
            this.inboxControlStyler1.SetStyleSettings(this.panel2, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.panel2.TabIndex = 20;
            // 
            // tabProps
            // 
            this.tabProps.Controls.Add(this.ultraTabSharedControlsPage2);
            this.tabProps.Controls.Add(ultraTabPageControl5);
            this.tabProps.Controls.Add(this.ultraTabPageControl6);
            this.tabProps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabProps.Location = new System.Drawing.Point(0, 0);
            this.tabProps.Name = "tabProps";
            this.tabProps.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.tabProps.Size = new System.Drawing.Size(194, 188);
            this.tabProps.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.StateButtons;
            this.tabProps.TabButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            this.tabProps.TabIndex = 12;
            this.tabProps.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            ultraTab1.Key = "Basic Props";
            ultraTab1.TabPage = ultraTabPageControl5;
            ultraTab1.Text = "Basic Props";
            ultraTab2.Key = "All Props";
            ultraTab2.TabPage = this.ultraTabPageControl6;
            ultraTab2.Text = "All Props";
            this.tabProps.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.tabProps.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabProps_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(194, 168);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblSelectedToolType);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(154, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(194, 22);
            this.inboxControlStyler1.SetStyleSettings(this.panel1, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.panel1.TabIndex = 19;
            // 
            // lblSelectedToolType
            // 
            appearance9.TextHAlignAsString = "Center";
            appearance9.TextVAlignAsString = "Middle";
            this.lblSelectedToolType.Appearance = appearance9;
            this.lblSelectedToolType.BackColorInternal = System.Drawing.Color.Transparent;
            this.lblSelectedToolType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSelectedToolType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectedToolType.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblSelectedToolType.Location = new System.Drawing.Point(0, 0);
            this.lblSelectedToolType.Name = "lblSelectedToolType";
            this.lblSelectedToolType.Size = new System.Drawing.Size(194, 22);
            this.lblSelectedToolType.TabIndex = 0;
            // 
            // spTools
            // 
            this.spTools.BackColor = System.Drawing.SystemColors.Window;
            this.spTools.Location = new System.Drawing.Point(150, 0);
            this.spTools.Name = "spTools";
            this.spTools.Size = new System.Drawing.Size(4, 210);
            this.inboxControlStyler1.SetStyleSettings(this.spTools, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.spTools.TabIndex = 17;
            this.spTools.TabStop = false;
            // 
            // pnlCategoriesAndTools
            // 
            this.pnlCategoriesAndTools.Controls.Add(this.lstTools);
            this.pnlCategoriesAndTools.Controls.Add(this.coCategories);
            this.pnlCategoriesAndTools.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCategoriesAndTools.Location = new System.Drawing.Point(0, 0);
            this.pnlCategoriesAndTools.Name = "pnlCategoriesAndTools";
            this.pnlCategoriesAndTools.Size = new System.Drawing.Size(150, 210);
            this.inboxControlStyler1.SetStyleSettings(this.pnlCategoriesAndTools, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.pnlCategoriesAndTools.TabIndex = 16;
            // 
            // lstTools
            // 
            this.lstTools.ContextMenu = this.contextMenuTools;
            this.lstTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstTools.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lstTools.IntegralHeight = false;
            this.lstTools.Location = new System.Drawing.Point(0, 22);
            this.lstTools.Name = "lstTools";
            this.lstTools.Size = new System.Drawing.Size(150, 188);
            this.inboxControlStyler1.SetStyleSettings(this.lstTools, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.lstTools.TabIndex = 1;
            this.lstTools.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawItem);
            this.lstTools.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.OnMeasureItem);
            this.lstTools.SelectedIndexChanged += new System.EventHandler(this.lstTools_SelectedIndexChanged);
            this.lstTools.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstTools_MouseDown);
            this.lstTools.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstTools_KeyUp);
            // 
            // contextMenuTools
            // 
            this.contextMenuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuNewTool,
            this.mnuCopyTool,
            this.mnuDeleteTool,
            this.menuItem4,
            this.mnuSortTools});
            this.contextMenuTools.Popup += new System.EventHandler(this.contextMenuTools_Popup);
            // 
            // mnuNewTool
            // 
            this.mnuNewTool.Index = 0;
            this.mnuNewTool.Text = "&New Tool...";
            this.mnuNewTool.Click += new System.EventHandler(this.mnuNewTool_Click);
            // 
            // mnuCopyTool
            // 
            this.mnuCopyTool.Index = 1;
            this.mnuCopyTool.Text = "&Create Copy of Tool";
            this.mnuCopyTool.Click += new System.EventHandler(this.mnuCopyTool_Click);
            // 
            // mnuDeleteTool
            // 
            this.mnuDeleteTool.Index = 2;
            this.mnuDeleteTool.Text = "&Delete Tool...";
            this.mnuDeleteTool.Click += new System.EventHandler(this.mnuDeleteTool_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 3;
            this.menuItem4.Text = "-";
            // 
            // mnuSortTools
            // 
            this.mnuSortTools.Index = 4;
            this.mnuSortTools.Text = "&Sort Tools Alphabetically";
            this.mnuSortTools.Click += new System.EventHandler(this.mnuSortTools_Click);
            // 
            // coCategories
            // 
            this.coCategories.AlwaysInEditMode = true;
            this.coCategories.Dock = System.Windows.Forms.DockStyle.Top;
            this.coCategories.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.None;
            this.coCategories.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.coCategories.Location = new System.Drawing.Point(0, 0);
            this.coCategories.Name = "coCategories";
            this.coCategories.Size = new System.Drawing.Size(150, 22);
            this.coCategories.TabIndex = 0;
            this.coCategories.SelectionChanged += new System.EventHandler(this.coCategories_SelectionChanged);
            // 
            // label8
            // 
            this.label8.BackColorInternal = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(8, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(112, 16);
            this.label8.TabIndex = 11;
            this.label8.Text = "Tools by category";
            // 
            // cmdDeleteTool
            // 
            this.cmdDeleteTool.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdDeleteTool.Enabled = false;
            this.cmdDeleteTool.Location = new System.Drawing.Point(88, 244);
            this.cmdDeleteTool.Name = "cmdDeleteTool";
            this.cmdDeleteTool.Size = new System.Drawing.Size(74, 22);
            this.cmdDeleteTool.TabIndex = 9;
            this.cmdDeleteTool.Text = "&Delete...";
            this.toolTip1.SetToolTip(this.cmdDeleteTool, "Delete the selected tool");
            this.cmdDeleteTool.Click += new System.EventHandler(this.cmdDeleteTool_Click);
            // 
            // cmdNewTool
            // 
            this.cmdNewTool.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdNewTool.Location = new System.Drawing.Point(8, 244);
            this.cmdNewTool.Name = "cmdNewTool";
            this.cmdNewTool.Size = new System.Drawing.Size(74, 22);
            this.cmdNewTool.TabIndex = 8;
            this.cmdNewTool.Text = "&New";
            this.toolTip1.SetToolTip(this.cmdNewTool, "Create a new tool");
            this.cmdNewTool.Click += new System.EventHandler(this.cmdNewTool_Click);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.flowLayoutPanel1);
            this.ultraTabPageControl4.Controls.Add(this.chShowShortcutKeys);
            this.ultraTabPageControl4.Controls.Add(this.chAlwaysShowFullMenus);
            this.ultraTabPageControl4.Controls.Add(this.chFontNamesInFont);
            this.ultraTabPageControl4.Controls.Add(this.grpOther);
            this.ultraTabPageControl4.Controls.Add(this.lblMilliseconds);
            this.ultraTabPageControl4.Controls.Add(this.grpPersonalized);
            this.ultraTabPageControl4.Controls.Add(this.cmdResetUsageData);
            this.ultraTabPageControl4.Controls.Add(this.spinFloatingToolbarFadeDelay);
            this.ultraTabPageControl4.Controls.Add(this.chShowFullMenusAfterShortDelay);
            this.ultraTabPageControl4.Controls.Add(this.chLargeIconsOnToolbars);
            this.ultraTabPageControl4.Controls.Add(this.chLargeIconsOnMenus);
            this.ultraTabPageControl4.Controls.Add(this.lblFloatingToolbarFadeDelay);
            this.ultraTabPageControl4.Controls.Add(this.chShowToolTips);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(364, 271);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.label7);
            this.flowLayoutPanel1.Controls.Add(this.coMenuAnimations);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(6, 235);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(354, 29);
            this.inboxControlStyler1.SetStyleSettings(this.flowLayoutPanel1, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.False));
            this.flowLayoutPanel1.TabIndex = 16;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColorInternal = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(3, 3);
            this.label7.Name = "label7";
            this.label7.Padding = new System.Drawing.Size(0, 3);
            this.label7.Size = new System.Drawing.Size(94, 21);
            this.label7.TabIndex = 10;
            this.label7.Text = "&Menu Animations:";
            // 
            // coMenuAnimations
            // 
            this.coMenuAnimations.AlwaysInEditMode = true;
            this.coMenuAnimations.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.None;
            this.coMenuAnimations.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.coMenuAnimations.Location = new System.Drawing.Point(103, 3);
            this.coMenuAnimations.Name = "coMenuAnimations";
            this.coMenuAnimations.Size = new System.Drawing.Size(136, 22);
            this.coMenuAnimations.TabIndex = 11;
            this.coMenuAnimations.SelectionChanged += new System.EventHandler(this.coMenuAnimations_SelectionChanged);
            // 
            // chShowShortcutKeys
            // 
            this.chShowShortcutKeys.BackColor = System.Drawing.Color.Transparent;
            this.chShowShortcutKeys.BackColorInternal = System.Drawing.Color.Transparent;
            this.chShowShortcutKeys.Enabled = false;
            this.chShowShortcutKeys.Location = new System.Drawing.Point(29, 217);
            this.chShowShortcutKeys.Name = "chShowShortcutKeys";
            this.chShowShortcutKeys.Size = new System.Drawing.Size(318, 16);
            this.chShowShortcutKeys.TabIndex = 9;
            this.chShowShortcutKeys.Text = "Show s&hortcut keys in ScreenTips";
            this.chShowShortcutKeys.UseMnemonics = true;
            this.chShowShortcutKeys.CheckedChanged += new System.EventHandler(this.chShowShortcutKeys_CheckedChanged);
            // 
            // chAlwaysShowFullMenus
            // 
            this.chAlwaysShowFullMenus.BackColor = System.Drawing.Color.Transparent;
            this.chAlwaysShowFullMenus.BackColorInternal = System.Drawing.Color.Transparent;
            this.chAlwaysShowFullMenus.Location = new System.Drawing.Point(13, 31);
            this.chAlwaysShowFullMenus.Name = "chAlwaysShowFullMenus";
            this.chAlwaysShowFullMenus.Size = new System.Drawing.Size(331, 16);
            this.chAlwaysShowFullMenus.TabIndex = 1;
            this.chAlwaysShowFullMenus.Text = "Always show full me&nus";
            this.chAlwaysShowFullMenus.UseMnemonics = true;
            this.chAlwaysShowFullMenus.CheckedChanged += new System.EventHandler(this.chAlwaysShowFullMenus_CheckedChanged);
            // 
            // chFontNamesInFont
            // 
            this.chFontNamesInFont.BackColor = System.Drawing.Color.Transparent;
            this.chFontNamesInFont.BackColorInternal = System.Drawing.Color.Transparent;
            this.chFontNamesInFont.Location = new System.Drawing.Point(13, 174);
            this.chFontNamesInFont.Name = "chFontNamesInFont";
            this.chFontNamesInFont.Size = new System.Drawing.Size(334, 16);
            this.chFontNamesInFont.TabIndex = 7;
            this.chFontNamesInFont.Text = "List &font names in their font";
            this.chFontNamesInFont.UseMnemonics = true;
            this.chFontNamesInFont.CheckedChanged += new System.EventHandler(this.chFontNamesInFont_CheckedChanged);
            // 
            // grpOther
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            this.grpOther.Appearance = appearance14;
            this.grpOther.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            this.grpOther.Location = new System.Drawing.Point(8, 107);
            this.grpOther.Name = "grpOther";
            this.grpOther.Size = new System.Drawing.Size(344, 24);
            this.grpOther.TabIndex = 15;
            this.grpOther.Text = "Other";
            this.grpOther.UseAppStyling = false;
            // 
            // lblMilliseconds
            // 
            this.lblMilliseconds.BackColorInternal = System.Drawing.Color.Transparent;
            this.lblMilliseconds.Location = new System.Drawing.Point(276, 153);
            this.lblMilliseconds.Name = "lblMilliseconds";
            this.lblMilliseconds.Size = new System.Drawing.Size(71, 16);
            this.lblMilliseconds.TabIndex = 11;
            this.lblMilliseconds.Text = "milliseconds";
            // 
            // grpPersonalized
            // 
            appearance15.BackColor = System.Drawing.Color.Transparent;
            this.grpPersonalized.Appearance = appearance15;
            this.grpPersonalized.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            this.grpPersonalized.Location = new System.Drawing.Point(8, 8);
            this.grpPersonalized.Name = "grpPersonalized";
            this.grpPersonalized.Size = new System.Drawing.Size(344, 24);
            this.grpPersonalized.TabIndex = 14;
            this.grpPersonalized.Text = "Personalized Menus and Toolbars";
            this.grpPersonalized.UseAppStyling = false;
            // 
            // cmdResetUsageData
            // 
            this.cmdResetUsageData.Enabled = false;
            this.cmdResetUsageData.Location = new System.Drawing.Point(13, 75);
            this.cmdResetUsageData.Name = "cmdResetUsageData";
            this.cmdResetUsageData.Size = new System.Drawing.Size(139, 24);
            this.cmdResetUsageData.TabIndex = 3;
            this.cmdResetUsageData.Text = "&Reset my usage data";
            this.cmdResetUsageData.Click += new System.EventHandler(this.cmdResetUsageData_Click);
            // 
            // spinFloatingToolbarFadeDelay
            // 
            this.spinFloatingToolbarFadeDelay.AlwaysInEditMode = true;
            this.spinFloatingToolbarFadeDelay.ButtonsRight.Add(spinEditorButton1);
            this.spinFloatingToolbarFadeDelay.Location = new System.Drawing.Point(199, 150);
            this.spinFloatingToolbarFadeDelay.MaskInput = "nnnnnnn";
            this.spinFloatingToolbarFadeDelay.MaxValue = ((object)(100000));
            this.spinFloatingToolbarFadeDelay.MinValue = ((object)(0));
            this.spinFloatingToolbarFadeDelay.Name = "spinFloatingToolbarFadeDelay";
            this.spinFloatingToolbarFadeDelay.PromptChar = ' ';
            this.spinFloatingToolbarFadeDelay.Size = new System.Drawing.Size(70, 22);
            this.spinFloatingToolbarFadeDelay.TabIndex = 13;
            this.spinFloatingToolbarFadeDelay.Value = ((object)(1000));
            this.spinFloatingToolbarFadeDelay.EditorSpinButtonClick += new Infragistics.Win.UltraWinEditors.SpinButtonClickEventHandler(this.spinFloatingToolbarFadeDelay_EditorSpinButtonClick);
            this.spinFloatingToolbarFadeDelay.ValueChanged += new System.EventHandler(this.spinFloatingToolbarFadeDelay_ValueChanged);
            this.spinFloatingToolbarFadeDelay.TextChanged += new System.EventHandler(this.spinFloatingToolbarFadeDelay_TextChanged);
            // 
            // chShowFullMenusAfterShortDelay
            // 
            this.chShowFullMenusAfterShortDelay.BackColor = System.Drawing.Color.Transparent;
            this.chShowFullMenusAfterShortDelay.BackColorInternal = System.Drawing.Color.Transparent;
            this.chShowFullMenusAfterShortDelay.Location = new System.Drawing.Point(29, 53);
            this.chShowFullMenusAfterShortDelay.Name = "chShowFullMenusAfterShortDelay";
            this.chShowFullMenusAfterShortDelay.Size = new System.Drawing.Size(315, 16);
            this.chShowFullMenusAfterShortDelay.TabIndex = 2;
            this.chShowFullMenusAfterShortDelay.Text = "Show f&ull menus after a short delay";
            this.chShowFullMenusAfterShortDelay.UseMnemonics = true;
            this.chShowFullMenusAfterShortDelay.CheckedChanged += new System.EventHandler(this.chShowFullMenusAfterShortDelay_CheckedChanged);
            // 
            // chLargeIconsOnToolbars
            // 
            this.chLargeIconsOnToolbars.BackColor = System.Drawing.Color.Transparent;
            this.chLargeIconsOnToolbars.BackColorInternal = System.Drawing.Color.Transparent;
            this.chLargeIconsOnToolbars.Location = new System.Drawing.Point(13, 152);
            this.chLargeIconsOnToolbars.Name = "chLargeIconsOnToolbars";
            this.chLargeIconsOnToolbars.Size = new System.Drawing.Size(188, 16);
            this.chLargeIconsOnToolbars.TabIndex = 6;
            this.chLargeIconsOnToolbars.Text = "L&arge Icons on Toolbars";
            this.chLargeIconsOnToolbars.UseMnemonics = true;
            this.chLargeIconsOnToolbars.CheckedChanged += new System.EventHandler(this.chLargeIconsOnToolbars_CheckedChanged);
            // 
            // chLargeIconsOnMenus
            // 
            this.chLargeIconsOnMenus.BackColor = System.Drawing.Color.Transparent;
            this.chLargeIconsOnMenus.BackColorInternal = System.Drawing.Color.Transparent;
            this.chLargeIconsOnMenus.Location = new System.Drawing.Point(13, 130);
            this.chLargeIconsOnMenus.Name = "chLargeIconsOnMenus";
            this.chLargeIconsOnMenus.Size = new System.Drawing.Size(188, 16);
            this.chLargeIconsOnMenus.TabIndex = 5;
            this.chLargeIconsOnMenus.Text = "&Large Icons on Menus";
            this.chLargeIconsOnMenus.UseMnemonics = true;
            this.chLargeIconsOnMenus.CheckedChanged += new System.EventHandler(this.chLargeIconsOnMenus_CheckedChanged);
            // 
            // lblFloatingToolbarFadeDelay
            // 
            appearance16.TextHAlignAsString = "Right";
            appearance16.TextVAlignAsString = "Middle";
            this.lblFloatingToolbarFadeDelay.Appearance = appearance16;
            this.lblFloatingToolbarFadeDelay.BackColorInternal = System.Drawing.Color.Transparent;
            this.lblFloatingToolbarFadeDelay.Location = new System.Drawing.Point(199, 130);
            this.lblFloatingToolbarFadeDelay.Name = "lblFloatingToolbarFadeDelay";
            this.lblFloatingToolbarFadeDelay.Size = new System.Drawing.Size(148, 16);
            this.lblFloatingToolbarFadeDelay.TabIndex = 12;
            this.lblFloatingToolbarFadeDelay.Text = "Floating Toolbar Fade Delay";
            // 
            // chShowToolTips
            // 
            this.chShowToolTips.BackColor = System.Drawing.Color.Transparent;
            this.chShowToolTips.BackColorInternal = System.Drawing.Color.Transparent;
            this.chShowToolTips.Location = new System.Drawing.Point(13, 196);
            this.chShowToolTips.Name = "chShowToolTips";
            this.chShowToolTips.Size = new System.Drawing.Size(334, 16);
            this.chShowToolTips.TabIndex = 8;
            this.chShowToolTips.Text = "Show Screen&Tips on toolbars";
            this.chShowToolTips.UseMnemonics = true;
            this.chShowToolTips.CheckedChanged += new System.EventHandler(this.chShowToolTips_CheckedChanged);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdClose.Location = new System.Drawing.Point(296, 316);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 24);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdKeyboard
            // 
            this.cmdKeyboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdKeyboard.Location = new System.Drawing.Point(188, 316);
            this.cmdKeyboard.Name = "cmdKeyboard";
            this.cmdKeyboard.Size = new System.Drawing.Size(102, 24);
            this.cmdKeyboard.TabIndex = 2;
            this.cmdKeyboard.Text = "&Keyboard...";
            this.cmdKeyboard.Click += new System.EventHandler(this.cmdKeyboard_Click);
            // 
            // contextMenuImport
            // 
            this.contextMenuImport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuImportMenus,
            this.mnuImportToolbars});
            this.contextMenuImport.Popup += new System.EventHandler(this.contextMenuImport_Popup);
            // 
            // mnuImportMenus
            // 
            this.mnuImportMenus.Index = 0;
            this.mnuImportMenus.Text = "Import Menus From Form...";
            this.mnuImportMenus.Click += new System.EventHandler(this.mnuImportMenus_Click);
            // 
            // mnuImportToolbars
            // 
            this.mnuImportToolbars.Index = 1;
            this.mnuImportToolbars.Text = "Import Toolbars From Form...";
            this.mnuImportToolbars.Click += new System.EventHandler(this.mnuImportToolbars_Click);
            // 
            // lblForSizingMinWidthWhenUsingLargeFonts
            // 
            this.lblForSizingMinWidthWhenUsingLargeFonts.BackColorInternal = System.Drawing.Color.Transparent;
            this.lblForSizingMinWidthWhenUsingLargeFonts.Location = new System.Drawing.Point(384, 192);
            this.lblForSizingMinWidthWhenUsingLargeFonts.Name = "lblForSizingMinWidthWhenUsingLargeFonts";
            this.lblForSizingMinWidthWhenUsingLargeFonts.Size = new System.Drawing.Size(8, 40);
            this.lblForSizingMinWidthWhenUsingLargeFonts.TabIndex = 3;
            this.lblForSizingMinWidthWhenUsingLargeFonts.Text = "label12";
            this.lblForSizingMinWidthWhenUsingLargeFonts.Visible = false;
            // 
            // lblForSizingMinHeightWhenUsingLargeFonts
            // 
            this.lblForSizingMinHeightWhenUsingLargeFonts.BackColorInternal = System.Drawing.Color.Transparent;
            this.lblForSizingMinHeightWhenUsingLargeFonts.Location = new System.Drawing.Point(72, 374);
            this.lblForSizingMinHeightWhenUsingLargeFonts.Name = "lblForSizingMinHeightWhenUsingLargeFonts";
            this.lblForSizingMinHeightWhenUsingLargeFonts.Size = new System.Drawing.Size(104, 8);
            this.lblForSizingMinHeightWhenUsingLargeFonts.TabIndex = 4;
            this.lblForSizingMinHeightWhenUsingLargeFonts.Text = "label12";
            this.lblForSizingMinHeightWhenUsingLargeFonts.Visible = false;
            // 
            // lblInheritedToolbarWarning
            // 
            this.lblInheritedToolbarWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance17.TextHAlignAsString = "Left";
            appearance17.TextVAlignAsString = "Middle";
            this.lblInheritedToolbarWarning.Appearance = appearance17;
            this.lblInheritedToolbarWarning.BackColorInternal = System.Drawing.Color.Transparent;
            this.lblInheritedToolbarWarning.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblInheritedToolbarWarning.Location = new System.Drawing.Point(7, 316);
            this.lblInheritedToolbarWarning.Name = "lblInheritedToolbarWarning";
            this.lblInheritedToolbarWarning.Size = new System.Drawing.Size(201, 24);
            this.lblInheritedToolbarWarning.TabIndex = 10;
            this.lblInheritedToolbarWarning.Text = "Note: Can\'t modify properties of selected toolbar since it is inherited";
            this.lblInheritedToolbarWarning.Visible = false;
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabMain.Controls.Add(this.ultraTabPageControl1);
            this.tabMain.Controls.Add(this.ultraTabPageControl2);
            this.tabMain.Controls.Add(this.ultraTabPageControl3);
            this.tabMain.Controls.Add(this.ultraTabPageControl4);
            this.tabMain.Location = new System.Drawing.Point(6, 8);
            this.tabMain.Name = "tabMain";
            this.tabMain.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabMain.Size = new System.Drawing.Size(368, 297);
            this.tabMain.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.PropertyPage;
            this.tabMain.TabIndex = 11;
            this.tabMain.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
            ultraTab3.Key = "Toolbars";
            ultraTab3.TabPage = this.ultraTabPageControl1;
            ultraTab3.Text = "Toolbars";
            ultraTab4.Key = "Commands";
            ultraTab4.TabPage = this.ultraTabPageControl2;
            ultraTab4.Text = "Commands";
            ultraTab5.Key = "Tools";
            ultraTab5.TabPage = this.ultraTabPageControl3;
            ultraTab5.Text = "Tools";
            ultraTab6.Key = "Options";
            ultraTab6.TabPage = this.ultraTabPageControl4;
            ultraTab6.Text = "Options";
            this.tabMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6});
            this.tabMain.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabMain_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(364, 271);
            // 
            // inboxControlStyler1
            // 
            this.inboxControlStyler1.ApplyAppStyling = Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Never;
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.None;
            this.backgroundPanel.Controls.Add(this.tabMain);
            this.backgroundPanel.Controls.Add(this.cmdClose);
            this.backgroundPanel.Controls.Add(this.cmdKeyboard);
            this.backgroundPanel.Controls.Add(this.lblInheritedToolbarWarning);
            this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Size = new System.Drawing.Size(378, 347);
            this.backgroundPanel.TabIndex = 12;
            // 
            // CustomizeDialog
            // 
            this.AcceptButton = this.cmdClose;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(378, 347);
            this.Controls.Add(this.lblForSizingMinHeightWhenUsingLargeFonts);
            this.Controls.Add(this.lblForSizingMinWidthWhenUsingLargeFonts);
            this.Controls.Add(this.backgroundPanel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomizeDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.Text = "Customize";
            this.Load += new System.EventHandler(this.CustomizeDialog_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CustomizeDialog_MouseUp);
            this.Closed += new System.EventHandler(this.CustomizeDialog_Closed);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CustomizeDialog_MouseDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CustomizeDialog_KeyPress);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CustomizeDialog_MouseMove);
            ultraTabPageControl5.ResumeLayout(false);
            this.pnlBasicProps.ResumeLayout(false);
            this.pnlBasicPropsInner.ResumeLayout(false);
            this.pnlBasicPropsInner.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.opSmallImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coShortcut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chVisible)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.opLargeImages)).EndInit();
            this.ultraTabPageControl6.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.pnlToolbars2.ResumeLayout(false);
            this.pnlToolbars.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.pnlTools.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabProps)).EndInit();
            this.tabProps.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlCategoriesAndTools.ResumeLayout(false);
            this.pnlCategoriesAndTools.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coCategories)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.ultraTabPageControl4.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coMenuAnimations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chShowShortcutKeys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chAlwaysShowFullMenus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chFontNamesInFont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPersonalized)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFloatingToolbarFadeDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chShowFullMenusAfterShortDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chLargeIconsOnToolbars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chLargeIconsOnMenus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chShowToolTips)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
            this.tabMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundPanel)).EndInit();
            this.backgroundPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
