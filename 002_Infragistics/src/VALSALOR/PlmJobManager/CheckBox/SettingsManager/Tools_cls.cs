/*
 * Holds the shared state of a settings-manager window and drives its controls. It finds, creates,
 * loads and saves manager config files and CheckBox settings XML files, and mirrors them into the
 * form's combo boxes and property grids. It also builds comparison tabs from pairs of XML files
 * and their TIFF, CGM and dif-text companions. A single instance is created by the static
 * constructor and returned by GetTools_obj, so every method reads and writes the same directory
 * fields, group name, separator and suffixes. The three settings directories are empty strings
 * until root_DP is set, and the grouping methods fill cbGroupDir, actGroupName and the two
 * suffixes that the later tab and file searches build their patterns from.
 */
using System;
using System.Collections.Generic;

namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager
{
    public class Tools_cls
    {
        /// <summary>
        /// Runs once before the type is first used and builds the only instance. The instance
        /// constructor is private and the class is not partial, so GetTools_obj always returns this
        /// object, and calls made through it act on the same fields as calls made through this.
        /// </summary>
        static Tools_cls()
        {  {
                Tools_cls toolsObj = new Tools_cls();
                tools_obj = toolsObj;
            }
        }

        #region "Fields.."
        /// <summary>
        /// Backing store for the one shared instance; it is read only through tools_obj and
        /// GetTools_obj.
        /// </summary>
        private static Tools_cls _tools_obj;
        private VALSALOR.Tools.JF_GUIfrmTools _JF_GUIfrmTools_obj;
        private CBConfig_Settings.CBConfig_Settings_cls _CBconfig_Obj;
        /// <summary>
        /// Job server settings. GetJobServerSettings replaces this object on every config load, and
        /// SetDefaultJobMgrDataRootDP reads its data root.
        /// </summary>
        private JobServer.SettingsManager.MyAppl_ServerSettings_cls jobMgrSettings_obj_lp;
        private string _versionStamp;
        private CBFilesAndResults_cls _actCBFilesAndResults_obj;
        /// <summary>
        /// Stays null until some caller assigns it; loadSettings records the loaded config file
        /// name only when it is set.
        /// </summary>
        private LastShownCBFilesAndResults_cls _lastShownCBFilesAndResults_obj;
        /// <summary>
        /// Path of the external text editor executable. GetPSPadPath sets it, and
        /// ComapreXmlFilesInPSPad checks that the file exists before launching.
        /// </summary>
        private string _psPadExe_DPNE;
        private string root_DP_lp;
        private string _cbSettingsXmlFileDir_DP;
        private string _cbConfigXmlFileDir_DP;
        private string _jobMgrXmlSettingsFileDir_DP;
        private VALSALOR.Tools.JF_ObjectSerialization_cls _objSer;
        private string _jobManagerExtention;
        private bool _compare;
        /// <summary>
        /// Path of the original dif text file shown in the 'Org. CB Dif File' tab.
        /// ComapreXmlFilesInPSPad passes it to the editor right after the generated temp files.
        /// </summary>
        private string _cbDifTifFileOriginal;
        /// <summary>
        /// Folder of the first compared XML file. The group, TIFF and dif searches look only in
        /// this folder.
        /// </summary>
        private string _cbGroupDir;
        /// <summary>
        /// The two suffixes that follow the separator in the compared XML names, for example rev1
        /// and rev2 for part_rev1 and part_rev2. Wildcard patterns for groups, TIFFs and dif files
        /// are built from them.
        /// </summary>
        private string _cbGroupExtention1;
        private string _cbGroupExtention2;
        private bool _getNewCBGroups;
        private string _actGroupName;
        /// <summary>
        /// Separator between group name and suffix in compared file names. It is '_' by default and
        /// becomes '_#' when the first XML name being grouped contains '_#'.
        /// </summary>
        private string _extentionStartString;
        /// <summary>
        /// SetApplMode treats any value containing 'view', in any letter case, as viewer mode.
        /// </summary>
        private string _applMode;
        /// <summary>
        /// Name used for the CheckBox settings file created when the settings folder holds none.
        /// </summary>
        private string _CBXmlFileName_NE;
        private string _actCbConfigFile;
        #endregion

        #region "Properties.."
        private static Tools_cls tools_obj
        {
            get { return _tools_obj; }
            set { _tools_obj = value; }
        }

        /// <summary>
        /// The accessor other code uses to reach the shared instance.
        /// </summary>
        public static Tools_cls GetTools_obj()
        {
            return tools_obj;
        }
        #endregion


        #region "constructors.."
        /// <summary>
        /// Private, so only the static constructor can call it. Every string field starts empty or
        /// at a fixed default rather than null, because later code calls Equals and Path.Combine on
        /// these fields directly.
        /// </summary>
        Tools_cls()
        {
            CBconfig_Obj = new CBConfig_Settings.CBConfig_Settings_cls();
            // Default server settings until a config names a file: the recent list's file path reads them.
            jobMgrSettings_obj = new JobServer.SettingsManager.MyAppl_ServerSettings_cls();
            // The version stamp appears in the window title through SetApplMode and is written
            // into the settings object before each compare.
            versionStamp = CBTools_2012_05_Main_VersionStamp.VersionStampStatic;
            actCBFilesAndResults_obj = new CBFilesAndResults_cls();
            psPadExe_DPNE = "";
            root_DP_lp = "";

            cbSettingsXmlFileDir_DP = "";
            cbConfigXmlFileDir_DP = "";
            jobMgrXmlSettingsFileDir_DP = "";
            objSer = new VALSALOR.Tools.JF_ObjectSerialization_cls();
            jobManagerExtention = "";
            compare = false;
            cbDifTifFileOriginal = "";
            cbGroupDir = "";
            cbGroupExtention1 = "";
            cbGroupExtention2 = "";
            getNewCBGroups = true;
            actGroupName = "";
            extentionStartString = "_";
            applMode = "";
            CBXmlFileName_NE = "CheckBoxSettings.xml";
            actCbConfigFile = "";
        }
        #endregion

        /// <summary>
        /// Loads a manager config file by name from cbConfigXmlFileDir_DP and brings the window in
        /// line with it. After reading the config it loads the job server settings the config names
        /// and fills the data root if it is empty. It then fills an empty job-server or CheckBox
        /// file name with the first matching file, writing the config back when a name was found.
        /// Finally it shows the CheckBox file name in its combo and opens the settings grid with
        /// the six data categories expanded.
        /// </summary>
        public void loadSettings(string settingsFile_NE_p)
        {
            string settings_DPNE_lv = System.IO.Path.Combine(cbConfigXmlFileDir_DP, settingsFile_NE_p);
            // A name whose file is missing is neither added to the config combo nor selected, but
            // the loading steps below still run.
            SetCbMgrConfigFile(settingsFile_NE_p); ;
            // An empty name made and loaded a new config file, which is the one recorded.
            if (settingsFile_NE_p == null || settingsFile_NE_p.Equals("")) return;

            // The backing field is passed by ref, so the call may put another instance in its
            // place. Every later line reads the object again through CBconfig_Obj.
            CBconfig_Obj.LoadSettings(settings_DPNE_lv, ref _CBconfig_Obj);
            // This runs before the empty-name fill below. For a config whose JobServerSettingsXml
            // is still empty, the combined path is the folder itself, File.Exists is false, and
            // the default server settings remain until the next load.
            GetTools_obj().GetJobServerSettings();
            // Needs the jobMgrSettings_obj loaded by the previous call. It sets the data root only
            // when the config leaves it empty.
            SetDefaultJobMgrDataRootDP();

            // The grid is given the config object itself, so property edits in the grid change
            // CBconfig_Obj directly.
            My.MyProject.Forms.CheckBoxSettingsManager_frm.cbConfigPropertyGrid.SelectedObject = CBconfig_Obj;
            // A config without a job server file name gets the first ServerSettings file found. It
            // is written back only when that search returned a name, so a failed search leaves the
            // file on disk unchanged.
            if (CBconfig_Obj.JobServerSettingsXml.Equals(""))
            {
                CBconfig_Obj.JobServerSettingsXml = GetJobMgrSettingsFile();
                if (!CBconfig_Obj.JobServerSettingsXml.Equals(""))
                {
                    CBconfig_Obj.WriteSettingsFile(settings_DPNE_lv);
                }
            }

            // GetCBXmlDefaultFile writes a new default file when none matches, so here an empty
            // name comes back only if the search or that write threw.
            if (CBconfig_Obj.CheckBoxSettingsXml.Equals(""))
            {
                CBconfig_Obj.CheckBoxSettingsXml = GetCBXmlDefaultFile();
                if (!CBconfig_Obj.CheckBoxSettingsXml.Equals(""))
                {
                    CBconfig_Obj.WriteSettingsFile(settings_DPNE_lv);
                }
            }

            // The name is placed in the combo's text because loadCbSettings later reads that text
            // to decide which file to show.
            if (!CBconfig_Obj.CheckBoxSettingsXml.Equals(""))
            {
                My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.Text = CBconfig_Obj.CheckBoxSettingsXml;
            }
            if (lastShownCBFilesAndResults_obj != null)
            {
                lastShownCBFilesAndResults_obj.SetLastLoadedCBConfigFile(settingsFile_NE_p);
            }

            // Collapsing everything first means only the six categories below are left open,
            // whatever state the previous file left the grid in.
            System.Windows.Forms.PropertyGrid pgrd = My.MyProject.Forms.CheckBoxSettingsManager_frm.CBSettings_PropertyGrid;
            pgrd.CollapseAllGridItems();

            // Each assignment goes through the CategoryExpandet indexer. The indexer finds the
            // top-level category by its exact label, starting from the grid's current selection; a
            // label that is not present is ignored.
            this[ My.MyProject.Forms.CheckBoxSettingsManager_frm.CBSettings_PropertyGrid.SelectedGridItem, "01 PartHeader Data [PH]"] = true;
            this[ My.MyProject.Forms.CheckBoxSettingsManager_frm.CBSettings_PropertyGrid.SelectedGridItem, "02 Model Data [MD]"] = true;
            this[ My.MyProject.Forms.CheckBoxSettingsManager_frm.CBSettings_PropertyGrid.SelectedGridItem, "03 Assembly Data [AS]"] = true;
            this[ My.MyProject.Forms.CheckBoxSettingsManager_frm.CBSettings_PropertyGrid.SelectedGridItem, "04 Drawing Data [DR]"] = true;
            this[ My.MyProject.Forms.CheckBoxSettingsManager_frm.CBSettings_PropertyGrid.SelectedGridItem, "05 EntitiesType25 (Drafting) [EN25]"] = true;
            this[ My.MyProject.Forms.CheckBoxSettingsManager_frm.CBSettings_PropertyGrid.SelectedGridItem, "06 EntitiesType26 (Dimension) [EN26]"] = true;

            // Selecting the first category moves the grid's selection to the top of the list.
            PropertyGridCategoryItemGet( My.MyProject.Forms.CheckBoxSettingsManager_frm.CBSettings_PropertyGrid.SelectedGridItem, "01 PartHeader Data [PH]").Select();
            pgrd = null;

            // Called without an argument, so the editor path is searched for under the current
            // root_DP.
            GetPSPadPath();
        }

        /// <summary>
        /// Gets or sets whether the named top-level category of the grid containing GridItemRoot_p
        /// is expanded. A category that is not found reads as false, and writes to it are ignored.
        /// Each access repeats the lookup, walking from the given item up to the grid's root.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("CategoryExpandet")]
        private bool this[System.Windows.Forms.GridItem GridItemRoot_p, string CategoryName]
        {
            get
            {
                if (PropertyGridCategoryItemGet(GridItemRoot_p, CategoryName) != null)
                {
                    return PropertyGridCategoryItemGet(GridItemRoot_p, CategoryName).Expanded;
                }

                return false;
            }
            set
            {
                if (PropertyGridCategoryItemGet(GridItemRoot_p, CategoryName) != null)
                {
                    PropertyGridCategoryItemGet(GridItemRoot_p, CategoryName).Expanded = value;
                }
            }
        }

        /// <summary>
        /// Climbs from any item to the grid's root item, then returns the first direct child whose
        /// label equals CategoryName exactly, or null if none does. Any exception also gives null;
        /// for example, a null start item when nothing is selected throws on the Parent access.
        /// </summary>
        private System.Windows.Forms.GridItem PropertyGridCategoryItemGet(System.Windows.Forms.GridItem GridItemRoot_p, string CategoryName)
        {
            try
            {
                GridItemRoot_p = GridItemRoot_p;
                while (GridItemRoot_p.Parent != null)
                {
                    GridItemRoot_p = GridItemRoot_p.Parent;
                }

                // Only the root's direct children are compared, so category labels must sit at the
                // top level of the grid.
                foreach (System.Windows.Forms.GridItem gridItem_lv in GridItemRoot_p.GridItems)
                {
                    if (gridItem_lv.Label == CategoryName)
                        return gridItem_lv;
                }
            }

            catch (Exception)
            {
            }

            return null;
        }

        private string JobMgrXmlSettingsFileDirName
        {
            get { return "01-BinServer.Custom"; }
        }

        /// <summary>
        /// Folder-name fragment that GetRootDirRelativeToApplicationDir looks for when it guesses
        /// the root directory.
        /// </summary>
        private string JobMgrRootDirName
        {
            get { return "JobManagerV2"; }
        }

        #region "Property"
        public VALSALOR.Tools.JF_GUIfrmTools JF_GUIfrmTools_obj
        {
            get { return _JF_GUIfrmTools_obj; }
            set { _JF_GUIfrmTools_obj = value; }
        }

        public CBConfig_Settings.CBConfig_Settings_cls CBconfig_Obj
        {
            get { return _CBconfig_Obj; }
            set { _CBconfig_Obj = value; }
        }

        public JobServer.SettingsManager.MyAppl_ServerSettings_cls jobMgrSettings_obj
        {
            get { return jobMgrSettings_obj_lp; }
            set { jobMgrSettings_obj_lp = value; }
        }

        public string versionStamp
        {
            get { return _versionStamp; }
            set { _versionStamp = value; }
        }

        public CBFilesAndResults_cls actCBFilesAndResults_obj
        {
            get { return _actCBFilesAndResults_obj; }
            set { _actCBFilesAndResults_obj = value; }
        }

        public LastShownCBFilesAndResults_cls lastShownCBFilesAndResults_obj
        {
            get { return _lastShownCBFilesAndResults_obj; }
            set { _lastShownCBFilesAndResults_obj = value; }
        }

        public string psPadExe_DPNE
        {
            get { return _psPadExe_DPNE; }
            set { _psPadExe_DPNE = value; }
        }

        /// <summary>
        /// Setting the root derives all three settings directories from it and copies the value to
        /// the static root_DP of the two file-editor classes.
        /// </summary>
        public string root_DP
        {
            get { return root_DP_lp; }
            set
            {
                root_DP_lp = value;
                CBConfig_Settings.OpenFileEditor_CBSettingsFile_cls.root_DP = value;
                CBConfig_Settings.OpenFileEditor_JobManagerSettingsFile_cls.root_DP = value;

                // All three folders are the same. For example, a root of X\JM gives
                // X\JM\02-BinClient.Custom for the CheckBox settings, the manager configs and the
                // job server settings.
                cbSettingsXmlFileDir_DP = System.IO.Path.Combine(value, "02-BinClient.Custom");
                cbConfigXmlFileDir_DP = System.IO.Path.Combine(value, "02-BinClient.Custom");
                jobMgrXmlSettingsFileDir_DP = System.IO.Path.Combine(value, "02-BinClient.Custom");

                // The shared folder is created on demand. A failure here is swallowed, and later
                // Directory.GetFiles calls on the missing folder then throw
                // DirectoryNotFoundException.
                if (!System.IO.Directory.Exists(cbConfigXmlFileDir_DP))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(cbConfigXmlFileDir_DP);
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                    }
                }
            }
        }

        public string cbSettingsXmlFileDir_DP
        {
            get { return _cbSettingsXmlFileDir_DP; }
            set { _cbSettingsXmlFileDir_DP = value; }
        }

        public string cbConfigXmlFileDir_DP
        {
            get { return _cbConfigXmlFileDir_DP; }
            set { _cbConfigXmlFileDir_DP = value; }
        }

        public string jobMgrXmlSettingsFileDir_DP
        {
            get { return _jobMgrXmlSettingsFileDir_DP; }
            set { _jobMgrXmlSettingsFileDir_DP = value; }
        }

        public VALSALOR.Tools.JF_ObjectSerialization_cls objSer
        {
            get { return _objSer; }
            set { _objSer = value; }
        }

        public string jobManagerExtention
        {
            get { return _jobManagerExtention; }
            set { _jobManagerExtention = value; }
        }

        public bool compare
        {
            get { return _compare; }
            set { _compare = value; }
        }

        public string cbDifTifFileOriginal
        {
            get { return _cbDifTifFileOriginal; }
            set { _cbDifTifFileOriginal = value; }
        }

        public string cbGroupDir
        {
            get { return _cbGroupDir; }
            set { _cbGroupDir = value; }
        }

        public string cbGroupExtention1
        {
            get { return _cbGroupExtention1; }
            set { _cbGroupExtention1 = value; }
        }

        public string cbGroupExtention2
        {
            get { return _cbGroupExtention2; }
            set { _cbGroupExtention2 = value; }
        }

        public bool getNewCBGroups
        {
            get { return _getNewCBGroups; }
            set { _getNewCBGroups = value; }
        }

        public string actGroupName
        {
            get { return _actGroupName; }
            set { _actGroupName = value; }
        }

        public string extentionStartString
        {
            get { return _extentionStartString; }
            set { _extentionStartString = value; }
        }

        public string applMode
        {
            get { return _applMode; }
            set { _applMode = value; }
        }

        private string CBXmlFileName_NE
        {
            get { return _CBXmlFileName_NE; }
            set { _CBXmlFileName_NE = value; }
        }

        public string actCbConfigFile
        {
            get { return _actCbConfigFile; }
            set { _actCbConfigFile = value; }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Returns the ParsePath_NE form of the first ServerSettings*.xml found under
        /// jobMgrXmlSettingsFileDir_DP, or an empty string. loadSettings stores the result in the
        /// config, and GetJobServerSettings combines it with the same folder again.
        /// </summary>
        private string GetJobMgrSettingsFile()
        {
            string jobMgrSettingFileName_DPNE_lv = "";
            try
            {
                string serverSettingsFile = "";
                // Names such as ServerSettings.xml and ServerSettings_Test.xml both match this
                // pattern; which one comes back first is decided by FileFindFirstFileInSubDir.
                serverSettingsFile = VALSALOR.Tools.JF_ToolsFile.FileFindFirstFileInSubDir(jobMgrXmlSettingsFileDir_DP, "ServerSettings*.xml");
                if (serverSettingsFile != null && !serverSettingsFile.Equals(""))
                {
                    jobMgrSettingFileName_DPNE_lv = VALSALOR.Tools.JF_ToolsFile.ParsePath_NE(serverSettingsFile);
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            // Warns on any empty result, including one caused by a swallowed exception, and still
            // returns the empty string to the caller.
            if (jobMgrSettingFileName_DPNE_lv.Equals(""))
            {
                Microsoft.VisualBasic.Interaction.MsgBox("There is no ServerSettings xml file!", Microsoft.VisualBasic.MsgBoxStyle.Critical, "Attention");
            }
            return jobMgrSettingFileName_DPNE_lv;
        }
        
        /// <summary>
        /// Returns the name of a CheckBox settings file in cbSettingsXmlFileDir_DP. When no file
        /// matches, it creates one first. The timeout passed to the serializer is null.
        /// </summary>
        private string GetCBXmlDefaultFile()
        {
            TimeSpan? timeOut = null;
            string cbXmlFile_NE_lv = "";
            try
            {
                string cbXmlFileExample = "";
                // The pattern CheckBox*Settings*.xml is wider than the CheckBoxSettings*.xml
                // listing in GetCheckBoxSettingFilesFromFileSystem. A name such as
                // CheckBoxUserSettings.xml can be chosen here but not listed, which is why
                // SetCheckBoxXmlFilesToComboBox adds the config's own file to the combo
                // separately.
                cbXmlFileExample = VALSALOR.Tools.JF_ToolsFile.FileFindFirstFileInSubDir(cbSettingsXmlFileDir_DP, "CheckBox*Settings*.xml");
                if (cbXmlFileExample != null && !cbXmlFileExample.Equals(""))
                {
                    cbXmlFile_NE_lv = VALSALOR.Tools.JF_ToolsFile.ParsePath_NE(cbXmlFileExample);
                }
                else
                {
                    // With no match, a fresh settings object reset to its defaults is written to
                    // CheckBoxSettings.xml in the same folder, and that name is returned so the
                    // config points at the new file.
                    cbXmlFileExample = System.IO.Path.Combine(cbSettingsXmlFileDir_DP, "CheckBoxSettings.xml");
                    VALSALOR.Tools.JF_ObjectSerialization_cls jF_ObjectSerialization_cls = new VALSALOR.Tools.JF_ObjectSerialization_cls();

                    Settings_cls settings_lc = new Settings_cls();
                    settings_lc.ResetToDefaultValue();

                    jF_ObjectSerialization_cls.WriteToXML_DPNE(settings_lc, cbXmlFileExample, timeOut);
                    cbXmlFile_NE_lv = VALSALOR.Tools.JF_ToolsFile.ParsePath_NE(cbXmlFileExample);
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return cbXmlFile_NE_lv;
        }

        /// <summary>
        /// Rebuilds the CheckBox settings combo from the files in cbSettingsXmlFileDir_DP and
        /// selects one. It prefers the config's CheckBoxSettingsXml when that file exists and
        /// otherwise uses the first listed file.
        /// </summary>
        public void SetCheckBoxXmlFilesToComboBox()
        {
            My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.Items.Clear();
            System.Collections.Specialized.StringCollection checkBoxFiles = GetCheckBoxSettingFilesFromFileSystem();

            // With no files but an existing root, the folder is created, loadCbSettings shows
            // settings for the combo's current text (defaults when that text is empty), and the
            // result is saved as CheckBoxSettings.xml. The save adds and selects the name, so the
            // steps below are skipped. With no files and no root, the combo stays empty.
            if (checkBoxFiles.Count == 0)
            {
                if (System.IO.Directory.Exists(root_DP))
                {
                    if (!System.IO.Directory.Exists(cbSettingsXmlFileDir_DP))
                    {
                        System.IO.Directory.CreateDirectory(cbSettingsXmlFileDir_DP);
                    }

                    loadCbSettings();
                    SaveCBXmlFile(CBXmlFileName_NE);
                    return;
                }
                
            }
            else
            {
                foreach (string file_lv in checkBoxFiles)
                {
                    My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.Items.Add(file_lv);
                }
            }

            // The first entry is selected as a fallback before the code looks for the config's own
            // file.
            if (My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.Items.Count > 0)
            {
                My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.SelectedItem = My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.Items[0];
            }

            // The config's file may exist under a name the listing pattern misses. In that case it
            // is appended to the combo and selected; if it is already listed, the existing entry
            // is selected.
            if (System.IO.File.Exists(System.IO.Path.Combine(cbSettingsXmlFileDir_DP, CBconfig_Obj.CheckBoxSettingsXml)))
            {
                bool cbxmlSettingsExist_lb = false;
                if (My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.Items.Count > 0)
                {
                    if (My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.Items.Contains(CBconfig_Obj.CheckBoxSettingsXml))
                    {
                        My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.SelectedItem = CBconfig_Obj.CheckBoxSettingsXml;
                        cbxmlSettingsExist_lb = true;
                    }

                }

                if (!cbxmlSettingsExist_lb)
                {
                    My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.Items.Add(CBconfig_Obj.CheckBoxSettingsXml);
                    My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.SelectedItem = CBconfig_Obj.CheckBoxSettingsXml;
                }
            }
        }

        /// <summary>
        /// Lists only the top folder and returns the ParsePath_NE forms in the order
        /// Directory.GetFiles gives, which is not guaranteed to be sorted. GetFiles throws when the
        /// folder does not exist.
        /// </summary>
        private System.Collections.Specialized.StringCollection GetCheckBoxSettingFilesFromFileSystem()
        {
            System.Collections.Specialized.StringCollection checkBoxFiles = new System.Collections.Specialized.StringCollection();

            string[] files = System.IO.Directory.GetFiles(cbSettingsXmlFileDir_DP, "CheckBoxSettings*.xml", System.IO.SearchOption.TopDirectoryOnly);
            foreach (string file in files)
            {
                checkBoxFiles.Add(VALSALOR.Tools.JF_ToolsFile.ParsePath_NE(file));
            }

            return checkBoxFiles;
        }

        /// <summary>
        /// Shows the CheckBox settings file named in the combo text in the settings grid. A file
        /// that reads with a reported problem is still shown, after a message. A read that throws,
        /// or a named file that is missing, leaves the grid unchanged. An empty combo text shows a
        /// new settings object with CheckStandards applied.
        /// </summary>
        public void loadCbSettings()
        {
            VALSALOR.Tools.JF_Return_cls return_lc = new VALSALOR.Tools.JF_Return_cls();
            string cbXmlSettingsFile_DPNE_lv = "";
            if (My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.Text != null && !My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.Text.Equals(""))
            {
                    cbXmlSettingsFile_DPNE_lv = System.IO.Path.Combine(cbSettingsXmlFileDir_DP, My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.Text);
            }

                Settings_cls settings_lc;
            if (System.IO.File.Exists(cbXmlSettingsFile_DPNE_lv))
            {
                    try
                    {
                        // The file is read by the CheckBox namespace's own Tools_cls, a different
                        // class from this one, constructed with the file path.
                        VALSALOR.PlmJobManager.CheckBox.Tools_cls objCheckBoxSettings = new VALSALOR.PlmJobManager.CheckBox.Tools_cls(cbXmlSettingsFile_DPNE_lv);
                        settings_lc = objCheckBoxSettings.Settings_Obj_ReadFromXML(cbXmlSettingsFile_DPNE_lv, ref return_lc);
                        // The message shows the reader's reason, but the returned object is still
                        // placed in the grid below.
                        if (!return_lc.ResultIsEverythingOk)
                        {
                            Microsoft.VisualBasic.Interaction.MsgBox(string.Format("Error reading CB settings from file:{0} {1}{0}{0}Reason:{2}{0}{0}Plaese specify a valid CheckBox Settings File!",
                                                                                   Microsoft.VisualBasic.Constants.vbCrLf,
                                                                                   cbXmlSettingsFile_DPNE_lv,
                                                                                   return_lc.ResultMsgEvaluate)
                                                                                   , Microsoft.VisualBasic.MsgBoxStyle.Critical, null);
                        }
                    }
                    catch 
                    {
                        Microsoft.VisualBasic.Interaction.MsgBox("No CheckBox Settings File!", Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
                        return;
                    }
            }
            else
            {
                // A non-empty name whose file is missing is reported and stops the method. Only an
                // empty name falls through to default settings.
                if (!cbXmlSettingsFile_DPNE_lv.Equals(""))
                {
                    Microsoft.VisualBasic.Interaction.MsgBox("CB settings file: [" + cbXmlSettingsFile_DPNE_lv + "] doesn't exist!", Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
                    return;
                }
                settings_lc = new Settings_cls();
                settings_lc.CheckStandards();
            }

            My.MyProject.Forms.CheckBoxSettingsManager_frm.CBSettings_PropertyGrid.SelectedObject = settings_lc;
        }

        /// <summary>
        /// Adds the name to the combo once and selects it, but only after fileIsCheckBoxXmlFile
        /// confirms the file reads back as settings. Otherwise the combo is left alone and a
        /// message is shown.
        /// </summary>
        public void AddFileToComboBoxIfItWasntThereAllreadyAndSelectIt(string file_NE_p)
        {
            if (fileIsCheckBoxXmlFile(file_NE_p))
            {

                if (!My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.Items.Contains(file_NE_p))
                {
                    My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.Items.Add(file_NE_p);
                }

                My.MyProject.Forms.CheckBoxSettingsManager_frm.CBXmlFilesComboBox.SelectedItem = file_NE_p;
            }
            else
            {
                Microsoft.VisualBasic.Interaction.MsgBox("Plaese specify a valid CheckBox Settings File!", Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
            }
        }

        /// <summary>
        /// True only when the file exists in cbSettingsXmlFileDir_DP and deserializes to a non-null
        /// Settings_cls; any read exception counts as false. Because of Path.Combine, a rooted path
        /// passed as file_NE_p replaces the folder.
        /// </summary>
        public bool fileIsCheckBoxXmlFile(string file_NE_p)
        {
            TimeSpan? timeOut = null;
            string file_DPNE_lv = System.IO.Path.Combine(cbSettingsXmlFileDir_DP, file_NE_p);

            if (System.IO.File.Exists(file_DPNE_lv))
            {
                try
                {
                    Settings_cls Settings_obj_lv = objSer.ReadFromXML_DPNE<Settings_cls>(file_DPNE_lv, timeOut);
                    if (Settings_obj_lv != null)
                    {
                        return true;
                    }
                }
                catch (Exception)
                {

                }
            }

            return false;
        }

        /// <summary>
        /// Writes whatever object the settings grid currently shows to the named file, then checks
        /// it through AddFileToComboBoxIfItWasntThereAllreadyAndSelectIt. The combo therefore gains
        /// only names that read back as settings. An exception in either step produces the same
        /// generic message.
        /// </summary>
        public void SaveCBXmlFile(string file_NE_p)
        {
            TimeSpan? timeOut = null;
            try
            {
                objSer.WriteToXML_DPNE(My.MyProject.Forms.CheckBoxSettingsManager_frm.CBSettings_PropertyGrid.SelectedObject, System.IO.Path.Combine(cbSettingsXmlFileDir_DP, file_NE_p), timeOut);
                AddFileToComboBoxIfItWasntThereAllreadyAndSelectIt(file_NE_p);
            }
            catch (Exception)
            {
                Microsoft.VisualBasic.Interaction.MsgBox("Error on save!", Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
            }
        }

        /// <summary>
        /// An explicit path takes precedence over the environment variable. The CheckBox combo is
        /// rebuilt at the end in every case except one: when the environment variable is requested
        /// and gives no existing folder, the method returns without changing anything. An explicit
        /// path that does not exist is ignored, but the combo is still rebuilt for the old root.
        /// </summary>
        public void SetRoot_DP(bool fromEnvironmentVariable = false, string root_DP_p = null)
        {
            if (root_DP_p != null)
            {
                // An empty string is accepted as well as an existing folder. The setter then
                // combines it into the bare relative name 02-BinClient.Custom, which resolves
                // against the current working directory.
                if (System.IO.Directory.Exists(root_DP_p) | root_DP_p.Equals(""))
                {
                    root_DP = root_DP_p;
                }
            }
            else if (fromEnvironmentVariable)
            {
                // A null result or a folder that does not exist leaves root_DP as it was and skips
                // the combo rebuild.
                string root_DP_lv = VALSALOR.Tools.JF_ToolsString.StringEnvironValuesGet("%JobMgr_Root_DP%");
                if (root_DP_lv != null && System.IO.Directory.Exists(root_DP_lv))
                {
                    root_DP = root_DP_lv;
                }
                else
                {
                    return;
                }
            }

            SetCheckBoxXmlFilesToComboBox();
        }

        /// <summary>
        /// Fills the box only for an existing file. The box holds the full path, which the
        /// grouping, listing and compare methods read later.
        /// </summary>
        public void loadXMLFileToCompareToTextBox(string xmlFile_DPNE, System.Windows.Forms.TextBox textBox)
        {
            if (System.IO.File.Exists(xmlFile_DPNE))
            {
                textBox.Clear();
                textBox.Text = xmlFile_DPNE;
            }
        }

        /// <summary>
        /// Accepts an existing file whose extension, as ParsePath_E gives it, equals .xml ignoring
        /// case. Any other case shows a message naming the file and returns false.
        /// </summary>
        public bool FileIsXmlFile(string file_DPNE_p)
        {
            bool ret_lb = false;
            if (System.IO.File.Exists(file_DPNE_p))
            {
                if (VALSALOR.Tools.JF_ToolsFile.ParsePath_E(file_DPNE_p).ToUpper().Equals(".xml".ToUpper()))
                {
                    ret_lb = true;
                }
                else
                {
                    Microsoft.VisualBasic.Interaction.MsgBox("The file '" + file_DPNE_p + "' is not a valid XML file!", Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
                }
            }
            else
            {
                Microsoft.VisualBasic.Interaction.MsgBox("The file '" + file_DPNE_p + "' doesn't exist!" , Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
            }
            return ret_lb;
        }

        /// <summary>
        /// Compares two existing XML files using the settings shown in the grid, and shows the
        /// result text in a new comparison tab. When the grid shows no object, the cast yields null
        /// and no compare is run.
        /// </summary>
        public void Compare2XmlFiles(string file1_DPNE, string file2DPNE)
        {
            if (System.IO.File.Exists(file1_DPNE) && System.IO.File.Exists(file2DPNE))
            {
                Settings_cls settings_lc = new Settings_cls();
                settings_lc = (Settings_cls)My.MyProject.Forms.CheckBoxSettingsManager_frm.CBSettings_PropertyGrid.SelectedObject;

                if (settings_lc != null)
                {
                    // The version stamp is written into the grid's own settings object, so running
                    // a compare changes the object being edited.
                    settings_lc.CbVersionStamp = versionStamp;
                    SettingsReport_cls setRep_Gv = new SettingsReport_cls();
                    // The report texts are copied from the descriptions in the loaded manager
                    // config.
                    setRep_Gv.Cb1DescShort = CBconfig_Obj.Cb1DescShort;
                    setRep_Gv.Cb1DescFull = CBconfig_Obj.Cb1DescFull;
                    setRep_Gv.Cb2DescShort = CBconfig_Obj.Cb2DescShort;
                    setRep_Gv.Cb2DescFull = CBconfig_Obj.Cb2DescFull;
                    setRep_Gv.CbReportDesc = CBconfig_Obj.CbReportDesc;


                    VALSALOR.PlmJobManager.CheckBox.Tools_cls objCheckBoxSettings = new VALSALOR.PlmJobManager.CheckBox.Tools_cls(settings_lc, setRep_Gv);
                    string compareResult = objCheckBoxSettings.CompairAndReturnResultString(file1_DPNE, file2DPNE);
                    // The tag tempCompair marks generated result text. openResultTextInTxtEditor
                    // and ComapreXmlFilesInPSPad look for exactly this string before writing a
                    // tab's text to a temp file.
                    string tabTag_lv = "tempCompair";
                    // The caption is Comp. followed by the local time in dd.MM.yyyy HH:mm format,
                    // so two compares started in the same minute get identical captions.
                    string tabText_lv = "Comp. " + DateTime.Now.ToString("dd.MM.yyyy HH:mm");

                    CreateNewTabWithTextBoxForCompare(tabText_lv, tabTag_lv, compareResult);
                }
            }
        }

        /// <summary>
        /// Opens a comparison result in whatever program the shell associates with the file. A
        /// control whose tag is an existing file path, such as the original dif tab, opens that
        /// file directly. A tempCompair control has its text saved to a temp file first. Any
        /// exception is shown in a message box.
        /// </summary>
        public void openResultTextInTxtEditor(string file1_N_p, string file2_N_p, System.Windows.Forms.Control control)
        {
            try
            {
                // A control without a tag is replaced by the first control of the first comparison
                // tab; if that one has no tag either, nothing happens. With no tabs at all, the
                // index access throws and the catch below reports it.
                if (control.Tag == null)
                {
                    if (My.MyProject.Forms.CheckBoxSettingsManager_frm.CompareUltraTabControl.Tabs[0] != null)
                    {
                        control = My.MyProject.Forms.CheckBoxSettingsManager_frm.CompareUltraTabControl.Tabs[0].TabPage.Controls[0];
                    }

                    if (control.Tag == null)
                    {
                        return;
                    }
                }

                if (System.IO.File.Exists(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(control.Tag)))
                {
                    // Process.Start is called late-bound with the tag as its single argument. The
                    // copy-back flag writes that argument back into Tag after the call.
                    System.Type type_lv = typeof(System.Diagnostics.Process);
                    string methodName_lv = "Start";
                    object[] args_lv = new object[1];
                    args_lv[0] = control.Tag;
                    object[] argsRef_lv = args_lv;
                    bool[] argsCopyBack_lv = new bool[1];
                    argsCopyBack_lv[0] = true;
                    Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(null, type_lv, methodName_lv, argsRef_lv, null, null, argsCopyBack_lv, IgnoreReturn: true);
                    if (argsCopyBack_lv[0])
                    {
                        control.Tag = argsRef_lv[0];
                    }
                }
                else
                {
                    if (control.Tag.Equals("tempCompair"))
                    {
                        // The suffix is taken from the first file's name: if ParsePath_N yields
                        // groupA_v1, the text after the last underscore, v1, is kept, with the
                        // underscore trimmed. A name without an underscore is used whole.
                        string temp_lv = VALSALOR.Tools.JF_ToolsFile.ParsePath_N(file1_N_p);
                        if (temp_lv.Contains("_"))
                        {
                            temp_lv = temp_lv.Substring(temp_lv.LastIndexOf('_')).Trim('_');
                        }
                        else
                        {
                            temp_lv = VALSALOR.Tools.JF_ToolsFile.ParsePath_N(file1_N_p);
                        }

                        // Continuing that example, a second name groupA_v2 gives the file name
                        // groupA_v2_v1_CBDif.txt.
                        string pspadFile_lv = VALSALOR.Tools.JF_ToolsFile.ParsePath_N(file2_N_p) + "_" + temp_lv + "_CBDif.txt";
                        if (pspadFile_lv.Equals(""))
                        {
                            pspadFile_lv = "CBCompTempFile.txt";
                        }

                        // The file goes into the user's temp folder. StreamWriter truncates an
                        // existing file, so a file of the same name from an earlier run is
                        // overwritten.
                        string pspadFile_DPNE_lv = System.IO.Path.Combine(System.IO.Path.GetTempPath(), pspadFile_lv);
                        using (System.IO.StreamWriter writer = new System.IO.StreamWriter(pspadFile_DPNE_lv))
                        {
                            writer.Write(control.Text);
                        }

                        if (System.IO.File.Exists(pspadFile_DPNE_lv))
                        {
                            System.Diagnostics.Process.Start(pspadFile_DPNE_lv);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.Interaction.MsgBox(ex.ToString(), Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
            }
        }

        /// <summary>
        /// Passes the text to the caller's setter, then saves the config under the name shown in
        /// the config combo. With forceSave false, nothing is written unless that file already
        /// exists.
        /// </summary>
        public void SaveAdditionCbSettings(string text, Action<string> saveTo)
        {
            saveTo(text);

            WriteSettingsFile(My.MyProject.Forms.CheckBoxSettingsManager_frm.CBMgrConfigFileComboBox.Text, false);
        }

        /// <summary>
        /// Asks for confirmation before deleting, then rebuilds the combo. When the last file was
        /// removed and root_DP exists, the rebuild writes a new default CheckBoxSettings.xml.
        /// Errors from File.Delete are not caught here.
        /// </summary>
        public void DeleteCbXmlFile(string fileName_NE_p)
        {
            string file_DPNE_lv = System.IO.Path.Combine(cbSettingsXmlFileDir_DP, fileName_NE_p);
            if (System.IO.File.Exists(file_DPNE_lv))
            {
                if (Microsoft.VisualBasic.Interaction.MsgBox("Do you want to delete the file '" + file_DPNE_lv + "'", Microsoft.VisualBasic.MsgBoxStyle.OkCancel, "Delete") == Microsoft.VisualBasic.MsgBoxResult.Ok)
                {
                    System.IO.File.Delete(file_DPNE_lv);
                    SetCheckBoxXmlFilesToComboBox();
                }

            }
        }

        /// <summary>
        /// Starts explorer.exe with the folder passed as its argument string.
        /// </summary>
        public void OpenDirectory(string dir_DP_p)
        {
            System.Diagnostics.Process.Start("explorer.exe", dir_DP_p);
        }

        /// <summary>
        /// Sets psPadExe_DPNE. With no argument, it looks for the editor exe in the 03-BinPublic
        /// subfolder under root_DP and changes the path only when that file exists, otherwise
        /// keeping the previous value. An empty argument clears the path, an argument naming an
        /// existing file sets it, and any other argument is ignored.
        /// </summary>
        public void GetPSPadPath(string psPadExe_p = null)
        {
            if (psPadExe_p == null)
            {
                string psPadFile_N = @"PSPad.exe";
                string psPadFile_DP = System.IO.Path.Combine("03-BinPublic", "PSPad editor");
                string psPadFile_DPN = System.IO.Path.Combine(psPadFile_DP, psPadFile_N);

                string file_lv = "";
                string searchFile_lv = "";
                if (!root_DP.Equals("") && System.IO.Directory.Exists(root_DP))
                {
                    searchFile_lv = System.IO.Path.Combine(root_DP, psPadFile_DPN);
                    if (System.IO.File.Exists(searchFile_lv))
                    {
                        psPadExe_DPNE = searchFile_lv;
                    }
                }
            }
            else if ((psPadExe_p != null && psPadExe_p.Equals("")) || System.IO.File.Exists(psPadExe_p))
            {
                psPadExe_DPNE = psPadExe_p;
            }
        }

        /// <summary>
        /// Opens every generated comparison text, the original dif file and the two XML files with
        /// a single editor process start. Each tempCompair tab's text is written to its own temp
        /// file first. Tabs without that tag, such as the original dif tab, are skipped, because
        /// the original is passed by its path.
        /// </summary>
        public void ComapreXmlFilesInPSPad(string xmlFile1_DPNE_p, string xmlFile2_DPNE_p)
        {
            if (System.IO.File.Exists(psPadExe_DPNE))
            {
                System.Diagnostics.ProcessStartInfo compProcStartInf = new System.Diagnostics.ProcessStartInfo();
                compProcStartInf.FileName = psPadExe_DPNE;
                compProcStartInf.Arguments = "";

                int tabCount = 1;
                foreach (Infragistics.Win.UltraWinTabControl.UltraTab tab_lv in My.MyProject.Forms.CheckBoxSettingsManager_frm.CompareUltraTabControl.Tabs)
                {
                    if (tab_lv.TabPage.Controls.Count > 0 && tab_lv.TabPage.Controls[0].Tag != null && tab_lv.TabPage.Controls[0].Tag.Equals("tempCompair"))
                    {
                        // Spaces become underscores, and dots and colons become hyphens, so a
                        // caption of the form Comp. dd.MM.yyyy HH:mm turns into
                        // Comp-_dd-MM-yyyy_HH-mm, which is usable as a file name.
                        string tempHeader_lv = tab_lv.Text;
                        tempHeader_lv = tempHeader_lv.Replace(" ", "_");
                        tempHeader_lv = tempHeader_lv.Replace(".", "-");
                        tempHeader_lv = tempHeader_lv.Replace(":", "-");
                        
                        // tabCount counts only tagged tabs, so the suffixes run 1, 2, 3 in tab
                        // order and tabs with equal captions still get distinct temp files.
                        tempHeader_lv = tempHeader_lv + "_CBDif_temp_" + tabCount.ToString() + ".txt";

                        string pspadFile_DPNE_lv = System.IO.Path.Combine(System.IO.Path.GetTempPath(), tempHeader_lv);
                        using (System.IO.StreamWriter writer = new System.IO.StreamWriter(pspadFile_DPNE_lv))
                        {
                            writer.Write(tab_lv.TabPage.Controls[0].Text);
                        }

                        if (System.IO.File.Exists(pspadFile_DPNE_lv))
                        {
                            compProcStartInf.Arguments += "\"" + pspadFile_DPNE_lv + "\" ";
                        }

                        tabCount += 1;
                    }
                }

                // The final argument order is: the temp files, the original dif file, the /D
                // switch, then the two XML files, each quoted. An unset original gives an empty
                // quoted argument.
                compProcStartInf.Arguments += "\"" + cbDifTifFileOriginal + "\" /D \"" + xmlFile1_DPNE_p + "\" \"" + xmlFile2_DPNE_p + "\"";
                System.Diagnostics.Process.Start(compProcStartInf);
            }
            else
            {
                Microsoft.VisualBasic.Interaction.MsgBox("Please specify the PSPad.exe program in the settings!", Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
            }

        }
        
        /// <summary>
        /// Refills the file list with TIFF and CGM files from the folders of both XML text boxes.
        /// When a specific group is chosen instead of all, the two patterns are narrowed to that
        /// group's files.
        /// </summary>
        public void SetTiffFilesToDropDownList()
        {
            My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraListView1.Items.Clear();

            string directory = "";
            string[] serchFileTures_lv = { "*.tif*", "*.cgm" };
            if (My.MyProject.Forms.CheckBoxSettingsManager_frm.selectCompareGroupComboBox.Text != null
                && !My.MyProject.Forms.CheckBoxSettingsManager_frm.selectCompareGroupComboBox.Text.Equals("")
                && !My.MyProject.Forms.CheckBoxSettingsManager_frm.selectCompareGroupComboBox.Text.Equals("all"))
            {
                List<string> serchFileTures_New_lv = new List<string>();
                foreach (string filter_lv in serchFileTures_lv)
                {
                    string convertGroupName_lv = My.MyProject.Forms.CheckBoxSettingsManager_frm.selectCompareGroupComboBox.Text;
                    // Each of _ ; : . and , in the group name becomes a wildcard, so group part_B
                    // gives the patterns part*B*.tif* and part*B*.cgm.
                    convertGroupName_lv = convertGroupName_lv.Replace("_", "*");
                    convertGroupName_lv = convertGroupName_lv.Replace(";", "*");
                    convertGroupName_lv = convertGroupName_lv.Replace(":", "*");
                    convertGroupName_lv = convertGroupName_lv.Replace(".", "*");
                    convertGroupName_lv = convertGroupName_lv.Replace(",", "*");
                    convertGroupName_lv = convertGroupName_lv + filter_lv;
                    convertGroupName_lv = VALSALOR.Tools.JF_ToolsString.StringRemoveMultipleChars(convertGroupName_lv, '*');

                    serchFileTures_New_lv.Add(convertGroupName_lv);
                }
                serchFileTures_lv = serchFileTures_New_lv.ToArray();
            }
            
            foreach (string searchFileTure_lv in serchFileTures_lv)
            {
                string[] files;

                // Scans the first box's folder for the current pattern and records that folder in
                // directory.
                if (!My.MyProject.Forms.CheckBoxSettingsManager_frm.xml1TextBox.Text.Equals("") && System.IO.Directory.Exists(VALSALOR.Tools.JF_ToolsFile.ParsePath_DP(My.MyProject.Forms.CheckBoxSettingsManager_frm.xml1TextBox.Text)))
                {
                    directory = VALSALOR.Tools.JF_ToolsFile.ParsePath_DP(My.MyProject.Forms.CheckBoxSettingsManager_frm.xml1TextBox.Text);
                    files = System.IO.Directory.GetFiles(directory, searchFileTure_lv, System.IO.SearchOption.TopDirectoryOnly);
                    foreach (string file in files)
                    {
                        System.IO.FileInfo fileInfo = new System.IO.FileInfo(file);

                        Infragistics.Win.UltraWinListView.UltraListViewItem fileItem_lv = My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraListView1.Items.Add(null, null);
                        fileItem_lv.Tag = fileInfo.FullName;
                        fileItem_lv.Value = fileInfo.Name;
                        fileItem_lv.Appearance.Image = AddImageToListAndReturnIndex(fileInfo.FullName);
                        
                        Infragistics.Win.UltraWinListView.UltraListViewSubItem fileListSizeSubItem = fileItem_lv.SubItems[My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraListView1.SubItemColumns["size"]];
                        Infragistics.Win.UltraWinListView.UltraListViewSubItem fileListTypeSubItem = fileItem_lv.SubItems[My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraListView1.SubItemColumns["type"]];
                        Infragistics.Win.UltraWinListView.UltraListViewSubItem fileListDateSubItem = fileItem_lv.SubItems[My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraListView1.SubItemColumns["date"]];
                        
                        // Size in KB with three decimals, in the current culture's format; for
                        // example, 1536 bytes gives 1.500 KB where the decimal separator is a
                        // period.
                        fileListSizeSubItem.Value = ((double)fileInfo.Length / (double)1024).ToString("N3") + " KB";
                        fileListTypeSubItem.Value = fileInfo.Extension + " File";
                        fileListDateSubItem.Value = fileInfo.LastWriteTime.ToString("dd.MM.yyyy HH:mm");

                    }
                }
                // The second box's folder is skipped when it equals directory, the folder scanned
                // last, so a pair of XML files in one folder does not list its images twice.
                if (!My.MyProject.Forms.CheckBoxSettingsManager_frm.xml2TextBox.Text.Equals("") && System.IO.Directory.Exists(VALSALOR.Tools.JF_ToolsFile.ParsePath_DP(My.MyProject.Forms.CheckBoxSettingsManager_frm.xml2TextBox.Text)) && !directory.Equals(VALSALOR.Tools.JF_ToolsFile.ParsePath_DP(My.MyProject.Forms.CheckBoxSettingsManager_frm.xml2TextBox.Text)))
                {
                    directory = VALSALOR.Tools.JF_ToolsFile.ParsePath_DP(My.MyProject.Forms.CheckBoxSettingsManager_frm.xml2TextBox.Text);
                    string[] files2 = System.IO.Directory.GetFiles(directory, searchFileTure_lv, System.IO.SearchOption.TopDirectoryOnly);
                    foreach (string file2 in files2)
                    {
                        System.IO.FileInfo fileInfo2 = new System.IO.FileInfo(file2);

                        Infragistics.Win.UltraWinListView.UltraListViewItem fileItem_lv = My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraListView1.Items.Add(null, null);
                        fileItem_lv.Tag = fileInfo2.FullName;
                        fileItem_lv.Value = fileInfo2.Name;
                        fileItem_lv.Appearance.Image = AddImageToListAndReturnIndex(fileInfo2.FullName);

                        Infragistics.Win.UltraWinListView.UltraListViewSubItem fileListSizeSubItem = fileItem_lv.SubItems[My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraListView1.SubItemColumns["size"]];
                        Infragistics.Win.UltraWinListView.UltraListViewSubItem fileListTypeSubItem = fileItem_lv.SubItems[My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraListView1.SubItemColumns["type"]];
                        Infragistics.Win.UltraWinListView.UltraListViewSubItem fileListDateSubItem = fileItem_lv.SubItems[My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraListView1.SubItemColumns["date"]];

                        fileListSizeSubItem.Value = ((double)fileInfo2.Length / (double)1024).ToString("N3") + " KB";
                        fileListTypeSubItem.Value = fileInfo2.Extension + " File";
                        fileListDateSubItem.Value = fileInfo2.LastWriteTime.ToString("dd.MM.yyyy HH:mm");

                    }
                }
            }
        }

        /// <summary>
        /// Runs the configured program definitions on the selected list items first. Only when none
        /// was started is this item's file opened through the shell association. Exceptions,
        /// including one thrown by ExecuteProgramDef when the grid holds no settings object, end in
        /// a message box.
        /// </summary>
        public void OpenFileFromDropDownList(Infragistics.Win.UltraWinListView.UltraListViewItem itemInfo_p)
        {
            try
            {
                Boolean executeProgram_lb = GetTools_obj().ExecuteProgramDef();

                if (!executeProgram_lb)
                {
                    if (System.IO.File.Exists(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(itemInfo_p.Tag)))
                    {
                        System.Type type_lv = typeof(System.Diagnostics.Process);
                        string methodName_lv = "Start";
                        object[] args_lv = new object[1];
                        args_lv[0] = itemInfo_p.Tag;
                        object[] argsRef_lv = args_lv;
                        bool[] argsCopyBack_lv = new bool[1];
                        argsCopyBack_lv[0] = true;
                        Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateCall(null, type_lv, methodName_lv, argsRef_lv, null, null, argsCopyBack_lv, IgnoreReturn: true);
                        if (argsCopyBack_lv[0])
                        {
                            itemInfo_p.Tag = argsRef_lv[0];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.Interaction.MsgBox(ex.Message, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
            }
        }

        /// <summary>
        /// Chooses an image index from the file extension: any extension containing .tif in any
        /// case, such as .tiff, gives 1; one containing .cgm gives 2; anything else gives 0.
        /// </summary>
        public int AddImageToListAndReturnIndex(object file_DPNE)
        {
            string type_lv = VALSALOR.Tools.JF_ToolsFile.ParsePath_E(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(file_DPNE));
            int imageIndex_lv = 0;

            try
            {

            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            if (imageIndex_lv == 0)
            {
                if (type_lv.ToUpper().Contains(".tif".ToUpper()))
                {
                    imageIndex_lv = 1;
                }
                else if (type_lv.ToUpper().Contains(".cgm".ToUpper()))
                {
                    imageIndex_lv = 2;
                }
            }

            return imageIndex_lv;
        }        
                
        /// <summary>
        /// Returns the shell icon associated with a file path, or null when the path is not a file
        /// URI or no icon handle comes back. A null path throws ArgumentException. A relative path,
        /// which Uri rejects, is first made absolute against the current directory. The icon index
        /// 0 is passed by ref.
        /// </summary>
        static System.Drawing.Icon ExtractAssociatedIcon(string filePath)
        {
            int index = 0;
            if (filePath == null)
            {
                throw new ArgumentException(string.Format("'{0}' is not valid for '{1}'", "null", "filePath"), "filePath");
            }

            Uri uri;

            try
            {
                uri = new Uri(filePath);
            }
            catch (UriFormatException)
            {
                filePath = System.IO.Path.GetFullPath(filePath);
                uri = new Uri(filePath);
            }

            if (uri.IsFile)
            {
                // A capacity of 260 matches the classic Windows path length limit; the
                // StringBuilder grows if the path is longer.
                System.Text.StringBuilder fullPathBuffer = new System.Text.StringBuilder(260);
                fullPathBuffer.Append(filePath);

                IntPtr hIcon = SafeNativeMethods.ExtractAssociatedIcon(new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero), fullPathBuffer, ref index);
                if (hIcon != System.IntPtr.Zero)
                {
                    return System.Drawing.Icon.FromHandle(hIcon);
                }
            }

            return null;
        }

        /// <summary>
        /// Stores an existing original dif file path and shows its full text in a tab captioned
        /// Org. CB Dif File, tagged with that path so openResultTextInTxtEditor opens the file
        /// itself. A tab with the same caption and tag is not added twice, but a different path
        /// gets another tab with the same caption.
        /// </summary>
        public void SetOriginalDifTifFileToTextBox(string cbDifTifFileOriginal_p)
        {
            if (System.IO.File.Exists(cbDifTifFileOriginal_p))
            {
                Infragistics.Win.UltraWinTabControl.UltraTab oriCBDifFileTAb = new Infragistics.Win.UltraWinTabControl.UltraTab();
                cbDifTifFileOriginal = cbDifTifFileOriginal_p;
                string oriCBDifFileTAb_Text_lv = "Org. CB Dif File";
                string oriCBDifFileTAb_CompResultText_lv = System.IO.File.ReadAllText(cbDifTifFileOriginal_p);
                string oriCBDifFileTAb_CompResultTag_lv = cbDifTifFileOriginal_p;

                bool oriCBDifResultTabAllReadyInTabControl_lb = false;
                foreach (Infragistics.Win.UltraWinTabControl.UltraTab t in My.MyProject.Forms.CheckBoxSettingsManager_frm.CompareUltraTabControl.Tabs)
                {

                    if (t.Text.Equals(oriCBDifFileTAb_Text_lv) && (t.TabPage.Controls[0].Tag != null && t.TabPage.Controls[0].Tag.Equals(oriCBDifFileTAb_CompResultTag_lv)))
                    {
                        oriCBDifResultTabAllReadyInTabControl_lb = true;
                }
                }

                if (!oriCBDifResultTabAllReadyInTabControl_lb)
                {
                    CreateNewTabWithTextBoxForCompare(oriCBDifFileTAb_Text_lv, oriCBDifFileTAb_CompResultTag_lv, oriCBDifFileTAb_CompResultText_lv);
                }
            }
        }        

        /// <summary>
        /// Derives the group name, separator and two suffixes from the XML pair in the text boxes.
        /// It then fills the group combo with every group that has a file carrying the first
        /// suffix. The combo always starts with all selected, and every comparison tab is removed
        /// first.
        /// </summary>
        public void GetCheckBoxGroupsAndSetThemToTheComboBox()
        {
            My.MyProject.Forms.CheckBoxSettingsManager_frm.selectCompareGroupComboBox.Items.Clear();
            My.MyProject.Forms.CheckBoxSettingsManager_frm.CompareUltraTabControl.Tabs.Clear();
            My.MyProject.Forms.CheckBoxSettingsManager_frm.selectCompareGroupComboBox.Items.Add("all");
            My.MyProject.Forms.CheckBoxSettingsManager_frm.selectCompareGroupComboBox.SelectedIndex = 0;
            // Both paths must exist and contain an underscore somewhere in their full text, not
            // necessarily in the file name.
            if (System.IO.File.Exists(My.MyProject.Forms.CheckBoxSettingsManager_frm.xml1TextBox.Text) && System.IO.File.Exists(My.MyProject.Forms.CheckBoxSettingsManager_frm.xml2TextBox.Text)
                && My.MyProject.Forms.CheckBoxSettingsManager_frm.xml1TextBox.Text.Contains("_") && My.MyProject.Forms.CheckBoxSettingsManager_frm.xml2TextBox.Text.Contains("_"))
            {
                string dir = VALSALOR.Tools.JF_ToolsFile.ParsePath_DP(My.MyProject.Forms.CheckBoxSettingsManager_frm.xml1TextBox.Text);
                cbGroupDir = dir;
                string startExtionString = "_";
                string xmlFile1_N = VALSALOR.Tools.JF_ToolsFile.ParsePath_N(My.MyProject.Forms.CheckBoxSettingsManager_frm.xml1TextBox.Text);
                // Example: names part_#1 and part_#2 use the separator _# and give group part with
                // suffixes 1 and 2. Names part_rev1 and part_rev2 use _ and give group part with
                // suffixes rev1 and rev2.
                if (xmlFile1_N.Contains("_#"))
                {
                    startExtionString = "_#";
                }
                extentionStartString = startExtionString;

                // The group is everything before the last separator; a name without one is its own
                // group.
                actGroupName = xmlFile1_N.Contains(extentionStartString) ? xmlFile1_N.Substring(0, xmlFile1_N.LastIndexOf(extentionStartString)) : xmlFile1_N;

                if (actGroupName.Contains("master_"))
                {
                    // IndexOf of master_ plus 6 keeps the text through master but drops its
                    // underscore. For example, top_master_x_rev1 first gives top_master_x, which
                    // is then cut to top_master.
                    actGroupName = actGroupName.Substring(0, actGroupName.IndexOf("master_") + 6);
                }

                string xmlFile2_N = VALSALOR.Tools.JF_ToolsFile.ParsePath_N(My.MyProject.Forms.CheckBoxSettingsManager_frm.xml2TextBox.Text);
                string cmpExtention1_lv = xmlFile1_N.Substring(xmlFile1_N.LastIndexOf(extentionStartString) + extentionStartString.Length);
                cbGroupExtention1 = cmpExtention1_lv;
                string cmpExtention2_lv = xmlFile2_N.Substring(xmlFile2_N.LastIndexOf(extentionStartString) + extentionStartString.Length);
                cbGroupExtention2 = cmpExtention2_lv;

                // Candidates are files in the first XML's folder whose names end in separator,
                // first suffix and .xml, for example *_rev1.xml. A path containing the second
                // suffix anywhere is skipped, so part_rev2_rev1.xml is left out.
                string[] xmlFiles_lv = System.IO.Directory.GetFiles(dir, "*" + extentionStartString + cmpExtention1_lv + ".xml", System.IO.SearchOption.TopDirectoryOnly);
                foreach (string file in xmlFiles_lv)
                {
                    if (!file.Contains(cmpExtention2_lv))
                    {
                        string comboBoxItem = VALSALOR.Tools.JF_ToolsFile.ParsePath_N(file);
                        if (comboBoxItem.Contains("master_"))
                        {
                            comboBoxItem = comboBoxItem.Substring(0, comboBoxItem.IndexOf("master_") + 6);
                        }
                        else
                        {
                            // Each candidate is cut the same way as the group name, so partB_rev1
                            // adds partB; the Contains check keeps each group once.
                            comboBoxItem = comboBoxItem.Substring(0, comboBoxItem.LastIndexOf(extentionStartString));
                        }

                        if (!My.MyProject.Forms.CheckBoxSettingsManager_frm.selectCompareGroupComboBox.Items.Contains(comboBoxItem))
                        {
                            My.MyProject.Forms.CheckBoxSettingsManager_frm.selectCompareGroupComboBox.Items.Add(comboBoxItem);
                        }
                    }
                }
            }

            // Reselects the derived group if it appears in the list; otherwise all stays selected.
            if (My.MyProject.Forms.CheckBoxSettingsManager_frm.selectCompareGroupComboBox.Items.Contains(GetTools_obj().actGroupName))
            {
                My.MyProject.Forms.CheckBoxSettingsManager_frm.selectCompareGroupComboBox.SelectedItem = GetTools_obj().actGroupName;
            }
        }
        
        /// <summary>
        /// For a chosen group, puts into each text box the first file in cbGroupDir matching
        /// group*separator+suffix.xml, for example partB*_rev1.xml and partB*_rev2.xml. A box keeps
        /// its text when no file matches. The chosen group also becomes actGroupName.
        /// </summary>
        public void SetExtractedCBXmlFilesByGroup()
        {
            if (My.MyProject.Forms.CheckBoxSettingsManager_frm.selectCompareGroupComboBox.Text != null
                        && !My.MyProject.Forms.CheckBoxSettingsManager_frm.selectCompareGroupComboBox.Text.Equals("")
                        && !My.MyProject.Forms.CheckBoxSettingsManager_frm.selectCompareGroupComboBox.Text.Equals("all"))
            {

                string groupName = My.MyProject.Forms.CheckBoxSettingsManager_frm.selectCompareGroupComboBox.Text;
                actGroupName = groupName;
                string xml1File_lv = VALSALOR.Tools.JF_ToolsFile.FileFindFirstFileInSubDir(cbGroupDir, groupName + "*" + extentionStartString + cbGroupExtention1 + ".xml");
                string xml2File_lv = VALSALOR.Tools.JF_ToolsFile.FileFindFirstFileInSubDir(cbGroupDir, groupName + "*" + extentionStartString + cbGroupExtention2 + ".xml");
                if (System.IO.File.Exists(xml1File_lv))
                {
                    My.MyProject.Forms.CheckBoxSettingsManager_frm.xml1TextBox.Text = xml1File_lv;
                }
                if (System.IO.File.Exists(xml2File_lv))
                {
                    My.MyProject.Forms.CheckBoxSettingsManager_frm.xml2TextBox.Text = xml2File_lv;
                }
            }
        }

        /// <summary>
        /// Finds the dif text file produced for the current group and suffix pair in cbGroupDir, or
        /// returns an empty string. Both text boxes must contain the group name; an empty group
        /// name passes that check for any paths.
        /// </summary>
        public string GetOriginalCBDifTxtFile()
        {
            string originalCBDifTxtFile_DPNE_lv = "";

            string cbGroupName_lv = actGroupName;
            if (My.MyProject.Forms.CheckBoxSettingsManager_frm.xml1TextBox.Text.Contains(cbGroupName_lv) && My.MyProject.Forms.CheckBoxSettingsManager_frm.xml2TextBox.Text.Contains(cbGroupName_lv))
            {
                if (!cbGroupDir.Equals(""))
                {
                    // For group part with suffixes rev1 and rev2, this tries
                    // part*_rev1*_rev2*CBDif.txt first, then the same pattern with the suffixes
                    // swapped.
                    originalCBDifTxtFile_DPNE_lv = VALSALOR.Tools.JF_ToolsFile.FileFindFirstFileInSubDir(cbGroupDir, cbGroupName_lv + "*" + extentionStartString + cbGroupExtention1 + "*" + extentionStartString + cbGroupExtention2 + "*CBDif.txt");
                    if (originalCBDifTxtFile_DPNE_lv.Equals(""))
                    {
                        originalCBDifTxtFile_DPNE_lv = VALSALOR.Tools.JF_ToolsFile.FileFindFirstFileInSubDir(cbGroupDir, cbGroupName_lv + "*" + extentionStartString + cbGroupExtention2 + "*" + extentionStartString + cbGroupExtention1 + "*CBDif.txt");
                    }
                }

                // Fallback for suffixes that contain an underscore: the other suffix is cut to its
                // piece after the first underscore. For example, suffixes a_1 and a_2 give
                // part*a_1*2*CBDif.txt, then part*a_2*1*CBDif.txt.
                if (originalCBDifTxtFile_DPNE_lv.Equals("") & cbGroupExtention1.Contains("_") & cbGroupExtention2.Contains("_") && !cbGroupDir.Equals(""))
                {
                    originalCBDifTxtFile_DPNE_lv = VALSALOR.Tools.JF_ToolsFile.FileFindFirstFileInSubDir(cbGroupDir, cbGroupName_lv + "*" + cbGroupExtention1 + "*" + cbGroupExtention2.Split('_')[1] + "*CBDif.txt");
                    if (originalCBDifTxtFile_DPNE_lv.Equals(""))
                    {
                        originalCBDifTxtFile_DPNE_lv = VALSALOR.Tools.JF_ToolsFile.FileFindFirstFileInSubDir(cbGroupDir, cbGroupName_lv + "*" + cbGroupExtention2 + "*" + cbGroupExtention1.Split('_')[1] + "*CBDif.txt");
                    }
                }
            }
            return originalCBDifTxtFile_DPNE_lv;
        }

        /// <summary>
        /// Switches the main tab control to its Compare tab, then adds, selects and fills a new
        /// comparison tab holding a docked, non-wrapping, fixed-width rich text box. The box's Tag
        /// carries textBoxTag_p, which the editor methods read to tell a file-backed tab from a
        /// generated one.
        /// </summary>
        public void CreateNewTabWithTextBoxForCompare(string tabText_p, string textBoxTag_p, string textBoxText_p)
        {
            My.MyProject.Forms.CheckBoxSettingsManager_frm.TabControl1.SelectedTab = My.MyProject.Forms.CheckBoxSettingsManager_frm.TabControl1.Tabs["Compare"];
            // tabs
            Infragistics.Win.UltraWinTabControl.UltraTab compFilesTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
            compFilesTab.Text = tabText_p;
            My.MyProject.Forms.CheckBoxSettingsManager_frm.CompareUltraTabControl.Tabs.Add(compFilesTab);

            compFilesTab.TabPage.Margin = new System.Windows.Forms.Padding(0);
            compFilesTab.TabPage.Padding = new System.Windows.Forms.Padding(0);
            My.MyProject.Forms.CheckBoxSettingsManager_frm.CompareUltraTabControl.SelectedTab = compFilesTab;

            // textbox
            System.Windows.Forms.RichTextBox cbDifResultTxtBox = new System.Windows.Forms.RichTextBox();
            cbDifResultTxtBox.WordWrap = false;
            cbDifResultTxtBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;

            cbDifResultTxtBox.BackColor = System.Drawing.Color.LightYellow;
            cbDifResultTxtBox.Dock = System.Windows.Forms.DockStyle.Fill;
            cbDifResultTxtBox.Font = new System.Drawing.Font("Courier New", 10);
            compFilesTab.TabPage.Controls.Add(cbDifResultTxtBox);
            cbDifResultTxtBox.Tag = textBoxTag_p;
            cbDifResultTxtBox.Text = textBoxText_p;
            cbDifResultTxtBox.Focus();
            cbDifResultTxtBox.ContextMenuStrip = My.MyProject.Forms.CheckBoxSettingsManager_frm.ContextMenuStrip1;

        }

        /// <summary>
        /// Adds one empty comparison tab for each base name of a listed merge TIFF. Each tab is
        /// tagged with a CompareTif_Cls holding the merge TIFF, the two suffix TIFFs and the given
        /// dif file. The viewer itself is built later by LoadTifCompareFiles.
        /// </summary>
        public void SetTifCompareFilesAndAdTapPage(string cbDifTxtFile_DPNE)
        {
            List<string> possibleCmp_Files_N_lv = new List<string>();
            foreach (Infragistics.Win.UltraWinListView.UltraListViewItem item in My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraListView1.Items)
            {
                // A list entry counts when its value ends with .tif or .tiff and contains merge,
                // ignoring case.
                if ((item.Value.ToString().ToUpper().EndsWith(".tiff".ToUpper()) | item.Value.ToString().ToUpper().EndsWith(".tif".ToUpper())) & item.Value.ToString().ToUpper().Contains("merge".ToUpper()))
                {
                    // For the item partB_rev1_rev2_merge.tif, separator _ and suffixes rev1 and
                    // rev2, the first suffix sits at index 5 and the second at 10, so the base
                    // name is partB.
                    int lastIndex_lv1 = item.Text.ToString().LastIndexOf(extentionStartString + cbGroupExtention1);
                    int lastIndex_lv2 = item.Text.ToString().LastIndexOf(extentionStartString + cbGroupExtention2);
                    // When both suffixes are present, the earlier one ends the base name. An item
                    // without the first suffix is skipped, because lastIndex_lv1 stays -1.
                    if (lastIndex_lv2 > -1 && lastIndex_lv2 < lastIndex_lv1)
                    {
                        lastIndex_lv1 = lastIndex_lv2;
                    }
                    if (lastIndex_lv1 > -1)
                    {
                        string groupName_lv = item.Text.ToString().Substring(0, lastIndex_lv1);
                        possibleCmp_Files_N_lv.Add(groupName_lv);
                    }
                }
            }

            foreach (string itemName_lv in possibleCmp_Files_N_lv)
            {
                string mergeTiff_DPNE_lv = "";
                string extentionStart1Tiff_DPNE_lv = "";
                string extentionStart2Tiff_DPNE_lv = "";
                // Base names are not deduplicated here; repeats are dropped later by the tab
                // caption check.
                string[] files_DPNE_lv = System.IO.Directory.GetFiles(cbGroupDir, itemName_lv + "*.tif*", System.IO.SearchOption.TopDirectoryOnly);
                foreach (string file_DPNE_lv in files_DPNE_lv)
                {
                    // In each slot, a later matching file overwrites an earlier one. A file like
                    // partB_rev1.tif fills slot 1, while partB_rev1_rev2.tif fills neither slot
                    // because it contains both suffixes.
                    if (file_DPNE_lv.ToUpper().Contains("merge.tif".ToUpper()))
                    {
                        mergeTiff_DPNE_lv = file_DPNE_lv;
                    }
                    else if (file_DPNE_lv.ToUpper().Contains(cbGroupExtention1.ToUpper() + ".tif".ToUpper()) & !file_DPNE_lv.ToUpper().Contains(cbGroupExtention2.ToUpper()))
                    {
                        extentionStart1Tiff_DPNE_lv = file_DPNE_lv;
                    }
                    else if (file_DPNE_lv.ToUpper().Contains(cbGroupExtention2.ToUpper() + ".tif".ToUpper()) & !file_DPNE_lv.ToUpper().Contains(cbGroupExtention1.ToUpper()))
                    {
                        extentionStart2Tiff_DPNE_lv = file_DPNE_lv;
                    }

                }

                if (System.IO.File.Exists(mergeTiff_DPNE_lv))
                {
                    // The caption is the base name after the current group name, trimmed of
                    // separators; for example, group part and base part_B give B.
                    string tempGroupName_lv = itemName_lv.Substring(itemName_lv.IndexOf(actGroupName) + actGroupName.Length);
                    tempGroupName_lv = tempGroupName_lv.Trim('_');
                    tempGroupName_lv = tempGroupName_lv.Trim(',');
                    tempGroupName_lv = tempGroupName_lv.Trim('.');
                    tempGroupName_lv = tempGroupName_lv.Trim(':');
                    tempGroupName_lv = tempGroupName_lv.Trim(';');
                    tempGroupName_lv = tempGroupName_lv.Trim('_');

                    bool tabAllReadyInTabControlExist_lb = false;
                    foreach (Infragistics.Win.UltraWinTabControl.UltraTab tab_lv in My.MyProject.Forms.CheckBoxSettingsManager_frm.CompareUltraTabControl.Tabs)
                    {
                        if (tab_lv.Text.Equals(tempGroupName_lv))
                        {
                            tabAllReadyInTabControlExist_lb = true;
                        }
                    }

                    if (!tabAllReadyInTabControlExist_lb)
                    {
                        Infragistics.Win.UltraWinTabControl.UltraTab compFilesTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
                        My.MyProject.Forms.CheckBoxSettingsManager_frm.CompareUltraTabControl.Tabs.Add(compFilesTab);

                        compFilesTab.TabPage.Margin = new System.Windows.Forms.Padding(0);
                        compFilesTab.TabPage.Padding = new System.Windows.Forms.Padding(0);

                        compFilesTab.Text = tempGroupName_lv;
                        compFilesTab.Tag = new CompareTif_Cls(mergeTiff_DPNE_lv, extentionStart1Tiff_DPNE_lv, extentionStart2Tiff_DPNE_lv, cbDifTxtFile_DPNE);
                    }
                }
            }
        }

        public void LoadTifCompareFiles(Infragistics.Win.UltraWinTabControl.UltraTab tab_p)
        {
            // Builds the TIFF viewer only for a tab whose Tag is exactly a CompareTif_Cls and
            // which has no controls yet, so repeated calls on the same tab add nothing.
            if (tab_p != null && tab_p.Tag != null && tab_p.Tag.GetType() == typeof(CompareTif_Cls))
            {
                if (tab_p.TabPage.Controls.Count == 0)
                {
                    CompareTif_Cls compareTif_lv = tab_p.Tag as CompareTif_Cls;
                    TiffCompareViewer tiffViewer_lv = new TiffCompareViewer(compareTif_lv.mergeTiff_DPNE, compareTif_lv.extention1Tiff_DPNE, compareTif_lv.extention2Tiff_DPNE, compareTif_lv.cbDifTxtFile_DPNE);
                    tiffViewer_lv.Dock = System.Windows.Forms.DockStyle.Fill;
                    tab_p.TabPage.Controls.Add(tiffViewer_lv);
                }
            }
        }

        /// <summary>
        /// Starts each program definition from the shown settings whose executable exists and whose
        /// arguments can be filled from the selected list files. Returns true once any start was
        /// attempted, even if that start then failed and showed a message.
        /// </summary>
        public bool ExecuteProgramDef()
        {
            bool cmdExecured_lb = false;
            Settings_cls settings_lc = new Settings_cls();
            settings_lc = (Settings_cls)My.MyProject.Forms.CheckBoxSettingsManager_frm.CBSettings_PropertyGrid.SelectedObject;
            foreach (CBCmdProgDef_cls cmdProgStet_lv in settings_lc.CBCmdProgDefs)
            {
                if (System.IO.File.Exists(cmdProgStet_lv.CmdProg))
                {
                    List<string> useFileList_lv = GetValidFilesForProgDef(cmdProgStet_lv.Extention);
                    object argument_lv = GetArgumentsForProgDef(useFileList_lv, cmdProgStet_lv.CmdOptions, cmdProgStet_lv.CmdDefDir);

                    // An empty argument string means some placeholder stayed unfilled, so that
                    // program is not started.
                    if (!Microsoft.VisualBasic.CompilerServices.Conversions.ToString(argument_lv).Equals(""))
                    {
                        System.Diagnostics.ProcessStartInfo startInfo_lv = new System.Diagnostics.ProcessStartInfo();
                        startInfo_lv.FileName = cmdProgStet_lv.CmdProg;
                        startInfo_lv.Arguments = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(argument_lv);
                        if (!cmdProgStet_lv.CmdDefDir.Equals(""))
                        {
                            // The working folder is set only when one is configured; otherwise the
                            // process starts in the default folder.
                            startInfo_lv.WorkingDirectory = cmdProgStet_lv.CmdDefDir;
                        }
                        cmdExecured_lb = true;
                        try
                        {
                            System.Diagnostics.Process newProcess_lv = new System.Diagnostics.Process();
                            newProcess_lv.StartInfo = startInfo_lv;
                            newProcess_lv.Start();
                        }
                        catch (Exception ex)
                        {
                            Microsoft.VisualBasic.Interaction.MsgBox(ex.Message, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
                        }
                    }
                }
            }

            return cmdExecured_lb;
        }

        private List<string> GetValidFilesForProgDef(string extention_p)
        {
            List<string> useFileList_lv = new List<string>();
            // The Extention setting is a ";"-separated list. A selected file matches when its
            // upper-cased extension appears anywhere in a list entry, and it is taken once even
            // when several entries match (".TIF" appears in ".TIF" and ".TIFF").
            string[] extentionArr_lv = extention_p.Split(';');
            foreach (string availiableExtention_lv in extentionArr_lv)
            {
                foreach (object lvItm in My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraListView1.SelectedItems.All)
                {
                    // Each selected item's file path comes from its tag, read late-bound.
                    if (availiableExtention_lv.ToUpper().Contains(VALSALOR.Tools.JF_ToolsFile.ParsePath_E(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(lvItm, null, "tag", new object[0], null, null, null))).ToUpper()))
                    {
                        useFileList_lv.Add(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(lvItm, null, "tag", new object[0], null, null, null)));
                    }

                }
            }

            return new List<string>(System.Linq.Enumerable.Distinct(useFileList_lv));
        }

        /// <summary>
        /// Fills #File1_DPNE#, #File2_DPNE# and so on with the files in list order, and #File_DP#
        /// with the program's working folder. For example, options /D #File1_DPNE# #File2_DPNE#
        /// with files a.tif and b.tif give /D a.tif b.tif. With only one file, #File2_DPNE# stays
        /// in place and the result becomes empty. Extra files with no matching placeholder are
        /// ignored.
        /// </summary>
        private object GetArgumentsForProgDef(List<string> files_p, string arguments_p, string executionDir_p)
        {
            string Arguments = arguments_p;
            int filePlaceholder_i = 1;
            foreach (string file_DPNE_lv in files_p)
            {
                string filePlaceholder_lv = "#File" + filePlaceholder_i.ToString() + "_DPNE#";
                // The presence check ignores case but Replace does not, so a placeholder written
                // in another casing is left in place and later empties the result.
                if (Arguments.ToUpper().Contains(filePlaceholder_lv.ToUpper()))
                {
                    Arguments = Arguments.Replace(filePlaceholder_lv, file_DPNE_lv);
                }

                filePlaceholder_i += 1;
            }
            if (Arguments.ToUpper().Contains("#File_DP#".ToUpper()))
            {
                Arguments = Arguments.Replace("#File_DP#", executionDir_p);
            }

            // Any remaining text starting with #File, in any case, counts as an unfilled
            // placeholder.
            if (Arguments.ToUpper().Contains("#File".ToUpper()))
            {
                Arguments = "";
            }

            return Arguments;
        }

        /// <summary>
        /// For a name whose file exists, adds it once to the config combo and selects it; a missing
        /// file changes nothing. An empty or null name creates and loads a new config file instead.
        /// </summary>
        public void SetCbMgrConfigFile(string configFileName_NE_p)
        {
            if (configFileName_NE_p != null && !configFileName_NE_p.Equals(""))
            {
                if (System.IO.File.Exists(System.IO.Path.Combine(cbConfigXmlFileDir_DP, configFileName_NE_p)))
                {
                    if (!My.MyProject.Forms.CheckBoxSettingsManager_frm.CBMgrConfigFileComboBox.Items.Contains(configFileName_NE_p))
                    {
                        My.MyProject.Forms.CheckBoxSettingsManager_frm.CBMgrConfigFileComboBox.Items.Add(configFileName_NE_p);
                    }

                    My.MyProject.Forms.CheckBoxSettingsManager_frm.CBMgrConfigFileComboBox.SelectedItem = configFileName_NE_p;
                }
            }
            else
            {
                GetNewCBMgrConfigFile();
            }
        }

        /// <summary>
        /// Saves the current config object under the given name in cbConfigXmlFileDir_DP when that
        /// file exists or forceSave is set, then adds the name to the combo once and selects it. A
        /// save error shows its message and then calls Application.Exit.
        /// </summary>
        public void WriteSettingsFile(string settingsFile_NE_p, bool forceSave)
        {
            try
            {
                string file_DPNE_lv = System.IO.Path.Combine(cbConfigXmlFileDir_DP, settingsFile_NE_p);
                if (System.IO.File.Exists(file_DPNE_lv) | forceSave)
                {
                    CBconfig_Obj.WriteSettingsFile(file_DPNE_lv);

                    if (!My.MyProject.Forms.CheckBoxSettingsManager_frm.CBMgrConfigFileComboBox.Items.Contains(settingsFile_NE_p))
                    {
                        My.MyProject.Forms.CheckBoxSettingsManager_frm.CBMgrConfigFileComboBox.Items.Add(settingsFile_NE_p);
                    }

                    My.MyProject.Forms.CheckBoxSettingsManager_frm.CBMgrConfigFileComboBox.SelectedItem = settingsFile_NE_p;
                }
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.Interaction.MsgBox(ex.Message, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
                System.Windows.Forms.Application.Exit();
            }
        }

        /// <summary>
        /// Guesses the root directory from where the program runs. It first checks whether the base
        /// folder's grandparent name contains JobManagerV2 exactly, as in
        /// ...\JobManagerV2\bin\Debug. Otherwise it takes the nearest folder, from the base folder
        /// upward, whose name contains it ignoring case, or returns an empty string.
        /// </summary>
        public string GetRootDirRelativeToApplicationDir()
        {
            System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            if (directoryInfo.Parent.Parent.Name.Contains(JobMgrRootDirName))
            {
                return directoryInfo.Parent.Parent.FullName;
            }

            while (true)
            {
                if (directoryInfo.Name.ToUpper().Contains(JobMgrRootDirName.ToUpper()))
                {
                    return directoryInfo.FullName;
                }

                // The upward walk ends at the drive root, whose Parent is null.
                if (directoryInfo.Parent == null)
                {
                    return "";
                }
                directoryInfo = new System.IO.DirectoryInfo(directoryInfo.Parent.FullName);
            }
        }

        /// <summary>
        /// Rebuilds the config combo from the CBMgrConfig*.xml files in cbConfigXmlFileDir_DP and
        /// selects the first one. GetFiles throws when that folder does not exist.
        /// </summary>
        public void GetAllCBMgrConfigFilesAddItToComboBox()
        {
            My.MyProject.Forms.CheckBoxSettingsManager_frm.CBMgrConfigFileComboBox.Items.Clear();

            string[] files = System.IO.Directory.GetFiles(cbConfigXmlFileDir_DP, "CBMgrConfig*.xml", System.IO.SearchOption.TopDirectoryOnly);
            foreach (string file in files)
            {
                My.MyProject.Forms.CheckBoxSettingsManager_frm.CBMgrConfigFileComboBox.Items.Add(VALSALOR.Tools.JF_ToolsFile.ParsePath_NE(file));
            }

            if (My.MyProject.Forms.CheckBoxSettingsManager_frm.CBMgrConfigFileComboBox.Items.Count > 0)
            {
                My.MyProject.Forms.CheckBoxSettingsManager_frm.CBMgrConfigFileComboBox.SelectedItem = My.MyProject.Forms.CheckBoxSettingsManager_frm.CBMgrConfigFileComboBox.Items[0];
            }
        }

        /// <summary>
        /// Resets the config, force-writes it, then loads it. The write must come first, because
        /// loadSettings selects the name only when the file exists and then reads it from disk.
        /// </summary>
        public void GetNewCBMgrConfigFile()
        {
            string settingsFile_NE_lv = GetNewCBMgrConfigFileName();
            CBconfig_Obj.SetSettingsToDefaultValues();

            WriteSettingsFile(settingsFile_NE_lv, true);
            GetTools_obj().loadSettings(settingsFile_NE_lv);
        }

        /// <summary>
        /// Deletes the file named in the config combo after confirmation and relists the files. The
        /// config object in memory is left as it was loaded.
        /// </summary>
        public void DeleteCBMgrConfigFile()
        {
            if (My.MyProject.Forms.CheckBoxSettingsManager_frm.CBMgrConfigFileComboBox.Text != null && !My.MyProject.Forms.CheckBoxSettingsManager_frm.CBMgrConfigFileComboBox.Text.Equals(""))
            {
                string fileToDelete_lv = System.IO.Path.Combine(cbConfigXmlFileDir_DP, My.MyProject.Forms.CheckBoxSettingsManager_frm.CBMgrConfigFileComboBox.Text);
                if (System.IO.File.Exists(fileToDelete_lv))
                {
                    if (Microsoft.VisualBasic.Interaction.MsgBox("Do you want to delete '" + fileToDelete_lv + "' ?", Microsoft.VisualBasic.MsgBoxStyle.OkCancel, "Delete") == Microsoft.VisualBasic.MsgBoxResult.Ok)
                    {
                        try
                        {
                            System.IO.File.Delete(fileToDelete_lv);
                            GetAllCBMgrConfigFilesAddItToComboBox();
                        }
                        catch (Exception ex)
                        {
                            Microsoft.VisualBasic.Interaction.MsgBox(ex.Message, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns CBMgrConfig.xml if it is free, else the first free CBMgrConfig_N.xml counting
        /// from 2. With CBMgrConfig.xml and CBMgrConfig_2.xml present it returns CBMgrConfig_3.xml,
        /// and a free gap such as _2 is reused before higher numbers.
        /// </summary>
        private string GetNewCBMgrConfigFileName()
        {
            string newCBMgrConfigFileName_lv = "";
            string newCBMgrConfigFileName_fixValue_lv = "CBMgrConfig.xml";

            if (!System.IO.File.Exists(System.IO.Path.Combine(cbConfigXmlFileDir_DP, newCBMgrConfigFileName_fixValue_lv)))
            {
                return newCBMgrConfigFileName_fixValue_lv;
            }
            else
            {
                int i_lv = 2;
                while (true)
                {
                    newCBMgrConfigFileName_lv = "CBMgrConfig_" + i_lv.ToString() + ".xml";
                    if (!System.IO.File.Exists(System.IO.Path.Combine(cbConfigXmlFileDir_DP, newCBMgrConfigFileName_lv)))
                    {
                        break;
                    }

                    i_lv += 1;
                }
            }

            return newCBMgrConfigFileName_lv;
        }

        public void GetJobServerSettings()
        {
            // Starts from a fresh default object, so a missing file leaves default settings
            // instead of the previous config's settings.
            jobMgrSettings_obj = new JobServer.SettingsManager.MyAppl_ServerSettings_cls();
            string jobMgrSettingsFile_DPNE_lv = System.IO.Path.Combine(GetTools_obj().jobMgrXmlSettingsFileDir_DP, CBconfig_Obj.JobServerSettingsXml);
            if (System.IO.File.Exists(jobMgrSettingsFile_DPNE_lv))
            {
                JobServer.SettingsManager.Settings_cls jobMgrSettings = new JobServer.SettingsManager.Settings_cls();
                jobMgrSettings.ServerSettings_Load(jobMgrSettingsFile_DPNE_lv);
                jobMgrSettings_obj = jobMgrSettings.ServerSettings;

                // at the End SetControlSize settings
                try
                {
                    // Window size and position are restored only after a server settings file was
                    // read, keyed by that file's instance name; errors here are swallowed.
                    JF_GUIfrmTools_obj = new VALSALOR.Tools.JF_GUIfrmTools("CheckBoxManager", "CBMgr", GetTools_obj().jobMgrSettings_obj.MyAppl_WorkInstanceNameFull);
                    JF_GUIfrmTools_obj.ControlOrg_WidthHeight_XYPos(VALSALOR.Tools.JF_GUIfrmTools.LoadOrSave_Action.UserDefaultLoad, My.MyProject.Forms.CheckBoxSettingsManager_frm, "");
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// Sets the window title from applMode. Viewer mode also removes the settings and config
        /// tabs.
        /// </summary>
        public void SetApplMode()
        {
            if (applMode.ToUpper().Contains("View".ToUpper()))
            {
                My.MyProject.Forms.CheckBoxSettingsManager_frm.Text = "CheckBox Viewer";
                My.MyProject.Forms.CheckBoxSettingsManager_frm.TabControl1.Tabs.Remove(My.MyProject.Forms.CheckBoxSettingsManager_frm.CBSettings);
                My.MyProject.Forms.CheckBoxSettingsManager_frm.TabControl1.Tabs.Remove(My.MyProject.Forms.CheckBoxSettingsManager_frm.CBConfig);
            }
            else
            {
                My.MyProject.Forms.CheckBoxSettingsManager_frm.Text = "CheckBox Settings and Viewer";
            }
            // The version is appended after the title has just been reassigned, so repeated calls
            // do not stack version stamps.
            My.MyProject.Forms.CheckBoxSettingsManager_frm.Text += (" " + GetTools_obj().versionStamp);
        }

        /// <summary>
        /// Records the current comparison: the dif file, both XML paths, the group combo text and
        /// the result line read from the dif file.
        /// </summary>
        public void SetActCBFilesAndResults(string orgCbDifTxtFile_DPNE_p)
        {
            actCBFilesAndResults_obj.ResetToDefaultValues();
            actCBFilesAndResults_obj.CBDifTxtFile = orgCbDifTxtFile_DPNE_p;
            actCBFilesAndResults_obj.CBXmlFile1_DPNE = My.MyProject.Forms.CheckBoxSettingsManager_frm.xml1TextBox.Text;
            actCBFilesAndResults_obj.CBXmlFile2_DPNE = My.MyProject.Forms.CheckBoxSettingsManager_frm.xml2TextBox.Text;
            actCBFilesAndResults_obj.groupname = My.MyProject.Forms.CheckBoxSettingsManager_frm.selectCompareGroupComboBox.Text;
            actCBFilesAndResults_obj.result = GetResultFromCBDifTxtFile(orgCbDifTxtFile_DPNE_p);
        }

        /// <summary>
        /// Returns the trimmed text after the last line starting with ResultMsgShort.....:, so the
        /// line 'ResultMsgShort.....: OK ' gives OK. A missing file, or one without such a line,
        /// gives an empty string.
        /// </summary>
        private string GetResultFromCBDifTxtFile(string orgCbDifTxtFile_DPNE_p)
        {
            string result_lv = "";
            if (System.IO.File.Exists(orgCbDifTxtFile_DPNE_p))
            {
                string[] allLines_LC = System.IO.File.ReadAllLines(orgCbDifTxtFile_DPNE_p);
                foreach (string cmpLine in allLines_LC)
                {
                    if (cmpLine.StartsWith("ResultMsgShort.....:"))
                    {
                        result_lv = cmpLine.Substring("ResultMsgShort.....:".Length).Trim();
                    }
                }
            }

            return result_lv;
        }

        /// <summary>
        /// Clears the text boxes and removes every comparison tab, then loads the two XML paths
        /// from the saved record.
        /// </summary>
        public void LoadFilesAndResults(CBFilesAndResults_cls cbFilesAndResults_obj_p)
        {
            My.MyProject.Forms.CheckBoxSettingsManager_frm.xml1TextBox.Text = "";
            My.MyProject.Forms.CheckBoxSettingsManager_frm.xml2TextBox.Text = "";
            My.MyProject.Forms.CheckBoxSettingsManager_frm.CompareUltraTabControl.Tabs.Clear();

            My.MyProject.Forms.CheckBoxSettingsManager_frm.xml1TextBox.Text = cbFilesAndResults_obj_p.CBXmlFile1_DPNE;
            My.MyProject.Forms.CheckBoxSettingsManager_frm.xml2TextBox.Text = cbFilesAndResults_obj_p.CBXmlFile2_DPNE;
        }

        /// <summary>
        /// Enables the four compare and open tools only when both XML text boxes name existing
        /// files, and disables them otherwise.
        /// </summary>
        public void SetToolBarButtonState()
        {
            if (System.IO.File.Exists(My.MyProject.Forms.CheckBoxSettingsManager_frm.xml1TextBox.Text) && System.IO.File.Exists(My.MyProject.Forms.CheckBoxSettingsManager_frm.xml2TextBox.Text))
            {
                My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraToolbarsManager2.Tools["Compare"].SharedProps.Enabled = true;
                My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraToolbarsManager2.Tools["Open Compare Result in TXT Editor"].SharedProps.Enabled = true;
                My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraToolbarsManager2.Tools["Open and Compare in TXT Editor"].SharedProps.Enabled = true;
                My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraToolbarsManager2.Tools["Open CB Data Directory"].SharedProps.Enabled = true;
            }
            else
            {
                My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraToolbarsManager2.Tools["Compare"].SharedProps.Enabled = false;
                My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraToolbarsManager2.Tools["Open Compare Result in TXT Editor"].SharedProps.Enabled = false;
                My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraToolbarsManager2.Tools["Open and Compare in TXT Editor"].SharedProps.Enabled = false;
                My.MyProject.Forms.CheckBoxSettingsManager_frm.UltraToolbarsManager2.Tools["Open CB Data Directory"].SharedProps.Enabled = false;
            }
        }

        /// <summary>
        /// Fills an empty data root in the config with the JobMgrData folder under the server's
        /// data root, when that server folder exists. For example, server data root D\Data gives
        /// D\Data\JobMgrData.
        /// </summary>
        public void SetDefaultJobMgrDataRootDP()
        {
            if (CBconfig_Obj.JobMgrDataOrg_Root_DP.Equals("") && jobMgrSettings_obj != null && System.IO.Directory.Exists(jobMgrSettings_obj.Dir_DataRoot_DP_12Data))
            {
                string dataRootDP_lv = System.IO.Path.Combine(jobMgrSettings_obj.Dir_DataRoot_DP_12Data, "JobMgrData");
                try
                {
                    if (!System.IO.Directory.Exists(dataRootDP_lv))
                    {
                        System.IO.Directory.CreateDirectory(dataRootDP_lv);
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                // Assigned even when creating the folder failed. The config changes in memory
                // only; this method does not write the config file.
                CBconfig_Obj.JobMgrDataOrg_Root_DP = dataRootDP_lv;
            }
        }

        #endregion
    }
}
