// Stand-in for the absent part of the controls library: base of the library's disposable objects and its value conversion.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.Shared
{
	public abstract class DisposableObject : IDisposable
	{
		private bool disposed;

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

		/// <summary>Whether the type's assembly is signed with the same public key as this library's.</summary>
		public static bool HasSamePublicKey(Type type)
		{
			byte[] own = typeof(DisposableObject).Assembly.GetName().GetPublicKeyToken() ?? new byte[0];
			byte[] other = type.Assembly.GetName().GetPublicKeyToken() ?? new byte[0];
			if (own.Length != other.Length)
				return false;
			for (int i = 0; i < own.Length; i++)
			{
				if (own[i] != other[i])
					return false;
			}
			return true;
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
