/*
 * Holds the SQL WHERE fragments, a row limit and a process-state column name for selecting objects
 * and process data. All values are set once in the constructor, written to the debug log and
 * exposed read-only. Nothing is checked or escaped: null, empty or any other text is stored
 * exactly as passed.
 */
using VALSALOR.Tools;
using NLog;

namespace VALSALOR.PlmJobManager.JobServer
{
	public class ObjectsFilter_cls
	{
		private string WhereIrOrDsDataSQL_lp;
		private string WhereIrObjectNameSQL_lp;
		private string WhereObjectDataSQL_lp;
		private string WhereProcessDataSQL_lp;
		/// <summary>
		/// Stored as given; zero or negative values are not rejected here.
		/// </summary>
		private int SelectTop_lp;
		private string ProcessProcStateCol_lp;
		
		private static Logger Debug_NLog = LogManager.GetCurrentClassLogger();
		
		/// <summary>
		/// Each value is logged at Debug level on its own line, so the log shows exactly which
		/// fragments this filter was built with.
		/// </summary>
		public ObjectsFilter_cls(string whereIrOrDsDataSQL_p, string whereIrObjectNameSQL_p, string whereObjectDataSQL_p, string whereProcessDataSQL_p, int selectTopN_p, string processProcStateCol_p)
		{
			WhereIrOrDsDataSQL_lp = whereIrOrDsDataSQL_p;
			WhereIrObjectNameSQL_lp = whereIrObjectNameSQL_p;
			WhereObjectDataSQL_lp = whereObjectDataSQL_p;
			WhereProcessDataSQL_lp = whereProcessDataSQL_p;
			SelectTop_lp = selectTopN_p;
			ProcessProcStateCol_lp = processProcStateCol_p;
			Debug_NLog.Debug("whereIrOrDsDataSQL..: {0}", this.WhereIrOrDsDataSQL_lp);
			Debug_NLog.Debug("whereIrObjectNameSQL: {0}", this.WhereIrObjectNameSQL_lp);
			Debug_NLog.Debug("WhereObjectDataSQL..: {0}", this.WhereObjectDataSQL_lp);
			Debug_NLog.Debug("WhereProcessDataSQL.: {0}", this.WhereProcessDataSQL_lp);
			Debug_NLog.Debug("SelectTop...........: {0}", this.SelectTop_lp);
			Debug_NLog.Debug("ProcessProcStateCol.: {0}", this.ProcessProcStateCol_lp);
		}
		
		public string WhereIrOrDsDataSQL
		{
			get
			{
				return WhereIrOrDsDataSQL_lp;
			}
		}
		
		public string WhereIrObjectNameSQL
		{
			get
			{
				return WhereIrObjectNameSQL_lp;
			}
		}
		
		public string WhereObjectDataSQL
		{
			get
			{
				return WhereObjectDataSQL_lp;
			}
		}
		
		public string WhereProcessDataSQL
		{
			get
			{
				return WhereProcessDataSQL_lp;
			}
		}
		
		public int SelectTop
		{
			get
			{
				return SelectTop_lp;
			}
		}
		
		public string ProcessProcStateCol
		{
			get
			{
				return ProcessProcStateCol_lp;
			}
		}
	}
}
