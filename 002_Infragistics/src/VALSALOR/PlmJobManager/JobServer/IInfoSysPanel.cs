namespace VALSALOR.PlmJobManager.JobServer
{
    /// <summary>
    /// Marks the info/log panel logic of the job server (JF_InfoSys): the log text box, the
    /// status-bar texts and the progress bar of an <see cref="InfoSys_uc"/>.
    /// </summary>
    public interface IInfoSysPanel
    {
    }
}
