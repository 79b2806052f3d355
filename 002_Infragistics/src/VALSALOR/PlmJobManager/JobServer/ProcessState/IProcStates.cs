using System.Collections.Generic;

namespace VALSALOR.PlmJobManager.JobServer.ProcessState
{
	/// <summary>
	/// A list of process states as ProcStates hands it out (Basic, Common, IncludingCommon).
	/// </summary>
	public interface IProcStates : IList<ProcState>
	{
		bool TryGet(string byProcStateName, ref ProcState procState);
	}
}
