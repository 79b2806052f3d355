/*
 * Shows an object's properties in a fixed order in a property grid. GetProperties reads each
 * property's PropertyOrderAttribute, sorts by its Order and then by ordinal name, and hands the
 * resulting name list to the collection's Sort.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace VALSALOR.Tools.OrderedPropertyGrid
{
    /// <summary>
    /// An expandable converter that lists the properties in the order of their
    /// PropertyOrderAttribute; properties without one follow, then the name decides.
    /// </summary>
    public class PropertySorter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection Properties = TypeDescriptor.GetProperties(value, attributes);
            var Ordered = Properties.Cast<PropertyDescriptor>()
                .Select(pd =>
                {
                    // A property without the attribute gets int.MaxValue, so it sorts after every
                    // attributed one. Equal orders fall back to ordinal name, so with both at 1
                    // "B" comes before "a".
                    var OrderAttr = (PropertyOrderAttribute)pd.Attributes[typeof(PropertyOrderAttribute)];
                    return new { Name = pd.Name, Order = OrderAttr == null ? int.MaxValue : OrderAttr.Order };
                })
                .OrderBy(p => p.Order)
                .ThenBy(p => p.Name, StringComparer.Ordinal)
                .Select(p => p.Name)
                .ToArray();
            return Properties.Sort(Ordered);
        }
    }
}
