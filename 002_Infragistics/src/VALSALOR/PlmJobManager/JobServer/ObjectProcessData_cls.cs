/*
 * Holds the state and outcome of processing one object: a state text, start and end times, a
 * command line, a result code, message, link and warning flag, the host computer, and program and
 * save versions. It also embeds a JF_Return_cls result that XML serialization skips. The
 * constructor and ResetToDefaultValues put every field into the same known empty state. ToString
 * gives a one-line bracketed summary of the result fields.
 */
using System;
using NLog;
using DalbeDex.PLM.NX_HighLevelOperations;
using VALSALOR.Tools;

namespace VALSALOR.PlmJobManager.JobServer
{
	public class ObjectProcessData_cls
	{
		/// <summary>
		/// Created on first reset and reused after that, so each reset keeps the same instance.
		/// </summary>
		private JF_Return_cls _Result_Obj;
		private string _ProcessState;
		private string _ProcessStateExtendetEdit_SQL;
		private DateTime _ProcessTimeStart;
		private DateTime _ProcessTimeEnd;
		private string _ProcessCMDLine;
		private string _ProcessResultCode;
		private long _ProcessResultCodeBinary;
		private string _ProcessResultMsg;
		private string _ProcessResultExtendedData;
		private string _ProcessResultLink;
		private bool _ProcessResultHasWarning;
		private string _ProcessOnComputer;
		private string _ProcessPrgUsedVer;
		private string _ProcessObjectSaveVersion;
		
		[System.Xml.Serialization.XmlIgnore()]
		private static Logger Debug_NLog = LogManager.GetCurrentClassLogger();
		
		[System.Xml.Serialization.XmlIgnore()]
		public JF_Return_cls Result_Obj
		{
			get
			{
				return _Result_Obj;
			}
			set
			{
				_Result_Obj = value;
			}
		}
		
		/// <summary>
		/// Result_Obj is cleared first so that ResetToDefaultValues creates a new JF_Return_cls for
		/// this instance.
		/// </summary>
		public ObjectProcessData_cls()
		{
			Result_Obj = null;
			ResetToDefaultValues();
		}
		
		/// <summary>
		/// An existing Result_Obj is reset in place, not replaced, so anyone holding that reference
		/// sees the reset values. Strings become "", numbers 0 and flags false.
		/// </summary>
		public void ResetToDefaultValues()
		{
			
			if (Result_Obj == null) {
				Result_Obj = new JF_Return_cls();
			}
			Result_Obj.ResetToDefaultValues();
			// Set after the result's own reset, so ResultBol is false whatever that reset chose.
			Result_Obj.ResultBol = false;
			ProcessState = "";
			ProcessStateExtendetEdit_SQL = "";
			ProcessCMDLine = "";
			ProcessResultCode = "";
			ProcessResultCodeBinary = 0;
			ProcessResultMsg = "";
			ProcessResultExtendedData = "";
			ProcessResultHasWarning = false;
			ProcessResultLink = "";
			ProcessOnComputer = "";
			ProcessPrgUsedVer = "";
			ProcessObjectSaveVersion = "";
			// Both times get the same fixed default rather than DateTime.MinValue, so an unset
			// time equals this value.
			ProcessTimeStart = new DateTime(1900, 1, 1);
			ProcessTimeEnd = new DateTime(1900, 1, 1);
		}
		
		public string ProcessState
		{
			get
			{
				return _ProcessState;
			}
			set
			{
				_ProcessState = value;
			}
		}
		
		public string ProcessStateExtendetEdit_SQL
		{
			get
			{
				return _ProcessStateExtendetEdit_SQL;
			}
			set
			{
				_ProcessStateExtendetEdit_SQL = value;
			}
		}
		
		public DateTime ProcessTimeStart
		{
			get
			{
				return _ProcessTimeStart;
			}
			set
			{
				_ProcessTimeStart = value;
			}
		}
		
		public DateTime ProcessTimeEnd
		{
			get
			{
				return _ProcessTimeEnd;
			}
			set
			{
				_ProcessTimeEnd = value;
			}
		}
		
		public string ProcessCMDLine
		{
			get
			{
				return _ProcessCMDLine;
			}
			set
			{
				_ProcessCMDLine = value;
			}
		}
		
		public string ProcessResultCode
		{
			get
			{
				return _ProcessResultCode;
			}
			set
			{
				_ProcessResultCode = value;
			}
		}
		
		public long ProcessResultCodeBinary
		{
			get
			{
				return _ProcessResultCodeBinary;
			}
			set
			{
				_ProcessResultCodeBinary = value;
			}
		}
		
		public string ProcessResultMsg
		{
			get
			{
				return _ProcessResultMsg;
			}
			set
			{
				_ProcessResultMsg = value;
			}
		}
		
		public string ProcessResultExtendedData
		{
			get
			{
				return _ProcessResultExtendedData;
			}
			set
			{
				_ProcessResultExtendedData = value;
			}
		}
		
		public string ProcessResultLink
		{
			get
			{
				return _ProcessResultLink;
			}
			set
			{
				_ProcessResultLink = value;
			}
		}
		
		public bool ProcessResultHasWarning
		{
			get
			{
				return _ProcessResultHasWarning;
			}
			set
			{
				_ProcessResultHasWarning = value;
			}
		}
		
		public string ProcessOnComputer
		{
			get
			{
				return _ProcessOnComputer;
			}
			set
			{
				_ProcessOnComputer = value;
			}
		}
		
		public string ProcessPrgUsedVer
		{
			get
			{
				return _ProcessPrgUsedVer;
			}
			set
			{
				_ProcessPrgUsedVer = value;
			}
		}
		
		public string ProcessObjectSaveVersion
		{
			get
			{
				return _ProcessObjectSaveVersion;
			}
			set
			{
				_ProcessObjectSaveVersion = value;
			}
		}
		
		/// <summary>
		/// Leaves out the times, command line, computer, binary code and SQL edit text. After a
		/// reset it yields
		/// "[P.Stat:][P.ResCode:][P.WRN:False][P.Msg:][P.MsgExtend:][P.Lnk:][P.PrgUSEDv:][P.Object.SAVEv:]".
		/// </summary>
		public override string ToString()
		{
			return String.Format("[P.Stat:{0}][P.ResCode:{1}][P.WRN:{2}][P.Msg:{3}][P.MsgExtend:{4}][P.Lnk:{5}][P.PrgUSEDv:{6}][P.Object.SAVEv:{7}]", 
				this.ProcessState, 
				ProcessResultCode, 
				ProcessResultHasWarning, 
				ProcessResultMsg, 
				ProcessResultExtendedData, 
				ProcessResultLink, 
				ProcessPrgUsedVer, 
				ProcessObjectSaveVersion);
		}
	}
}
