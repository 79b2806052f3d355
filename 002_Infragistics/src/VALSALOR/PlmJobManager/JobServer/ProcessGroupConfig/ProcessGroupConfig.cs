/*
 * Holds a process group's status settings and its per-user access rules. Both are laid out for a
 * property grid through PropertyOrder and Description attributes. StatusConfig keeps raw values in
 * private fields, and each public string getter passes a null-or-empty test, the default literal
 * quoted in its Description and the field to JF_Tools.IIfG. CheckIfStatusIsAllowed tests a status
 * against the NOT-like list first and the like list second. StatusConfigConverter renders a
 * StatusConfig as a one-line summary. UserAccessRule_cls groups EvalValues_cls conditions, each of
 * which resolves its variable when VarName changes and compares that value in EvalBoolean.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using VALSALOR.PlmJobManager.JobServer.ProcessState;
using VALSALOR.Tools.OrderedPropertyGrid;
using Microsoft.VisualBasic;
using VALSALOR.Tools;
using Microsoft.VisualBasic.CompilerServices;

namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
	/// <summary>
	/// Fields keep exactly what was assigned, null or empty included; the default literals live
	/// only in the getters, never in the fields.
	/// </summary>
	public class StatusConfig
	{
		string JobPlanerObjectStatusSetTo_lp;
		string JobPlanerObjectStateChangeAllowIfStatusIsLike_lp;
		string JobPlanerObjectStateChangeAllowIfStatusIsNOTLike_lp;

		string JobServerObjectImportNewStatusSetTo_lp;
		string JobServerObjectImportUpdateStatusSetTo_lp;
		Microsoft.VisualBasic.TriState JobServerObject_UGMaster_Befor_UGNonMaster_lp;

		public StatusConfig()
		{
			// UseDefault marks the ordering flag as not chosen yet; the getter turns it into True
			// on the first read.
			JobServerObject_UGMaster_Befor_UGNonMaster_lp = Microsoft.VisualBasic.TriState.UseDefault;
		}

		/// <summary>
		/// Blanks the five strings so each getter reaches its default literal through
		/// JF_Tools.IIfG. It writes True straight into the TriState, because that getter only
		/// replaces UseDefault.
		/// </summary>
		public void ResetToDefaultValues()
		{
			JobPlanerObjectStateChangeAllowIfStatusIsLike = "";
			JobPlanerObjectStateChangeAllowIfStatusIsNOTLike = "";
			JobPlanerObjectStatusSetTo = "";

			JobServerObject_UGMaster_Befor_UGNonMaster = Microsoft.VisualBasic.TriState.True;
			JobServerObjectImportUpdateStatusSetTo = "";
			JobServerObjectImportNewStatusSetTo = "";
		}

		[PropertyOrder(11), Description("Defines to which status the objects ProcessGroupCol is set to, when the JobServer runs the JobPlaner-Task" + "\r\n" + "Example: A [Default=A]")]
		public string JobPlanerObjectStatusSetTo
		{
			get
			{
				// The same pattern, with its own literal, repeats in the four string properties
				// below: "D;N;W", "A", "N" and "-".
				return JF_Tools.IIfG(string.IsNullOrEmpty(JobPlanerObjectStatusSetTo_lp), "A", JobPlanerObjectStatusSetTo_lp);
			}
			set
			{
				JobPlanerObjectStatusSetTo_lp = value;
			}
		}

		[PropertyOrder(12), Description("Defines which ProcessGroupStatus value the objekt may have that the new ProcesStatus of the object will be set" + "\r\n" + "Example: D;N;W [Default=D;N;W]")]
		public string JobPlanerObjectStateChangeAllowIfStatusIsLike
		{
			get
			{
				return JF_Tools.IIfG(string.IsNullOrEmpty(JobPlanerObjectStateChangeAllowIfStatusIsLike_lp), "D;N;W", JobPlanerObjectStateChangeAllowIfStatusIsLike_lp);
			}
			set
			{
				JobPlanerObjectStateChangeAllowIfStatusIsLike_lp = value;
			}
		}

		[PropertyOrder(13), Description("Defines which ProcessGroupStatus value the objekt may NOT have that the new ProcesStatus of the object will be set" + "\r\n" + "Example: A [Default=A]")]
		public string JobPlanerObjectStateChangeAllowIfStatusIsNOTLike
		{
			get
			{
				return JF_Tools.IIfG(string.IsNullOrEmpty(JobPlanerObjectStateChangeAllowIfStatusIsNOTLike_lp), "A", JobPlanerObjectStateChangeAllowIfStatusIsNOTLike_lp);
			}
			set
			{
				JobPlanerObjectStateChangeAllowIfStatusIsNOTLike_lp = value;
			}
		}

		[PropertyOrder(21), Description("Defines to which ProcessGroupStatus a new imported Object will be set to" + "\r\n" + "Example: N [Default=N]")]
		public string JobServerObjectImportNewStatusSetTo
		{
			get
			{
				return JF_Tools.IIfG(string.IsNullOrEmpty(JobServerObjectImportNewStatusSetTo_lp), "N", JobServerObjectImportNewStatusSetTo_lp);
			}
			set
			{
				JobServerObjectImportNewStatusSetTo_lp = value;
			}
		}

		[PropertyOrder(22), Description("Defines to which ProcessGroupStatus a updatet Object will be set to" + "\r\n" + "Example: - [Default=-] Info: Status '-' means do not change status while object is updating during import process")]
		public string JobServerObjectImportUpdateStatusSetTo
		{
			get
			{
				return JF_Tools.IIfG(string.IsNullOrEmpty(JobServerObjectImportUpdateStatusSetTo_lp), "-", JobServerObjectImportUpdateStatusSetTo_lp);
			}
			set
			{
				JobServerObjectImportUpdateStatusSetTo_lp = value;
			}
		}

		[PropertyOrder(23), Description("Defines to if 'UGMaster' Objects will be processed before 'UGNonMaster' Objects" + "\r\n" + "[Default=True]")]
		public Microsoft.VisualBasic.TriState JobServerObject_UGMaster_Befor_UGNonMaster
		{
			get
			{
				// Reading has a side effect: an unset UseDefault is stored back as True, so later
				// reads and serialization see True. An explicitly set False is kept as it is.
				if (JobServerObject_UGMaster_Befor_UGNonMaster_lp == Microsoft.VisualBasic.TriState.UseDefault)
				{
					JobServerObject_UGMaster_Befor_UGNonMaster_lp = Microsoft.VisualBasic.TriState.True;
				}

				return JobServerObject_UGMaster_Befor_UGNonMaster_lp;
			}
			set
			{
				JobServerObject_UGMaster_Befor_UGNonMaster_lp = value;
			}
		}

		/// <summary>
		/// Decides whether an object whose current status is ProcessStatusCheck may take the
		/// JobPlaner status. With the lists "D;N;W" and "A", "N" passes the exclusion loop and
		/// matches N, giving true. "A" hits the exclusion and gives false. "P" matches neither
		/// list, and the lists aren't blank, so it gives false.
		/// </summary>
		public bool CheckIfStatusIsAllowed(string ProcessStatusCheck)
		{
			// Either ';' or ',' separates patterns. The patterns use VB Like syntax (*, ?, #), and
			// CompareMethod.Binary makes them case-sensitive, so "n" does not match "N".
			string[] Allow_NOT_Arr = JobPlanerObjectStateChangeAllowIfStatusIsNOTLike.Trim().Split(";,".ToCharArray());
			foreach (string StatusOptionLoop in Allow_NOT_Arr)
			{
				// Empty patterns, as from "A;;" or a trailing separator, and an empty status never
				// exclude. Because & does not short-circuit, LikeString still runs for them.
				if (LikeOperator.LikeString(ProcessStatusCheck, StatusOptionLoop, CompareMethod.Binary) & StatusOptionLoop != "" & !string.IsNullOrEmpty(ProcessStatusCheck))
				{
					return false;
				}
			}


			string[] Allow_Like_Arr = JobPlanerObjectStateChangeAllowIfStatusIsLike.Trim().Split(";,".ToCharArray());

			foreach (string StatusOptionLoop in Allow_Like_Arr)
			{
				// An empty pattern does match an empty status here, so a trailing separator in the
				// like list admits "".
				if (LikeOperator.LikeString(ProcessStatusCheck, StatusOptionLoop, CompareMethod.Binary))
				{
					return true;
				}
			}

			// Fallback when both lists are blank after trimming: any status except "P" or "p" is
			// allowed.
			if (JobPlanerObjectStateChangeAllowIfStatusIsLike.Trim() + JobPlanerObjectStateChangeAllowIfStatusIsNOTLike.Trim() == "" && ProcessStatusCheck.ToUpper() != "P")
			{
				return true;
			}

			return false;
		}
	}

	/// <summary>
	/// Gives a StatusConfig its text form in the property grid; every other conversion goes to the
	/// PropertySorter base.
	/// </summary>
	public class StatusConfigConverter : PropertySorter
	{
		public StatusConfigConverter() : base()
		{
		}


		/// <summary>
		/// Reports convertibility to StatusConfig itself and defers to the base for any other
		/// destination type.
		/// </summary>
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(StatusConfig))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// Only the three JobPlaner settings appear, and the import settings and UGMaster flag
			// are left out. With defaults the text is "Set P.Stat=[A] - If P.Stat=[D;N;W] - NOT if
			// P.Stat=[A] - ", including the trailing separator.
			if (destinationType == typeof(string) && value is StatusConfig)
			{
				StatusConfig sc_obj = (StatusConfig)value;

				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append("Set P.Stat=[" + sc_obj.JobPlanerObjectStatusSetTo + "] - ");
				sb.Append("If P.Stat=[" + sc_obj.JobPlanerObjectStateChangeAllowIfStatusIsLike + "] - ");
				sb.Append("NOT if P.Stat=[" + sc_obj.JobPlanerObjectStateChangeAllowIfStatusIsNOTLike + "] - ");

				return sb.ToString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}


	}



	/// <summary>
	/// A named rule holding conditions. AccessConditions stays null until assigned, and nothing in
	/// this class evaluates the rule as a whole.
	/// </summary>
	[TypeConverter(typeof(PropertySorter))]
	public class UserAccessRule_cls
	{
		string Name_lp;
		EvalValues_cls[] AccessCond_lp;

		public UserAccessRule_cls()
		{
			Name = "UserName";
		}

		[PropertyOrder(1), Description("Name of Access Rule" + "\r\n" + "Hint: the Name can be used to describe this AccessRule")]
		public string Name
		{
			get
			{
				return Name_lp;
			}
			set
			{
				Name_lp = value;
			}
		}

		[PropertyOrder(2), Description("Defines List of Access Conditons in this Rule")]
		public EvalValues_cls[] AccessConditions
		{
			get
			{
				return AccessCond_lp;
			}
			set
			{
				AccessCond_lp = value;
			}
		}

		/// <summary>
		/// One comparison between the resolved value of a variable and VarValue. Active and
		/// IncludeExclude are plain flags that EvalBoolean does not read.
		/// </summary>
		[TypeConverter(typeof(PropertySorter))]
		public class EvalValues_cls
		{
			string Name_lp;
			bool Active_lp;
			public enum InclExclude_Enum
			{
				Include,
				Exclude
			}
			InclExclude_Enum InclExclude_Enum_LP;

			string VarName_lp;
			/// <summary>
			/// Public field holding the resolved value of VarName. Only the VarName setter
			/// refreshes it, so a direct assignment is overwritten on the next VarName change.
			/// </summary>
			public string VarNameHasValue;
			string Operater_lp;
			string VarValue_lp;

			public EvalValues_cls()
			{
				// Assigning VarName here, starting from null, triggers the lookup, so a new
				// condition already has VarNameHasValue filled for "%UserName%". The defaults
				// "like" and "*" match any value.
				Name = "?User (Incl.)?";
				VarName = "%UserName%";
				VarValue = "*";
				Operater = "like";
				IncludeExclude = InclExclude_Enum.Include;
				Active = true;
			}

			/// <summary>
			/// Both sides are upper-cased, so '=', '&lt;&gt;' and 'like' ignore letter case. The
			/// switch on Operater itself is exact, so an unknown or differently cased operator such
			/// as "LIKE" yields false.
			/// </summary>
			public bool EvalBoolean()
			{
				bool return_value_eb = false;
				long defaultHasValue;
				long defaultValue;
				switch (Operater)
				{
					case "=":
						return_value_eb = VarNameHasValue.ToUpper() == VarValue.ToUpper();
						break;
					case "<":
						// '<' and '>' compare as long through JF_Tools.CTypeTryDefault, with 0
						// passed as the default for the variable side and 1 for VarValue.
						defaultHasValue = 0L;
						defaultValue = 1L;
						return_value_eb = JF_Tools.CTypeTryDefault<long>(VarNameHasValue.ToUpper(), ref defaultHasValue) < JF_Tools.CTypeTryDefault<long>(VarValue.ToUpper(), ref defaultValue);
						break;
					case ">":
						defaultHasValue = 0L;
						defaultValue = 1L;
						return_value_eb = JF_Tools.CTypeTryDefault<long>(VarNameHasValue.ToUpper(), ref defaultHasValue) > JF_Tools.CTypeTryDefault<long>(VarValue.ToUpper(), ref defaultValue);
						break;
					case "<>":
						return_value_eb = ! (VarNameHasValue.ToUpper() == VarValue.ToUpper());
						break;
					case "like":
						return_value_eb = LikeOperator.LikeString(VarNameHasValue.ToUpper(), VarValue.ToUpper(), CompareMethod.Binary);
						break;
				}

				return return_value_eb;
			}

			[PropertyOrder(1), Description("Name of Access Rule" + "\r\n" + "Hint: the Name can be used to describe this AccessRule")]
			public string Name
			{
				get
				{
					return Name_lp;
				}
				set
				{
					Name_lp = value;
				}
			}

			[PropertyOrder(2), Description("is this Condition Active?")]
			public bool Active
			{
				get
				{
					return Active_lp;
				}
				set
				{
					Active_lp = value;
				}
			}

			[PropertyOrder(2), Description("Defines if this Condition is a Include or a Exclude Condition")]
			public InclExclude_Enum IncludeExclude
			{
				get
				{
					return InclExclude_Enum_LP;
				}
				set
				{
					InclExclude_Enum_LP = value;
				}
			}

			[PropertyOrder(11), Description("Name of Variable Use Example: %UserName% %TceSite%")]
			public string VarName
			{
				get
				{
					return VarName_lp;
				}
				set
				{
					// StringEnvironValuesGet runs only on a real change, and null and "" count as
					// equal. Setting the same name again does not re-run it.
					if ((VarName_lp ?? "") != (value ?? ""))
					{
						VarNameHasValue = VALSALOR.Tools.JF_ToolsString.StringEnvironValuesGet(value);
					}
					VarName_lp = value;
				}
			}

			[PropertyOrder(12), Description("Compair operator")]
			public string Operater
			{
				get
				{
					return Operater_lp;
				}
				set
				{
					Operater_lp = value;
				}
			}

			[PropertyOrder(13), Description("Value that will be compared with the Value of VarName")]
			public string VarValue
			{
				get
				{
					return VarValue_lp;
				}
				set
				{
					VarValue_lp = value;
				}
			}
		}
	}
}
