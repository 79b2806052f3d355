namespace VALSALOR.PlmJobManager.JobServer
{
    /// <summary>
    /// Constants shared by the job server's settings and jobs.
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>
        /// Which log files a refile job writes when it generates MCS convert files; the server
        /// settings default to warning logs only.
        /// </summary>
        public enum Refile_MCS_Convert_LogfilesCreateBehaver_enum
        {
            WriteWarnigLogfilesOnly = 0
        }
    }
}
