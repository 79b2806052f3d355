/*
 * Marks a class, possibly several times, with a tab caption and its property control, given as a
 * Type or a type name, and passes the caption through a lookup on read.
 */
namespace Infragistics.Shared
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
    internal sealed class PropertyPageTabAttribute3 : UltraPropertyPageAttribute
    {
        public PropertyPageTabAttribute3(string tabCaption, Type ultraPropControlType) : base(tabCaption, ultraPropControlType)
        {
        }

        public PropertyPageTabAttribute3(string tabCaption, string ultraPropControlType) : base(tabCaption, ultraPropControlType)
        {
        }

        public override string TabCaption
        {
            get
            {
                // Each read passes the stored caption to eh.GetUncustomizedString with a null
                // first argument instead of returning it directly.
                return eh.GetUncustomizedString(null, base.TabCaption);
            }
        }
    }
}
