/*
 * Runs the job-manager library's features once each in a single console run and prints a short
 * result line per feature. Main fixes the culture, creates a uniquely named temporary folder and
 * deletes it afterwards even if a step throws. The steps share state through the GlobalInststances
 * statics and through the settings object saved in L3, which L4, L5 and L12 reuse, so the steps
 * have to run in this order. Steps that change a global, such as the process groups and the
 * registry key, set it back when they finish.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JobManager.CmdTools.ResultClassification;
using Microsoft.Win32;
using NLog;
using VALSALOR.PlmJobManager.CheckBox;
using VALSALOR.PlmJobManager.JobServer;
using VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig;
using VALSALOR.PlmJobManager.JobServer.ProcessState;
using VALSALOR.PlmJobManager.JobServer.Reporting;
using VALSALOR.PlmJobManager.OnDemand.ParamsPanel.Contract;
using VALSALOR.Tools;
using VALSALOR.Tools.JF_Ora;
using CLA = VALSALOR.Tools.CLA;
using CommandLineArgs_cls = VALSALOR.PlmJobManager.JobServer.SettingsManager.CommandLineArgs_cls;
using JsSettings = VALSALOR.PlmJobManager.JobServer.SettingsManager.Settings_cls;
using MyAppl_ServerSettings_cls = VALSALOR.PlmJobManager.JobServer.SettingsManager.MyAppl_ServerSettings_cls;
using LoadOrSave = VALSALOR.Tools.JF_GUIfrmTools.LoadOrSave_Action;
using LogOnOff = VALSALOR.PlmJobManager.JobServer.JF_Appl_DebugSetting_cls.JF_LogOnOff_Enum;

namespace JobManagerExample
{
    /// <summary>Runs the job-manager library's jobs (L1-L17) once each on data written to a temporary folder.</summary>
    public static class Program
    {
        /// <summary>
        /// Pads the label to five characters so the texts line up; an empty label prints a
        /// continuation line under the previous step.
        /// </summary>
        private static void Show(string job, string text) { Console.WriteLine(job.PadRight(5) + text); }

        /// <summary>A path as the job server's users write it (a leading "/" would start a switch).</summary>
        private static string Win(string path) { return path.Replace('/', '\\'); }

        /// <summary>
        /// The argument class that ApplCLAs_Parse fills in L6 from "-Name value" pairs; its
        /// attributes also feed the generated help text whose lines L6 counts.
        /// </summary>
        [CLA.Tools.HelpIntroduction("Example tool", "Reads a job.")]
        public class ExampleArgs : CLA.CLA_Base_cls
        {
            [CLA.Tools.Param("C:\\root", "D:\\data", "Root folder")] public string Root { get; set; }
            [CLA.Tools.Param(1, "5", "How many")] public int Count { get; set; }
        }

        /// <summary>
        /// Windows Forms controls, used in L12 and L13, need a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static int Main()
        {
            // A fixed culture keeps the printed numbers, dates and bounds independent of the
            // machine's regional settings.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            // The "N" format gives 32 hex digits with no hyphens, so two runs never share a
            // folder.
            string dir = Path.Combine(Path.GetTempPath(), "JobManagerExample_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The folder is deleted recursively even when a step throws; the exception still
            // propagates, so 0 is returned only when every step finished.
            try { Run(dir); }
            finally { Directory.Delete(dir, true); }
            return 0;
        }

        private static void Run(string dir)
        {
            // L1 CheckBox result data: template, read (code page 28591), write, text dump.
            string template = Path.Combine(dir, "cb_template.xml"), changed = Path.Combine(dir, "cb_changed.xml");
            // The template is written and then read into a fresh object, so both the write path
            // and the read path run.
            new Data_cls().WriteToTemplateXMLFile(template);
            var cb = new Data_cls();
            cb.ReadFromXMLFile(template);
            // Changing the first header attribute gives the CB2 compare a difference to report.
            cb.Data.CheckBoxData.PartHeader.Attributes[0].Value = "changed";
            cb.WriteToXMLFile(changed);
            Show("L1", "entities=" + cb.Data.CheckBoxData.Entities.Count + " attr[0]=" + cb.Data.CheckBoxData.PartHeader.Attributes[0].Value
                + " dump=" + cb.DataAsString().Length + " chars, first line: " + cb.DataAsString().Split('\n')[0].Trim());

            // CB2 compare: the template against the changed copy.
            string report = new Tools_cls(new Settings_cls(), new SettingsReport_cls()).CompairAndReturnResultString(template, changed);
            // The report is split on CRLF. Last throws InvalidOperationException if no line starts
            // with the short result label.
            Show("CB2", report.Split(new[] { "\r\n" }, StringSplitOptions.None).Last(l => l.StartsWith(Tools_cls.ResultMsgShort_Label)));
            // Picks the report line that mentions the changed value.
            Show("", report.Split(new[] { "\r\n" }, StringSplitOptions.None).First(l => l.Contains("CB2:[changed]")).Trim());

            // L2 result classification: template rules file, read, both lookups.
            string rulesFile = Path.Combine(dir, "ResultClassification.xml");
            // The parameterless engine only writes the template; the constructor that takes the
            // path loads the rules from it.
            new ResultClassificationEngine_cls().WriteXmlTemplate(rulesFile);
            var engine = new ResultClassificationEngine_cls(rulesFile);
            List<ResultClassiRule_cls> rules = engine.ResultClassi_Obj.ResultClassiRules_Obj;
            ResultClassiRule_cls match = ResultClassificationEngine_cls.StringMatch(rules, "Part F.NOT FOUND: a.prt");
            Show("L2", rules.Count + " rules; text match -> code " + match.ResultCode + " " + match.ResultStatus + " [" + match.ResultMsg + "]");
            // Inserted at index 0 so it comes before the template rules. Its range 1.5 to 2.5
            // contains the value 2 tested next, and its message carries #Key#, #Name# and #Value#
            // placeholders, so the printed message shows how the engine fills them.
            rules.Insert(0, new ResultClassiRule_cls { Name = "Range", Key = "K1", ConditionNumber_Min = 1.5, ConditionNumber_MaxDoub = 2.5, ResultCode = "7",
                ResultMsg = "#Key#/#Name# #Value#", ResultStatus = ResultStatus_enum.WRN, ResultHasWaring = true });
            ResultClassiRule_cls range = ResultClassificationEngine_cls.ValueInDeltaRange(rules, 2);
            Show("", "value 2 in range -> code " + range.ResultCode + " " + range.ResultStatus + " [" + range.ResultMsg + "]");

            // L3 server settings: save, load, derived folders; a wrong licence key is refused.
            string root = Path.Combine(dir, "JobManagerV2"), bin = Path.Combine(root, "01-BinServer");
            // The settings file is placed in root\01-BinServer; the derived folders printed below
            // are read back from the loaded settings.
            Directory.CreateDirectory(bin);
            string xml = Path.Combine(bin, "ServerSettings-Test.xml");
            GlobalInststances.MyApplBase_TP = "JobManagerV2";
            // Win turns the path into backslash form. These statics are set before
            // CommandLineArgs_cls and JsSettings are constructed.
            GlobalInststances.MyAppl_CommandLineArgs = new ReadOnlyCollection<string>(new[] { "/ServerSettingsXML", Win(xml) });
            GlobalInststances.MyAppl_CmdArgs = new CommandLineArgs_cls();
            var settings = new JsSettings();
            settings.ServerSettings.Licence_Customer_NameShort = "ABC";
            settings.ServerSettings.JobServer_TcpPeerPort = 14000;
            settings.ServerSettings.MSSQL_DB_Dir = Path.Combine(dir, "db"); // its default looks at drives C: and D:, which mono refuses here
            JsSettings.SetToUnity(settings);
            // Saving and then loading into a separate JsSettings checks that the values survive
            // the XML round trip.
            settings.ServerSettings_Save();
            var loaded = new JsSettings();
            bool ok = loaded.ServerSettings_Load(xml);
            var ss = loaded.ServerSettings;
            Show("L3", "load=" + ok + " port=" + ss.JobServer_TcpPeerPort + " db=" + ss.MSSQL_DB_Name);
            Show("", "root=" + ss.Dir_RootUsed_DP + " client=" + ss.Dir_02_BinClient_DP);
            Show("", "data=" + ss.Dir_DataRoot_DP_12Data);
            var wrong = new MyAppl_ServerSettings_cls { Licence_Customer_NameShort = "ABC", Licence_Key = "ABC-000000-000000-000000-000000",
                Licence_validUntil_Date = DateTime.Now.AddDays(30) };
            // Only the first line of the check message is printed; Trim removes the '\r' left by
            // splitting on '\n'.
            Show("", "wrong licence key: check=" + wrong.Licence_Check() + " (" + wrong.Licence_Check_MSG.Split('\n')[0].Trim() + ")");
            // Passes the saved settings, whose SQL and executed-script folders DatabaseExample
            // fills.
            DatabaseExample.Run(settings, dir); // L4 database setup through the osql stand-in

            // L5 placeholders in a text and a file.
            var computer = new JobComputer_cls { ComputerName = "JC01", OsUser = "dom\\job" };
            Show("L5", settings.GitterVar.GitterVarReplaceInTextString("db=#DB_N# port=#TcpPeerPort# pc=#JobComputers_tbl.ComputerName#", computer));
            string sql = Path.Combine(dir, "script.sql"), sqlDone = Path.Combine(dir, "script_done.sql");
            File.WriteAllText(sql, "USE [#DB_N#] -- #JobComputers_tbl.OsUser#");
            // Reads script.sql and writes the replaced text to script_done.sql, which is then
            // printed.
            settings.GitterVar.Replace_inTextFile_toNewTextFile(sql, sqlDone, computer);
            Show("", "file: " + File.ReadAllText(sqlDone));

            // L6 command lines: the job server's /Switch value, then the generic -Name value parser.
            GlobalInststances.MyAppl_CommandLineArgs = new ReadOnlyCollection<string>(new[] { "/ServerSettingsXML", Win(xml), "/SiteID", "S1", "/AutoStart", "JobControl:M" });
            var args = new CommandLineArgs_cls();
            Show("L6", "settings=" + args.ServerSettings_NameShort + " site=" + args.SiteID + " used: " + args.InfoAboutUsedCmdArgs);
            // Typed as object because ApplCLAs_Parse takes it by ref as object; the casts below
            // read back the filled properties.
            object cla = new ExampleArgs();
            // Passes "-root" in lower case against the property Root; the printed Root shows
            // whether the parser matched it.
            bool parsed = CLA.Tools.ApplCLAs_Parse(new ReadOnlyCollection<string>(new[] { "-root", "/tmp/r", "-Count", "7" }), ref cla);
            Show("", "parsed=" + parsed + " Root=" + ((ExampleArgs)cla).Root + " Count=" + ((ExampleArgs)cla).Count
                + " help: " + CLA.Tools.get_HelpAutoDocu_Get(cla).Split('\n').Length + " lines");

            // L7 a time schedule with a segment across midnight.
            var scheduler = new TimeScheduler_cls("night");
            // Two lines: global settings in brackets, then a weekday segment whose time span
            // 22:00-06:00 crosses midnight.
            string schedule = "[TRW=7] [TWW=60]\r\n[WD=1-5 TS=22:00-06:00 JobsMax=3] night work\r\n";
            // The two instants fall inside and outside that segment's span; the output shows which
            // one the scheduler accepts.
            foreach (string when in new[] { "2026-12-15 23:30", "2026-12-15 12:00" })
            {
                // InvariantCulture makes the "yyyy-MM-dd HH:mm" text parse the same on every
                // culture.
                bool valid = scheduler.ScheduleString_Valid_by_Time(schedule, DateTime.Parse(when, System.Globalization.CultureInfo.InvariantCulture), 4, 8);
                // Only the first instant gets the step label. JobExecuteMax is read after each
                // check.
                Show(when == "2026-12-15 23:30" ? "L7" : "", when + " valid=" + valid + " JobsMax=" + scheduler.JobClientControl_Obj.JobExecuteMax);
            }

            // L8 tnsnames.ora.
            string tnsFile = Path.Combine(dir, "tnsnames.ora");
            // Writes two entries, ORCL with a full description and TEST2 with only a host, after a
            // comment line.
            File.WriteAllText(tnsFile, "# local\r\nORCL =\r\n  (DESCRIPTION =\r\n    (ADDRESS = (PROTOCOL = TCP)(HOST = db1)(PORT = 1521))\r\n"
                + "    (CONNECT_DATA = (SERVICE_NAME = orcl))\r\n  )\r\nTEST2 =\r\n  (DESCRIPTION = (ADDRESS = (HOST = db2)))\r\n");
            var tns = new TnsNamesOra_cls(tnsFile);
            // Looks the names up in lower case ("orcl" against ORCL), and also looks up a name the
            // file does not hold, to show its parse flag.
            Show("L8", tns.TnsItems.Count + " entries; ORCL -> " + tns.TnsItem("orcl").TnsConnection + "; MISSING parsed=" + tns.TnsItem("missing").TnsItemParseOK);

            // L9 process groups through XML, states and colours, status config, access rule, columns, value list.
            var groups = new ProcessGroups();
            var build = new ProcessGroup("ProcStateCol01") { Name = "Build", Active = true, AvailableInJobPlaner = true };
            build.ProcStates.Add(new ProcState("D.OK", "Done"));
            build.ColumnDefinitions.Add(new ColumnDefinition());
            groups.Add(build);
            groups.Add(new ProcessGroup("ProcStateCol02") { Name = "Check", Active = false });
            string groupsFile = Path.Combine(dir, "ProcessGroups.xml");
            var ser = new JF_ObjectSerialization_cls();
            // Writing the groups to XML and reading them back means the settings are built from
            // deserialized objects.
            ser.WriteToXML_DPNE(groups, groupsFile);
            var pgSettings = new ProcessGroupSettings(ser.ReadFromXML_DPNE<ProcessGroups>(groupsFile));
            // The lookup uses "procstatecol01" in lower case. Its result is used unchecked, so it
            // must find the group created as "ProcStateCol01".
            ProcessGroup back = pgSettings.ProcessGroup_FindByProcStateCol("procstatecol01");
            ProcState state = back.ProcStates[0];
            Show("L9", back + " state " + state.Name + " back=" + state.BackgroundColor.Name + " fore=" + state.ForegroundColor.Name
                + " column=" + back.ColumnDefinitions[0].ColumnHeader + " access=" + back.UserAccessOk);
            var sc = new StatusConfig();
            sc.ResetToDefaultValues();
            // The value list built on the next line comes from this global. It is reset to null
            // afterwards so later steps run without these groups.
            GlobalInststances.MyAppl_ProcessGroupSettings = pgSettings;
            var items = GlobalInststances.JobControl_ProcStateCol_ValueList.ValueListItems;
            // items[0] throws ArgumentOutOfRangeException if the value list is empty.
            Show("", "status D allowed=" + sc.CheckIfStatusIsAllowed("D") + " A allowed=" + sc.CheckIfStatusIsAllowed("A")
                + "; value list: " + items.Count + " item(s), first '" + items[0].DisplayText + "'");
            GlobalInststances.MyAppl_ProcessGroupSettings = null;

            // L10 report tables: names from a table row, sort, clone.
            var names = new DataTable();
            // FromReportNamesRow reads a row with these Position, Name and Description columns.
            names.Columns.Add("Position"); names.Columns.Add("Name"); names.Columns.Add("Description");
            names.Rows.Add("2", "Second", "d2"); names.Rows.Add("1", "First", "d1");
            var data = new DataTable("raw");
            data.Columns.Add("Id", typeof(int)); data.Columns.Add("Text"); data.Rows.Add(1, "a");
            // The first table is named from the row with position "2" and the second from the row
            // with "1", so Sort has an order to change.
            var tables = new List<ReportTable> { new ReportTable(data, ReportTableName.FromReportNamesRow(names.Rows[0])),
                new ReportTable(new DataTable(), ReportTableName.FromReportNamesRow(names.Rows[1])) };
            tables.Sort();
            // tables[1] is taken after sorting, so which table is cloned depends on the sort.
            ReportTable clone = tables[1].CloneWithEmptyDataTable();
            Show("L10", "sorted: " + string.Join(", ", tables.Select(t => t.Table.TableName)) + "; clone of " + clone.Table.TableName
                + ": " + clone.Table.Columns.Count + " columns, " + clone.Table.Rows.Count + " rows; visible: " + string.Join(",", tables[1].VisibleColumns.Select(c => c.Name)));

            // L11 SQL filters.
            Show("L11", JF_ToolsSql.Filter_AddFilter_GenericSql("", "Col", "IN", "A,B*,C"));
            // The second call starts from the existing filter "X=1", showing how a new condition
            // is joined to it.
            Show("", JF_ToolsSql.Filter_AddFilter_GenericSql("X=1", "Col", "IN", "A;B!NOT!C"));

            // L12 info/log panel: status texts, progress, log file.
            using (var panel = new InfoSys_uc())
            {
                var info = new JF_InfoSys(panel);
                info.StatusBarProgressBarStart("Import", "file 1");
                info.StatusBarProgressSetValue(40);
                string line = "hello log";
                // Print takes the text by ref.
                info.Print(ref line);
                var bar = panel.InfoSys_UltraStatusBar;
                Show("L12", "panels: [" + bar.Panels[1].Text + "][" + bar.Panels[3].Text + "] progress=" + info.StatusBarProgressGetValue
                    + " text lines=" + panel.InfoSys_TextBox.Lines.Length);
                info.Dispose();
                // Backslashes are turned into '/' before GetFileName so that the name is cut off
                // on any platform.
                string log = settings.ServerSettings.ServerSysLog_DPNE("InfoSys_TextBox");
                Show("", "log " + Path.GetFileName(log.Replace('\\', '/')) + " has 'hello log': " + File.ReadAllText(log).Contains("hello log"));
            }

            // L13 a form's layout and a text box's value in the registry.
            string regPath = "Software\\JobManagerExample_" + Guid.NewGuid().ToString("N");
            // The form helpers save to and load from the key held in this global.
            GlobalInststances.MyApplSoftwareRegKey = Registry.CurrentUser.CreateSubKey(regPath);
            try
            {
                using (var form = new Form { Name = "frmMain", StartPosition = FormStartPosition.Manual })
                using (var text = new TextBox { Name = "txtFilter", Text = "abc*" })
                {
                    // Saves bounds (30, 40, 400, 300) and the text "abc*", then changes both to
                    // (0, 0, 200, 100) and "" before loading. The printed values therefore come
                    // only from what was restored.
                    form.SetBounds(30, 40, 400, 300);
                    JF_Tools_Form_mod.ControlOrg_WidthHeight_XYPos(LoadOrSave.UserDefaultSave, form, "Main");
                    JF_Tools_Form_mod.ControlOrg_SaveRestore_WinControl(LoadOrSave.UserDefaultSave, text);
                    form.SetBounds(0, 0, 200, 100);
                    text.Text = "";
                    JF_Tools_Form_mod.ControlOrg_WidthHeight_XYPos(LoadOrSave.UserDefaultLoad, form, "Main");
                    JF_Tools_Form_mod.ControlOrg_SaveRestore_WinControl(LoadOrSave.UserDefaultLoad, text);
                    Show("L13", "restored bounds=" + form.Bounds + " text=" + text.Text);
                }
            }
            finally
            {
                // The key is closed and the global cleared before the subtree is deleted.
                GlobalInststances.MyApplSoftwareRegKey.Close();
                GlobalInststances.MyApplSoftwareRegKey = null;
                Registry.CurrentUser.DeleteSubKeyTree(regPath);
            }

            // L14 zip a folder and unzip it.
            string src = Path.Combine(dir, "tozip"), zip = Path.Combine(dir, "tozip.zip"), unzipped = Path.Combine(dir, "unzipped");
            // The subfolder checks that nested paths survive zipping and unzipping.
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "beta");
            JF_Return_cls zipped = JF_Compression.ZipDir(zip, src, JF_Compression.CompessionLevel_enum.BestCompression);
            JF_Return_cls unzip = JF_Compression.UnZipToDir(zip, unzipped);
            // Reading sub/b.txt throws if unzipping did not recreate the nested file.
            Show("L14", "zip ok=" + zipped.ResultIsEverythingOk + " (" + new FileInfo(zip).Length + " bytes), unzip ok=" + unzip.ResultIsEverythingOk
                + ", sub/b.txt=" + File.ReadAllText(Path.Combine(unzipped, "sub", "b.txt")));

            // L15 parameter panel: this program is a panel assembly.
            string asm = typeof(ExamplePanel).Assembly.Location;
            var config = new ParameterPanelConfig(asm, typeof(ExamplePanel).FullName);
            config.Parameters.Add(new Parameter { Name = "a", Value = "1" });
            config.Parameters.Add(new Parameter { Name = "b", Value = "x y" });
            // The ?. prints an empty name if ParamsPanelInstanceCreate returns null. The value "x
            // y" contains a space, which ParamValueLine has to handle.
            Show("L15", "panel assembly=" + ParameterPanelConfig.TestForValidParamPanelAssembly(asm) + " created=" + config.ParamsPanelInstanceCreate()?.GetType().Name
                + " " + new ParameterPanelConfigConverter().ConvertTo(config, typeof(string)) + " line: " + config.Parameters.ParamValueLine());

            // L16 logging switches.
            Logger logger = LogManager.GetLogger("JobManagerExample");
            var debug = new JF_Appl_DebugSetting_cls(LogOnOff.isOn);
            debug.LogLevel = 3;
            // The levels are captured while logging is on with level 3, before the toggle.
            string levels = "info=" + logger.IsInfoEnabled + " debug=" + logger.IsDebugEnabled;
            debug.LogOnOffToogle();
            Show("L16", "on, level 3: " + levels + "; toggled: on=" + debug.LogIsOn + " fatal=" + logger.IsFatalEnabled);

            // L17 object identifiers, process data, filter.
            var id = ObjectDataUniqueIdentifier_cls.FromObjectData(new ObjectData_cls { ObjectFromSiteID = "S1", ObjectCliName = "013215/A/specification/dwg1", ObjectClass = "ds" });
            // Same site and name as id, with only the class in upper case, so Equals shows whether
            // the class is compared without regard to case.
            var same = ObjectDataUniqueIdentifier_cls.FromObjectData(new ObjectData_cls { ObjectFromSiteID = "S1", ObjectCliName = "013215/A/specification/dwg1", ObjectClass = "DS" });
            Show("L17", id + " IR=" + id.CLIName.IrNameCLI + " master=" + id.CLINameForMasterSearch + " equal(ds,DS)=" + id.Equals(same));
            var process = new ObjectProcessData_cls { ProcessState = "Done", ProcessResultCode = "0" };
            // Builds a filter with a select-top of 50 and process-state column "ProcStateCol3",
            // both of which are printed back.
            var filter = new ObjectsFilter_cls("UDM_NAME like '0132%'", "", "", "ProcessState LIKE '%Found%'", 50, "ProcStateCol3");
            Show("", process + " filter top=" + filter.SelectTop + " col=" + filter.ProcessProcStateCol);
        }
    }

    /// <summary>A plug-in parameter panel, as a panel assembly offers it (L15).</summary>
    public class ExamplePanel : UserControl, IParamsPanel
    {
    }
}
