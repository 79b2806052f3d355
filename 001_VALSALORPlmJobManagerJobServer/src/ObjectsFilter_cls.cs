using System;

namespace VALSALOR.PlmJobManager.JobServer
{
    /// <summary>
    /// Wrapper-Klasse für die Parameter des ObjectFilteres und Objects2ProcessGroup-Associates.
    /// Wird von verschiedenen Modulen verwendet.
    /// </summary>
    public class ObjectsFilter_cls
    {
        /// <summary>
        /// Every filter string is a raw SQL WHERE fragment that is kept exactly as given; nothing
        /// here checks or escapes it.
        /// </summary>
        string WhereIrOrDsDataSql_lp;               // WhereSQL-Oracle Parameter, z.B. "UDM_NAME like '013215%'"
        string WhereIrObjectNameSql_lp;             // WhereSQL-Oracle Parameter, z.B. "UDM_NAME like '013215%'"
        string WhereObjectDataSql_lp;               // WhereSQL-Oracle Parameter, z.B. "Created >= to_date('2008-01-01', 'YYYY-MM-DD')"
        string WhereProcessDataSql_lp;              // WhereSQL-Oracle Parameter, z.B. "ProcessState LIKE '*ObjectFoundInList*'"
        /// <summary>
        /// Row limit for the selection; this class places no range check on the value.
        /// </summary>
        int SelectTop_lp;                           // SelectTop-Oracle Parameter
        string ProcessProcStateCol_lp;              // Bezeichnung des Obj.Daten-Feldes zur Prozesseaufnahme

        // Designated constructor
        public ObjectsFilter_cls(String whereIrOrDsDataSql, String whereIrObjectNameSql, String whereObjectDataSql, String whereProcessDataSql, int selectTopN, String processProcStateCol)
        {
            WhereIrOrDsDataSql_lp = whereIrOrDsDataSql;
            WhereIrObjectNameSql_lp = whereIrObjectNameSql;
            WhereObjectDataSql_lp = whereObjectDataSql;
            WhereProcessDataSql_lp = whereProcessDataSql;
            SelectTop_lp = selectTopN;
            ProcessProcStateCol_lp = processProcStateCol;
        }

        public String WhereIrOrDsDataSql
        {
            get { return WhereIrOrDsDataSql_lp; }
        }
        public String WhereIrObjectNameSql
        {
            get { return WhereIrObjectNameSql_lp; }
        }
        public String WhereObjectDataSql
        {
            get { return WhereObjectDataSql_lp; }
        }
        public String WhereProcessDataSql
        {
            get { return WhereProcessDataSql_lp; }
        }
        public int SelectTop
        {
            get { return SelectTop_lp; }
        }
        public String ProcessProcStateCol
        {
            get { return ProcessProcStateCol_lp; }
        }

    }       // End of ObjectsFilter_cls
}           // End of Namespace
