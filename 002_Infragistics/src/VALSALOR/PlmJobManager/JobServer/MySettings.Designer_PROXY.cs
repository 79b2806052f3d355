/*
 * Exposes the shared JobServerSettings.Default instance through one static Settings property, so
 * callers reach application settings without naming the settings class.
 */
namespace VALSALOR.PlmJobManager.JobServer
{
    using System.ComponentModel.Design;
    using System.Diagnostics;
    using System.Resources;

    namespace My
    {
        [DebuggerNonUserCode]
        internal static class AppSettingsAccessor
        {
            [HelpKeyword("My.Settings")]
            internal static JobServerSettings Settings
            {
                get
                {
                    return JobServerSettings.Default;
                }
            }
        }
    }
}
