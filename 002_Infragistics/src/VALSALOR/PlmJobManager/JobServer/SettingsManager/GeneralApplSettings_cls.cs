namespace VALSALOR.PlmJobManager.JobServer.SettingsManager
{
    /// <summary>
    /// The general application part of <see cref="Settings_cls"/>; it holds no values yet.
    /// </summary>
    public class GeneralApplSettings_cls
    {
    }
}
