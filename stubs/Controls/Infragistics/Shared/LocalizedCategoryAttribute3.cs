// Stand-in for the absent part of the controls library: the property-grid category attribute of the list view, whose name is looked up by key.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>A property-grid category whose name is looked up by key in the assembly's string tables.</summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute3 : CategoryAttribute
	{
		public LocalizedCategoryAttribute3(string category) : base(category)
		{
		}

		protected override string GetLocalizedString(string value)
		{
			return ResourceStrings.GetUncustomizedString(null, value);
		}
	}
}
