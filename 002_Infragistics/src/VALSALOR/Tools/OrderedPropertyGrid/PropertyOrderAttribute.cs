using System;

namespace VALSALOR.Tools.OrderedPropertyGrid
{
    /// <summary>
    /// The place of a property in a property grid sorted by PropertySorter (smaller first).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        public PropertyOrderAttribute(int Order_p)
        {
            Order = Order_p;
        }

        public int Order { get; private set; }
    }
}
