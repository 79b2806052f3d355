/*
 * Holds the status codes one process group uses when the job planner and the import step set or
 * check an object's status. Each string getter returns a built-in default when its stored value is
 * null or empty, so callers never receive an empty setting. ResetToDefaultValues blanks the stored
 * strings so those defaults show through again. CheckIfStatusIsAllowed combines the allow and deny
 * pattern lists into one yes-or-no decision for a given current status.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;


using System.Xml.Serialization;
using VALSALOR.Tools;
using VALSALOR.Tools.OrderedPropertyGrid;

namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
	public class StatusConfig
	{
		
		#region Constructor + destructor
		/// <summary>
		/// Starts as UseDefault, which the getter turns into True on the first read.
		/// </summary>
		public StatusConfig()
		{
			JobServerObject_UGMaster_Befor_UGNonMaster_lp = TriState.UseDefault;
		}
		
		#endregion
		
		#region Memmbers
		private string JobPlanerObjectStatusSetTo_lp;
		private string JobPlanerObjectStateChangeAllowIfStatusIsLike_lp;
		private string JobPlanerObjectStateChangeAllowIfStatusIsNOTLike_lp;
		private string JobServerObjectImportNewStatusSetTo_lp;
		private string JobServerObjectImportUpdateStatusSetTo_lp;
		private TriState JobServerObject_UGMaster_Befor_UGNonMaster_lp;
		#endregion

		#region Methodes
		/// <summary>
		/// Blank strings make each getter fall back to its default; the TriState is set to True
		/// directly.
		/// </summary>
		public void ResetToDefaultValues()
		{
			this.JobPlanerObjectStateChangeAllowIfStatusIsLike = "";
			this.JobPlanerObjectStateChangeAllowIfStatusIsNOTLike = "";
			this.JobPlanerObjectStatusSetTo = "";
			this.JobServerObject_UGMaster_Befor_UGNonMaster = TriState.True;
			this.JobServerObjectImportUpdateStatusSetTo = "";
			this.JobServerObjectImportNewStatusSetTo = "";
		}
		
		
		#endregion
		
		#region Public Fnc + Methodes

		[Description("Defines to which status the objects ProcessGroupCol is set to, when the JobServer runs the JobPlaner-Task\r\nExample: A [Default=A]"),
			PropertyOrder(11)]
		public string JobPlanerObjectStatusSetTo
		{
			get
			{
				// Only null or "" fall back to the default; a whitespace value is returned as
				// stored, and the same holds for the getters below.
				return JF_Tools.IIfG<string>(string.IsNullOrEmpty(this.JobPlanerObjectStatusSetTo_lp), "A", this.JobPlanerObjectStatusSetTo_lp);
			}
			set
			{
				this.JobPlanerObjectStatusSetTo_lp = value;
			}
		}
		[Description(
            "Defines which ProcessGroupStatus value the objekt may have that the new ProcesStatus of the object will be set\r\nExample: D;N;W [Default=D;N;W]"),
			PropertyOrder(12)]
		public string JobPlanerObjectStateChangeAllowIfStatusIsLike
		{
			get
			{
				return JF_Tools.IIfG<string>(string.IsNullOrEmpty(this.JobPlanerObjectStateChangeAllowIfStatusIsLike_lp), "D;N;W", this.JobPlanerObjectStateChangeAllowIfStatusIsLike_lp);
			}
			set
			{
				this.JobPlanerObjectStateChangeAllowIfStatusIsLike_lp = value;
			}
		}
		[Description(
			"Defines which ProcessGroupStatus value the objekt may NOT have that the new ProcesStatus of the object will be set\r\nExample: A [Default=A]"),
			PropertyOrder(13)]
		public string JobPlanerObjectStateChangeAllowIfStatusIsNOTLike
		{
			get
			{
				return JF_Tools.IIfG<string>(string.IsNullOrEmpty(this.JobPlanerObjectStateChangeAllowIfStatusIsNOTLike_lp), "A", this.JobPlanerObjectStateChangeAllowIfStatusIsNOTLike_lp);
			}
			set
			{
				this.JobPlanerObjectStateChangeAllowIfStatusIsNOTLike_lp = value;
			}
		}
		
		[Description(
			"Defines to which ProcessGroupStatus a new imported Object will be set to\r\nExample: N [Default=N]"),
			PropertyOrder(21)]
		public string JobServerObjectImportNewStatusSetTo
		{
			get
			{
				return JF_Tools.IIfG<string>(string.IsNullOrEmpty(JobServerObjectImportNewStatusSetTo_lp), "N", JobServerObjectImportNewStatusSetTo_lp);
			}
			set
			{
				JobServerObjectImportNewStatusSetTo_lp = value;
			}
		}
		
		[Description(
			"Defines to which ProcessGroupStatus a updatet Object will be set to\r\nExample: - [Default=-] Info: Status '-' means do not change status while object is updating during import process"),
			PropertyOrder(22)]
		public string JobServerObjectImportUpdateStatusSetTo
		{
			get
			{
				return JF_Tools.IIfG<string>(string.IsNullOrEmpty(this.JobServerObjectImportUpdateStatusSetTo_lp), "-", this.JobServerObjectImportUpdateStatusSetTo_lp);
			}
			set
			{
				this.JobServerObjectImportUpdateStatusSetTo_lp = value;
			}
		}
		
		[Description(
			"Defines to if 'UGMaster' Objects will be processed before 'UGNonMaster' Objects\r\n[Default=True]"),
			PropertyOrder(23)]
		public TriState JobServerObject_UGMaster_Befor_UGNonMaster
		{
			get
			{
				
				// Reading has a side effect: UseDefault is overwritten with True in the field, so
				// the getter never returns UseDefault.
				if (this.JobServerObject_UGMaster_Befor_UGNonMaster_lp == TriState.UseDefault)
					JobServerObject_UGMaster_Befor_UGNonMaster_lp = TriState.True;
				return JobServerObject_UGMaster_Befor_UGNonMaster_lp;
			}
			set
			{
				JobServerObject_UGMaster_Befor_UGNonMaster_lp = value;
			}
		}
		
		/// <summary>
		/// Deny patterns are checked first, and any match returns false; then the first allow match
		/// returns true. With the defaults, "A" is denied, "N" is allowed, and "X" matches neither
		/// list and falls through to false.
		/// </summary>
		public bool CheckIfStatusIsAllowed(string ProcessStatusCheck)
		{
			
			// Trim applies to the whole list, not to each entry, so "D; N" yields the entry " N",
			// which does not match "N". CompareMethod.Binary also makes "n" differ from "N".
			foreach (string ProcessStatusAllowedLike in this.JobPlanerObjectStateChangeAllowIfStatusIsNOTLike.Trim().Split(new char[]{';', ','}))
			{
				// An empty entry or an empty status never counts as a deny match.
				if (LikeOperator.LikeString(ProcessStatusCheck, ProcessStatusAllowedLike, CompareMethod.Binary) && ProcessStatusAllowedLike != "" && !string.IsNullOrEmpty(ProcessStatusCheck))
					return false;
			}
			foreach (string ProcessStatusAllowedLike in this.JobPlanerObjectStateChangeAllowIfStatusIsLike.Trim().Split(new char[]{';', ','}))
			{
				if (LikeOperator.LikeString(ProcessStatusCheck, ProcessStatusAllowedLike, CompareMethod.Binary))
					return true;
			}
			// The getters substitute defaults for null or empty values, so this sum is empty only
			// when both lists are stored as whitespace. In that case every status except "P", in
			// any case, is allowed.
			if (this.JobPlanerObjectStateChangeAllowIfStatusIsLike.Trim() + this.JobPlanerObjectStateChangeAllowIfStatusIsNOTLike.Trim() == "" && ProcessStatusCheck.ToUpper() != "P")
				return true;
			return false;
		}
		#endregion
	}
}
