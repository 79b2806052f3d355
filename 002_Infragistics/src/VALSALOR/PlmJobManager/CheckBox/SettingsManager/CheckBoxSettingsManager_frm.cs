using System;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager
{
    /// <summary>
    /// The main form: the two CheckBox XML files with their group, files and compare tabs, the
    /// CheckBox settings and the manager config. Its handlers join the controls to Tools_cls.
    /// </summary>
    public partial class CheckBoxSettingsManager_frm : Form
    {
        /// <summary>
        /// The key of the toolbar's popup that lists the recent files and results and Exit.
        /// </summary>
        internal const string LastFilesAndResultsToolKey = "LastFilesAndResults";

        // Set while a file change runs its chain, which itself sets the file boxes again.
        private bool xmlFileChangeRunning;

        public CheckBoxSettingsManager_frm()
        {
            InitializeComponent();
        }

        private static Tools_cls Tools
        {
            get { return Tools_cls.GetTools_obj(); }
        }

        /// <summary>
        /// The whole startup (it sets the files and fills the groups itself), the rest of a file
        /// change, then the mode of the application and the recent entries of the toolbar. An
        /// original dif file given on the command line is shown in its tab.
        /// </summary>
        private void CheckBoxSettingsManager_frm_Load(object sender, EventArgs e)
        {
            xmlFileChangeRunning = true;
            try
            {
                Main.RunApplication();
            }
            finally
            {
                xmlFileChangeRunning = false;
            }
            ShowFilesOfGroup();
            CommandLineArguments_cls cla_obj = new CommandLineArguments_cls();
            if (cla_obj.CBDifTxtFileOriginal != null && !cla_obj.CBDifTxtFileOriginal.Equals(""))
            {
                Tools.SetOriginalDifTifFileToTextBox(cla_obj.CBDifTxtFileOriginal);
            }
            Tools.SetApplMode();
            ShowCbDescriptions();
            if (Tools.lastShownCBFilesAndResults_obj != null)
            {
                PopupMenuTool lastFilesAndResults_lv = (PopupMenuTool)UltraToolbarsManager2.Tools[LastFilesAndResultsToolKey];
                Tools.lastShownCBFilesAndResults_obj.SetLastFilesAndResultsToToolBar(ref lastFilesAndResults_lv);
            }
        }

        private void CheckBoxSettingsManager_frm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Tools.JF_GUIfrmTools_obj != null)
            {
                Tools.JF_GUIfrmTools_obj.ControlOrg_WidthHeight_XYPos(VALSALOR.Tools.JF_GUIfrmTools.LoadOrSave_Action.UserDefaultSave, this, "");
            }
        }

        /// <summary>
        /// A new pair of files: the groups (this clears the compare tabs), then the rest follows.
        /// </summary>
        private void XmlTextBox_TextChanged(object sender, EventArgs e)
        {
            if (xmlFileChangeRunning)
            {
                return;
            }
            xmlFileChangeRunning = true;
            try
            {
                Tools.GetCheckBoxGroupsAndSetThemToTheComboBox();
                ShowFilesOfGroup();
            }
            finally
            {
                xmlFileChangeRunning = false;
            }
        }

        /// <summary>
        /// The files of the group's folder, the original dif file, the TIFF compare tabs, the
        /// recent list and the toolbar state.
        /// </summary>
        private void ShowFilesOfGroup()
        {
            try
            {
                Tools.SetTiffFilesToDropDownList();
                string orgCbDifTxtFile_lv = Tools.GetOriginalCBDifTxtFile();
                Tools.SetOriginalDifTifFileToTextBox(orgCbDifTxtFile_lv);
                Tools.SetTifCompareFilesAndAdTapPage(orgCbDifTxtFile_lv);
                // The first tab added is selected before its files are set on it.
                Tools.LoadTifCompareFiles(CompareUltraTabControl.SelectedTab);
                Tools.SetActCBFilesAndResults(orgCbDifTxtFile_lv);
                if (Tools.lastShownCBFilesAndResults_obj != null)
                {
                    Tools.lastShownCBFilesAndResults_obj.add(Tools.actCBFilesAndResults_obj);
                }
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.Interaction.MsgBox(ex.Message, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
            }
            Tools.SetToolBarButtonState();
        }

        private void XmlTextBox_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void XmlTextBox_DragDrop(object sender, DragEventArgs e)
        {
            string[] files_lv = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files_lv != null && files_lv.Length > 0 && Tools.FileIsXmlFile(files_lv[0]))
            {
                Tools.loadXMLFileToCompareToTextBox(files_lv[0], (TextBox)sender);
            }
        }

        private void XmlBrowseButton_Click(object sender, EventArgs e)
        {
            TextBox textBox_lv = sender == Xml1BrowseButton ? xml1TextBox : xml2TextBox;
            if (File.Exists(textBox_lv.Text))
            {
                OpenXmlFileDialog.InitialDirectory = Path.GetDirectoryName(textBox_lv.Text);
            }
            if (OpenXmlFileDialog.ShowDialog(this) == DialogResult.OK && Tools.FileIsXmlFile(OpenXmlFileDialog.FileName))
            {
                Tools.loadXMLFileToCompareToTextBox(OpenXmlFileDialog.FileName, textBox_lv);
            }
        }

        private void SelectCompareGroupComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Tools.SetExtractedCBXmlFilesByGroup();
            Tools.SetTiffFilesToDropDownList();
        }

        private void CompareUltraTabControl_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            Tools.LoadTifCompareFiles(e.Tab);
        }

        private void UltraListView1_ItemDoubleClick(object sender, Infragistics.Win.UltraWinListView.ItemDoubleClickEventArgs e)
        {
            Tools.OpenFileFromDropDownList(e.Item);
        }

        private void CBXmlFilesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Tools.loadCbSettings();
        }

        private void SaveCBXmlFileButton_Click(object sender, EventArgs e)
        {
            if (!CBXmlFilesComboBox.Text.Equals(""))
            {
                Tools.SaveCBXmlFile(CBXmlFilesComboBox.Text);
            }
        }

        /// <summary>
        /// Writes the standard settings under the first free name CheckBoxSettings.xml,
        /// CheckBoxSettings_2.xml, … and selects it.
        /// </summary>
        private void NewCBXmlFileButton_Click(object sender, EventArgs e)
        {
            string file_NE_lv = "CheckBoxSettings.xml";
            for (int i_lv = 2; File.Exists(Path.Combine(Tools.cbSettingsXmlFileDir_DP, file_NE_lv)); i_lv++)
            {
                file_NE_lv = "CheckBoxSettings_" + i_lv.ToString() + ".xml";
            }
            Settings_cls settings_lc = new Settings_cls();
            settings_lc.CheckStandards();
            CBSettings_PropertyGrid.SelectedObject = settings_lc;
            Tools.SaveCBXmlFile(file_NE_lv);
        }

        private void DeleteCBXmlFileButton_Click(object sender, EventArgs e)
        {
            Tools.DeleteCbXmlFile(CBXmlFilesComboBox.Text);
        }

        private void CBMgrConfigFileComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Tools.loadSettings(CBMgrConfigFileComboBox.Text);
            ShowCbDescriptions();
        }

        private void NewCBMgrConfigFileButton_Click(object sender, EventArgs e)
        {
            Tools.GetNewCBMgrConfigFile();
            ShowCbDescriptions();
        }

        /// <summary>
        /// After a delete the combo selects a config by code, which raises no
        /// SelectionChangeCommitted: the config it then shows is loaded as picking it does.
        /// </summary>
        private void DeleteCBMgrConfigFileButton_Click(object sender, EventArgs e)
        {
            string shown_lv = CBMgrConfigFileComboBox.Text;
            Tools.DeleteCBMgrConfigFile();
            if (CBMgrConfigFileComboBox.SelectedIndex >= 0 && !CBMgrConfigFileComboBox.Text.Equals(shown_lv))
            {
                CBMgrConfigFileComboBox_SelectionChangeCommitted(sender, e);
            }
        }

        private void CbConfigPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            Tools.WriteSettingsFile(CBMgrConfigFileComboBox.Text, false);
            ShowCbDescriptions();
        }

        /// <summary>
        /// The short descriptions of the two files go into the report and are kept in the
        /// selected config file.
        /// </summary>
        private void CbDescTextBox_Validated(object sender, EventArgs e)
        {
            if (sender == Cb1DescTextBox && !Cb1DescTextBox.Text.Equals(Tools.CBconfig_Obj.Cb1DescShort))
            {
                Tools.SaveAdditionCbSettings(Cb1DescTextBox.Text, value => Tools.CBconfig_Obj.Cb1DescShort = value);
            }
            else if (sender == Cb2DescTextBox && !Cb2DescTextBox.Text.Equals(Tools.CBconfig_Obj.Cb2DescShort))
            {
                Tools.SaveAdditionCbSettings(Cb2DescTextBox.Text, value => Tools.CBconfig_Obj.Cb2DescShort = value);
            }
        }

        private void ShowCbDescriptions()
        {
            Cb1DescTextBox.Text = Tools.CBconfig_Obj.Cb1DescShort;
            Cb2DescTextBox.Text = Tools.CBconfig_Obj.Cb2DescShort;
        }

        private void UltraToolbarsManager2_ToolClick(object sender, ToolClickEventArgs e)
        {
            try
            {
                switch (e.Tool.Key)
                {
                    case "Compare":
                        Tools.Compare2XmlFiles(xml1TextBox.Text, xml2TextBox.Text);
                        break;
                    case "Open Compare Result in TXT Editor":
                        Tools.openResultTextInTxtEditor(xml1TextBox.Text, xml2TextBox.Text, SelectedCompareResultControl());
                        break;
                    case "Open and Compare in TXT Editor":
                        Tools.ComapreXmlFilesInPSPad(xml1TextBox.Text, xml2TextBox.Text);
                        break;
                    case "Open CB Data Directory":
                        Tools.OpenDirectory(VALSALOR.Tools.JF_ToolsFile.ParsePath_DP(xml1TextBox.Text));
                        break;
                    case "Exit":
                        Close();
                        break;
                    default:
                        CBFilesAndResults_cls filesAndResults_lv = e.Tool.SharedProps.Tag as CBFilesAndResults_cls;
                        if (filesAndResults_lv != null)
                        {
                            Tools.LoadFilesAndResults(filesAndResults_lv);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.Interaction.MsgBox(ex.Message, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
            }
        }

        private void UltraToolbarsManager2_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            PopupMenuTool popupMenuTool_lv = e.Tool as PopupMenuTool;
            if (popupMenuTool_lv != null && popupMenuTool_lv.Key.Equals(LastFilesAndResultsToolKey) && Tools.lastShownCBFilesAndResults_obj != null)
            {
                Tools.lastShownCBFilesAndResults_obj.SetLastFilesAndResultsToToolBar(ref popupMenuTool_lv);
            }
        }

        private void OpenInTxtEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Tools.openResultTextInTxtEditor(xml1TextBox.Text, xml2TextBox.Text, ContextMenuStrip1.SourceControl ?? SelectedCompareResultControl());
        }

        /// <summary>
        /// The text box of the selected compare tab; without one, the tab control itself (then the
        /// first tab's text box is used).
        /// </summary>
        private Control SelectedCompareResultControl()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab tab_lv = CompareUltraTabControl.SelectedTab;
            if (tab_lv != null && tab_lv.TabPage.Controls.Count > 0 && tab_lv.TabPage.Controls[0] is RichTextBox)
            {
                return tab_lv.TabPage.Controls[0];
            }
            return CompareUltraTabControl;
        }
    }
}
