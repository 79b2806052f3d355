/*
 * Exposes the default JobServerSettings instance through a static Settings property, so code in
 * this namespace reaches the shared settings through one accessor.
 */
#region

using System.Windows.Forms;
using System.Xml.Serialization;

using VALSALOR.PlmJobManager.JobServer.SettingsManager;
using VALSALOR.PlmJobManager.OnDemand.ParamsPanel.Contract;
using VALSALOR.Tools;

#endregion

namespace VALSALOR.PlmJobManager.JobServer.My
{
    [Microsoft.VisualBasic.HideModuleName]
    [System.Diagnostics.DebuggerNonUserCode]
    internal static class SettingsAccessModule
    {
        [System.ComponentModel.Design.HelpKeyword("My.Settings")]
        internal static JobServerSettings Settings
        {
            get
            {
                return JobServerSettings.Default;
            }
        }
    }
}
