/*
 * Holds the configuration of one process group: its name, description, active and job-planner
 * flags, and its access rules. It also holds the nested ProcStates, StatusConfig,
 * JobPlanerSettings, ColumnDefinitions and ParameterPanelConfig objects. Attributes lay the
 * properties out for a property grid in PropertyOrderAttribute order. Name, Description, Active
 * and AvailableInJobPlaner raise DataChanged only when the value really differs, and Name and
 * Active first raise their own dedicated event. UserAccessOk evaluates the access rules on every
 * read and stores the reason for its answer in UserAccessMsg, so that message only means something
 * after UserAccessOk has been read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using VALSALOR.PlmJobManager.JobServer.ProcessState;
using System.Xml.Serialization;
using VALSALOR.Tools;
using VALSALOR.Tools.OrderedPropertyGrid;
using VALSALOR.PlmJobManager.OnDemand.ParamsPanel.Contract;

namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
	public class ProcessGroup
	{
		#region Memmbers
		/// <summary>
		/// Column key such as "ProcStateCol03"; ToString shortens it, and ProcessGroupSettings
		/// looks groups up by it.
		/// </summary>
		private string _ProcStateCol;
		private string Name_lp;
		private string Description_lp;
		private bool Active_lp;
		private bool AvailableInJobPlaner_lp;
		/// <summary>
		/// Left null by both constructors; UserAccessOk treats null like an empty list and grants
		/// access.
		/// </summary>
		private List<UserAccessRule_cls> UserAccessRule_lp;
		/// <summary>
		/// Starts empty and is rewritten only by the UserAccessOk getter.
		/// </summary>
		private string UserAccessMsg_lp = "";
		private VALSALOR.PlmJobManager.JobServer.ProcessState.ProcStates ProcStates_lp;
		private StatusConfig StatusConfig_lp;
		private JobPlanerSettings JobPlanerSettings_lp;
		private ColumnDefinitions _ColumnDefinitions;
		private ParameterPanelConfig ParameterConfiguration_lp;
		
		public delegate void ProcessGroupNameChangedEventHandler(ProcessGroup OnThisProcessGroup);
		public delegate void ActiveStateChangedEventHandler(ProcessGroup OnThisProcessGroup);
		public delegate void DataChangedEventHandler(ProcessGroup OnThisProcessGroup, string PropertyName, object NewValue);
		/// <summary>
		/// Backing delegate for the custom event below; the Synchronized add and remove accessors
		/// lock on this instance while combining delegates, and the other two events work the same
		/// way.
		/// </summary>
		private ProcessGroupNameChangedEventHandler ProcessGroupNameChangedEvent;
		public event ProcessGroupNameChangedEventHandler ProcessGroupNameChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { ProcessGroupNameChangedEvent += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { ProcessGroupNameChangedEvent -= value; }
		}
		private ActiveStateChangedEventHandler ActiveStateChangedEvent;
		public event ActiveStateChangedEventHandler ActiveStateChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { ActiveStateChangedEvent += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { ActiveStateChangedEvent -= value; }
		}
		private DataChangedEventHandler DataChangedEvent;
		public event DataChangedEventHandler DataChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { DataChangedEvent += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { DataChangedEvent -= value; }
		}
		
		#endregion
		
		#region Constructors + Destructors
		/// <summary>
		/// Creates each nested settings object so they are non-null from the start. ProcStateCol
		/// and UserAccessRules stay null, and ToString needs ProcStateCol set before it is called.
		/// </summary>
		public ProcessGroup()
			: base()
		{
			ParameterConfiguration = new ParameterPanelConfig();
			
			this.StatusConfig = new StatusConfig();
			this.JobPlanerSettings = new JobPlanerSettings();
			
			this.ProcStates = new VALSALOR.PlmJobManager.JobServer.ProcessState.ProcStates();
			this.ColumnDefinitions = new ColumnDefinitions();
		}
		
		/// <summary>
		/// Chains to the parameterless constructor first, so the nested objects exist before the
		/// column key is stored.
		/// </summary>
		public ProcessGroup(String ProcStateCol) : this()
		{
			this.ProcStateCol = ProcStateCol;
		}

		#endregion
		
		#region Private Fnc + Methodes

		#endregion

		#region Public Fnc + Methodes
		
		[Browsable(false)]
		public string ProcStateCol
		{
			get { return _ProcStateCol; }
			set { _ProcStateCol = value; }
		}
		
		[Description("Defines the Name for the Job Hint: this Text is display at the JobPlaner GUI"), 
			PropertyOrderAttribute(11)]
		public string Name
		{
			get
			{
				return Name_lp;
			}
			
			set
			{
				// The static string.Equals accepts nulls, so assigning null to a null name raises
				// nothing; the name event fires before DataChanged.
				if (string.Equals(this.Name_lp,value) == false)
				{
					
					Name_lp = value;
					if (ProcessGroupNameChangedEvent != null)
					{
						ProcessGroupNameChangedEvent(this);
					}
					if (DataChangedEvent != null)
					{
						DataChangedEvent(this, "Name", value);
					}
					
				}
			}
		}
		
		[Description("Defines a description what this Job can do"), 
			PropertyOrderAttribute(12)]
		public string Description
		{
			get
			{
				return Description_lp;
			}
			set
			{
				if (string.Equals(this.Description_lp,value) == false)
				{
					
					Description_lp = value;
					if (DataChangedEvent != null)
					
					{
						DataChangedEvent(this, "Description", value);
					}
				}
			}
		}
		
		[Description("Defines if this ProcessState Column is aktive"),
			PropertyOrderAttribute(13)]
		public bool Active
		{
			get
			{
				return Active_lp;
			}
			set
			{
				// object.Equals boxes both bools but compares them by value, so re-assigning the
				// same flag raises neither event.
				if (object.Equals(this.Active_lp,value) == false)
				{
					
					Active_lp = value;
					if (ActiveStateChangedEvent != null)
					{
						ActiveStateChangedEvent(this);
					}
					if (DataChangedEvent != null)
					{
						DataChangedEvent(this, "Active", value);
					}
					
				}
			}
		}
		
		[Description("Defines if this ProcessState Column is available in JobPlaner GUI"),
			PropertyOrderAttribute(14)]
		public bool AvailableInJobPlaner
		{
			get
			{
				return AvailableInJobPlaner_lp;
			}
			set
			{
				if (object.Equals(this.AvailableInJobPlaner_lp,value) == false)
				{
					
					AvailableInJobPlaner_lp = value;
					if (DataChangedEvent != null)
					
					{
						DataChangedEvent(this, "AvailableInJobPlaner", value);
					}
				}
			}
		}
		
		[Description("Defines UserAccessRule's"),
			PropertyOrderAttribute(15)]
		public List<UserAccessRule_cls> UserAccessRules
		{
			get { return UserAccessRule_lp; }
			set { UserAccessRule_lp = value; }
		}
		
		[Description("Returns if User has access to this ProcessGroup"),
			PropertyOrderAttribute(16)]
		public bool UserAccessOk
		{
			// Access is decided in two full passes. Every Exclude condition of every rule is
			// checked before any Include, so a matching Exclude wins even when an Include in an
			// earlier rule would also match.
			get
			{
				// Reset on each read; the later branches overwrite it with the reason for the
				// result.
				UserAccessMsg_lp = "not in use";
				// No rules, or an empty list, means access control is off and everyone is
				// admitted.
				if (UserAccessRules == null)
					return true;
				if (UserAccessRules.Count == 0)
					return true;
				foreach (VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.UserAccessRule_cls UserAccessRule in UserAccessRules)
				{
					foreach (UserAccessRule_cls.EvalValues_cls EvalValues in UserAccessRule.AccessConditions)
					{
						// & does not short-circuit, so EvalBoolean runs for every Exclude
						// condition, including inactive ones; Active only masks its result.
						if (EvalValues.IncludeExclude == UserAccessRule_cls.EvalValues_cls.InclExclude_Enum.Exclude && EvalValues.Active & EvalValues.EvalBoolean())
						{
							// The message names the rule, the condition and its variable, the
							// evaluated value, the operator and the compared value, so a denial
							// can be traced.
							UserAccessMsg_lp = EvalValues.IncludeExclude.ToString() + " via: AcR:[" + UserAccessRule.Name + "] Cond:[" + EvalValues.Name + " VarName:" + EvalValues.VarName +
								" /Eval:'" + EvalValues.VarNameHasValue + "' " + EvalValues.Operater + " '" + EvalValues.VarValue + "']";
							return false;
						}
					}
				}
				foreach (VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.UserAccessRule_cls UserAccessRule in UserAccessRules)
				{
					foreach (UserAccessRule_cls.EvalValues_cls EvalValues in UserAccessRule.AccessConditions)
					{
						// Reached only when no Exclude matched; the first active Include that
						// evaluates true, in rule and condition order, grants access.
						if (EvalValues.IncludeExclude == UserAccessRule_cls.EvalValues_cls.InclExclude_Enum.Include && EvalValues.Active & EvalValues.EvalBoolean())
						{
							UserAccessMsg_lp = EvalValues.IncludeExclude.ToString() + " via: AcR:[" + UserAccessRule.Name + "] Cond:[" + EvalValues.Name + " VarName:" + EvalValues.VarName + 
								" /Eval:'" + EvalValues.VarNameHasValue + "' " + EvalValues.Operater + " '" + EvalValues.VarValue + "']";
							return true;
						}
					}
					
				}
				// Rules exist but none matched either way, so access is denied by default.
				UserAccessMsg_lp = "UserAcces is konfigured but no ACR Returns Result's";
				return false;
			}
		}
		
		[Description("Reurns if User has acces to this ProcessGroup"),
			PropertyOrderAttribute(17)]
		public string UserAccessMsg
		{
			// Holds only what the last UserAccessOk read wrote; it is empty before the first read.
			get { return UserAccessMsg_lp; }
		}
		
		[Description("Defines the customized ProcStates"),
			PropertyOrderAttribute(18)]
		public VALSALOR.PlmJobManager.JobServer.ProcessState.ProcStates ProcStates
		{
			get
			{
				return ProcStates_lp;
			}
			set
			{
				ProcStates_lp = value;
			}
		}
		
		[Description("Setup for StatusGroupCol Values"),
			PropertyOrderAttribute(18)]
		[TypeConverterAttribute(typeof(StatusConfigConverter))]
		public StatusConfig StatusConfig
		{
			get
			{
				return StatusConfig_lp;
			}
			set
			{
				StatusConfig_lp = value;
			}
		}
		
		[Description("Defines all JobPlaner settings for this ProcessGroup"),
			PropertyOrderAttribute(19)]
		[TypeConverterAttribute(typeof(JobPlanerSettingsConverter))]
		public JobPlanerSettings JobPlanerSettings
		{
			get
			{
				return JobPlanerSettings_lp;
			}
			set
			{
				JobPlanerSettings_lp = value;
			}
		}
		
		[Description("Additional columns based on regular expression parsing"),
			PropertyOrderAttribute(20)]
		public ColumnDefinitions ColumnDefinitions
		{
			get
			{
				return _ColumnDefinitions;
			}
			set
			{
				_ColumnDefinitions = value;
			}
		}

		[Description("Defines which Type of ParamsPanel will be displayed"),
			TypeConverter(typeof(VALSALOR.PlmJobManager.OnDemand.ParamsPanel.Contract.ParameterPanelConfigConverter)),
			PropertyOrderAttribute(40)]
		public ParameterPanelConfig ParameterConfiguration
		{
			get { return ParameterConfiguration_lp; }
			set { ParameterConfiguration_lp = value; }
		}
		
		/// <summary>
		/// Example: ProcStateCol "ProcStateCol03" and Name "Export", shown in the job planner, give
		/// "P.03 [Export](JP)". Replace is case-sensitive, so a key in other casing is not
		/// shortened.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder Data = new StringBuilder();
			Data.Append(this.ProcStateCol.Replace("ProcStateCol", "P."));
			Data.AppendFormat(" [{0}]", Name);
			if (AvailableInJobPlaner)
				Data.Append("(JP)");
			
			return Data.ToString();
		}
		
		#endregion
	}
}
