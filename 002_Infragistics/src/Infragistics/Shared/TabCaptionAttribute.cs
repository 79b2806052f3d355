/*
 * Marks a class, possibly several times over, with a tab caption and a property page control type,
 * and resolves the caption through UncustomizedStringProvider each time it is read.
 */
#region Using directives

using System;

#endregion

namespace Infragistics.Shared
{
    /// <summary>
    /// Localizable version of UltraPropertyPageAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    internal sealed class TabCaptionAttribute : UltraPropertyPageAttribute
    {
        #region Constructors

        #region TabCaptionAttribute(string tabCaption, Type ultraPropControlType)

        /// <summary>
        /// Takes the control as a Type object.
        /// </summary>
        public TabCaptionAttribute(string tabCaption, Type ultraPropControlType)
            : base(tabCaption, ultraPropControlType)
        {
        }

        #endregion TabCaptionAttribute(string tabCaption, Type ultraPropControlType)

        #region TabCaptionAttribute(string tabCaption, string ultraPropControlType)

        /// <summary>
        /// Takes the control type as a string.
        /// </summary>
        public TabCaptionAttribute(string tabCaption, string ultraPropControlType)
            : base(tabCaption, ultraPropControlType)
        {
        }

        #endregion TabCaptionAttribute(string tabCaption, string ultraPropControlType)

        #endregion Constructors

        #region Properties

        #region TabCaption

        /// <summary>
        /// Callers get what GetUncustomizedString returns for the base caption with a null first
        /// argument, not the constructor's text.
        /// </summary>
        public override string TabCaption { get { return UncustomizedStringProvider.GetUncustomizedString(null, base.TabCaption); } }
        #endregion TabCaption

        #endregion Properties
    }
}
