/*
 * An empty internal subclass of the Visual Basic Computer device helpers that adds only a public
 * parameterless constructor.
 */
using System.Diagnostics;
using Microsoft.VisualBasic.Devices;

namespace VALSALOR.PlmJobManager.JobServer.My
{
/// <summary>
/// Like the application class, this class is hidden from editor member listings.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
internal class MyComputer2 : global::Microsoft.VisualBasic.Devices.Computer {

        /// <summary>
        /// The empty constructor only runs the base Computer constructor, and the debugger steps
        /// over it.
        /// </summary>
        [global::System.Diagnostics.DebuggerHiddenAttribute()]
[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
public MyComputer2() {
        }

    }
}
