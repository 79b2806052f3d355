/*
 * Plain list of ProcessGroup objects that ProcessGroupSettings searches by column key.
 */
using System.Collections.Generic;

namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
	public class ProcessGroups : List<ProcessGroupConfig.ProcessGroup>
	{
		public ProcessGroups()
			: base()
		{
		}
	}
}
