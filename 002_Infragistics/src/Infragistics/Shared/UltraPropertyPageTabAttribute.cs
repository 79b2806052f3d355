/*
 * Attribute, allowed several times per class, that pairs a tab caption with a property page
 * control type and returns the caption through StringUncustomizer on every read.
 */
using System;

namespace Infragistics.Shared
{
    #region UltraPropertyPageTabAttribute Attribute; Act as TabCaption manager.

    /// <summary>
    /// Overridden version of UltraPropertyPageAttribute. Acts as a TabCaption manager.
    /// </summary>
    [AttributeUsage( AttributeTargets.Class, AllowMultiple = true )]
    internal sealed class UltraPropertyPageTabAttribute : 

Infragistics.Shared.UltraPropertyPageAttribute
    {
        #region Constructor

        /// <summary>
        /// Forwards both arguments unchanged to the base attribute; this class keeps no state of
        /// its own.
        /// </summary>
        public UltraPropertyPageTabAttribute( string tabCaption, System.Type ultraPropControlType )
            :
            base( tabCaption, ultraPropControlType )
        {
        }

        /// <summary>
        /// Same as the Type overload but takes the control type as a string.
        /// </summary>
        public UltraPropertyPageTabAttribute( string tabCaption, string ultraPropControlType )
            :
            base( tabCaption, ultraPropControlType )
        {
        }

        #endregion // Constructor

        #region TabCaption

        /// <summary>
        /// Overridden
        /// </summary>
        public override string TabCaption
        {
            get
            {
                // The cast on null picks the CultureInfo overload, so the stored caption is passed
                // through the uncustomizer with no culture given.
                return StringUncustomizer.GetUncustomizedString( (System.Globalization.CultureInfo)null, base.TabCaption );
            }
        }

        #endregion // TabCaption
    }

    #endregion // UltraPropertyPageTabAttribute Attribute; Act as TabCaption manager.
}
