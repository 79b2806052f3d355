namespace Infragistics.Shared {
    
    
    /// <summary>
    /// AllowMultiple lets one page class carry several of these attributes, so the same page can be
    /// registered as a tab on more than one control type.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple=true)]
    internal sealed class LocalizedTabPageAttribute : UltraPropertyPageAttribute {
        
        /// <summary>
        ///Construct a new instance of the attribute with the caption and the controltype
        ///</summary>
        ///<param name='tabCaption'>Text to display in the tab</param>
        ///<param name='ultraPropControlType'>Type of control this page can be added to</param>
        public LocalizedTabPageAttribute(string tabCaption, System.Type ultraPropControlType) : 
                base(tabCaption, ultraPropControlType) {
        }
        
        /// <summary>
        ///Construct a new instance of the attribute with the caption and the control name
        ///</summary>
        ///<param name='tabCaption'>Text to display in the tab</param>
        ///<param name='ultraPropControlType'>Name of the control type this page can be added to</param>
        public LocalizedTabPageAttribute(string tabCaption, string ultraPropControlType) : 
                base(tabCaption, ultraPropControlType) {
        }
        
        /// <summary>
        ///Accessor for the Tab Caption
        ///Can be used by the derived classes to return a non-cultured specific string
        ///</summary>
        ///<value>Text to Display in Tab</value>
        public override string TabCaption {
            // The caption is recomputed from the constructor's text on every read; nothing is
            // cached here, so each access repeats the lookup.
            get {
                return fr.GetUncustomizedString(null, base.TabCaption);
            }
        }
    }
}
