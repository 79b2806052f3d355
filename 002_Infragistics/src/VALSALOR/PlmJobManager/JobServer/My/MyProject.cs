using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;

namespace VALSALOR.PlmJobManager.JobServer.My
{
    /// <summary>
    /// The Visual Basic My accessor of the job server: application info (version, folder) and the
    /// computer services (name, file system, registry).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [GeneratedCode("MyTemplate", "8.0.0.0")]
    internal static class MyProject
    {
        private static readonly MyApplication m_Application = new MyApplication();
        private static readonly MyComputer m_Computer = new MyComputer();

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
    }
}
