/*
 * Holds the settings of a CheckBox job manager as plain properties that a property grid edits,
 * grouped under the four category constants, and stores them as XML through XmlSerializer.
 * WriteSettingsFile serializes this instance to a path. LoadSettings deserializes a file and hands
 * the new object back through its ref parameter instead of filling in this instance. The private
 * DeSerializeObject and SerializeObject helpers do the file work, and failures on either path end
 * in a message box rather than an exception, so callers get no error signal.
 * SetSettingsToDefaultValues puts most properties back to the values their field initializers
 * start with.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace VALSALOR.PlmJobManager.CBConfig_Settings
{
    [TypeConverter(typeof(VALSALOR.Tools.OrderedPropertyGrid.PropertySorter))]
    public class CBConfig_Settings_cls
    {

        /// <summary>
        /// The numeric prefixes make a grid that sorts categories alphabetically show them in the
        /// order 01, 02, 03, 04. The Category attributes below use these constants, so changing the
        /// text changes the grid grouping.
        /// </summary>
        public const string Cat01_GeneralSettings = "01 General Settings";
        public const string Cat02_ExtractSettings = "02 Extract Settings";
        public const string Cat03_ImageSettings = "03 Image Settings";
        public const string Cat04_ReportSettings = "04 Report Settings";

        /// <summary>
        /// String fields start as empty strings rather than null, so XmlSerializer writes an empty
        /// element for each of them on a fresh instance instead of leaving it out.
        /// </summary>
        private string _CheckBoxSettingsXml = "";
        private string _JobServerSettingsXml = "";

        /// <summary>
        /// CbConfigXmlFile_NE is the file name with its .xml extension, and CbConfigXmlFile_N is
        /// the same name without it; keep the two in step if the name changes.
        /// </summary>
        public const string CbConfigXmlFile_NE = "CBMgrConfig.xml";
        public const string CbConfigXmlFile_N = "CBMgrConfig";
        public const string CbConfigXmlFileDirName = "02-BinClient.Custom";

        private string _CBExtractionSuffix1 = "";
        private string _CBExtractionSuffix2 = "";

        private string _JobMgrDataOrg_Root_DP = "";
        private string _JobMgrDataOrg_Root_DP_Unix = "";
        private string _JobMgrDataOrg_BaseNameSchema = "";
        private string _CBRunsToCompare = "";
        /// <summary>
        /// Image generation is on for a fresh or reset instance; a loaded file whose CgmToTif
        /// element is false overrides it.
        /// </summary>
        private bool _CgmToTif = true;
        private int _CBTifMergCopyToTifMergCollectionIfPPMgt = 0;

        /// <summary>
        /// XmlSerializer writes an enum value as the member's name. Renaming or removing a member
        /// therefore makes existing files that hold that name fail to load.
        /// </summary>
        public enum ImageGenRuleEnum
        {
            ControlByCheckBoxResults,
            Always,
            Never
        }

        /// <summary>
        /// These strings spell exactly the member names of ImageGenRuleEnum, which is the text that
        /// appears in the XML for CBImageGenRule; change them together with the enum.
        /// </summary>
        public const string CBImageGenRule_1ControlByCheckBoxResults = "ControlByCheckBoxResults";
        public const string CBImageGenRule_2Always = "Always";
        public const string CBImageGenRule_3Never = "Never";

        private ImageGenRuleEnum _CBImageGenRule = ImageGenRuleEnum.ControlByCheckBoxResults;
        /// <summary>
        /// Both command fields default to the literal word default rather than an empty string, and
        /// SetSettingsToDefaultValues restores the same word.
        /// </summary>
        private string _CgmToTif_cmdProg = "default";
        private string _CgmToTif_cmdArgs = "default";

        private string _Cb1DescShort = "";
        private string _Cb2DescShort = "";
        private string _Cb1DescFull = "";
        private string _Cb2DescFull = "";
        private string _CbReportDesc = "";
        private string _CbExtractedXmlFile1_DPNE = "";
        private string _CbExtractedXmlFile2_DPNE = "";

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. It creates the object through
        /// it and then sets only the elements present in the file, so a file written before a
        /// property existed loads with that property's field initializer; for example,
        /// CBImageGenRule stays ControlByCheckBoxResults.
        /// </summary>
        public CBConfig_Settings_cls()
        {
        }

        /// <summary>
        /// The Editor attribute only changes how the grid edits the value, through the named editor
        /// type. The property stores whatever string is assigned, with no check that the file
        /// exists.
        /// </summary>
        [global::System.ComponentModel.Category(Cat01_GeneralSettings)]
        [global::System.ComponentModel.Description("default CheckBox settings file NE [New: 2.1199;13.08.2013;A.Miller]")]
        [global::System.ComponentModel.Editor(typeof(OpenFileEditor_CBSettingsFile_cls), typeof(System.Drawing.Design.UITypeEditor))]
        public string CheckBoxSettingsXml
        {
            get { return _CheckBoxSettingsXml; }
            set { _CheckBoxSettingsXml = value; }
        }

        [global::System.ComponentModel.Category(Cat01_GeneralSettings)]
        [global::System.ComponentModel.Description("default job manager settings file NE [New: 2.1199;13.08.2013;A.Miller]" + "\r\n" + "HINT: on change please check 'JobMgrDataOrg_Root_DP'")]
        [global::System.ComponentModel.Editor(typeof(OpenFileEditor_JobManagerSettingsFile_cls), typeof(System.Drawing.Design.UITypeEditor))]
        public string JobServerSettingsXml
        {
            get { return _JobServerSettingsXml; }
            set { _JobServerSettingsXml = value; }
        }

        [global::System.ComponentModel.Category(Cat02_ExtractSettings)]
        [global::System.ComponentModel.Description("CheckBox extraction suffix 1 [New: 2.1200;17.09.2013;A.Miller]")]
        public string CBExtractionSuffix1
        {
            get { return _CBExtractionSuffix1; }
            set { _CBExtractionSuffix1 = value; }
        }

        [global::System.ComponentModel.Category(Cat02_ExtractSettings)]
        [global::System.ComponentModel.Description("CheckBox extraction suffix 2 [New: 2.1200;17.09.2013;A.Miller]")]
        public string CBExtractionSuffix2
        {
            get { return _CBExtractionSuffix2; }
            set { _CBExtractionSuffix2 = value; }
        }

        [global::System.ComponentModel.Category(Cat02_ExtractSettings)]
        [global::System.ComponentModel.Description("path to the directory where the extracted data should be stored [New: 2.1200;17.09.2013;A.Miller] " + "\r\n" + "HINT: delete current value to get default path")]
        [global::System.ComponentModel.Editor(typeof(OpenFileEditor_JobMgrDataOrgDir_cls), typeof(System.Drawing.Design.UITypeEditor))]
        public string JobMgrDataOrg_Root_DP
        {
            get { return _JobMgrDataOrg_Root_DP; }
            set { _JobMgrDataOrg_Root_DP = value; }
        }
        /// <summary>
        /// DisplayName changes only the label shown in the grid. XmlSerializer still names the
        /// element JobMgrDataOrg_Root_DP_Unix, so the label can change without breaking saved
        /// files.
        /// </summary>
        [global::System.ComponentModel.Category(Cat02_ExtractSettings)]
        [global::System.ComponentModel.Description("path to the directory where the extracted data should be stored in unix [New: 2.1200;14.11.2013;A.Miller] " + "\r\n" + "HINT: delete current value to get default path")]
        [global::System.ComponentModel.DisplayName("JobMgrDataOrg_Root_DP_Unix (optional)")]
        [global::System.ComponentModel.Editor(typeof(OpenFileEditor_JobMgrDataOrgDir_cls), typeof(System.Drawing.Design.UITypeEditor))]
        public string JobMgrDataOrg_Root_DP_Unix
        {
            get { return _JobMgrDataOrg_Root_DP_Unix; }
            set { _JobMgrDataOrg_Root_DP_Unix = value; }
        }

        [global::System.ComponentModel.Category(Cat02_ExtractSettings)]
        [global::System.ComponentModel.Description("Name Convention for File Naming ['1' Defines using first convention 05/2012 ONLY for CustomerA]" + "\r\n" + "use KEY:RootPP_LL=n(Chars) to define Left Lengs of CB BaseDir .\\12-Data\\JobMgrData\\#SiteID#\\#ItemId:CBRootPP_LL#\\#ItemId#\\#RevId#\\.." + "\r\n" + " |-> Example 1: Used Param: -JobMgrDataOrg_BaseNameSchema ''RootPP_LL=6'' with ObjectData: SiteId=TC9 ItemId=1234567890 RevId=A" + "\r\n" + " |                            |-> Result: JobMgrDataOrg_DP= .\\12-Data\\JobMgrData\\TC9\\123456\\12345678\\A\\.. " + "\r\n" + " |-> Example 2: Used Param: -JobMgrDataOrg_BaseNameSchema ''RootPP1_N=#ObjectFromSiteID#'' = Standard with ObjectData: SiteId=TC9 ItemId=1234567890 RevId=A" + "\r\n" + " |                            |-> Result: JobMgrDataOrg_DP= .\\12-Data\\JobMgrData\\TC9\\12345\\12345678\\A\\.." + "\r\n" + " |-> Example 3: Used Param: -JobMgrDataOrg_BaseNameSchema ''RootPP1_N=CustomDir'' = Standard with ObjectData: SiteId=TC9 ItemId=1234567890 RevId=A" + "\r\n" + " |                            |-> Result: JobMgrDataOrg_DP= .\\12-Data\\JobMgrData\\CustomDir\\12345\\12345678\\A\\.." + "\r\n" + " |-> Example 4: Used Param: -JobMgrDataOrg_BaseNameSchema ''RootPP1_N=(null)'' = Standard with ObjectData: SiteId=TC9 ItemId=1234567890 RevId=A" + "\r\n" + " |                            |-> Result: JobMgrDataOrg_DP= .\\12-Data\\JobMgrData\\12345\\12345678\\A\\..")]
        public string JobMgrDataOrg_BaseNameSchema
        {
            get { return _JobMgrDataOrg_BaseNameSchema; }
            set { _JobMgrDataOrg_BaseNameSchema = value; }
        }
        [global::System.ComponentModel.Category(Cat02_ExtractSettings)]
        [global::System.ComponentModel.Description("Defines wich CB results are to compair with each other." + "\r\n" + "#Doc: - als Trennzeichen für die Namen der einzelnen Läufe" + "\r\n" + "#Doc: ; oder ~ als Trennzeichen für die einzelnen Vergleiche.")]
        [global::System.ComponentModel.DisplayName("CBRunsToCompare (optional)")]
        public string CBRunsToCompare
        {
            get { return _CBRunsToCompare; }
            set { _CBRunsToCompare = value; }
        }

        /// <summary>
        /// Serialized as the text true or false.
        /// </summary>
        [global::System.ComponentModel.Category(Cat03_ImageSettings)]
        [global::System.ComponentModel.Description("defines if tif files should be generated [New: 2.1200;18.09.2013;A.Miller]")]
        public bool CgmToTif
        {
            get { return _CgmToTif; }
            set { _CgmToTif = value; }
        }

        /// <summary>
        /// Any int is stored without a check; the values listed in the description are not enforced
        /// here.
        /// </summary>
        [global::System.ComponentModel.Category(Cat03_ImageSettings)]
        [global::System.ComponentModel.Description("if PPM Value>=CBTifMergCopyToTifMergCollectionIfPPMgt 'JCT' Copys TifMerg Files into #JobMgrDataOrg_Root_DP#\\#SiteId#_TifMergCollection\\XX_Merg.tif" + "\r\n" + "#Doc:[Value:  -1 defines not to use this Option]" + "\r\n" + "#Doc:[Value:   0 defines to copy all Merge.tif]" + "\r\n" + "#Doc:[Value: 200 defines to copy all Merge.tif that have a ppm value >=200]" + "\r\n" + "#Doc:[New: 2.1159;14.11.2012;B.Baker")]
        public int CBTifMergCopyToTifMergCollectionIfPPMgt
        {
            get { return _CBTifMergCopyToTifMergCollectionIfPPMgt; }
            set { _CBTifMergCopyToTifMergCollectionIfPPMgt = value; }
        }

        [global::System.ComponentModel.Category(Cat03_ImageSettings)]
        [global::System.ComponentModel.Description("Defines CB.tif generation Rule.\\n New: 2.1113;29.08.2012;B.Baker" + "#Doc:[Value: 'ControlByCheckBoxResults' CB.tif files will be generated if CB Compair analyses differnce between compared NXCB.XML Data Files." + "\r\n" + "#Doc:[Value: 'Always' CB.tif files will Always be generated.]" + "\r\n" + "#Doc:[Value: 'Never' CB.tif files will 'NOT' be generated.]")]
        public ImageGenRuleEnum CBImageGenRule
        {
            get { return _CBImageGenRule; }
            set { _CBImageGenRule = value; }
        }

        [global::System.ComponentModel.Category(Cat03_ImageSettings)]
        [global::System.ComponentModel.Description("command to convert CGM to TIF" + "\r\n" + "#Doc: for each CGM file the program will be executed." + "\r\n" + "#Doc: Note     : please set required settings for bevor start JobManagerCmdTools.exe." + "\r\n" + "#Doc: Example 1: -CgmToTif_cmdProg default (Hint: Then software uses Example 2)" + "\r\n" + "#Doc: Example 2: -CgmToTif_cmdProg \"%UGII_BASE_DIR%\\NXPLOT\\cgm2tiff.exe\"" + "\r\n" + "#Doc: Example 3: -CgmToTif_cmdProg \"%ProgramFiles(x86)%\\SDI\\SDI Convert Pro\\bin\\convertit.exe\"")]
        public string CgmToTif_cmdProg
        {
            get { return _CgmToTif_cmdProg; }
            set { _CgmToTif_cmdProg = value; }
        }

        [global::System.ComponentModel.Category(Cat03_ImageSettings)]
        [global::System.ComponentModel.Description("Name of environvariable contains commandline arguments to execute CgmToTif_cmdProg." + "Doc: #cgm_dpne# #cgm_dpn# #cgm_dp#  #cgm_ne# #cgm_n# #tif_dpne# #tif_dpn# #tif_dp# #tif_ne# #tif_n# can be used as placeholder for placing cgm + tif file definitions into the commandline arguments." + "\r\n" + "#Doc: '' will be replaced by \"" + "\r\n" + "#Doc: Example 1: -CgmToTif_cmdArgs default (Hint: then software uses Example 2)" + "\r\n" + "#Doc: Example 2: -CgmToTif_cmdArgs ''#cgm_dpne#'' ''#tif_dpne#'' -mono -resolution=600" + "\r\n" + "#Doc: Example 3: -CgmToTif_cmdArgs ''#cgm_dpne#'' TIFF ''#tif_dpn#'' +cbw +ro600")]
        public string CgmToTif_cmdArgs
        {
            get { return _CgmToTif_cmdArgs; }
            set { _CgmToTif_cmdArgs = value; }
        }

        /// <summary>
        /// The PropertyOrder numbers do not follow declaration order. Cb1DescShort is 41,
        /// Cb1DescFull 42, Cb2DescShort 43, Cb2DescFull 44 and CbReportDesc 45, so both extract 1
        /// descriptions come before the extract 2 pair, with the report description last.
        /// </summary>
        [global::System.ComponentModel.Category(Cat04_ReportSettings)]
        [VALSALOR.Tools.OrderedPropertyGrid.PropertyOrder(41)]
        [global::System.ComponentModel.Description("cb 1 extract short description [New: 2.1199;05.08.2013;A.Miller]")]
        public string Cb1DescShort
        {
            get { return _Cb1DescShort; }
            set { _Cb1DescShort = value; }
        }
        [global::System.ComponentModel.Category(Cat04_ReportSettings)]
        [VALSALOR.Tools.OrderedPropertyGrid.PropertyOrder(43)]
        [global::System.ComponentModel.Description("cb 2 extract short description [New: 2.1199;05.08.2013;A.Miller]")]
        public string Cb2DescShort
        {
            get { return _Cb2DescShort; }
            set { _Cb2DescShort = value; }
        }
        [global::System.ComponentModel.Category(Cat04_ReportSettings)]
        [VALSALOR.Tools.OrderedPropertyGrid.PropertyOrder(42)]
        [global::System.ComponentModel.Description("cb 1 extract full description [New: 2.1199;05.08.2013;A.Miller]")]
        public string Cb1DescFull
        {
            get { return _Cb1DescFull; }
            set { _Cb1DescFull = value; }
        }
        [global::System.ComponentModel.Category(Cat04_ReportSettings)]
        [VALSALOR.Tools.OrderedPropertyGrid.PropertyOrder(44)]
        [global::System.ComponentModel.Description("cb 2 extract full description [New: 2.1199;05.08.2013;A.Miller]")]
        public string Cb2DescFull
        {
            get { return _Cb2DescFull; }
            set { _Cb2DescFull = value; }
        }
        [global::System.ComponentModel.Category(Cat04_ReportSettings)]
        [VALSALOR.Tools.OrderedPropertyGrid.PropertyOrder(45)]
        [global::System.ComponentModel.Description("CheckBox Report description [New: 2.1199;05.08.2013;A.Miller]")]
        public string CbReportDesc
        {
            get { return _CbReportDesc; }
            set { _CbReportDesc = value; }
        }

        /// <summary>
        /// Browsable(false) hides this property from the grid only. Being public with a getter and
        /// a setter, it is still written to and read from the XML file like the visible properties.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.Description("first extracted CheckBox xml file DPNE [New: 2.1199;13.08.2013;A.Miller]")]
        public string CbExtractedXmlFile1_DPNE
        {
            get { return _CbExtractedXmlFile1_DPNE; }
            set { _CbExtractedXmlFile1_DPNE = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.Description("second extracted CheckBox xml file DPNE [New: 2.1199;13.08.2013;A.Miller]")]
        public string CbExtractedXmlFile2_DPNE
        {
            get { return _CbExtractedXmlFile2_DPNE; }
            set { _CbExtractedXmlFile2_DPNE = value; }
        }

        [global::System.ComponentModel.Description("function to load the settings from the xml file [New: 2.1199;13.08.2013;A.Miller]")]
        public void LoadSettings(string CbXmlSettingsFile_DPNE_p, ref CBConfig_Settings_cls settings_obj_p)
        {
            try
            {
                // DeSerializeObject returns null after showing its own message, so a file that
                // cannot be read leaves settings_obj_p as it was.
                if (File.Exists(CbXmlSettingsFile_DPNE_p))
                {
                    CBConfig_Settings_cls pstCfg_res = (CBConfig_Settings_cls)DeSerializeObject(typeof(CBConfig_Settings_cls), CbXmlSettingsFile_DPNE_p);
                    // A successful load replaces the whole object. Properties absent from the file
                    // then take this class's initial values, not the caller's previous ones.
                    if (pstCfg_res != null) settings_obj_p = pstCfg_res;
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is shown here, while the helpers show the full exception text.
                Interaction.MsgBox(ex.Message, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
            }
        }
        [global::System.ComponentModel.Description("function to write the settings in the xml file [New: 2.1199;13.08.2013;A.Miller]")]
        public void WriteSettingsFile(string settingsFile_DPNE_p)
        {
            try
            {
                SerializeObject(this, settingsFile_DPNE_p);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.Message, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
            }
        }
        [global::System.ComponentModel.Description("function to set the properties to default value [New: 2.1199;13.08.2013;A.Miller]")]
        public void SetSettingsToDefaultValues()
        {
            this.CheckBoxSettingsXml = "";
            this.JobServerSettingsXml = "";
            this.CbExtractedXmlFile1_DPNE = "";
            this.CbExtractedXmlFile2_DPNE = "";
            this.Cb1DescShort = "";
            this.Cb1DescFull = "";
            this.Cb2DescShort = "";
            this.Cb2DescFull = "";
            this.CbReportDesc = "";
            this.JobMgrDataOrg_Root_DP = "";
            this.CgmToTif_cmdArgs = "default";
            this.CgmToTif_cmdProg = "default";
            this.JobMgrDataOrg_BaseNameSchema = "";
            this.CgmToTif = true;
            this.CBImageGenRule = ImageGenRuleEnum.ControlByCheckBoxResults;
            this.CBTifMergCopyToTifMergCollectionIfPPMgt = 0;
            this.CBRunsToCompare = "";
        }
        /// <summary>
        /// Returns null in three cases: an empty path, a file that does not exist, and a read or
        /// parse failure. File.Exists also reports false for a null path, so null needs no separate
        /// check. Only the failure case shows a message.
        /// </summary>
        private object DeSerializeObject(Type objectType_p, string XMLFileName_DPNE_p)
        {
            object DeSerializeObject_res = null;
            if (XMLFileName_DPNE_p != "" && File.Exists(XMLFileName_DPNE_p))
            {
                try
                {
                    // The serializer is built for the requested type, so the file's root element
                    // must carry that type's name, CBConfig_Settings_cls by default. Any other
                    // root makes Deserialize throw, which lands in the catch.
                    XmlSerializer s = new XmlSerializer(objectType_p);
                    // The file is opened read-only, so a file marked read-only on disk can still
                    // be loaded.
                    Stream f = File.Open(XMLFileName_DPNE_p, FileMode.Open, FileAccess.Read);
                    DeSerializeObject_res = s.Deserialize(f);
                    f.Close();
                }
                catch (Exception ex)
                {
                    // The message includes the path and the full ex.ToString() text, stack trace
                    // included.
                    Interaction.MsgBox("Fehler beim Speichern der Datei [" + XMLFileName_DPNE_p + "] " + "\r" + "\n" + "Bitte überprüfen Sie Ihre Zugriffsrechte, oder löschen Sie die Datei, damit diese neu angelegt werden kann (Achtung: zuvor festgelegte Einstellungen können verloren gehen)" + "\r" + "\n" + "\r" + "\n" + "\r" + "\n" + "Interne Fehlermeldung:" + "\r" + "\n" + "\r" + "\n" + ex.ToString(), Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
                }
            }
            return DeSerializeObject_res;
        }
        /// <summary>
        /// Serializes with the object's runtime type, so the root element takes that type's name.
        /// DeSerializeObject reads back only a root that matches the type it is asked for.
        /// </summary>
        private void SerializeObject(object objectToSerialize_p, string XMLFileName_DPNE_p)
        {
            if (!string.IsNullOrEmpty(XMLFileName_DPNE_p))
            {
                try
                {
                    XmlSerializer s = new XmlSerializer(objectToSerialize_p.GetType());
                    // FileMode.Create truncates an existing file before writing, so nothing is
                    // merged with the earlier contents.
                    Stream f = File.Open(XMLFileName_DPNE_p, FileMode.Create, FileAccess.Write);
                    s.Serialize(f, objectToSerialize_p);
                    f.Close();
                }
                catch (Exception ex)
                {
                    // Same message layout as the load path, with the path and the full exception
                    // text.
                    Interaction.MsgBox("Fehler beim Speichern der Datei [" + XMLFileName_DPNE_p + "] " + "\r" + "\n" + "Bitte überprüfen Sie Ihre Zugriffsrechte, oder löschen Sie die Datei, damit diese neu angelegt werden kann (Achtung: zuvor festgelegte Einstellungen können verloren gehen)" + "\r" + "\n" + "\r" + "\n" + "\r" + "\n" + "Interne Fehlermeldung:" + "\r" + "\n" + "\r" + "\n" + ex.ToString(), Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
                }
            }
        }
    }
}
