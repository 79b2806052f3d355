/*
 * An empty internal subclass that takes all of its behavior from the Visual Basic ApplicationBase.
 */
using Microsoft.VisualBasic.ApplicationServices;

namespace VALSALOR.PlmJobManager.JobServer.My
{
    /// <summary>
    /// This attribute hides the class from editor member listings.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
    internal class MyApplication2 : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase
    {
    }
}
