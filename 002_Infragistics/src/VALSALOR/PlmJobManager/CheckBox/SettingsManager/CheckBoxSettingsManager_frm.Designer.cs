namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager
{
    partial class CheckBoxSettingsManager_frm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("LastFilesAndResults");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Compare");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open Compare Result in TXT Editor");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open and Compare in TXT Editor");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open CB Data Directory");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("size");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn2 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("type");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn3 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("date");
            this.UltraToolbarsManager2 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.TabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.CBSettings = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            this.CBConfig = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            this.ComparePageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.CBSettingsPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.CBConfigPageControl = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.FilesPanel = new System.Windows.Forms.TableLayoutPanel();
            this.Xml1Label = new System.Windows.Forms.Label();
            this.xml1TextBox = new System.Windows.Forms.TextBox();
            this.Xml1BrowseButton = new System.Windows.Forms.Button();
            this.Cb1DescLabel = new System.Windows.Forms.Label();
            this.Cb1DescTextBox = new System.Windows.Forms.TextBox();
            this.Xml2Label = new System.Windows.Forms.Label();
            this.xml2TextBox = new System.Windows.Forms.TextBox();
            this.Xml2BrowseButton = new System.Windows.Forms.Button();
            this.Cb2DescLabel = new System.Windows.Forms.Label();
            this.Cb2DescTextBox = new System.Windows.Forms.TextBox();
            this.GroupLabel = new System.Windows.Forms.Label();
            this.selectCompareGroupComboBox = new System.Windows.Forms.ComboBox();
            this.CompareSplitContainer = new System.Windows.Forms.SplitContainer();
            this.UltraListView1 = new Infragistics.Win.UltraWinListView.UltraListView();
            this.FileImageList = new System.Windows.Forms.ImageList(this.components);
            this.CompareUltraTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.CBSettingsPanel = new System.Windows.Forms.Panel();
            this.CBXmlFilesLabel = new System.Windows.Forms.Label();
            this.CBXmlFilesComboBox = new System.Windows.Forms.ComboBox();
            this.SaveCBXmlFileButton = new System.Windows.Forms.Button();
            this.NewCBXmlFileButton = new System.Windows.Forms.Button();
            this.DeleteCBXmlFileButton = new System.Windows.Forms.Button();
            this.CBSettings_PropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.CBConfigPanel = new System.Windows.Forms.Panel();
            this.CBMgrConfigFileLabel = new System.Windows.Forms.Label();
            this.CBMgrConfigFileComboBox = new System.Windows.Forms.ComboBox();
            this.NewCBMgrConfigFileButton = new System.Windows.Forms.Button();
            this.DeleteCBMgrConfigFileButton = new System.Windows.Forms.Button();
            this.cbConfigPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.ContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.OpenInTxtEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenXmlFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.UltraToolbarsManager2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UltraListView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompareUltraTabControl)).BeginInit();
            this.ComparePageControl.SuspendLayout();
            this.CBSettingsPageControl.SuspendLayout();
            this.CBConfigPageControl.SuspendLayout();
            this.FilesPanel.SuspendLayout();
            this.CompareSplitContainer.Panel1.SuspendLayout();
            this.CompareSplitContainer.Panel2.SuspendLayout();
            this.CompareSplitContainer.SuspendLayout();
            this.CBSettingsPanel.SuspendLayout();
            this.CBConfigPanel.SuspendLayout();
            this.ContextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // UltraToolbarsManager2
            // 
            this.UltraToolbarsManager2.DesignerFlags = 1;
            this.UltraToolbarsManager2.DockWithinContainer = this;
            popupMenuTool1.SharedProps.Caption = "Last Files";
            appearance1.Image = global::VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.Resources.Resources.Text_Document_Search;
            buttonTool1.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool1.SharedProps.Caption = "Compare";
            appearance2.Image = global::VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.Resources.Resources.Copy_Text_Information;
            buttonTool2.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool2.SharedProps.Caption = "Open Compare Result in TXT Editor";
            appearance3.Image = global::VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.Resources.Resources.Copy_Text_Refresh;
            buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool3.SharedProps.Caption = "Open and Compare in TXT Editor";
            appearance4.Image = global::VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.Resources.Resources.FolderOpen_BackGround_transparent;
            buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool4.SharedProps.Caption = "Open CB Data Directory";
            this.UltraToolbarsManager2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4});
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Text = "UltraToolbar1";
            this.UltraToolbarsManager2.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            ultraToolbar1.Tools.AddTool("LastFilesAndResults");
            ultraToolbar1.Tools.AddTool("Compare");
            ultraToolbar1.Tools.AddTool("Open Compare Result in TXT Editor");
            ultraToolbar1.Tools.AddTool("Open and Compare in TXT Editor");
            ultraToolbar1.Tools.AddTool("Open CB Data Directory");
            this.UltraToolbarsManager2.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.UltraToolbarsManager2_ToolClick);
            this.UltraToolbarsManager2.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.UltraToolbarsManager2_BeforeToolDropdown);
            // 
            // FilesPanel
            // 
            this.FilesPanel.ColumnCount = 5;
            this.FilesPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.FilesPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.FilesPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.FilesPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.FilesPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 206F));
            this.FilesPanel.RowCount = 3;
            this.FilesPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.FilesPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.FilesPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.FilesPanel.Controls.Add(this.Xml1Label, 0, 0);
            this.FilesPanel.Controls.Add(this.xml1TextBox, 1, 0);
            this.FilesPanel.Controls.Add(this.Xml1BrowseButton, 2, 0);
            this.FilesPanel.Controls.Add(this.Cb1DescLabel, 3, 0);
            this.FilesPanel.Controls.Add(this.Cb1DescTextBox, 4, 0);
            this.FilesPanel.Controls.Add(this.Xml2Label, 0, 1);
            this.FilesPanel.Controls.Add(this.xml2TextBox, 1, 1);
            this.FilesPanel.Controls.Add(this.Xml2BrowseButton, 2, 1);
            this.FilesPanel.Controls.Add(this.Cb2DescLabel, 3, 1);
            this.FilesPanel.Controls.Add(this.Cb2DescTextBox, 4, 1);
            this.FilesPanel.Controls.Add(this.GroupLabel, 0, 2);
            this.FilesPanel.Controls.Add(this.selectCompareGroupComboBox, 1, 2);
            this.FilesPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.FilesPanel.Location = new System.Drawing.Point(0, 0);
            this.FilesPanel.Name = "FilesPanel";
            this.FilesPanel.Size = new System.Drawing.Size(1000, 86);
            this.FilesPanel.TabIndex = 0;
            // 
            // Xml1Label
            // 
            this.Xml1Label.Name = "Xml1Label";
            this.Xml1Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Xml1Label.AutoSize = true;
            this.Xml1Label.TabIndex = 0;
            this.Xml1Label.Text = "CB XML File 1:";
            // 
            // xml1TextBox
            // 
            this.xml1TextBox.AllowDrop = true;
            this.xml1TextBox.Name = "xml1TextBox";
            this.xml1TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xml1TextBox.TabIndex = 1;
            this.xml1TextBox.TextChanged += new System.EventHandler(this.XmlTextBox_TextChanged);
            this.xml1TextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.XmlTextBox_DragEnter);
            this.xml1TextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.XmlTextBox_DragDrop);
            // 
            // Xml1BrowseButton
            // 
            this.Xml1BrowseButton.Name = "Xml1BrowseButton";
            this.Xml1BrowseButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Xml1BrowseButton.TabIndex = 2;
            this.Xml1BrowseButton.Text = "...";
            this.Xml1BrowseButton.Click += new System.EventHandler(this.XmlBrowseButton_Click);
            // 
            // Cb1DescLabel
            // 
            this.Cb1DescLabel.Name = "Cb1DescLabel";
            this.Cb1DescLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Cb1DescLabel.AutoSize = true;
            this.Cb1DescLabel.TabIndex = 3;
            this.Cb1DescLabel.Text = "Description:";
            // 
            // Cb1DescTextBox
            // 
            this.Cb1DescTextBox.Name = "Cb1DescTextBox";
            this.Cb1DescTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Cb1DescTextBox.TabIndex = 4;
            this.Cb1DescTextBox.Validated += new System.EventHandler(this.CbDescTextBox_Validated);
            // 
            // Xml2Label
            // 
            this.Xml2Label.Name = "Xml2Label";
            this.Xml2Label.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Xml2Label.AutoSize = true;
            this.Xml2Label.TabIndex = 5;
            this.Xml2Label.Text = "CB XML File 2:";
            // 
            // xml2TextBox
            // 
            this.xml2TextBox.AllowDrop = true;
            this.xml2TextBox.Name = "xml2TextBox";
            this.xml2TextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xml2TextBox.TabIndex = 6;
            this.xml2TextBox.TextChanged += new System.EventHandler(this.XmlTextBox_TextChanged);
            this.xml2TextBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.XmlTextBox_DragEnter);
            this.xml2TextBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.XmlTextBox_DragDrop);
            // 
            // Xml2BrowseButton
            // 
            this.Xml2BrowseButton.Name = "Xml2BrowseButton";
            this.Xml2BrowseButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Xml2BrowseButton.TabIndex = 7;
            this.Xml2BrowseButton.Text = "...";
            this.Xml2BrowseButton.Click += new System.EventHandler(this.XmlBrowseButton_Click);
            // 
            // Cb2DescLabel
            // 
            this.Cb2DescLabel.Name = "Cb2DescLabel";
            this.Cb2DescLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Cb2DescLabel.AutoSize = true;
            this.Cb2DescLabel.TabIndex = 8;
            this.Cb2DescLabel.Text = "Description:";
            // 
            // Cb2DescTextBox
            // 
            this.Cb2DescTextBox.Name = "Cb2DescTextBox";
            this.Cb2DescTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Cb2DescTextBox.TabIndex = 9;
            this.Cb2DescTextBox.Validated += new System.EventHandler(this.CbDescTextBox_Validated);
            // 
            // GroupLabel
            // 
            this.GroupLabel.Name = "GroupLabel";
            this.GroupLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.GroupLabel.AutoSize = true;
            this.GroupLabel.TabIndex = 10;
            this.GroupLabel.Text = "Group:";
            // 
            // selectCompareGroupComboBox
            // 
            this.selectCompareGroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selectCompareGroupComboBox.Name = "selectCompareGroupComboBox";
            this.selectCompareGroupComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectCompareGroupComboBox.TabIndex = 11;
            this.selectCompareGroupComboBox.SelectionChangeCommitted += new System.EventHandler(this.SelectCompareGroupComboBox_SelectionChangeCommitted);
            // 
            // FileImageList
            // 
            this.FileImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.FileImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.FileImageList.Images.Add(global::VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.Resources.Resources.Text_Document_Search1);
            this.FileImageList.Images.Add(global::VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.Resources.Resources.Copy_Text_Information1);
            this.FileImageList.Images.Add(global::VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.Resources.Resources.FolderOpen_BackGround_transparent1);
            // 
            // UltraListView1
            // 
            this.UltraListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UltraListView1.Location = new System.Drawing.Point(0, 0);
            this.UltraListView1.MainColumn.Text = "Name";
            this.UltraListView1.Name = "UltraListView1";
            this.UltraListView1.Size = new System.Drawing.Size(330, 500);
            ultraListViewSubItemColumn1.Text = "Size";
            ultraListViewSubItemColumn2.Text = "Type";
            ultraListViewSubItemColumn3.Text = "Date";
            this.UltraListView1.SubItemColumns.Add(ultraListViewSubItemColumn1);
            this.UltraListView1.SubItemColumns.Add(ultraListViewSubItemColumn2);
            this.UltraListView1.SubItemColumns.Add(ultraListViewSubItemColumn3);
            this.UltraListView1.TabIndex = 0;
            this.UltraListView1.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.UltraListView1.ViewSettingsDetails.ImageList = this.FileImageList;
            this.UltraListView1.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.UltraListView1_ItemDoubleClick);
            // 
            // CompareUltraTabControl
            // 
            this.CompareUltraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CompareUltraTabControl.Location = new System.Drawing.Point(0, 0);
            this.CompareUltraTabControl.Name = "CompareUltraTabControl";
            this.CompareUltraTabControl.Size = new System.Drawing.Size(666, 500);
            this.CompareUltraTabControl.TabIndex = 0;
            this.CompareUltraTabControl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.CompareUltraTabControl_SelectedTabChanged);
            // 
            // CompareSplitContainer
            // 
            this.CompareSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CompareSplitContainer.Location = new System.Drawing.Point(0, 88);
            this.CompareSplitContainer.Name = "CompareSplitContainer";
            this.CompareSplitContainer.Panel1.Controls.Add(this.UltraListView1);
            this.CompareSplitContainer.Panel2.Controls.Add(this.CompareUltraTabControl);
            this.CompareSplitContainer.Size = new System.Drawing.Size(1000, 500);
            this.CompareSplitContainer.SplitterDistance = 330;
            this.CompareSplitContainer.TabIndex = 1;
            // 
            // ComparePageControl
            // 
            this.ComparePageControl.Controls.Add(this.CompareSplitContainer);
            this.ComparePageControl.Controls.Add(this.FilesPanel);
            this.ComparePageControl.Name = "ComparePageControl";
            // 
            // CBXmlFilesLabel
            // 
            this.CBXmlFilesLabel.Location = new System.Drawing.Point(6, 9);
            this.CBXmlFilesLabel.Name = "CBXmlFilesLabel";
            this.CBXmlFilesLabel.Size = new System.Drawing.Size(150, 17);
            this.CBXmlFilesLabel.TabIndex = 0;
            this.CBXmlFilesLabel.Text = "CheckBox settings file:";
            // 
            // CBXmlFilesComboBox
            // 
            this.CBXmlFilesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBXmlFilesComboBox.Location = new System.Drawing.Point(160, 6);
            this.CBXmlFilesComboBox.Name = "CBXmlFilesComboBox";
            this.CBXmlFilesComboBox.Size = new System.Drawing.Size(400, 21);
            this.CBXmlFilesComboBox.TabIndex = 1;
            this.CBXmlFilesComboBox.SelectedIndexChanged += new System.EventHandler(this.CBXmlFilesComboBox_SelectedIndexChanged);
            // 
            // SaveCBXmlFileButton
            // 
            this.SaveCBXmlFileButton.Image = global::VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.Resources.Resources.Save;
            this.SaveCBXmlFileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SaveCBXmlFileButton.Location = new System.Drawing.Point(570, 5);
            this.SaveCBXmlFileButton.Name = "SaveCBXmlFileButton";
            this.SaveCBXmlFileButton.Size = new System.Drawing.Size(80, 23);
            this.SaveCBXmlFileButton.TabIndex = 2;
            this.SaveCBXmlFileButton.Text = "Save";
            this.SaveCBXmlFileButton.Click += new System.EventHandler(this.SaveCBXmlFileButton_Click);
            // 
            // NewCBXmlFileButton
            // 
            this.NewCBXmlFileButton.Image = global::VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.Resources.Resources.Text_Document_New;
            this.NewCBXmlFileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.NewCBXmlFileButton.Location = new System.Drawing.Point(656, 5);
            this.NewCBXmlFileButton.Name = "NewCBXmlFileButton";
            this.NewCBXmlFileButton.Size = new System.Drawing.Size(80, 23);
            this.NewCBXmlFileButton.TabIndex = 3;
            this.NewCBXmlFileButton.Text = "New";
            this.NewCBXmlFileButton.Click += new System.EventHandler(this.NewCBXmlFileButton_Click);
            // 
            // DeleteCBXmlFileButton
            // 
            this.DeleteCBXmlFileButton.Image = global::VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.Resources.Resources.Text_Document_Delete;
            this.DeleteCBXmlFileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DeleteCBXmlFileButton.Location = new System.Drawing.Point(742, 5);
            this.DeleteCBXmlFileButton.Name = "DeleteCBXmlFileButton";
            this.DeleteCBXmlFileButton.Size = new System.Drawing.Size(80, 23);
            this.DeleteCBXmlFileButton.TabIndex = 4;
            this.DeleteCBXmlFileButton.Text = "Delete";
            this.DeleteCBXmlFileButton.Click += new System.EventHandler(this.DeleteCBXmlFileButton_Click);
            // 
            // CBSettingsPanel
            // 
            this.CBSettingsPanel.Controls.Add(this.CBXmlFilesLabel);
            this.CBSettingsPanel.Controls.Add(this.CBXmlFilesComboBox);
            this.CBSettingsPanel.Controls.Add(this.SaveCBXmlFileButton);
            this.CBSettingsPanel.Controls.Add(this.NewCBXmlFileButton);
            this.CBSettingsPanel.Controls.Add(this.DeleteCBXmlFileButton);
            this.CBSettingsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.CBSettingsPanel.Name = "CBSettingsPanel";
            this.CBSettingsPanel.Size = new System.Drawing.Size(1000, 34);
            this.CBSettingsPanel.TabIndex = 0;
            // 
            // CBSettings_PropertyGrid
            // 
            this.CBSettings_PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CBSettings_PropertyGrid.Name = "CBSettings_PropertyGrid";
            this.CBSettings_PropertyGrid.TabIndex = 1;
            // 
            // CBSettingsPageControl
            // 
            this.CBSettingsPageControl.Controls.Add(this.CBSettings_PropertyGrid);
            this.CBSettingsPageControl.Controls.Add(this.CBSettingsPanel);
            this.CBSettingsPageControl.Name = "CBSettingsPageControl";
            // 
            // CBMgrConfigFileLabel
            // 
            this.CBMgrConfigFileLabel.Location = new System.Drawing.Point(6, 9);
            this.CBMgrConfigFileLabel.Name = "CBMgrConfigFileLabel";
            this.CBMgrConfigFileLabel.Size = new System.Drawing.Size(150, 17);
            this.CBMgrConfigFileLabel.TabIndex = 0;
            this.CBMgrConfigFileLabel.Text = "CB manager config file:";
            // 
            // CBMgrConfigFileComboBox
            // 
            this.CBMgrConfigFileComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBMgrConfigFileComboBox.Location = new System.Drawing.Point(160, 6);
            this.CBMgrConfigFileComboBox.Name = "CBMgrConfigFileComboBox";
            this.CBMgrConfigFileComboBox.Size = new System.Drawing.Size(400, 21);
            this.CBMgrConfigFileComboBox.TabIndex = 1;
            this.CBMgrConfigFileComboBox.SelectionChangeCommitted += new System.EventHandler(this.CBMgrConfigFileComboBox_SelectionChangeCommitted);
            // 
            // NewCBMgrConfigFileButton
            // 
            this.NewCBMgrConfigFileButton.Image = global::VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.Resources.Resources.Text_Document_New;
            this.NewCBMgrConfigFileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.NewCBMgrConfigFileButton.Location = new System.Drawing.Point(570, 5);
            this.NewCBMgrConfigFileButton.Name = "NewCBMgrConfigFileButton";
            this.NewCBMgrConfigFileButton.Size = new System.Drawing.Size(80, 23);
            this.NewCBMgrConfigFileButton.TabIndex = 2;
            this.NewCBMgrConfigFileButton.Text = "New";
            this.NewCBMgrConfigFileButton.Click += new System.EventHandler(this.NewCBMgrConfigFileButton_Click);
            // 
            // DeleteCBMgrConfigFileButton
            // 
            this.DeleteCBMgrConfigFileButton.Image = global::VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.Resources.Resources.Text_Document_Delete;
            this.DeleteCBMgrConfigFileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DeleteCBMgrConfigFileButton.Location = new System.Drawing.Point(656, 5);
            this.DeleteCBMgrConfigFileButton.Name = "DeleteCBMgrConfigFileButton";
            this.DeleteCBMgrConfigFileButton.Size = new System.Drawing.Size(80, 23);
            this.DeleteCBMgrConfigFileButton.TabIndex = 3;
            this.DeleteCBMgrConfigFileButton.Text = "Delete";
            this.DeleteCBMgrConfigFileButton.Click += new System.EventHandler(this.DeleteCBMgrConfigFileButton_Click);
            // 
            // CBConfigPanel
            // 
            this.CBConfigPanel.Controls.Add(this.CBMgrConfigFileLabel);
            this.CBConfigPanel.Controls.Add(this.CBMgrConfigFileComboBox);
            this.CBConfigPanel.Controls.Add(this.NewCBMgrConfigFileButton);
            this.CBConfigPanel.Controls.Add(this.DeleteCBMgrConfigFileButton);
            this.CBConfigPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.CBConfigPanel.Name = "CBConfigPanel";
            this.CBConfigPanel.Size = new System.Drawing.Size(1000, 34);
            this.CBConfigPanel.TabIndex = 0;
            // 
            // cbConfigPropertyGrid
            // 
            this.cbConfigPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbConfigPropertyGrid.Name = "cbConfigPropertyGrid";
            this.cbConfigPropertyGrid.TabIndex = 1;
            this.cbConfigPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.CbConfigPropertyGrid_PropertyValueChanged);
            // 
            // CBConfigPageControl
            // 
            this.CBConfigPageControl.Controls.Add(this.cbConfigPropertyGrid);
            this.CBConfigPageControl.Controls.Add(this.CBConfigPanel);
            this.CBConfigPageControl.Name = "CBConfigPageControl";
            // 
            // TabControl1
            // 
            ultraTab1.Key = "Compare";
            ultraTab1.TabPage = this.ComparePageControl;
            ultraTab1.Text = "Compare";
            this.CBSettings.Key = "CBSettings";
            this.CBSettings.TabPage = this.CBSettingsPageControl;
            this.CBSettings.Text = "CheckBox Settings";
            this.CBConfig.Key = "CBConfig";
            this.CBConfig.TabPage = this.CBConfigPageControl;
            this.CBConfig.Text = "CB Manager Config";
            this.TabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl1.Location = new System.Drawing.Point(0, 0);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.Size = new System.Drawing.Size(1000, 640);
            this.TabControl1.TabIndex = 0;
            this.TabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            this.CBSettings,
            this.CBConfig});
            // 
            // OpenInTxtEditorToolStripMenuItem
            // 
            this.OpenInTxtEditorToolStripMenuItem.Image = global::VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.Resources.Resources.Copy_Text_Information;
            this.OpenInTxtEditorToolStripMenuItem.Name = "OpenInTxtEditorToolStripMenuItem";
            this.OpenInTxtEditorToolStripMenuItem.Text = "Open in TXT Editor";
            this.OpenInTxtEditorToolStripMenuItem.Click += new System.EventHandler(this.OpenInTxtEditorToolStripMenuItem_Click);
            // 
            // ContextMenuStrip1
            // 
            this.ContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenInTxtEditorToolStripMenuItem});
            this.ContextMenuStrip1.Name = "ContextMenuStrip1";
            // 
            // OpenXmlFileDialog
            // 
            this.OpenXmlFileDialog.Filter = "CheckBox XML files (*.xml)|*.xml|All files (*.*)|*.*";
            // 
            // CheckBoxSettingsManager_frm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.TabControl1);
            this.Name = "CheckBoxSettingsManager_frm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CheckBox Settings and Viewer";
            this.Load += new System.EventHandler(this.CheckBoxSettingsManager_frm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CheckBoxSettingsManager_frm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.UltraToolbarsManager2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UltraListView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompareUltraTabControl)).EndInit();
            this.ComparePageControl.ResumeLayout(false);
            this.CBSettingsPageControl.ResumeLayout(false);
            this.CBConfigPageControl.ResumeLayout(false);
            this.FilesPanel.ResumeLayout(false);
            this.FilesPanel.PerformLayout();
            this.CompareSplitContainer.Panel1.ResumeLayout(false);
            this.CompareSplitContainer.Panel2.ResumeLayout(false);
            this.CompareSplitContainer.ResumeLayout(false);
            this.CBSettingsPanel.ResumeLayout(false);
            this.CBConfigPanel.ResumeLayout(false);
            this.ContextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager UltraToolbarsManager2;
        internal Infragistics.Win.UltraWinTabControl.UltraTabControl TabControl1;
        internal Infragistics.Win.UltraWinTabControl.UltraTab CBSettings;
        internal Infragistics.Win.UltraWinTabControl.UltraTab CBConfig;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ComparePageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl CBSettingsPageControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl CBConfigPageControl;
        private System.Windows.Forms.TableLayoutPanel FilesPanel;
        private System.Windows.Forms.Label Xml1Label;
        internal System.Windows.Forms.TextBox xml1TextBox;
        internal System.Windows.Forms.Button Xml1BrowseButton;
        private System.Windows.Forms.Label Cb1DescLabel;
        internal System.Windows.Forms.TextBox Cb1DescTextBox;
        private System.Windows.Forms.Label Xml2Label;
        internal System.Windows.Forms.TextBox xml2TextBox;
        internal System.Windows.Forms.Button Xml2BrowseButton;
        private System.Windows.Forms.Label Cb2DescLabel;
        internal System.Windows.Forms.TextBox Cb2DescTextBox;
        private System.Windows.Forms.Label GroupLabel;
        internal System.Windows.Forms.ComboBox selectCompareGroupComboBox;
        private System.Windows.Forms.SplitContainer CompareSplitContainer;
        internal Infragistics.Win.UltraWinListView.UltraListView UltraListView1;
        private System.Windows.Forms.ImageList FileImageList;
        internal Infragistics.Win.UltraWinTabControl.UltraTabControl CompareUltraTabControl;
        private System.Windows.Forms.Panel CBSettingsPanel;
        private System.Windows.Forms.Label CBXmlFilesLabel;
        internal System.Windows.Forms.ComboBox CBXmlFilesComboBox;
        internal System.Windows.Forms.Button SaveCBXmlFileButton;
        internal System.Windows.Forms.Button NewCBXmlFileButton;
        internal System.Windows.Forms.Button DeleteCBXmlFileButton;
        internal System.Windows.Forms.PropertyGrid CBSettings_PropertyGrid;
        private System.Windows.Forms.Panel CBConfigPanel;
        private System.Windows.Forms.Label CBMgrConfigFileLabel;
        internal System.Windows.Forms.ComboBox CBMgrConfigFileComboBox;
        internal System.Windows.Forms.Button NewCBMgrConfigFileButton;
        internal System.Windows.Forms.Button DeleteCBMgrConfigFileButton;
        internal System.Windows.Forms.PropertyGrid cbConfigPropertyGrid;
        internal System.Windows.Forms.ContextMenuStrip ContextMenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem OpenInTxtEditorToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog OpenXmlFileDialog;
    }
}
