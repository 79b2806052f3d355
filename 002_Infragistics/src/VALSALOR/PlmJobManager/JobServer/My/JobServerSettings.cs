/*
 * Provides one shared application-settings object for the job server, created when the type
 * initializes and handed out through a static accessor.
 */
namespace VALSALOR.PlmJobManager.JobServer.My {
    
    
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0" +
        ".0.0")]
    internal sealed class JobServerSettings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Wrapped by Synchronized, so callers of Default share one instance whose settings access
        /// is synchronized across threads.
        /// </summary>
        private static JobServerSettings defaultInstance = ((JobServerSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new JobServerSettings())));
        
        public static JobServerSettings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
