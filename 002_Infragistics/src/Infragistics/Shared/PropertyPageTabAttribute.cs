/*
 * Marks a class with property-page tabs, each pairing a caption with a control type given as a
 * Type or a type-name string, and sends the caption through a lookup before returning it.
 */
namespace Infragistics.Shared {

    /// <summary>
    /// AllowMultiple lets one class carry several of these attributes, one per tab.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple=true)]
    internal sealed class PropertyPageTabAttribute : Infragistics.Shared.UltraPropertyPageAttribute {
        
        public PropertyPageTabAttribute(string tabCaption, System.Type ultraPropControlType) : 
                base(tabCaption, ultraPropControlType) {
        }
        
        public PropertyPageTabAttribute(string tabCaption, string ultraPropControlType) : 
                base(tabCaption, ultraPropControlType) {
        }
        
        public override string TabCaption {
            get {
                // The stored caption is not returned directly: it goes to GetUncustomizedString
                // with a null culture argument, and callers get that method's result.
                return Infragistics.Win.Misc.SR.GetUncustomizedString((System.Globalization.CultureInfo)null, base.TabCaption);
            }
        }
    }
}
