/*
 * Holds the job server's settings objects, keeps the server settings in an XML file, shares one
 * instance through a Unity container, and sets up or maintains the database by running T-SQL
 * scripts through osql in a cmd window. Each named DataBaseSetup_/DataBaseMaintain_ method passes
 * a fixed list-file name to ApplSQLScriptList_ReadAndExecuteContainingSQLScripts. That method
 * reads each list file, follows its "Include:" lines recursively and hands every script path to
 * DataBaseSetup_TSQL_ExecuteDo, which runs one script and waits for it. The script runners take
 * the SQL directory and connection data from InternalTools.MyAppl_Settings.ServerSettings, not
 * from this instance's fields. The XML file paths come from GlobalInststances.MyAppl_CmdArgs.
 */
namespace VALSALOR.PlmJobManager.JobServer.SettingsManager {
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using System.IO;
    using System.Text;
    using System.Collections.Generic;
    using Microsoft.VisualBasic;
    using Unity;
    
    
    [Microsoft.VisualBasic.CompilerServices.OptionText()]
    public class Settings_cls {
        
        private GeneralApplSettings_cls GeneralApplSettings_lp;
        
        private MyAppl_ServerSettings_cls ServerSettings_lp;
        
        private GitterVar_cls GitterVar_lp;
        
        private VALSALOR.PlmJobManager.CheckBox.Settings_cls CheckBox_Settings_lp;
        
        /// <summary>
        /// One serializer is shared by save and load; after each read, its ReturnValues describes
        /// that read.
        /// </summary>
        private VALSALOR.Tools.JF_ObjectSerialization_cls JF_ObjSer;
        
        /// <summary>
        /// Set to code page 1252 and used for both writing and reading, so a saved file is read
        /// back with the same encoding.
        /// </summary>
        private Encoding TextEncoding;
        
        /// <summary>
        /// Starts as a JF_Return_cls(false) and is replaced only when ServerSettings_Load finds and
        /// reads a file.
        /// </summary>
        private VALSALOR.Tools.JF_Return_cls _ServerSettings_load_Result;
        
        private const string TSQLScriptSearchWildCard_10_DbCreate_NE = "JobMgr_10_DbCreate.sql";
        
        private const string TSQLScriptSearchWildCard_11_DataTableRefile_NE = "JobMgr_11_DataTableCreate.sql";
        
        private const string TSQLScriptSearchWildCard_11_DataTableObjects_NE = "JobMgrObjectsStructure_11_DataTableCreate.sql";
        
        private const string TSQLScriptSearchWildCard_12_ResultTableRefile_NE = "JobMgr_12_ResultTableCreate.sql";
        
        private const string TSQLScriptSearchWildCard_12_ResultTableObjects_NE = "JobMgrObjectsStructure_12_ResultTableCreate.sql";
        
        private const string TSQLScriptSearchWildCard_13_SetupTable_NE = "JobMgr_13_SetupTableCreate.sql";
        
        private const string TSQLScriptSearchWildCard_20_PublicProcedures_NE = "JFTSql_20_PublicProcedures.sql";
        
        private const string TSQLScriptSearchWildCard_30_ApplProcedure_NE = "*_30_ApplProcedures*.sql";
        
        /// <summary>
        /// Looks up the registration under the fixed name "MyAppl_Settings", so SetToUnity must
        /// have registered an instance first. Any resolve failure is rethrown as a plain Exception
        /// with a German message, and the original is kept as its inner exception.
        /// </summary>
        public static Settings_cls GetFromUnity() {
            Settings_cls ret_O;
            
            try {
                ret_O = ralfw.Unity.ContainerProvider.Get().Resolve<Settings_cls>("MyAppl_Settings");
            }
            catch (Exception ex) {
                Exception InEx = ex;
                throw new Exception(("Es wurde keine globale Instanz des Typs ["
                                + (typeof(Settings_cls).Name + "] in Unity unter dem Namen [MyAppl_Settings] gefunden")), InEx);
            }
            return ret_O;
        }
        
        /// <summary>
        /// Registers the given object as an instance under the same fixed name that GetFromUnity
        /// resolves. Later lookups therefore return this object, and a failure is wrapped the same
        /// way as in GetFromUnity.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public static void SetToUnity(Settings_cls settings) {
            
