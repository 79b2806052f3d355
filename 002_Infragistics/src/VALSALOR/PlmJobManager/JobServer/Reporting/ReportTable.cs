/*
 * Wraps a DataTable for reporting, together with a ReportTableName and a list of column visibility
 * entries. The ReportTableName supplies the display name, description and sort position. Each
 * ReportTable gets a new Guid when constructed. CloneWithEmptyDataTable keeps that Guid and the
 * schema but drops the rows. Sorting compares ReportTableName.Position. A ReportTableName is built
 * either from a row of a report-names table or from a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using VALSALOR.PlmJobManager.JobServer.My;

namespace VALSALOR.PlmJobManager.JobServer.Reporting
{
    public class ReportTable : IComparable, IComparable<ReportTable>
    {
        private readonly Guid _tableId;
        public DataTable Table { get; private set; }

        public IEnumerable<ReportTableColumn> VisibleColumns { get; set; }

        public ReportTableName ReportTableName { get; private set; }

        /// <summary>
        /// Chains to the three-argument constructor first, then replaces its null column list with
        /// one entry per DataTable column, all marked visible.
        /// </summary>
        public ReportTable(DataTable table, ReportTableName reportTableName)
            : this(table, reportTableName, null)
        {
            var tempVisibleColums = new List<ReportTableColumn>();

            foreach (DataColumn column in table.Columns)
            {
                tempVisibleColums.Add(new ReportTableColumn()
                {
                    Name = column.ColumnName,
                    Visibility = true
                });
            }

            VisibleColumns = tempVisibleColums;
        }

        /// <summary>
        /// Renames the passed DataTable to reportTableName.Name, which changes the caller's table
        /// object; a null reportTableName throws NullReferenceException here.
        /// </summary>
        public ReportTable(DataTable table, ReportTableName reportTableName, IEnumerable<ReportTableColumn> visibleColumns)
        {
            _tableId = Guid.NewGuid();
            Table = table;
            ReportTableName = reportTableName;
            Table.TableName = reportTableName.Name;
            VisibleColumns = visibleColumns;
        }

        /// <summary>
        /// Prototyp-Konstruktor
        /// </summary>
        /// <param name="tableId">Table-ID bleibt erhalten!</param>
        private ReportTable(Guid tableId)
        {
            _tableId = tableId;
        }

        public Guid TableId { get { return _tableId; } }

        public ReportTable CloneWithEmptyDataTable()
        {
            var clone = new ReportTable(this.TableId);
            clone.ReportTableName = this.ReportTableName;
            clone.VisibleColumns = this.VisibleColumns;

            // DataTable.Clone copies columns and constraints but no rows. The clone also shares
            // TableId and the same VisibleColumns reference.
            clone.Table = this.Table.Clone();
            clone.Table.TableName = this.Table.TableName;

            return clone;
        }

        /// <summary>
        /// Orders tables by ReportTableName.Position, ascending; equal positions compare as 0.
        /// </summary>
        public int CompareTo(ReportTable other)
        {
            var position = ReportTableName.Position;
            return position.CompareTo(other.ReportTableName.Position);
        }

        /// <summary>
        /// Any object that is not a ReportTable, null included, compares as equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is ReportTable)
            {
                return CompareTo((ReportTable)(obj));                
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Container für Informationen für die anzuzeigenden Tabellenspalten
    /// </summary>
    public class ReportTableColumn
    {
        /// <summary>
        /// Spaltenname
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Spaltensichtbarkeit
        /// </summary>
        public bool Visibility { get; set; }

        /// <summary>
        /// Spaltenausrichtung (left/center/right)
        /// </summary>
        public HorizontalAlignment HorizontalAlignment { get; }
    }

    public class ReportTableName
    {
        public int Position { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        private ReportTableName() { }

        private ReportTableName(int position, string name, string description)
        {
            Position = position;
            Name = name;
            Description = description;
        }

        public static ReportTableName FromReportNamesRow(DataRow reportNamesRow)
        {
            // A missing column, or a Position that cannot convert to int, ends in the catch and
            // returns null instead of throwing.
            try
            {
                return new ReportTableName(Convert.ToInt32(reportNamesRow["Position"]), reportNamesRow["Name"].ToString(),
                                              reportNamesRow["Description"].ToString());

            }
            catch
            {
                return null;
            }
        }

        public static ReportTableName FromTable(DataTable dataTable)
        {
            if (dataTable != null)
            {
                // Uses position 0 and a description built from the table's name and namespace; for
                // example, a table Orders in namespace Sales gives "Table Orders in Namespace
                // Sales".
                return new ReportTableName(0, dataTable.TableName,
                                              string.Format("Table {0} in Namespace {1}", dataTable.TableName,
                                                            dataTable.Namespace));
            }
            else
            {
                return null;
            }
        }
    }
}
