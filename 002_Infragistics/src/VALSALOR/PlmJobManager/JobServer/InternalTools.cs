using VALSALOR.PlmJobManager.JobServer.SettingsManager;
using VALSALOR.Tools;

namespace InternalTools
{
    /// <summary>
    /// The program-wide settings: the <see cref="Settings_cls"/> that the start registered in the
    /// Unity container under "MyAppl_Settings". Every read resolves it again, so a newly
    /// registered instance is seen at once; with none registered the read throws.
    /// </summary>
    public static class MyAppl_Settings
    {
        public static MyAppl_ServerSettings_cls ServerSettings
        {
            get
            {
                return Settings_cls.GetFromUnity().ServerSettings;
            }
        }

        public static JF_Return_cls JobClientSettingsXML_Create()
        {
            return Settings_cls.GetFromUnity().JobClientSettingsXML_Create();
        }
    }
}
