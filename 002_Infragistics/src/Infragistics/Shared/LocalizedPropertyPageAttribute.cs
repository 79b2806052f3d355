/*
 * Marks a class, possibly several times, with a property page given by a tab caption and a control
 * type or type name, and reports the caption through a string lookup instead of as passed.
 */
namespace Infragistics.Shared
{
    using Infragistics.Win.UltraWinSchedule;
    using System;
    using System.Globalization;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
    internal sealed class LocalizedPropertyPageAttribute : UltraPropertyPageAttribute
    {
        public LocalizedPropertyPageAttribute(string tabCaption, Type ultraPropControlType) : base(tabCaption, ultraPropControlType)
        {
        }

        public LocalizedPropertyPageAttribute(string tabCaption, string ultraPropControlType) : base(tabCaption, ultraPropControlType)
        {
        }

        /// <summary>
        /// Callers reading TabCaption get the result of that lookup, with the constructor's caption
        /// serving only as its key.
        /// </summary>
        public override string TabCaption
        {
            get
            {
                return es.GetUncustomizedString((CultureInfo)null, base.TabCaption);
            }
        }
    }
}
