/*
 * Wraps a ProcessGroups list so a property grid shows each known group as its own read-only entry.
 * Every entry and lookup searches the shared list by ProcStateCol with a case-insensitive text
 * compare, returning the first match or null when none exists. The list is held by reference, so
 * groups added later are found by the next read.
 */
namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
    using VALSALOR.PlmJobManager.JobServer.ProcessState;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System.ComponentModel;

    [OptionText]
    public class ProcessGroupSettings
    {
        /// <summary>
        /// Matches the Category attribute text used on the group properties below.
        /// </summary>
        public const string ProcessGroupPropertyGridCategory = "ProcessGroup Settings";
        /// <summary>
        /// Matches the prefix that ProcessGroup.ToString puts in place of "ProcStateCol".
        /// </summary>
        public const string ProcessGroupGuiShortName = "P.";
        private VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroups ProcessGroups_lp;
        /// <summary>
        /// Keeps the caller's list itself, not a copy, so later changes to it show through every
        /// property here.
        /// </summary>
        public ProcessGroupSettings(VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroups ProcessGroups)
        {
            this.ProcessGroups_lp = ProcessGroups;
        }

        [Browsable(false)]
        public VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroups ProcessGroups
        {
            get
            {
                return this.ProcessGroups_lp;
            }
            set
            {
                this.ProcessGroups_lp = value;
            }
        }

        /// <summary>
        /// Resets the StatusConfig of every group in list order; groups added after this call keep
        /// their own values.
        /// </summary>
        public void StatusConfig_ResetToDefaultValues()
        {
            using (ProcessGroups.Enumerator enumerator = this.ProcessGroups.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.StatusConfig.ResetToDefaultValues();
                }
            }
        }

        /// <summary>
        /// The third argument of CompareString selects a text compare, so "procstatecol01" finds
        /// the group keyed "ProcStateCol01". List.Find returns the first match, so duplicate keys
        /// shadow later groups.
        /// </summary>
        public ProcessGroup ProcessGroup_FindByProcStateCol(string ProcStateCol)
        {
            return this.ProcessGroups.Find(pg => Operators.CompareString(pg.ProcStateCol, ProcStateCol, true) == 0);
        }

        /// <summary>
        /// Delegates to the string overload using the object's Name as the key.
        /// </summary>
        public ProcessGroup ProcessGroup_FindByProcStateCol(ProcStateCol ProcStateCol)
        {
            return this.ProcessGroup_FindByProcStateCol(ProcStateCol.Name);
        }

        /// <summary>
        /// Each of these properties is read-only and hard-wired to one key, here "ProcStateCol01".
        /// It returns null when the list has no such group, and the grid renders the group through
        /// ProcessGroupConverter.
        /// </summary>
        [Description("Settings for ProcessGroup 01"), TypeConverter(typeof(ProcessGroupConverter)), Category("ProcessGroup Settings")]
        public ProcessGroup ProcessGroup01
        {
            get
            {
                return this.ProcessGroups.Find(pg => Operators.CompareString(pg.ProcStateCol, "ProcStateCol01", true) == 0);
            }
        }

        [Description("Settings for ProcessGroup 02"), Category("ProcessGroup Settings"), TypeConverter(typeof(ProcessGroupConverter))]
        public ProcessGroup ProcessGroup02
        {
            get
            {
                return this.ProcessGroups.Find(pg => Operators.CompareString(pg.ProcStateCol, "ProcStateCol02", true) == 0);
            }
        }

        [TypeConverter(typeof(ProcessGroupConverter)), Description("Settings for ProcessGroup 03"), Category("ProcessGroup Settings")]
        public ProcessGroup ProcessGroup03
        {
            get
            {
                return this.ProcessGroups.Find(pg => Operators.CompareString(pg.ProcStateCol, "ProcStateCol03", true) == 0);
            }
        }

        [Description("Settings for ProcessGroup 04"), Category("ProcessGroup Settings"), TypeConverter(typeof(ProcessGroupConverter))]
        public ProcessGroup ProcessGroup04
        {
            get
            {
                return this.ProcessGroups.Find(pg => Operators.CompareString(pg.ProcStateCol, "ProcStateCol04", true) == 0);
            }
        }

        [Category("ProcessGroup Settings"), TypeConverter(typeof(ProcessGroupConverter)), Description("Settings for ProcessGroup 05")]
        public ProcessGroup ProcessGroup05
        {
            get
            {
                return this.ProcessGroups.Find(pg => Operators.CompareString(pg.ProcStateCol, "ProcStateCol05", true) == 0);
            }
        }

        [Category("ProcessGroup Settings"), Description("Settings for ProcessGroup 06"), TypeConverter(typeof(ProcessGroupConverter))]
        public ProcessGroup ProcessGroup06
        {
            get
            {
                return this.ProcessGroups.Find(pg => Operators.CompareString(pg.ProcStateCol, "ProcStateCol06", true) == 0);
            }
        }

        [Description("Settings for ProcessGroup 07"), Category("ProcessGroup Settings"), TypeConverter(typeof(ProcessGroupConverter))]
        public ProcessGroup ProcessGroup07
        {
            get
            {
                return this.ProcessGroups.Find(pg => Operators.CompareString(pg.ProcStateCol, "ProcStateCol07", true) == 0);
            }
        }

        [Category("ProcessGroup Settings"), Description("Settings for ProcessGroup 08"), TypeConverter(typeof(ProcessGroupConverter))]
        public ProcessGroup ProcessGroup08
        {
            get
            {
                return this.ProcessGroups.Find(pg => Operators.CompareString(pg.ProcStateCol, "ProcStateCol08", true) == 0);
            }
        }

        [Category("ProcessGroup Settings"), Description("Settings for ProcessGroup 09"), TypeConverter(typeof(ProcessGroupConverter))]
        public ProcessGroup ProcessGroup09
        {
            get
            {
                return this.ProcessGroups.Find(pg => Operators.CompareString(pg.ProcStateCol, "ProcStateCol09", true) == 0);
            }
        }

        [TypeConverter(typeof(ProcessGroupConverter)), Category("ProcessGroup Settings"), Description("Settings for ProcessGroup 10")]
        public ProcessGroup ProcessGroup10
        {
            get
            {
                // Same lookup pattern for the tenth numbered key.
                return this.ProcessGroups.Find(pg => Operators.CompareString(pg.ProcStateCol, "ProcStateCol10", true) == 0);
            }
        }

        /// <summary>
        /// The only fixed entry whose key ends in letters instead of a two-digit number.
        /// </summary>
        [Description("Settings for ProcessGroup Rf"), Category("ProcessGroup Settings"), TypeConverter(typeof(ProcessGroupConverter))]
        public ProcessGroup ProcessGroupRf
        {
            get
            {
                return this.ProcessGroups.Find(pg => Operators.CompareString(pg.ProcStateCol, "ProcStateColRf", true) == 0);
            }
        }
    }
}
