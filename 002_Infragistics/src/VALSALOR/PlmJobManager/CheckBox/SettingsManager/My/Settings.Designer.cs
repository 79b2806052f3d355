namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager.My
{

    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed class MySettingsProperty
    {

        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
        internal static global::VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.MySettings Settings
        {
            get
            {
                return global::VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.MySettings.Default;
            }
        }
    }
}

namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager.My
{

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal sealed class MySettings : global::System.Configuration.ApplicationSettingsBase
    {

        private static bool addedHandler;

        private static MySettings defaultInstance = ((MySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings())));

        private static object addedHandlerLockObject = global::System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(new object());

        public MySettings()
        {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private static void AutoSaveSettings(global::System.Object sender, global::System.EventArgs e)
        {
            if (MyProject.Application.SaveMySettingsOnExit)
            {
                global::VALSALOR.PlmJobManager.CheckBox.SettingsManager.My.MySettingsProperty.Settings.Save();
            }
        }

        public static MySettings Default
        {
            get
            {
                if (!addedHandler)
                {
                    lock (addedHandlerLockObject)
                    {
                        if (!addedHandler)
                        {
                            MyProject.Application.Shutdown += AutoSaveSettings;
                            addedHandler = true;
                        }
                    }
                }

                return defaultInstance;
            }
        }
    }
}
