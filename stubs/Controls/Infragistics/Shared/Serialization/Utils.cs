// Stand-in for the absent part of the controls library: writing and reading property values in serialization data.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Infragistics.Shared.Serialization
{
	/// <summary>Writes property values into serialization data and reads them back with their types.</summary>
	public static class Utils
	{
		/// <summary>Adds the value under the name (an enum value by its name).</summary>
		public static void SerializeProperty(SerializationInfo info, string name, object value)
		{
			// Enum values are kept by name: mono's XML (SOAP) formatter reads an enum member of an
			// ISerializable object back as 0. DeserializeProperty turns the name back into the value.
			info.AddValue(name, value is Enum ? value.ToString() : value);
		}

		/// <summary>Adds an object-typed value under the name (kept with its own type).</summary>
		public static void SerializeObjectProperty(SerializationInfo info, string name, object value)
		{
			info.AddValue(name, value, typeof(object));
		}

		/// <summary>
		/// The entry's value as the type: as it is when it has the type, else converted (enums
		/// from their name or number). <paramref name="defaultValue"/> when it cannot be converted.
		/// </summary>
		public static object DeserializeProperty(SerializationEntry entry, Type type, object defaultValue)
		{
			object value = entry.Value;
			if (value == null)
				return type.IsValueType ? defaultValue : null;
			if (type.IsInstanceOfType(value))
				return value;
			try
			{
				if (type.IsEnum)
				{
					string text = value as string;
					return text != null ? Enum.Parse(type, text) : Enum.ToObject(type, value);
				}
				if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
					return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
				TypeConverter converter = TypeDescriptor.GetConverter(type);
				if (converter.CanConvertFrom(value.GetType()))
					return converter.ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, value);
			}
			catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is ArgumentException || ex is OverflowException || ex is NotSupportedException)
			{
			}
			return defaultValue;
		}

		/// <summary>The value of the enumerator's current entry as the type (see the overload for an entry).</summary>
		public static object DeserializeProperty(SerializationInfoEnumerator enumerator, Type type, object defaultValue)
		{
			return DeserializeProperty(enumerator.Current, type, defaultValue);
		}

		/// <summary>The entry's value as it was written.</summary>
		public static object DeserializeObjectProperty(SerializationEntry entry)
		{
			return entry.Value;
		}
	}
}
