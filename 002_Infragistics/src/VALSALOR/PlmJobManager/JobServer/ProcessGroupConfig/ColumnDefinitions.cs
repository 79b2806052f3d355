/*
 * A named list of column definitions; it adds no members to List.
 */
using System.Collections.Generic;

namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
	public class ColumnDefinitions : List<ColumnDefinition>
	{
	}
}