            try {
                ralfw.Unity.ContainerProvider.Get().RegisterInstance<Settings_cls>("MyAppl_Settings", settings);
            }
            catch (Exception ex) {
                Exception InEx = ex;
                throw new Exception(("Es konnte keine globale Instanz des Typs ["
                                + (typeof(Settings_cls).Name + "] unter dem Namen [MyAppl_Settings] in Unity hinterlegt werden")), InEx);
            }
        }
        
        /// <summary>
        /// Every sub-settings object is created here, so the properties are non-null until a setter
        /// or a load replaces them.
        /// </summary>
        public Settings_cls() {
            this.GeneralApplSettings_lp = new GeneralApplSettings_cls();
            this.ServerSettings_lp = new MyAppl_ServerSettings_cls(true);
            this.GitterVar_lp = new GitterVar_cls();
            this.CheckBox_Settings_lp = new VALSALOR.PlmJobManager.CheckBox.Settings_cls();
            this.JF_ObjSer = new VALSALOR.Tools.JF_ObjectSerialization_cls();
            this.TextEncoding = Encoding.GetEncoding(1252);
            this.ServerSettings_load_Result = new VALSALOR.Tools.JF_Return_cls(false);
        }
        
        public GeneralApplSettings_cls GeneralApplSettings {
            get {
                return this.GeneralApplSettings_lp;
            }
            set {
                this.GeneralApplSettings_lp = value;
            }
        }
        
        public MyAppl_ServerSettings_cls ServerSettings {
            get {
                return this.ServerSettings_lp;
            }
            set {
                this.ServerSettings_lp = value;
            }
        }
        
        public GitterVar_cls GitterVar {
            get {
                return this.GitterVar_lp;
            }
            set {
                this.GitterVar_lp = value;
            }
        }
        
        public VALSALOR.PlmJobManager.CheckBox.Settings_cls CheckBoxSettings {
            get {
                return this.CheckBox_Settings_lp;
            }
            set {
                this.CheckBox_Settings_lp = value;
            }
        }
        
        public VALSALOR.Tools.JF_Return_cls ServerSettings_load_Result {
            get {
                return this._ServerSettings_load_Result;
            }
            set {
                this._ServerSettings_load_Result = value;
            }
        }
        
        /// <summary>
        /// Writes ServerSettings to the server XML path from the command arguments. It returns
        /// default(bool), which is false whatever the write does.
        /// </summary>
        public bool ServerSettings_Save() {
            this.JF_ObjSer.WriteToXML_DPNE(this.ServerSettings, GlobalInststances.MyAppl_CmdArgs.ServerSettingsXML_DPNE, this.TextEncoding);
            return default(bool);
        }
        
        public bool ServerSettings_Load() {
            return this.ServerSettings_Load(GlobalInststances.MyAppl_CmdArgs.ServerSettingsXML_DPNE);
        }
        
        /// <summary>
        /// If the file is missing, it returns false and leaves ServerSettings and
        /// ServerSettings_load_Result unchanged. Otherwise it replaces ServerSettings with the
        /// deserialized object, stores ReturnValues.Copy() as the load result and returns that
        /// result's ResultIsEverythingOk.
        /// </summary>
        public bool ServerSettings_Load(string ServerSettingsXML_DPNE_p) {
            if ((System.IO.File.Exists(ServerSettingsXML_DPNE_p) == true)) {
                this.ServerSettings = this.JF_ObjSer.ReadFromXML_DPNE<MyAppl_ServerSettings_cls>(ServerSettingsXML_DPNE_p, this.TextEncoding);
                this.ServerSettings_load_Result = this.JF_ObjSer.ReturnValues.Copy();
                return this.JF_ObjSer.ReturnValues.ResultIsEverythingOk;
            }
            return false;
        }
        
        /// <summary>
        /// Does no I/O and reports success every time. CheckBoxSettings_Save behaves the same way.
        /// </summary>
        public bool CheckBoxSettings_Load() {
            return true;
        }
        
        public bool CheckBoxSettings_Save() {
            return true;
        }
        
