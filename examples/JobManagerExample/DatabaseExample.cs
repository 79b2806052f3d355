/*
 * Runs the settings' new-database setup against the osql tool in a stubs/osql folder and prints
 * what it did. The folder is found by walking up from the application's base folder and put at the
 * front of PATH, and OSQL_STANDIN_LOG points at a log in the work folder. Both are set before the
 * setup call so that any process it starts inherits them. A one-entry script list and its script
 * are then written, the setup runs, and the first line of each executed copy and every logged line
 * are printed.
 */
using System;
using System.IO;
using Microsoft.VisualBasic;
using JsSettings = VALSALOR.PlmJobManager.JobServer.SettingsManager.Settings_cls;

namespace JobManagerExample
{
    /// <summary>
    /// L4 database setup: a script list run through cmd and osql, here the stand-ins of stubs/osql
    /// (SQL Server can't run here), which this puts on the PATH; the osql stand-in logs each call.
    /// </summary>
    internal static class DatabaseExample
    {
        internal static void Run(JsSettings settings, string dir)
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs one parent folder at a time until one holds stubs/osql; above the root
            // GetDirectoryName returns null and Path.Combine throws ArgumentNullException.
            while (!Directory.Exists(Path.Combine(stubs, "stubs", "osql")))
                stubs = Path.GetDirectoryName(stubs);
            // Putting the folder first on PATH means its osql is found before any other; the
            // change holds for the whole process.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(stubs, "stubs", "osql") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            string log = Path.Combine(dir, "osql.log");
            Environment.SetEnvironmentVariable("OSQL_STANDIN_LOG", log);

            var ss = settings.ServerSettings;
            // Backslashes become '/' so these settings paths also work where '\' is not a path
            // separator.
            string sqlDir = ss.BinServer_Resources_JobMgrSQL_DP.Replace('\\', '/');
            string executed = ss.Dir_DataRoot_DP_30DataBase_21ExecutedTSQLScripts.Replace('\\', '/');
            Directory.CreateDirectory(sqlDir);
            Directory.CreateDirectory(executed);
            File.WriteAllText(Path.Combine(sqlDir, "DataBaseSetup_11_DataBaseCreateNew-ApplSQLScriptList.txt"), "; new database\r\nJobMgr_10_DbCreate.sql\r\n");
            // The #...# tokens are the same placeholders that step L5 in Program replaces.
            File.WriteAllText(Path.Combine(sqlDir, "JobMgr_10_DbCreate.sql"), "CREATE DATABASE [#DB_N#] ON (NAME = '#DB_mdf_NE#', FILENAME = '#DB_mdf_DPNE#')\r\nGO\r\n");

            settings.DataBaseSetup_11_DataBaseCreateNew(MsgBoxResult.No);

            // File.ReadAllLines(copy)[0] throws IndexOutOfRangeException on an empty file.
            foreach (string copy in Directory.GetFiles(executed))
                Console.WriteLine("L4   executed " + Path.GetFileName(copy) + ": " + File.ReadAllLines(copy)[0]);
            // With no log file, one placeholder line is printed instead.
            foreach (string line in File.Exists(log) ? File.ReadAllLines(log) : new[] { "(osql was not called)" })
                Console.WriteLine("     osql log: " + line);
        }
    }
}
