/*
 * Ordered list of cell formats, held by a ColumnDefinition's CellFormats property.
 */
using System.Collections.Generic;

namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
    public class ColumnDefinitionCellFormats : List<ColumnDefinitionCellFormat>
    {
        public ColumnDefinitionCellFormats() : base() { }
    }
}
