// Stand-in for the absent part of the controls library: an integer setting that can be left to its default.
using System;

namespace Infragistics.Win
{
	/// <summary>An integer setting that can be left to its default (<see cref="Default"/>).</summary>
	[Serializable]
	public struct DefaultableInteger : IEquatable<DefaultableInteger>
	{
		private readonly int value;
		private readonly bool isSet;

		/// <summary>The value that is left to the default.</summary>
		public static readonly DefaultableInteger Default = new DefaultableInteger();

		public DefaultableInteger(int value)
		{
			this.value = value;
			this.isSet = true;
		}

		public bool IsDefault
		{
			get { return !this.isSet; }
		}

		/// <summary>The value; throws <see cref="InvalidOperationException"/> when it is left to the default.</summary>
		public int Value
		{
			get
			{
				if (!this.isSet)
					throw new InvalidOperationException("The value is left to its default.");
				return this.value;
			}
		}

		public static implicit operator DefaultableInteger(int value)
		{
			return new DefaultableInteger(value);
		}

		public static bool operator ==(DefaultableInteger left, DefaultableInteger right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(DefaultableInteger left, DefaultableInteger right)
		{
			return !left.Equals(right);
		}

		public bool Equals(DefaultableInteger other)
		{
			return this.isSet == other.isSet && (!this.isSet || this.value == other.value);
		}

		public override bool Equals(object obj)
		{
			return obj is DefaultableInteger && this.Equals((DefaultableInteger)obj);
		}

		public override int GetHashCode()
		{
			return this.isSet ? this.value : int.MinValue;
		}

		public override string ToString()
		{
			return this.isSet ? this.value.ToString() : "Default";
		}
	}
}
