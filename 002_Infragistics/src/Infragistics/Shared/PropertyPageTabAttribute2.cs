/*
 * Marks a class, possibly several times, with a property page tab whose caption is passed through
 * UncustomizedStringHelper on every read.
 */
using System;
using System.Globalization;

namespace Infragistics.Shared
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    internal sealed class PropertyPageTabAttribute2 : UltraPropertyPageAttribute
    {
        public PropertyPageTabAttribute2(String tabCaption, Type ultraPropControlType) : base(tabCaption, ultraPropControlType)
        { }

        public PropertyPageTabAttribute2(String tabCaption, String ultraPropControlType) : base(tabCaption, ultraPropControlType)
        { }

        public override String TabCaption
        {
            // The cast makes the null argument pick the helper overload that takes a CultureInfo,
            // so no culture is supplied.
            get { return UncustomizedStringHelper.GetUncustomizedString((CultureInfo)null, base.TabCaption); }
        }
    }
}