        /// <summary>
        /// Saves the server settings and then the checkbox settings, ignores both results and
        /// returns false.
        /// </summary>
        public bool AllSettings_Save() {
            this.ServerSettings_Save();
            this.CheckBoxSettings_Save();
            return default(bool);
        }
        
        /// <summary>
        /// Loads the server settings from the command-line path and then the checkbox settings,
        /// ignores both results and returns false.
        /// </summary>
        public bool AllSettings_Load() {
            this.ServerSettings_Load();
            this.CheckBoxSettings_Load();
            return default(bool);
        }
        
        /// <summary>
        /// Copies the server XML over the client XML path, overwriting any existing file. On
        /// success, ReturnString holds the client path. On a copy exception, Ex holds it. If the
        /// server file is missing, the fresh result has neither value set.
        /// </summary>
        public VALSALOR.Tools.JF_Return_cls JobClientSettingsXML_Create() {
            VALSALOR.Tools.JF_Return_cls ret_O;
            ret_O = new VALSALOR.Tools.JF_Return_cls();
            if ((System.IO.File.Exists(GlobalInststances.MyAppl_CmdArgs.ServerSettingsXML_DPNE) == true)) {
                try {
                    System.IO.File.Copy(GlobalInststances.MyAppl_CmdArgs.ServerSettingsXML_DPNE, GlobalInststances.MyAppl_CmdArgs.ClientSettingsXML_DPNE, true);
                    ret_O.ReturnString = GlobalInststances.MyAppl_CmdArgs.ClientSettingsXML_DPNE;
                }
                catch (Exception exp) {
                    Exception ex;
                    ex = exp;
                    ret_O.Ex = ex;
                }
            }
            return ret_O;
        }
        
