// Stand-in for the absent part of the controls library: base of the library's disposable objects and its value conversion.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.Shared
{
	public abstract class DisposableObject : IDisposable
	{
		private bool disposed;

		public bool Disposed
		{
			get { return this.disposed; }
		}

		public static object ConvertValue(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
				return value;
			if (type.IsEnum)
				return value is string ? Enum.Parse(type, (string)value, true) : Enum.ToObject(type, value);
			TypeConverter converter = TypeDescriptor.GetConverter(type);
			if (converter != null && converter.CanConvertFrom(value.GetType()))
				return converter.ConvertFrom(null, CultureInfo.InvariantCulture, value);
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		public void Dispose()
		{
			if (this.disposed)
				return;
			this.OnDispose();
			this.disposed = true;
		}

		protected virtual void OnDispose()
		{
		}
	}
}
