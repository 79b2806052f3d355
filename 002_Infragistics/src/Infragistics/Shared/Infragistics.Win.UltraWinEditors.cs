/*
 * Attribute for classes that stores a tab caption and control type in its base class, and returns
 * the caption passed through cw.GetUncustomizedString when read.
 */
namespace Infragistics.Shared
{
    using System;

    /// <summary>
    /// AllowMultiple lets one class carry several of these attributes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
    internal sealed class LocalizedTabCaptionAttribute3 : UltraPropertyPageAttribute
    {
        public LocalizedTabCaptionAttribute3(string tabCaption, Type ultraPropControlType) : base(tabCaption, ultraPropControlType)
        {
        }

        public LocalizedTabCaptionAttribute3(string tabCaption, string ultraPropControlType) : base(tabCaption, ultraPropControlType)
        {
        }

        /// <summary>
        /// Each read goes through the call below; the stored base caption itself stays unchanged.
        /// </summary>
        public override string TabCaption
        {
            get
            {
                return cw.GetUncustomizedString(null, base.TabCaption);
            }
        }
    }
}
