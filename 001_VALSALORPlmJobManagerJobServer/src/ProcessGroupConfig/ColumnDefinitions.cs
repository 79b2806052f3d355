/*
 * Ordered list of ColumnDefinition entries with only a default constructor.
 */
using System.Collections.Generic;

namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
	public class ColumnDefinitions : List<ColumnDefinition>
	{
	    public ColumnDefinitions(): base() { }
	}
}
