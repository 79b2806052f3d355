/*
 * Checks the database setup and maintenance methods of Settings_cls, which read script lists and
 * .sql files, copy them with their placeholders filled in, and run each copy through osql. The
 * constructor builds a temp tree and puts the stubs/osql folder first on PATH, so the osql found
 * there logs "server=" and "statement:" lines to the file named in OSQL_STANDIN_LOG. It also
 * writes the server settings XML, loads it back, and creates the folder that receives the executed
 * copies. Each test writes its files into sqlDir, calls one method, then inspects the copies and
 * the log. Dispose restores PATH and clears the environment variable and the global arguments.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Microsoft.VisualBasic;
using Xunit;
using VALSALOR.PlmJobManager.JobServer;
using VALSALOR.PlmJobManager.JobServer.SettingsManager;

namespace JobManager.Tests
{
    /// <summary>
    /// L4 database setup and maintenance: script lists run through cmd and osql, here the
    /// stand-ins of stubs/osql, which this class puts on the PATH; the osql stand-in logs each call.
    /// </summary>
    public class DatabaseTests : IDisposable
    {
        // The space in the folder name checks the quoted "-i" path.
        private readonly string dir = Path.Combine(Path.GetTempPath(), "db tests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The methods read the lists and scripts from this folder.
        /// </summary>
        private readonly string sqlDir;
        /// <summary>
        /// Taken from the loaded settings, so the tests find the copies wherever the settings put
        /// them.
        /// </summary>
        private readonly string executedDir;
        private readonly string log;
        /// <summary>
        /// Captured at construction so Dispose can restore it.
        /// </summary>
        private readonly string oldPath = Environment.GetEnvironmentVariable("PATH");
        private readonly Settings_cls settings;

        public DatabaseTests()
        {
            string root = Path.Combine(dir, "JobManagerV2");
            sqlDir = Path.Combine(root, "01-BinServer", "Resources", "JobMgrSQL");
            Directory.CreateDirectory(sqlDir);
            log = Path.Combine(dir, "osql.log");
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries to the first parent that holds stubs/osql; if no
            // parent does, the walk reaches null and setup fails.
            while (!Directory.Exists(Path.Combine(stubs, "stubs", "osql")))
                stubs = Path.GetDirectoryName(stubs);
            // Prepended so this osql is found before any other on the PATH.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(stubs, "stubs", "osql") + Path.PathSeparator + oldPath);
            Environment.SetEnvironmentVariable("OSQL_STANDIN_LOG", log);

            // The settings file as a user writes it; MSSQL_DB_Dir is set since its default reads drives C: and D:.
            string xml = Path.Combine(root, "01-BinServer", "ServerSettings-Test.xml");
            GlobalInststances.MyApplBase_TP = "JobManagerV2";
            GlobalInststances.MyAppl_CommandLineArgs = new ReadOnlyCollection<string>(new[] { "/ServerSettingsXML", xml.Replace('/', '\\') });
            GlobalInststances.MyAppl_CmdArgs = new CommandLineArgs_cls();
            var written = new Settings_cls();
            written.ServerSettings.Licence_Customer_NameShort = "ABC";
            written.ServerSettings.MSSQL_DB_Dir = Path.Combine(dir, "db");
            written.ServerSettings.MSSQL_DB_Server = "dbhost7";
            written.ServerSettings.MSSQL_DB_User = "jobmgr";
            written.ServerSettings.JobServer_TcpPeerPort = 14000;
            Settings_cls.SetToUnity(written);
            // The test object is filled by loading the saved XML, so the tests use the values as
            // they were read back from the file.
            written.ServerSettings_Save();
            settings = new Settings_cls();
            Assert.True(settings.ServerSettings_Load(xml));
            Settings_cls.SetToUnity(settings);
            // Forward slashes let the copy paths be compared with the logged script paths, which
            // are normalized the same way.
            executedDir = settings.ServerSettings.Dir_DataRoot_DP_30DataBase_21ExecutedTSQLScripts.Replace('\\', '/');
            Directory.CreateDirectory(executedDir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", oldPath);
            Environment.SetEnvironmentVariable("OSQL_STANDIN_LOG", null);
            GlobalInststances.MyAppl_CmdArgs = null;
            // A file still held open must not fail the test; a leftover temp folder is accepted.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private void Write(string name, string text)
        {
            File.WriteAllText(Path.Combine(sqlDir, name), text);
        }

        private string[] OsqlCalls()
        {
            // Only "server=" lines count as calls; with no log, osql never ran and the array is
            // empty.
            return File.Exists(log) ? File.ReadAllLines(log).Where(l => l.StartsWith("server=")).ToArray() : new string[0];
        }

        [Fact]
        public void L4_TablesCreateUpdate_RunsListedAndIncludedScriptsThroughOsql()
        {
            // Text after ";" is a comment, and "Include:" plus a tab pulls in another list, so
            // this list yields JobMgr_11 and then JobMgr_12.
            Write("DataBaseSetup_12_TablesCreateUpdate-ApplSQLScriptList.txt", "; tables\r\nJobMgr_11_DataTableCreate.sql ; data\r\nInclude:\tResults-ApplSQLScriptList.txt ; more\r\n");
            Write("Results-ApplSQLScriptList.txt", "JobMgr_12_ResultTableCreate.sql\r\n");
            Write("JobMgr_11_DataTableCreate.sql", "USE [#DB_N#]\r\nGO\r\nCREATE TABLE Jobs (Id int)\r\nGO\r\n");
            Write("JobMgr_12_ResultTableCreate.sql", "USE [#DB_N#]\r\nGO\r\nCREATE TABLE Results (Port int DEFAULT #TcpPeerPort#)\r\n");

            settings.DataBaseSetup_12_TablesCreateUpdate(MsgBoxResult.No);

            string[] copies = Directory.GetFiles(executedDir).OrderBy(f => f).ToArray();
            Assert.Equal(2, copies.Length);
            Assert.StartsWith("JobMgr_11_DataTableCreate", Path.GetFileName(copies[0]));
            // #DB_N# becomes the database name, which carries the application base "JobManagerV2"
            // and the customer short name "ABC".
            Assert.Equal("USE [JobManagerV2_ABC_WorkInst_TestSystem]\r\nGO\r\nCREATE TABLE Jobs (Id int)\r\nGO\r\n", File.ReadAllText(copies[0]));
            // #TcpPeerPort# takes JobServer_TcpPeerPort, 14000.
            Assert.Contains("DEFAULT 14000)", File.ReadAllText(copies[1]));
            string[] calls = OsqlCalls();
            Assert.Equal(2, calls.Length);
            for (int i = 0; i < 2; i++)
            {
                int script = calls[i].IndexOf(" script=", StringComparison.Ordinal);
                // The server is the configured host followed by the application base as the
                // instance name.
                Assert.Equal("server=dbhost7\\JobManagerV2 user=jobmgr", calls[i].Substring(0, script));
                // osql is given the executed copy, not the source file in sqlDir.
                Assert.Equal(copies[i], calls[i].Substring(script + " script=".Length).Replace('\\', '/'));
            }
            Assert.Contains("statement: CREATE TABLE Jobs (Id int)", File.ReadAllLines(log));
        }

        [Fact]
        public void L4_MissingListOrScript_SaysWhichAndGoesOnWithTheNext()
        {
            Write("DataBaseMaintain_21_UpgradeDatabase-ApplSQLScriptList.txt", "Missing.sql\r\nJobMgr_21_Upgrade.sql\r\n");
            Write("JobMgr_21_Upgrade.sql", "ALTER TABLE Jobs ADD Note varchar(10)\r\n");
            using (var closer = new DialogCloser())
            {
                // No list exists for this step, so the message names the missing list and osql is
                // never called.
                settings.DataBaseMaintain_22_OptimiceDB_ReOrgIndices(MsgBoxResult.No);
                Assert.Contains("no Script[s] found in:", closer.AllText);
                Assert.Contains("DataBaseMaintain_22_OptimiceDB_ReOrgIndices-ApplSQLScriptList.txt", closer.AllText);
                Assert.Empty(OsqlCalls());

                // The missing first script is reported, and JobMgr_21_Upgrade still runs, giving
                // the single call checked below.
                settings.DataBaseMaintain_21_UpgradeDatabase(MsgBoxResult.No);
                Assert.Contains("Script not found:", closer.AllText);
                Assert.Contains("Missing.sql", closer.AllText);
            }
            Assert.Single(OsqlCalls());
            Assert.Contains("JobMgr_21_Upgrade", OsqlCalls()[0]);
        }

        [Fact]
        public void L4_TSQLSearch_RunsEveryMatchingScript()
        {
            Write("JFTSql_20_PublicProcedures.sql", "CREATE PROCEDURE p1 AS SELECT 1\r\n");
            Write("JobMgr_30_ApplProcedures.sql", "CREATE PROCEDURE p2 AS SELECT 2\r\n");
            Write("Other_30_ApplProcedures_x.sql", "CREATE PROCEDURE p3 AS SELECT 3\r\n");
            Write("JobMgr_10_DbCreate.sql", "CREATE DATABASE x\r\n");

            // The patterns are comma-separated: the first matches p2 and p3, the second matches
            // p1, and JobMgr_10_DbCreate matches neither, so it never runs.
            var result = settings.DataBaseSetup_TSQLSearch_and_Execute("*_30_ApplProcedures*.sql,JFTSql_20_*.sql", "", MsgBoxResult.No);

            Assert.True(result.ReturnBol);
            Assert.False(result.ExUp);

            // Sorted because only the set of statements is checked, not the order they ran in.
            string[] statements = File.ReadAllLines(log).Where(l => l.StartsWith("statement: ")).OrderBy(l => l).ToArray();
            Assert.Equal(new[] { "statement: CREATE PROCEDURE p1 AS SELECT 1", "statement: CREATE PROCEDURE p2 AS SELECT 2", "statement: CREATE PROCEDURE p3 AS SELECT 3" }, statements);
        }
    }
}
