/*
 * Provides the My-namespace application object as an empty subclass of Visual Basic's
 * ApplicationBase, inheriting its behavior and adding none.
 */
namespace VALSALOR.PlmJobManager.CBConfig_Settings.My
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase
    {
    }
}
