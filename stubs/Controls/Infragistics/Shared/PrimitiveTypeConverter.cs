// Stand-in for the absent part of the controls library: the type converter of object-typed properties that hold a primitive value.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.Shared
{
	/// <summary>Shows an object-typed value as text and takes typed text back as a string.</summary>
	public class PrimitiveTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
				return value;
			return base.ConvertFrom(context, culture, value);
		}
	}
}
