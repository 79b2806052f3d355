/*
 * Wraps a ProcessGroups list and exposes lookups of its groups by column key for a property grid.
 * Every lookup compares ProcStateCol case-insensitively and returns the first match, or null when
 * no group carries that key. This includes the eleven fixed properties ProcessGroup01 to
 * ProcessGroup10 and ProcessGroupRf. The list is held by reference and can be replaced through the
 * ProcessGroups property, so lookups see its current contents. StatusConfig_ResetToDefaultValues
 * pushes a reset into every group's StatusConfig.
 */
using System.ComponentModel;

namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
	public class ProcessGroupSettings
	{
		
		#region Constructor + destructor
		public ProcessGroupSettings(ProcessGroups ProcessGroups)
		{
			ProcessGroups_lp = ProcessGroups;
		}
		#endregion
		
		#region Memmbers
		/// <summary>
		/// Holds the reference passed to the constructor, so changes made to that list elsewhere
		/// show up in every lookup here.
		/// </summary>
		private ProcessGroups ProcessGroups_lp;
		public const string ProcessGroupPropertyGridCategory = "ProcessGroup Settings";
		/// <summary>
		/// Same text that ProcessGroup.ToString puts in place of "ProcStateCol".
		/// </summary>
		public const string ProcessGroupGuiShortName = "P.";
		#endregion

		#region Memmber Methodes

		#endregion
		
		#region Public Fnc + Methodes

		[Browsable(false)]
		public ProcessGroups ProcessGroups
		{
			get
			{
				return ProcessGroups_lp;
			}
			set
			{
				ProcessGroups_lp = value;
			}
		}
		
		/// <summary>
		/// Needs a non-null list and a StatusConfig in every group. The ProcessGroup constructors
		/// create one, but a group whose StatusConfig was set to null would throw here.
		/// </summary>
		public void StatusConfig_ResetToDefaultValues()
		{
			foreach (ProcessGroup ProcessGroup_Local in this.ProcessGroups)
			{
				ProcessGroup_Local.StatusConfig.ResetToDefaultValues();
			}
		}
		
		/// <summary>
		/// ignoreCase is true, so "procstatecol03" finds "ProcStateCol03". If two groups share a
		/// key, the earlier one in the list wins, and no match returns null.
		/// </summary>
		public ProcessGroup ProcessGroup_FindByProcStateCol(string ProcStateCol)
		{
			return this.ProcessGroups.Find(
				delegate(ProcessGroup pg) { return (string.Compare( pg.ProcStateCol, ProcStateCol, true) == 0); });
			
		}

		/// <summary>
		/// Delegates to the string overload with the column's Name, so the same case-insensitive,
		/// first-match rules apply.
		/// </summary>
		public ProcessGroup ProcessGroup_FindByProcStateCol(VALSALOR.PlmJobManager.JobServer.ProcessState.ProcStateCol ProcStateCol)
		{
			return this.ProcessGroup_FindByProcStateCol(ProcStateCol.Name);
		}
		
		/// <summary>
		/// Read-only and null when no group has the key "ProcStateCol01"; the fixed properties
		/// below follow the same pattern, each with its own key.
		/// </summary>
		[Description("Settings for ProcessGroup 01"),
		 Category(ProcessGroupPropertyGridCategory),
		 TypeConverter(typeof(ProcessGroupConverter))]
		public ProcessGroupConfig.ProcessGroup ProcessGroup01
		{
			get
			{
				return this.ProcessGroups.Find(
					delegate(ProcessGroup pg) { return (string.Compare( pg.ProcStateCol, "ProcStateCol01", true) == 0); });
			}
		}
		
		[Description("Settings for ProcessGroup 02"),
		 Category(ProcessGroupPropertyGridCategory),
		 TypeConverter(typeof(ProcessGroupConverter))]
		public ProcessGroupConfig.ProcessGroup ProcessGroup02
		{
			get
			{
				return this.ProcessGroups.Find(
					delegate(ProcessGroup pg) { return (string.Compare( pg.ProcStateCol, "ProcStateCol02", true) == 0); });
			}
		}
		
		[Description("Settings for ProcessGroup 03"),
		 Category(ProcessGroupPropertyGridCategory),
		 TypeConverter(typeof(ProcessGroupConverter))]
		public ProcessGroupConfig.ProcessGroup ProcessGroup03
		{
			get
			{
				return this.ProcessGroups.Find(
					delegate(ProcessGroup pg) { return (string.Compare( pg.ProcStateCol, "ProcStateCol03", true) == 0); });
			}
		}
		
		[Description("Settings for ProcessGroup 04"),
		 Category(ProcessGroupPropertyGridCategory),
		 TypeConverter(typeof(ProcessGroupConverter))]
		public ProcessGroupConfig.ProcessGroup ProcessGroup04
		{
			get
			{
				return this.ProcessGroups.Find(
					delegate(ProcessGroup pg) { return (string.Compare( pg.ProcStateCol, "ProcStateCol04", true) == 0); });
			}
		}
		
		[Description("Settings for ProcessGroup 05"),
		 Category(ProcessGroupPropertyGridCategory),
		 TypeConverter(typeof(ProcessGroupConverter))]
		public ProcessGroupConfig.ProcessGroup ProcessGroup05
		{
			get
			{
				return this.ProcessGroups.Find(
					delegate(ProcessGroup pg) { return (string.Compare( pg.ProcStateCol, "ProcStateCol05", true) == 0); });
			}
		}
		
		[Description("Settings for ProcessGroup 06"),
		 Category(ProcessGroupPropertyGridCategory),
		 TypeConverter(typeof(ProcessGroupConverter))]
		public ProcessGroupConfig.ProcessGroup ProcessGroup06
		{
			get
			{
				return this.ProcessGroups.Find(
					delegate(ProcessGroup pg) { return (string.Compare( pg.ProcStateCol, "ProcStateCol06", true) == 0); });
			}
		}
		
		[Description("Settings for ProcessGroup 07"),
		 Category(ProcessGroupPropertyGridCategory),
		 TypeConverter(typeof(ProcessGroupConverter))]
		public ProcessGroupConfig.ProcessGroup ProcessGroup07
		{
			get
			{
				return this.ProcessGroups.Find(
					delegate(ProcessGroup pg) { return (string.Compare( pg.ProcStateCol, "ProcStateCol07", true) == 0); });
			}
		}
		
		[Description("Settings for ProcessGroup 08"),
		 Category(ProcessGroupPropertyGridCategory),
		 TypeConverter(typeof(ProcessGroupConverter))]
		public ProcessGroupConfig.ProcessGroup ProcessGroup08
		{
			get
			{
				return this.ProcessGroups.Find(
					delegate(ProcessGroup pg) { return (string.Compare( pg.ProcStateCol, "ProcStateCol08", true) == 0); });
			}
		}
		
		[Description("Settings for ProcessGroup 09"),
		 Category(ProcessGroupPropertyGridCategory),
		 TypeConverter(typeof(ProcessGroupConverter))]
		public ProcessGroupConfig.ProcessGroup ProcessGroup09
		{
			get
			{
				return this.ProcessGroups.Find(
					delegate(ProcessGroup pg) { return (string.Compare( pg.ProcStateCol, "ProcStateCol09", true) == 0); });
			}
		}
		
		[Description("Settings for ProcessGroup 10"),
		 Category(ProcessGroupPropertyGridCategory),
		 TypeConverter(typeof(ProcessGroupConverter))]
		public ProcessGroupConfig.ProcessGroup ProcessGroup10
		{
			get
			{
				return this.ProcessGroups.Find(
					delegate(ProcessGroup pg) { return (string.Compare( pg.ProcStateCol, "ProcStateCol10", true) == 0); });
			}
		}
		
		/// <summary>
		/// Same lookup with the key "ProcStateColRf", the one fixed key that is not numbered.
		/// </summary>
		[Description("Settings for ProcessGroup Rf"),
		 Category(ProcessGroupPropertyGridCategory),
		 TypeConverter(typeof(ProcessGroupConverter))]
		public ProcessGroupConfig.ProcessGroup ProcessGroupRf
		{
			get
			{
				return this.ProcessGroups.Find(
					delegate(ProcessGroup pg) { return (string.Compare( pg.ProcStateCol, "ProcStateColRf", true) == 0); });
			}
		}
		#endregion
	}
}
