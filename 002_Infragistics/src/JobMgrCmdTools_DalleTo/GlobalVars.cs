using System;
using System.IO;

namespace JobMgrCmdTools_DalleTo
{
    /// <summary>
    /// Program-wide values shared by the main form and the error log.
    /// </summary>
    public static class GlobalVars
    {
        //---------------------
        // The folder of the program; the error log lives under it.
        public static string gFilePathAppDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, '\\');

        //---------------------
        // How often a writer tries to take the log's lock file before it gives up.
        public static int gLockTries = 20;

        //---------------------
        // The time and UTC offset worked out by ErrorLogHandler.AdjustTimeZone.
        public static string gURForLogs = "";
        public static string gUTCTimeOffSet = "";
    }
}
