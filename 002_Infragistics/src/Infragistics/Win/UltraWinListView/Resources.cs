/*
 * Static lookups for localized strings and objects, each delegating to the shared resource store
 * by name, plus access to the one customizer instance kept in a separate holder class.
 */
namespace Infragistics.Win.UltraWinListView {
    using Infragistics.Shared;
    using System.Resources;
    
    
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public class Resources {
        
        /// <summary>
        /// The private constructor blocks instances, so every member is reached statically.
        /// </summary>
        private Resources() {
        }
        
        public static Infragistics.Shared.ResourceCustomizer Customizer {
            get {
                // Every call returns the same instance, created once in the holder's static
                // readonly field.
                return global::ResourceCustomizerHolder.Customizer;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static string GetString(string name, params object[] args) {
            // The argument array is forwarded together with the name, so callers can supply values
            // for the named string.
            return Infragistics.Shared.ResourceStrings.GetString(name, ((object[])(args)));
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static string GetString(string name) {
            return Infragistics.Shared.ResourceStrings.GetString(name);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static object GetObject(string name) {
            return Infragistics.Shared.ResourceStrings.GetObject(name);
        }
    }
}
