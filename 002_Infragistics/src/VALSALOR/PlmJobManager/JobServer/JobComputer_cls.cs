/*
 * Holds one job computer's row as plain settable properties with no checks, so strings stay null
 * and dates stay DateTime.MinValue until filled.
 */
using System;

namespace VALSALOR.PlmJobManager.JobServer
{
    /// <summary>
    /// One job computer as a row of the table JobComputers_tbl holds it; GitterVar_cls puts these
    /// values in place of the "#JobComputers_tbl.&lt;column&gt;#" placeholders.
    /// </summary>
    public class JobComputer_cls
    {
        public string ComputerName { get; set; }
        public string ComputerFQDN { get; set; }
        /// <summary>
        /// Defaults to false, so a new instance counts as inactive until set.
        /// </summary>
        public bool ComputerAktiv { get; set; }
        public string TceUser { get; set; }
        public string TcePassword { get; set; }
        public string TimeSchedule { get; set; }
        /// <summary>
        /// Local and GMT times are separate fields; nothing here keeps them in step.
        /// </summary>
        public DateTime LastConnectionDateTimeLocal { get; set; }
        public DateTime LastConnectionDateTimeGMT { get; set; }
        /// <summary>
        /// Memory and CpuMhz are kept as text; a caller needing a number must parse it, for example
        /// with JF_Convert.JF_Val.
        /// </summary>
        public string Memory { get; set; }
        public string CpuMhz { get; set; }
        public string OS { get; set; }
        public string OsUser { get; set; }
        public string OsPassword { get; set; }
        public string OSDestrib_DP { get; set; }
        public string ComputerDescription { get; set; }
        public string ComputerAssignment { get; set; }
        public string NxVersion { get; set; }
        public string TceVersion { get; set; }
        public string Order { get; set; }
        public string Group { get; set; }
        public string Place { get; set; }
        public string Notice { get; set; }
        public string IP { get; set; }
        public string Custom01 { get; set; }
        public string Custom02 { get; set; }
        public string Custom03 { get; set; }
        public string Custom04 { get; set; }
    }
}
