// Stand-in for the absent part of the controls library: a settings object with a key that finds it in its collection.
using System;

namespace Infragistics.Shared
{
	/// <summary>A <see cref="SubObjectBase"/> with a key that finds it in its keyed collection.</summary>
	[Serializable]
	public abstract class KeyedSubObjectBase : SubObjectBase
	{
		private string key = string.Empty;

		protected KeyedSubObjectBase()
		{
		}

		protected KeyedSubObjectBase(string key)
		{
			this.key = key ?? string.Empty;
		}

		/// <summary>The key ("" when none).</summary>
		public virtual string Key
		{
			get { return this.key; }
			set { this.key = value ?? string.Empty; }
		}

		public override string ToString()
		{
			return this.Key;
		}
	}
}
