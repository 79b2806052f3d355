/*
 * Formats a ProcessGroup as a one-line summary for a property grid and passes every other
 * conversion to the PropertySorter base.
 */
namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
    using VALSALOR.Tools.OrderedPropertyGrid;
    using Microsoft.VisualBasic;
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Text;

    public class ProcessGroupConverter : PropertySorter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Adds ProcessGroup as an accepted destination type on top of whatever the base
            // accepts.
            return ((destinationType == typeof(VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup)) || base.CanConvertTo(context, destinationType));
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Example: Name "Print", Active true and AvailableInJobPlaner true give "Print
            // (active, JobPlaner)"; when the group is inactive and unplanned, the result is "Print
            // (inactive)".
            if (destinationType == typeof(string))
            {
                if (value is VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup)
                {
                    VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup group = (VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig.ProcessGroup) value;
                    StringBuilder builder = new StringBuilder();
                    builder.Append(group.Name);
                    builder.Append(" (");
                    // Interaction.IIf returns object, so ToString turns the chosen text back into
                    // a string.
                    builder.Append(Interaction.IIf(group.Active, "active", "inactive").ToString());
                    if (group.AvailableInJobPlaner)
                    {
                        builder.Append(", JobPlaner");
                    }
                    builder.Append(")");
                    return builder.ToString();
                }
                // Values that are not ProcessGroup, and all other destination types, fall back to
                // the base conversion.
                return base.ConvertTo(context, culture, RuntimeHelpers.GetObjectValue(value), destinationType);
            }
            return base.ConvertTo(context, culture, RuntimeHelpers.GetObjectValue(value), destinationType);
        }
    }
}
