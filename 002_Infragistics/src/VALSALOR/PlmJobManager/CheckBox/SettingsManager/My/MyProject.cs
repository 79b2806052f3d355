using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager.My
{
    /// <summary>
    /// The Visual Basic My accessor of the CheckBox Settings Manager: the application (its Main
    /// runs it), the default form instances and the computer services.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [GeneratedCode("MyTemplate", "8.0.0.0")]
    internal static class MyProject
    {
        private static readonly MyApplication m_Application = new MyApplication();
        private static readonly MyComputer m_Computer = new MyComputer();
        private static readonly MyForms m_Forms = new MyForms();

        internal static MyApplication Application
        {
            [DebuggerHidden]
            get { return m_Application; }
        }

        internal static MyComputer Computer
        {
            [DebuggerHidden]
            get { return m_Computer; }
        }

        internal static MyForms Forms
        {
            [DebuggerHidden]
            get { return m_Forms; }
        }

        /// <summary>
        /// One default instance per form, made on first use and made again once the previous one
        /// is disposed (as Visual Basic's My.Forms does).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal sealed class MyForms
        {
            private CheckBoxSettingsManager_frm m_CheckBoxSettingsManager_frm;
            private SplashScreen m_SplashScreen;

            public CheckBoxSettingsManager_frm CheckBoxSettingsManager_frm
            {
                [DebuggerHidden]
                get { return m_CheckBoxSettingsManager_frm = Create__Instance__(m_CheckBoxSettingsManager_frm); }
            }

            public SplashScreen SplashScreen
            {
                [DebuggerHidden]
                get { return m_SplashScreen = Create__Instance__(m_SplashScreen); }
            }

            private static T Create__Instance__<T>(T instance) where T : Form, new()
            {
                if (instance == null || instance.IsDisposed)
                {
                    return new T();
                }
                return instance;
            }
        }
    }
}
