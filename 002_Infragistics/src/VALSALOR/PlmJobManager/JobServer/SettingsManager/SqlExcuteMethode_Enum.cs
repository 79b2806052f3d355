namespace VALSALOR.PlmJobManager.JobServer.SettingsManager
{
    /// <summary>
    /// How a T-SQL script list is run: through the osql command in a visible console window.
    /// </summary>
    public enum SqlExcuteMethode_Enum
    {
        TSQLCmdCall_Visible = 0
    }
}
