/*
 * Type converter that lets a property grid show a ProcessGroup as a one-line summary of its name
 * and flags; all other conversions go to the PropertySorter base.
 */
using System;
using System.Linq;
using System.Text;
using VALSALOR.Tools.OrderedPropertyGrid;
using System.ComponentModel;
using VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig;

namespace VALSALOR.PlmJobManager.JobServer.ProcessGroupConfig
{
	public class ProcessGroupConverter : PropertySorter
	{
		
		public ProcessGroupConverter()
			: base()
		{
			
		}
		
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(ProcessGroup))
				return true;
			
			return base.CanConvertTo(context, destinationType);
		}
		
		/// <summary>
		/// Example: Name "Export", Active true and AvailableInJobPlaner false give "Export
		/// (active)". With both flags true the result is "Export (active, JobPlaner)".
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if ((destinationType == typeof(System.String)) && (value is ProcessGroup))
			{
				ProcessGroup ProcessGroup_Local = (ProcessGroup)value;
				
				System.Text.StringBuilder StringBuilder_Local = new System.Text.StringBuilder();
				StringBuilder_Local.Append(ProcessGroup_Local.Name);
				StringBuilder_Local.Append(" (");
				// IIf returns object, hence the ToString call.
				StringBuilder_Local.Append(Microsoft.VisualBasic.Interaction.IIf(ProcessGroup_Local.Active, "active", "inactive").ToString());
				if (ProcessGroup_Local.AvailableInJobPlaner)
					StringBuilder_Local.Append(", JobPlaner");
				StringBuilder_Local.Append(")");

				return StringBuilder_Local.ToString();

			}
			
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
