// Stand-in for the absent part of the controls library: its property-grid category attribute `cz`, whose name is looked up by key.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>A property-grid category whose name is looked up by key in the assembly's string tables.</summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class cz : CategoryAttribute
	{
		public cz(string category) : base(category)
		{
		}

		protected override string GetLocalizedString(string value)
		{
			return EmbeddedStringTable.GetString(null, value);
		}
	}
}
