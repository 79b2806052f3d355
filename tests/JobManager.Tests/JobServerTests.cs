/*
 * Checks the job server core against a temporary folder tree and a temporary registry key. Tests
 * set static GlobalInststances state (application base name, command-line switches, registry key)
 * before they build the objects that read it, then check server settings, placeholder replacement,
 * switch parsing, the info/log panel, stored control layout, logging switches and object
 * identifiers. StartSettings is the shared start sequence: the switches come first, then a
 * Settings_cls with a customer is handed to SetToUnity, and the later steps in those tests rely on
 * it. Dispose clears the switches and the folder tree, while the L13 tests delete their registry
 * keys in their own finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Microsoft.Win32;
using NLog;
using NLog.Targets;
using Xunit;
using VALSALOR.Tools;
using VALSALOR.PlmJobManager.JobServer;
using VALSALOR.PlmJobManager.JobServer.SettingsManager;
using LoadOrSave = VALSALOR.Tools.JF_GUIfrmTools.LoadOrSave_Action;
using LogOnOff = VALSALOR.PlmJobManager.JobServer.JF_Appl_DebugSetting_cls.JF_LogOnOff_Enum;

namespace JobManager.Tests
{
    /// <summary>
    /// The job server core: L3 server settings, L5 placeholders, L6 command line, L12 info/log
    /// panel, L13 control layout in the registry, L16 logging switches, L17 object identifiers.
    /// </summary>
    public class JobServerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own GUID-named folder
        /// and nothing is left over from another test's files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "jstests_" + Guid.NewGuid().ToString("N"));
        private readonly string root;
        private readonly string xml;

        public JobServerTests()
        {
            // The folder is named like the application base set in Args, so the derived paths in
            // the L3 and L5 checks resolve under this root.
            root = Path.Combine(dir, "JobManagerV2");
            Directory.CreateDirectory(Path.Combine(root, "01-BinServer"));
            // The name after "ServerSettings-" becomes the settings short name: "Test" here, which
            // shows up as "TestSystem" in the database name and the data folder.
            xml = Path.Combine(root, "01-BinServer", "ServerSettings-Test.xml");
        }

        public void Dispose()
        {
            // The switches are static, so they are cleared to keep one test's command line from
            // reaching the next. A failed folder delete is swallowed so that cleanup alone cannot
            // fail a test.
            GlobalInststances.MyAppl_CmdArgs = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private static string Norm(string path)
        {
            // Brings both sides of an Equal into one form: backslashes are turned into slashes,
            // the path is resolved to a full path, and a trailing "/" is trimmed. For example,
            // "x\\y/" and "x/y" compare equal.
            return Path.GetFullPath(path.Replace('\\', '/')).TrimEnd('/');
        }

        /// <summary>A path as the program's users write it (a leading "/" would start a switch).</summary>
        private static string Win(string path)
        {
            return path.Replace('/', '\\');
        }

        /// <summary>The start-up switches as the program registers them.</summary>
        private static CommandLineArgs_cls Args(params string[] args)
        {
            // Must match the root folder name and is the source of "JobManagerV2" in the database
            // name and in #MyApplName_TP#.
            GlobalInststances.MyApplBase_TP = "JobManagerV2";
            // The argument list has to be set before CommandLineArgs_cls is constructed, because
            // that constructor reads it.
            GlobalInststances.MyAppl_CommandLineArgs = new ReadOnlyCollection<string>(args);
            return new CommandLineArgs_cls();
        }

        /// <summary>The program's start: switches, the global settings in Unity, a customer.</summary>
        private Settings_cls StartSettings()
        {
            // The /ServerSettingsXML switch decides where ServerSettings_Save writes. The L3 test
            // saves without a path and then loads this exact file.
            GlobalInststances.MyAppl_CmdArgs = Args("/ServerSettingsXML", Win(xml));
            var settings = new Settings_cls();
            settings.ServerSettings.Licence_Customer_NameShort = "ABC";
            settings.ServerSettings.MSSQL_DB_Dir = Path.Combine(dir, "db");
            settings.ServerSettings.JobServer_TcpPeerAddr = "10.0.0.5";
            // This must happen after the switches are set and before any GitterVar or JF_InfoSys
            // use in the tests below.
            Settings_cls.SetToUnity(settings);
            return settings;
        }

        // ---------- L3 ----------

        [Fact]
        public void L3_ServerSettings_SaveLoadDerivedFoldersDataRootAndClientCopy()
        {
            var settings = StartSettings();
            // A port and a colour that differ from the start values, so the reload shows that they
            // really went through the XML file.
            settings.ServerSettings.JobServer_TcpPeerPort = 14000;
            settings.ServerSettings.JobServer_WorkInstanceForeColor = Color.Red;
            settings.ServerSettings_Save();

            var loaded = new Settings_cls();
            Assert.True(loaded.ServerSettings_Load(xml));
            Assert.True(loaded.ServerSettings_load_Result.ResultIsEverythingOk);
            var ss = loaded.ServerSettings;
            Assert.Equal("ABC", ss.Licence_Customer_NameShort);
            Assert.Equal(14000, ss.JobServer_TcpPeerPort);
            // Compared as ARGB because a colour read back from a file need not equal the named
            // Color value, even when its components match.
            Assert.Equal(Color.Red.ToArgb(), ss.JobServer_WorkInstanceForeColor.ToArgb());
            // Worked example of the derived name: "JobManagerV2", then customer "ABC", then
            // "WorkInst", then the settings short name "Test" with "System" appended.
            Assert.Equal("JobManagerV2_ABC_WorkInst_TestSystem", ss.MSSQL_DB_Name);
            Assert.Equal(Norm(root), Norm(ss.Dir_RootUsed_DP));
            Assert.Equal(Norm(Path.Combine(root, "02-BinClient")), Norm(ss.Dir_02_BinClient_DP));
            Assert.Equal(Norm(Path.Combine(root, "01-BinServer", "Resources", "JobMgrSQL")), Norm(ss.BinServer_Resources_JobMgrSQL_DP));
            string work = Path.Combine(root, "90-DATA", "ABC_WorkInst_TestSystem");
            Assert.Equal(Norm(Path.Combine(work, "12-Data")), Norm(ss.Dir_DataRoot_DP_12Data));

            // The template folder name contains the literal CustomerNameShort, which
            // DataRoot_PathCheckCreate is expected to replace with "ABC" when it copies (see the
            // File.Exists check below).
            string templates = Path.Combine(root, "04-Templates", "90-DATA", "CustomerNameShort_SettingsGlobal");
            Directory.CreateDirectory(Path.Combine(templates, "10-JobScripts"));
            Directory.CreateDirectory(Path.Combine(templates, "20-JobComputerScripts"));
            File.WriteAllText(Path.Combine(templates, "10-JobScripts", "job.txt"), "job");
            // The client folder is created before DataRoot_PathCheckCreate runs so that the client
            // copy of the settings file can succeed. Without this folder the copy fails, as the
            // JobClientSettingsXML_Create test shows.
            Directory.CreateDirectory(Path.Combine(root, "02-BinClient"));
            JF_Return_cls result;
            using (var closer = new DialogCloser())
            {
                result = ss.DataRoot_PathCheckCreate();
                // The success message produced during the call is read back through closer.AllText
                // while the using block is still open.
                Assert.Contains("succesfull created/updated", closer.AllText);
            }
            Assert.False(result.ExUp);
            Assert.True(Directory.Exists(Path.Combine(work, "20-DataBase", "21-ExecutedTSQLScripts")));
            Assert.True(Directory.Exists(Path.Combine(work, "10-JobLogArchiv")));
            Assert.True(File.Exists(Path.Combine(root, "90-DATA", "ABC_SettingsGlobal", "10-JobScripts", "job.txt")));
            // The client copy is expected to be byte-for-byte the saved server file, with the same
            // file name.
            Assert.Equal(File.ReadAllText(xml), File.ReadAllText(Path.Combine(root, "02-BinClient", "ServerSettings-Test.xml")));
        }

        [Fact]
        public void L3_DataRoot_WithoutCustomerName_CreatesNothingAndSaysWhy()
        {
            var settings = StartSettings();
            // An empty short name must stop folder creation: the call does not report an
            // exception, it gives its reason in the message text, and no 90-DATA folder appears.
            settings.ServerSettings.Licence_Customer_NameShort = "";
            using (var closer = new DialogCloser())
            {
                Assert.False(settings.ServerSettings.DataRoot_PathCheckCreate().ExUp);
                Assert.Contains("Licence_Customer_NameShort is not given (empty)", closer.AllText);
            }
            Assert.False(Directory.Exists(Path.Combine(root, "90-DATA")));
        }

        [Fact]
        public void L3_Load_MissingOrBrokenFile_ReturnsFalse()
        {
            var settings = StartSettings();
            var before = settings.ServerSettings;
            // A missing file returns false before anything is replaced, so the ServerSettings
            // object stays the same instance.
            Assert.False(settings.ServerSettings_Load(Path.Combine(dir, "none.xml")));
            Assert.Same(before, settings.ServerSettings);

            // A truncated XML document: the load fails, and the failure is kept in
            // ServerSettings_load_Result with ExUp set.
            File.WriteAllText(xml, "<MyAppl_ServerSettings_cls><broken");
            using (new DialogCloser())
            {
                Assert.False(settings.ServerSettings_Load(xml));
            }
            Assert.True(settings.ServerSettings_load_Result.ExUp);
        }

        [Fact]
        public void L3_JobClientSettingsCopy_WithoutClientFolder_KeepsException()
        {
            var settings = StartSettings();
            settings.ServerSettings_Save();
            // No 02-BinClient folder exists in this run, so the copy fails. The exception is
            // returned in result.Ex rather than thrown, and no file is written.
            JF_Return_cls result = settings.JobClientSettingsXML_Create();
            Assert.NotNull(result.Ex);
            Assert.False(File.Exists(Path.Combine(root, "02-BinClient", "ServerSettings-Test.xml")));
        }

        [Theory]
        [InlineData("ABC-000000-000000-000000-000000", 365)]
        [InlineData("ABC-000000-000000-000000-000000", -1)]
        [InlineData("", 365)]
        public void L3_Licence_WrongKeyIsRefused(string key, int validDays)
        {
            // Three refused cases: a wrong key with a date still valid, a wrong key with an
            // expired date, and an empty key. Licence_Check must return false, and the message
            // must start with the fixed text in each case.
            var ss = new MyAppl_ServerSettings_cls();
            ss.Licence_Customer_NameShort = "ABC";
            ss.Licence_Customer_NameFull = "ABC Ltd";
            ss.Licence_ConCurrentJobClients = 5;
            ss.Licence_validUntil_Date = DateTime.Now.AddDays(validDays);
            ss.Licence_Key = key;
            Assert.False(ss.Licence_Check());
            Assert.StartsWith("your licence is not valid", ss.Licence_Check_MSG);
        }

        // ---------- L5 ----------

        [Fact]
        public void L5_GitterVar_ReplacesPlaceholdersInTextAndFile()
        {
            var settings = StartSettings();
            // This computer's fields fill the #JobComputers_tbl.*# placeholders. The bool is
            // written as "True" and the backslash in the user name is kept.
            var computer = new JobComputer_cls { ComputerName = "JC01", ComputerAktiv = true, OsUser = "dom\\job" };
            var gitter = settings.GitterVar;
            string text = gitter.GitterVarReplaceInTextString(
                "db=#DB_N# port=#TcpPeerPort# appl=#MyApplName_TP# pc=#JobComputers_tbl.ComputerName# on=#JobComputers_tbl.ComputerAktiv# user=#JobComputers_tbl.OsUser#", computer);
            // The port is not set by StartSettings, so 13000 is the settings default. #DB_N# gives
            // the same derived database name as in L3.
            Assert.Equal("db=JobManagerV2_ABC_WorkInst_TestSystem port=13000 appl=JobManagerV2 pc=JC01 on=True user=dom\\job", text);
            // Path placeholders also resolve, for example #01-BinServer_DP# becomes the server bin
            // folder under root.
            Assert.Equal(Norm(Path.Combine(root, "01-BinServer")), Norm(gitter.GitterVarReplaceInTextString("#01-BinServer_DP#")));

            string source = Path.Combine(dir, "script.sql");
            string dest = Path.Combine(dir, "script_done.sql");
            File.WriteAllText(source, "USE [#DB_N#] -- #JobComputers_tbl.ComputerName#");
            // With an explicit destination, the method returns that same path after writing the
            // replaced text into it.
            Assert.Equal(dest, gitter.Replace_inTextFile_toNewTextFile(source, dest, computer));
            Assert.Equal("USE [JobManagerV2_ABC_WorkInst_TestSystem] -- JC01", File.ReadAllText(dest));
        }

        [Fact]
        public void L5_GitterVar_KeepsComputerUntilResetAndNamesEmptyDestination()
        {
            var settings = StartSettings();
            var gitter = settings.GitterVar;
            // Passing a computer with empty text still stores the computer. The next call without
            // a computer reuses it until ResetToDefaultValues, after which the placeholder is left
            // unchanged.
            gitter.GitterVarReplaceInTextString("", new JobComputer_cls { ComputerName = "JC02" });
            Assert.Equal("JC02", gitter.GitterVarReplaceInTextString("#JobComputers_tbl.ComputerName#"));
            gitter.ResetToDefaultValues();
            Assert.Equal("#JobComputers_tbl.ComputerName#", gitter.GitterVarReplaceInTextString("#JobComputers_tbl.ComputerName#"));

            string source = Path.Combine(dir, "create.sql");
            File.WriteAllText(source, "x");
            Directory.CreateDirectory(settings.ServerSettings.Dir_DataRoot_DP_30DataBase_21ExecutedTSQLScripts.Replace('\\', '/'));  // as DataRoot_PathCheckCreate makes it
            // An empty destination makes the method pick the file name itself in the
            // executed-scripts folder. That folder must exist beforehand, which is why it is
            // created just above.
            string made = gitter.Replace_inTextFile_toNewTextFile(source, "");
            Assert.Equal(Norm(settings.ServerSettings.Dir_DataRoot_DP_30DataBase_21ExecutedTSQLScripts), Norm(Path.GetDirectoryName(made.Replace('\\', '/'))));
            // The chosen name is the source base name, an underscore, ten digits and the source
            // extension.
            Assert.Matches(@"^create_\d{10}\.sql$", Path.GetFileName(made.Replace('\\', '/')));
        }

        // ---------- L6 ----------

        [Fact]
        public void L6_CommandLine_SwitchesAndDerivedPaths()
        {
            string bin = Path.Combine(dir, "L6", "01-BinServer");
            // The mix covers a settings path given without an extension, a two-word /AutoStart
            // value, a flag switch (/Setup), a switch followed by another switch (/TCEGroup), and
            // an unknown switch.
            var args = Args("/ServerSettingsXML", Win(Path.Combine(bin, "ServerSettings-Prod")), "/AutoStart", "JobControl:M TaskScheduler:On",
                "/SiteID", "S1", "/Setup", "/TCEGroup", "/Unknown", "x");
            // ".xml" is appended, and the checkbox file sits next to it with "ServerSettings"
            // swapped for "CheckBoxSettings". The client copy goes to the sibling 02-BinClient
            // folder of the server bin folder's parent.
            Assert.Equal(Norm(Path.Combine(bin, "ServerSettings-Prod.xml")), Norm(args.ServerSettingsXML_DPNE));
            Assert.Equal("Prod", args.ServerSettings_NameShort);
            Assert.Equal(Norm(Path.Combine(bin, "CheckBoxSettings-Prod.xml")), Norm(args.CheckBoxSettingXML_DPNE));
            Assert.Equal(Norm(Path.Combine(dir, "L6", "02-BinClient", "ServerSettings-Prod.xml")), Norm(args.ClientSettingsXML_DPNE));
            Assert.True(Directory.Exists(bin));
            Assert.True(args.SetupAktive);
            Assert.Equal("S1", args.SiteID);
            // /TCEGroup is followed by "/Unknown", not by a value, so the group stays null.
            // /TCEUser was not given, so it falls back to the current Windows user.
            Assert.Null(args.TCEGroup);
            Assert.Equal(Environment.UserName, args.TCEUser);
            // The start mode stays "Automatic" even though the JobControl part "M" sets the manual
            // flag: the two are separate properties.
            Assert.Equal("Automatic", args.JobClientStartMode);
            Assert.True(args.AutoStart_JobControlMode_Manuell_Aktive);
            Assert.False(args.AutoStart_JobControlMode_Automatic_Aktive);
            // The title extension rewrites "JobControl:M TaskScheduler:On" as "
            // JobControl:M:TaskScheduler:ON", with a leading space and the value in capitals.
            Assert.Equal(" JobControl:M:TaskScheduler:ON", args.MyAppllTitelExtend_AutostartInfo);
            // The summary lists only the recognised values, in a fixed order: SiteID, TCEUser,
            // TaskScheduler, JobControl. /Setup and /Unknown do not appear.
            Assert.Equal("/SiteID S1 /TCEUser " + Environment.UserName + " /TaskScheduler:On /JobControl:M", args.InfoAboutUsedCmdArgs);
        }

        [Fact]
        public void L6_CommandLine_IRIdsObjectNames_RebuildIdAndNameLists()
        {
            var args = Args("/IR_Ids", "replaced", "/IRIds_ObjectNames", "123/A-view##BOMView##N1;456##IR##N2;789/B-1##IR##N1;bad##x",
                "/ServerSettingsXML", Win(xml));
            Assert.Equal("123/A;456/*;789/B;", args.IR_Ids);
            Assert.Equal("N1;N2;", args.ObjectNames);
        }

        // ---------- L12 ----------

        [Fact]
        public void L12_InfoSys_StatusTextsProgressAndLogFile()
        {
            var settings = StartSettings();
            using (var panel = new InfoSys_uc())
            {
                var info = new JF_InfoSys(panel);
                var bar = panel.InfoSys_UltraStatusBar;
                // Panel 1 shows "idle: " and panel 3 the dotted idle text before any action
                // starts.
                Assert.Equal("idle: ", bar.Panels[1].Text);
                Assert.Equal(". . . idle . . . . .", bar.Panels[3].Text);

                // Starting an action sets panels 0 and 2 to the "P:" and "I:" labels. The action
                // text gets a trailing space in panel 1 but is kept without it as the start-up
                // text, and panel 1 turns GreenYellow.
                info.StatusBarProgressBarStart("Import", "file 1");
                Assert.Equal("P:", bar.Panels[0].Text);
                Assert.Equal("Import ", bar.Panels[1].Text);
                Assert.Equal("I:", bar.Panels[2].Text);
                Assert.Equal("file 1", bar.Panels[3].Text);
                Assert.Equal("Import", info.StatusBarSetCurrActionInfo_Panel1_StartUpText);
                Assert.Equal(Color.GreenYellow, bar.Panels[1].Appearance.BackColor);
                info.StatusBarProgressSetValue(40);
                Assert.Equal(40, info.StatusBarProgressGetValue);

                string line = "hello log";
                // The header lines "JobServer" and a 68-dash rule followed by " [" come before the
                // first printed text.
                info.Print(ref line);
                string[] lines = panel.InfoSys_TextBox.Lines;
                Assert.Equal("JobServer", lines[0]);
                Assert.StartsWith(new string('-', 68) + " [", lines[1]);
                Assert.Equal("hello log", lines[2]);
                // Parts printed without a line end join onto one line: "a" then "b" gives "ab".
                // The final line end leaves an empty last line.
                info.Print("a", true, false);  // printed, no line end
                info.Print("b", false, true);
                info.Print(" ", false, true);  // blank and not asked for: nothing
                Assert.Equal(new[] { "hello log", "ab", "" }, panel.InfoSys_TextBox.Lines.Skip(2));

                // After Dispose, the printed text is expected in the server system log file named
                // after the text box.
                info.Dispose();
                string log = settings.ServerSettings.ServerSysLog_DPNE("InfoSys_TextBox");
                Assert.Contains("hello log", File.ReadAllText(log));
            }
        }

        [Fact]
        public void L12_InfoSys_StopRequestAndDebugColours()
        {
            StartSettings();
            var debug = new JF_Appl_DebugSetting_cls(LogOnOff.isOff);
            using (var panel = new InfoSys_uc())
            {
                var info = new JF_InfoSys(panel, debug);
                info.StatusBarProgressBarStart("Export");
                // Setting the stop flag changes panel 1 to "Stopping ..." plus the action text,
                // turns it red, and prints the stop notice into the text box.
                info.StopCurActionState = true;
                var bar = panel.InfoSys_UltraStatusBar;
                Assert.Equal("Stopping ...Export  ", bar.Panels[1].Text);
                Assert.Equal(Color.Red, bar.Panels[1].Appearance.BackColor);
                Assert.Contains("Stop button was clicked - current action will be stopped ..", panel.InfoSys_TextBox.Text);

                // The debug object starts off, so the first toggle turns logging on, shown by a
                // DarkCyan text box. The second toggle turns it off again and brings back Ivory.
                debug.LogOnOffToogle();
                Assert.Equal(Color.DarkCyan, panel.InfoSys_TextBox.BackColor);
                debug.LogOnOffToogle();
                Assert.Equal(Color.Ivory, panel.InfoSys_TextBox.BackColor);
                info.RemoveHandlersDoWorkaround();
                info.Dispose();
            }
        }

        // ---------- L13 ----------

        private static RegistryKey TestKey(out string name)
        {
            // A GUID in the key name keeps parallel or repeated runs from sharing stored values.
            // The key is published globally because the form tools read and write only through
            // MyApplSoftwareRegKey.
            name = @"Software\JobManagerTests_" + Guid.NewGuid().ToString("N");
            RegistryKey key = Registry.CurrentUser.CreateSubKey(name);
            GlobalInststances.MyApplSoftwareRegKey = key;
            return key;
        }

        [Fact]
        public void L13_FormTools_SaveAndRestore()
        {
            RegistryKey key = TestKey(out string name);
            try
            {
                using (var form = new Form { Name = "frmMain", StartPosition = FormStartPosition.Manual })
                using (var text = new TextBox { Name = "txtFilter", Text = "abc*" })
                using (var check = new UltraCheckEditor { Name = "chkAll", Checked = true })
                using (var option = new UltraOptionSet { Name = "optMode" })
                using (var combo = new UltraComboEditor { Name = "cboGroup" })
                {
                    // Saved bounds must differ from the values set before the load, so the restore
                    // below can be seen.
                    form.SetBounds(30, 40, 400, 300);
                    option.Items.Add(1, "one");
                    option.Items.Add(2, "two");
                    option.CheckedIndex = 1;
                    combo.Value = "Group A";

                    JF_Tools_Form_mod.ControlOrg_WidthHeight_XYPos(LoadOrSave.UserDefaultSave, form, "Main");
                    JF_Tools_Form_mod.ControlOrg_SaveRestore_WinControl(LoadOrSave.UserDefaultSave, text);
                    JF_Tools_Form_mod.ControlOrg_SaveRestore_UltraCheckEditor(LoadOrSave.UserDefaultSave, check, 0);
                    JF_Tools_Form_mod.ControlOrg_SaveRestore_UltraOptionSet(LoadOrSave.UserDefaultSave, option, 0);
                    JF_Tools_Form_mod.ControlOrg_SaveRestore_UltraComboEditor(LoadOrSave.UserDefaultSave, combo);
                    // On save, the call stores "J42" and returns the given default "none". On
                    // load, the same call returns the stored "J42".
                    Assert.Equal("none", JF_Tools_Form_mod.VarOrg_SaveRestore_Value(LoadOrSave.UserDefaultSave, "LastJob", "J42", "none"));
                    // The stored names differ by value: the height key contains the suffix
                    // ("frmMain_Main_..."), the width key does not ("frmMain_..."), and the
                    // position key puts the suffix first with a double underscore
                    // ("Main__frmMain_...").
                    Assert.Equal(300, Convert.ToInt32(key.GetValue("frmMain_Main_Control_Height")));
                    Assert.Equal(400, Convert.ToInt32(key.GetValue("frmMain_Control_Width")));
                    Assert.Equal(30, Convert.ToInt32(key.GetValue("Main__frmMain_Control_PosLeft")));

                    form.SetBounds(0, 0, 200, 100);
                    text.Text = "";
                    check.Checked = false;
                    option.CheckedIndex = 0;
                    combo.Value = "other";

                    // Loading must happen in a state different from the saved one, so every
                    // restored value below is proved to come from the registry.
                    JF_Tools_Form_mod.ControlOrg_WidthHeight_XYPos(LoadOrSave.UserDefaultLoad, form, "Main");
                    JF_Tools_Form_mod.ControlOrg_SaveRestore_WinControl(LoadOrSave.UserDefaultLoad, text);
                    JF_Tools_Form_mod.ControlOrg_SaveRestore_UltraCheckEditor(LoadOrSave.UserDefaultLoad, check, 0);
                    JF_Tools_Form_mod.ControlOrg_SaveRestore_UltraOptionSet(LoadOrSave.UserDefaultLoad, option, 0);
                    JF_Tools_Form_mod.ControlOrg_SaveRestore_UltraComboEditor(LoadOrSave.UserDefaultLoad, combo);
                    Assert.Equal(new Rectangle(30, 40, 400, 300), form.Bounds);
                    Assert.Equal("abc*", text.Text);
                    Assert.True(check.Checked);
                    Assert.Equal(1, option.CheckedIndex);
                    Assert.Equal("Group A", combo.Value);
                    Assert.Equal("J42", JF_Tools_Form_mod.VarOrg_SaveRestore_Value(LoadOrSave.UserDefaultLoad, "LastJob", "", "none"));
                }
            }
            finally
            {
                GlobalInststances.MyApplSoftwareRegKey = null;
                key.Close();
                Registry.CurrentUser.DeleteSubKeyTree(name);
            }
        }

        [Fact]
        public void L13_FormTools_OffScreenOrMissingValues()
        {
            RegistryKey key = TestKey(out string name);
            try
            {
                // The left position is far off-screen and the top is negative. No width or height
                // is stored, so only the position is corrected: the control moves to 0,0 and keeps
                // its 70x80 size.
                key.SetValue("frm__pnl_Control_PosLeft", 100000);
                key.SetValue("frm__pnl_Control_PosTop", -50);
                using (var control = new Panel { Name = "pnl" })
                using (var text = new TextBox { Name = "txtNone", Text = "keep" })
                {
                    control.SetBounds(5, 6, 70, 80);
                    JF_Tools_Form_mod.ControlOrg_WidthHeight_XYPos(LoadOrSave.UserDefaultLoad, control, "frm");
                    // No value exists for "txtNone", so the text is left as it was. A missing
                    // variable returns the given default "none".
                    JF_Tools_Form_mod.ControlOrg_SaveRestore_WinControl(LoadOrSave.UserDefaultLoad, text);
                    Assert.Equal(new Rectangle(0, 0, 70, 80), control.Bounds);
                    Assert.Equal("keep", text.Text);
                    Assert.Equal("none", JF_Tools_Form_mod.VarOrg_SaveRestore_Value(LoadOrSave.UserDefaultLoad, "Missing", "", "none"));
                }
            }
            finally
            {
                GlobalInststances.MyApplSoftwareRegKey = null;
                key.Close();
                Registry.CurrentUser.DeleteSubKeyTree(name);
            }
        }

        // ---------- L16 ----------

        [Fact]
        public void L16_DebugSetting_SwitchesTheLogTargetLevels()
        {
            Logger logger = LogManager.GetLogger("JobServerTests.L16");
            // Constructed switched on, the logger is expected to log everything down to Trace.
            var debug = new JF_Appl_DebugSetting_cls(LogOnOff.isOn);
            Assert.True(logger.IsTraceEnabled);

            // Level 3 is expected to leave Info on and Debug off.
            debug.LogLevel = 3;
            Assert.False(logger.IsDebugEnabled);
            Assert.True(logger.IsInfoEnabled);

            var changes = new List<LogOnOff>();
            debug.LogOnOffChanged += changes.Add;
            // Each toggle flips the state and raises LogOnOffChanged with the new value. Off
            // disables even Fatal, and switching back on restores level 3, not Trace.
            debug.LogOnOffToogle();
            Assert.False(debug.LogIsOn);
            Assert.False(logger.IsFatalEnabled);
            debug.LogOnOffToogle();
            Assert.True(logger.IsInfoEnabled);
            Assert.False(logger.IsDebugEnabled);
            Assert.Equal(new[] { LogOnOff.isOff, LogOnOff.isOn }, changes.ToArray());

            string marker = "L16-" + Guid.NewGuid().ToString("N");
            logger.Info(marker);
            LogManager.Flush();
            // The file name of the NLog target "LogTarget" is rendered for this logger and time,
            // so the flushed marker line is found in the file actually written.
            var target = (FileTarget)LogManager.Configuration.FindTargetByName("LogTarget");
            string file = target.FileName.Render(new LogEventInfo { TimeStamp = DateTime.Now, LoggerName = logger.Name });
            Assert.Contains(marker, File.ReadAllText(file));
        }

        // ---------- L17 ----------

        private static ObjectDataUniqueIdentifier_cls Id(string site, string cliName, string cls)
        {
            return ObjectDataUniqueIdentifier_cls.FromObjectData(new ObjectData_cls { ObjectFromSiteID = site, ObjectCliName = cliName, ObjectClass = cls });
        }

        [Fact]
        public void L17_ObjectIdentifier_ProcessDataAndFilter()
        {
            // The class text is matched without regard to case ("ds" gives DS). The IR part is the
            // first two path segments, and the master search name is that IR part plus "/master".
            var id = Id("S1", "013215/A/specification/dwg1", "ds");
            Assert.Equal(ObjectClass_enum.DS, id.ObjectClass);
            Assert.Equal("013215/A", id.CLIName.IrNameCLI);
            Assert.False(id.CLINameIsIROnly);
            Assert.Equal("013215/A/master", id.CLINameForMasterSearch);
            Assert.Equal("S1 013215/A/specification/dwg1 DS", id.ToString());
            var same = Id("S1", "013215/A/specification/dwg1", "DS");
            // Two identifiers that differ only in class letter case are equal and hash alike, so
            // the set keeps one.
            Assert.Single(new HashSet<ObjectDataUniqueIdentifier_cls> { id, same });
            Assert.True(Id("S1", "013215/A", "IR").CLINameIsIROnly);

            var process = new ObjectProcessData_cls();
            JF_Return_cls result = process.Result_Obj;
            Assert.False(result.ResultBol);
            // A fresh process object starts at a fixed default start time rather than the current
            // time, with ResultBol false.
            Assert.Equal(new DateTime(1900, 1, 1), process.ProcessTimeStart);
            process.ProcessState = "Done";
            process.ProcessResultCode = "0";
            result.ResultBol = true;
            // ToString lists each process field in square brackets, in a fixed order. Empty fields
            // stay as an empty value after the colon.
            Assert.Equal("[P.Stat:Done][P.ResCode:0][P.WRN:False][P.Msg:][P.MsgExtend:][P.Lnk:][P.PrgUSEDv:][P.Object.SAVEv:]", process.ToString());
            process.ResetToDefaultValues();
            // A reset clears the values but keeps the same Result_Obj instance. Code holding the
            // old reference therefore sees ResultBol go back to false.
            Assert.Same(result, process.Result_Obj);
            Assert.False(result.ResultBol);
            Assert.Equal("", process.ProcessState);

            // The fifth constructor argument becomes SelectTop and the sixth ProcessProcStateCol.
            var filter = new ObjectsFilter_cls("UDM_NAME like '0132%'", "", "", "ProcessState LIKE '%Found%'", 50, "ProcStateCol3");
            Assert.Equal(50, filter.SelectTop);
            Assert.Equal("ProcStateCol3", filter.ProcessProcStateCol);
        }

        [Theory]
        [InlineData("Ir", ObjectClass_enum.IR)]
        [InlineData("NATIV", ObjectClass_enum.Nativ)]
        [InlineData("file", ObjectClass_enum.unknown)]
        public void L17_ObjectIdentifier_ClassNames(string cls, ObjectClass_enum expected)
        {
            // Class names are matched regardless of case. A name that is not listed, such as
            // "file", maps to unknown.
            Assert.Equal(expected, Id("S1", "1/A", cls).ObjectClass);
        }

        [Fact]
        public void L17_ObjectIdentifier_EachPartCounts_UnparsableNameStaysNull()
        {
            var id = Id("S1", "013215/A", "IR");
            // Site, name and class each take part in equality, so changing any one of them makes
            // the identifiers differ.
            Assert.NotEqual(id, Id("S2", "013215/A", "IR"));
            Assert.NotEqual(id, Id("S1", "013215/B", "IR"));
            Assert.NotEqual(id, Id("S1", "013215/A", "DS"));

            // A name with no revision segment cannot be parsed, so CLIName stays null. Such an
            // identifier is equal to, and hashes like, one built from an empty or null name.
            var broken = Id("S1", "013215", "IR");
            Assert.Null(broken.CLIName);
            Assert.Equal(broken, Id("S1", "", "IR"));
            Assert.Equal(broken.GetHashCode(), Id("S1", null, "IR").GetHashCode());
        }

        [Fact]
        public void L5_GitterVar_WriteFailureIsNotReturnedAsWrittenFile()
        {
            var gitter = StartSettings().GitterVar;
            string source = Path.Combine(dir, "script.sql");
            File.WriteAllText(source, "USE [#DB_N#]");

            // The target folder does not exist, so the write fails. The IOException is expected to
            // come out of the call instead of a path being returned.
            Assert.ThrowsAny<IOException>(() => gitter.Replace_inTextFile_toNewTextFile(source, Path.Combine(dir, "missing", "script_done.sql")));
        }

        [Fact]
        public void L12_InfoSys_RenewLogFile_SkipsSuffixOfRemainingRotatedFile()
        {
            var settings = StartSettings();
            using (var panel = new InfoSys_uc())
            {
                var info = new JF_InfoSys(panel);
                string line = "hello log";
                info.Print(ref line);
                info.Dispose();
                string log = settings.ServerSettings.ServerSysLog_DPNE("InfoSys_TextBox");
                // Only the "zz02" rotated file exists, so "zz01" is free.
                File.WriteAllText(JF_ToolsFile.ParsePath_NExtendAtEnd(log, "zz02"), "older log");  // zz01 was deleted

                string reason = "";
                // The renewal moves the current log aside and leaves no file at the log path. It
                // picks a suffix past the existing "zz02" rather than the free "zz01", so the text
                // ends up in "zz03".
                info.PrintToSyslogFile_ClearDataReNewLogFile(ref reason);

                Assert.False(File.Exists(log));
                Assert.Contains("hello log", File.ReadAllText(JF_ToolsFile.ParsePath_NExtendAtEnd(log, "zz03")));
            }
        }
    }
}
