/*
 * Serializable list of process groups that adds no members of its own.
 */
namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Collections.Generic;

    [Serializable, OptionText]
    public class ProcessGroups : List<ProcessGroup>
    {
    }
}
