/*
 * A named list of cell formats, used for ColumnDefinition.CellFormats; it adds no members.
 */
using System.Collections.Generic;

namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
	public class ColumnDefinitionCellFormats : List<ColumnDefinitionCellFormat>
	{
	}
}
