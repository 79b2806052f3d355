/*
 * Exposes Visual Basic's Computer device object to the My namespace through an empty subclass. Its
 * hidden, debugger-skipped public constructor only runs the base constructor, so all behavior
 * comes from Computer.
 */
namespace VALSALOR.PlmJobManager.CBConfig_Settings.My
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyComputer : global::Microsoft.VisualBasic.Devices.Computer
    {

        [global::System.Diagnostics.DebuggerHiddenAttribute(), global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer()
        {
        }
    }
}
