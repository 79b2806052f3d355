/*
 * Holds one shared customizer instance, created once when the class initializes.
 */
using Infragistics.Shared;

internal class ResourceCustomizerHolder {
    
    internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}
