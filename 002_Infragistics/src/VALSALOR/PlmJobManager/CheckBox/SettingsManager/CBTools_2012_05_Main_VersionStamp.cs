/*
 * Exposes a fixed version stamp string through a static property, with no state or other
 * behaviour.
 */
namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager {
    using Microsoft.VisualBasic.CompilerServices;

    public class CBTools_2012_05_Main_VersionStamp {

        public CBTools_2012_05_Main_VersionStamp() {
        }

        public static string VersionStampStatic {
            get { return "(V2013-11-09.01)"; }
        }
    }
}
