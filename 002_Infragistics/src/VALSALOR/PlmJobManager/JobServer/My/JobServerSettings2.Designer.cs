namespace VALSALOR.PlmJobManager.JobServer.My {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0" +
        ".0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::Microsoft.VisualBasic.CompilerServices.OptionText()]
    internal sealed class JobServerSettings2 : global::System.Configuration.ApplicationSettingsBase {
        
        private static JobServerSettings2 defaultInstance = ((JobServerSettings2)(global::System.Configuration.SettingsBase.Synchronized(new JobServerSettings2())));
        
        #region ?????я????????????
        public static JobServerSettings2 Default {
            get {
                return defaultInstance;
            }
        }
        #endregion
    }
}