        /// <summary>
        /// ApplSqlListe_NE may hold several comma-separated names or patterns, each searched in the
        /// top level of the SQL resource directory. If the search returns null, an error box is
        /// shown and a fresh result is returned. With an empty name, it runs
        /// DataBaseSetup_TSQL_ExecuteDo on "", which fails the File.Exists check and shows "Script
        /// not found".
        /// </summary>
        public VALSALOR.Tools.JF_Return_cls ApplSQLScriptList_ReadAndExecuteContainingSQLScripts(string ApplSqlListe_NE, MsgBoxResult StopAfterTsqlExcute, SqlExcuteMethode_Enum SqlExcuteMethode = SqlExcuteMethode_Enum.TSQLCmdCall_Visible) {
            VALSALOR.Tools.JF_Return_cls ret_O;
            string Tsql_DPNE;
            
            ret_O = new VALSALOR.Tools.JF_Return_cls();
            
            Tsql_DPNE = "";
            
            if (!string.IsNullOrEmpty(ApplSqlListe_NE)) {
                System.Collections.ObjectModel.ReadOnlyCollection<string> SqlApplFileList_DPNE = VALSALOR.Tools.JF_ToolsFile.FileFindAllFilesInSubDir((InternalTools.MyAppl_Settings.ServerSettings.BinServer_Resources_JobMgrSQL_DP), (ApplSqlListe_NE.Split(',')), Microsoft.VisualBasic.FileIO.SearchOption.SearchTopLevelOnly);
                if ((SqlApplFileList_DPNE == null)) {
                    VALSALOR.Tools.JF_ErrHandler_cls.MyAppl_ErrorMsgbox_Show(("Err-DataBaseSetup cannot execute TSQL script\r\nno Script[s] found in:\r\n"
                                    + System.IO.Path.Combine(InternalTools.MyAppl_Settings.ServerSettings.BinServer_Resources_JobMgrSQL_DP, ApplSqlListe_NE)), VALSALOR.Tools.JF_ErrHandler_cls.Appl_ErrMsg_Enum.err0101_FileNotFound, "");
                }
                else {
                    IEnumerator<string> IEnum = SqlApplFileList_DPNE.GetEnumerator();
                    while (IEnum.MoveNext()) {
                        string Item = IEnum.Current;
                        VALSALOR.Tools.JF_ToolsFile.JF_FileProcessing_cls FileProcess = new VALSALOR.Tools.JF_ToolsFile.JF_FileProcessing_cls(Item);
                        FileProcess.FileReadAllText();
                        // Reads only the lines that the file-processing object exposes as
                        // non-empty and not commented out.
                        IEnumerator<string> literalEnum = FileProcess.ListOfString_LinesWithOutEmptyOrCommentOut_TextLines.GetEnumerator();
                        while (literalEnum.MoveNext()) {
                            string item = literalEnum.Current;
                            // The match is case-sensitive, so only lines beginning exactly with
                            // "Include:" recurse. The nested list's result overwrites ret_O, but
                            // it is not checked for ExUp or ErrUp here.
                            if (item.StartsWith("Include:")) {
                                // Text after the first ';' is dropped and tabs become spaces. For
                                // example, "Include:\tOther-ApplSQLScriptList.txt ; note" yields
                                // "Other-ApplSQLScriptList.txt", which the recursive call searches
                                // in the SQL directory again.
                                string Include_NE = item.Replace("Include:", "").Replace("\t", " ").Split(';')[0].Trim();
                                ret_O = this.ApplSQLScriptList_ReadAndExecuteContainingSQLScripts(Include_NE, StopAfterTsqlExcute, SqlExcuteMethode);
                            }
                            else {
                                item = item.Replace("\t", " ").Split(';')[0].Trim();
                                // Script names are resolved against the directory of the list file
                                // that names them. For example, a line "JobMgr_10_DbCreate.sql ;
                                // create" in C:\Res\list.txt gives C:\Res\JobMgr_10_DbCreate.sql.
                                // Because Path.Combine is used, a line that holds a rooted path is
                                // taken as it stands.
                                Tsql_DPNE = System.IO.Path.Combine(VALSALOR.Tools.JF_ToolsFile.ParsePath_DP(Item), item.Trim());
                                ret_O = this.DataBaseSetup_TSQL_ExecuteDo(Tsql_DPNE, StopAfterTsqlExcute);
                                // This break leaves only the current list file's lines, and the
                                // outer loop goes on with the next found list file. ExecuteDo sets
                                // ExUp only when an exception is caught; a missing script leaves
                                // ExUp unset, so processing continues past it.
                                if ((ret_O.ExUp 
                                            || ret_O.ErrUp)) {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else {
                ret_O = this.DataBaseSetup_TSQL_ExecuteDo(Tsql_DPNE, StopAfterTsqlExcute);
            }
            return ret_O;
        }
        
        /// <param name="TSQLScriptSearchWildCard_NE">[if empty then tsql script is taken from TSQLScriptFile_DPNE else all found ones are executed]</param>
        /// <param name="TSQLScriptFile_DPNE">exact DPNF</param>
        /// <param name="StopAfterTsqlExcute">pause after tsql excute</param>
        public VALSALOR.Tools.JF_Return_cls DataBaseSetup_TSQLSearch_and_Execute(string TSQLScriptSearchWildCard_NE, string TSQLScriptFile_DPNE, MsgBoxResult StopAfterTsqlExcute) {
            VALSALOR.Tools.JF_Return_cls ret_O;
            ret_O = new VALSALOR.Tools.JF_Return_cls();
            if (!string.IsNullOrEmpty(TSQLScriptSearchWildCard_NE)) {
                System.Collections.ObjectModel.ReadOnlyCollection<string> SqlApplFileList_DPNE = VALSALOR.Tools.JF_ToolsFile.FileFindAllFilesInSubDir((InternalTools.MyAppl_Settings.ServerSettings.BinServer_Resources_JobMgrSQL_DP), (TSQLScriptSearchWildCard_NE.Split(',')), Microsoft.VisualBasic.FileIO.SearchOption.SearchTopLevelOnly);
                // A null search result shows an error box and returns the fresh result with no
                // script run.
                if ((SqlApplFileList_DPNE == null)) {
                    VALSALOR.Tools.JF_ErrHandler_cls.MyAppl_ErrorMsgbox_Show(("Err-DataBaseSetup cannot execute TSQL script\r\nno Script[s] found in:\r\n"
                                    + System.IO.Path.Combine(InternalTools.MyAppl_Settings.ServerSettings.BinServer_Resources_JobMgrSQL_DP, TSQLScriptSearchWildCard_NE)), VALSALOR.Tools.JF_ErrHandler_cls.Appl_ErrMsg_Enum.err0101_FileNotFound, "");
                }
                else {
                    IEnumerator<string> IEnum = SqlApplFileList_DPNE.GetEnumerator();
                    while (IEnum.MoveNext()) {
                        string Item = IEnum.Current;
                        ret_O = this.DataBaseSetup_TSQL_ExecuteDo(Item, StopAfterTsqlExcute);
                        if ((ret_O.ExUp 
                                    || ret_O.ErrUp)) {
                            break;
                        }
                    }
                }
            }
            else {
                ret_O = this.DataBaseSetup_TSQL_ExecuteDo(TSQLScriptFile_DPNE, StopAfterTsqlExcute);
            }
            return ret_O;
        }
        
        /// <param name="StopAfterTsqlExcute">[MsgBoxResult.Yes pauses the console after execute]</param>
        public VALSALOR.Tools.JF_Return_cls DataBaseSetup_TSQL_ExecuteDo(string TSQLScriptFile_DPNE, MsgBoxResult StopAfterTsqlExcute) {
            VALSALOR.Tools.JF_Return_cls ret_O;
            ret_O = new VALSALOR.Tools.JF_Return_cls();
            try {
                // A missing script shows an error box and returns ReturnBol false, without setting
                // ExUp or Ex.
                if ((System.IO.File.Exists(TSQLScriptFile_DPNE) == false)) {
                    VALSALOR.Tools.JF_ErrHandler_cls.MyAppl_ErrorMsgbox_Show(("Err-DataBaseSetup cannot execute TSQL script\r\nScript not found:\r\n"
                                    + TSQLScriptFile_DPNE), VALSALOR.Tools.JF_ErrHandler_cls.Appl_ErrMsg_Enum.err0101_FileNotFound, "");
                    ret_O.ReturnBol = false;
                    return ret_O;
                }
                string TSQLScriptTransformTemp_DPNE;
                TSQLScriptTransformTemp_DPNE = "";
                // osql is given the path this call returns, not the original script path, so
                // values replaced by GitterVar take effect in what actually runs.
                TSQLScriptTransformTemp_DPNE = this.GitterVar_lp.Replace_inTextFile_toNewTextFile(TSQLScriptFile_DPNE, "");
                string ExcuteDatabaseScriptCmd;
                // Builds one cmd line: set the console colour, set a title naming the script and
                // database, then run osql with the stored connection arguments on the transformed
                // copy. The copy's path is quoted, so a path containing spaces stays one osql
                // argument.
                ExcuteDatabaseScriptCmd = ("cmd /C color A0& title \""
                            + GlobalInststances.MyAppl_TitleShort 
                            + " exec Script:["
                            + VALSALOR.Tools.JF_ToolsFile.ParsePath_NE(TSQLScriptFile_DPNE) 
                            + "] on DB:[" + InternalTools.MyAppl_Settings.ServerSettings.MSSQL_DB_Name 
                            + "\"]& osql " 
                            + InternalTools.MyAppl_Settings.ServerSettings.MSSQL_OSQL_DBConnectionString 
                            + " -n -i \"" + TSQLScriptTransformTemp_DPNE + "\"");
                // Yes appends a blank line and "Pause", so the window waits for a key press.
                // Because Shell waits for cmd to end, the caller stays blocked until the user
                // presses a key.
                if ((StopAfterTsqlExcute == Microsoft.VisualBasic.MsgBoxResult.Yes)) {
                    ExcuteDatabaseScriptCmd = (ExcuteDatabaseScriptCmd + "& Echo.& Pause");
                }
                // Lets pending window messages be handled before the blocking Shell call starts.
                System.Windows.Forms.Application.DoEvents();
                int RetInt;
                // Wait is true and the timeout is -1, so the call waits for cmd to exit with no
                // time limit. RetInt is not examined afterwards.
                RetInt = Microsoft.VisualBasic.Interaction.Shell(ExcuteDatabaseScriptCmd, Microsoft.VisualBasic.AppWinStyle.NormalFocus, true, -1);
                ret_O.ReturnBol = true;
            }
            catch (Exception exp) {
                Exception ex;
                ex = exp;
                ret_O.ReturnBol = false;
                ret_O.Ex = ex;
                // Setting ExUp here is what makes the script-list loops stop after a failed launch
                // or transform.
                ret_O.ExUp = true;
                VALSALOR.Tools.JF_ErrHandler_cls.MyAppl_ExceptionMsgbox_Show("TSQL script execute", ex, VALSALOR.Tools.JF_ErrHandler_cls.Appl_ErrMsg_Enum.err0001_NotSpec);
            }
            
            return ret_O;
        }
        
        /// <summary>
        /// Kommandotabellen aufbauen(oder löschen-und neu aufbauen)
        /// </summary>
        public void DataBaseSetup_11_DataBaseCreateNew(MsgBoxResult StopAfterTsqlExcute) {
            // Each setup and maintenance wrapper passes its own list-file name and discards the
            // returned result, so failures show up only through the error boxes raised along the
            // way.
            this.ApplSQLScriptList_ReadAndExecuteContainingSQLScripts("DataBaseSetup_11_DataBaseCreateNew-ApplSQLScriptList.txt", StopAfterTsqlExcute);
        }
        
        /// <summary>
        /// ktStructur mit den Tabellen für Aufträge aufbauen
        /// </summary>
        public void DataBaseSetup_12_TablesCreateUpdate(MsgBoxResult StopAfterTsqlExcute) {
            this.ApplSQLScriptList_ReadAndExecuteContainingSQLScripts("DataBaseSetup_12_TablesCreateUpdate-ApplSQLScriptList.txt", StopAfterTsqlExcute);
        }
        
        /// <summary>
        /// Prozeduren importieren,bzw upfdaten
        /// </summary>
        public void DataBaseSetup_13_ProceduresImportUpdate(MsgBoxResult StopAfterTsqlExcute) {
            this.ApplSQLScriptList_ReadAndExecuteContainingSQLScripts("DataBaseSetup_13_ProceduresImportUpdate-ApplSQLScriptList.txt", StopAfterTsqlExcute);
        }
        
        public void DataBaseMaintain_21_UpgradeDatabase(MsgBoxResult StopAfterTsqlExcute) {
            this.ApplSQLScriptList_ReadAndExecuteContainingSQLScripts("DataBaseMaintain_21_UpgradeDatabase-ApplSQLScriptList.txt", StopAfterTsqlExcute);
        }
        
        public void DataBaseMaintain_22_OptimiceDB_ReOrgIndices(MsgBoxResult StopAfterTsqlExcute) {
            this.ApplSQLScriptList_ReadAndExecuteContainingSQLScripts("DataBaseMaintain_22_OptimiceDB_ReOrgIndices-ApplSQLScriptList.txt", StopAfterTsqlExcute);
        }
        
        public void DataBaseMaintain_23_OptimiceDB_ReOrgDB(MsgBoxResult StopAfterTsqlExcute) {
            this.ApplSQLScriptList_ReadAndExecuteContainingSQLScripts("DataBaseMaintain_23_OptimiceDB_ReOrgDB-ApplSQLScriptList.txt", StopAfterTsqlExcute);
        }
        
        /// <summary>
        /// Returns the first file in the top level of the SQL directory that matches the single
        /// wildcard. If nothing matches, indexing [0] throws, and that exception, like any other
        /// here, turns into an empty string.
        /// </summary>
        private string TSQLScriptFind_DPNE(string TsqlSearch_Wildcard_NE) {
            string[] Filter_A;
            string ret_S;
            try {
                Microsoft.VisualBasic.MyServices.FileSystemProxy local = VALSALOR.PlmJobManager.JobServer.My.MyProject.Computer.FileSystem;
                Filter_A = new string[] { TsqlSearch_Wildcard_NE };
                ret_S = local.GetFiles(InternalTools.MyAppl_Settings.ServerSettings.BinServer_Resources_JobMgrSQL_DP, Microsoft.VisualBasic.FileIO.SearchOption.SearchTopLevelOnly, Filter_A)[0].ToString();
            }
            catch (Exception exp) {
                Exception ex;
                ex = exp;
                ret_S = "";
            }
            return ret_S;
        }
    }
}
