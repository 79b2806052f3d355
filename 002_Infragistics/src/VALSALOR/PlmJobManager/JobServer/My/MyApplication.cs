/*
 * Declares two internal subclasses of the Visual Basic runtime's application and computer service
 * types, ApplicationBase and Computer, that add no members of their own, so all they offer comes
 * from those base classes.
 */
using Microsoft.VisualBasic.CompilerServices;

namespace VALSALOR.PlmJobManager.JobServer.My
{
    /// <summary>
    /// EditorBrowsableState.Never keeps this type out of editor member lists, though code can still
    /// use it.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
    internal class MyApplication4 : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase {

        public MyApplication4() {
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
    internal class MyComputer4 : global::Microsoft.VisualBasic.Devices.Computer {

        [global::System.Diagnostics.DebuggerHidden()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer4() :
            base() {
        }
    }
}
