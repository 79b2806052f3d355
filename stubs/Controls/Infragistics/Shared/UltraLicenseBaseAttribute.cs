// Stand-in for the absent part of the controls library: the attribute that lists the products a component can be licensed with.
using System;

namespace Infragistics.Shared
{
	/// <summary>Marks a licensed component and lists the products it can be licensed with.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseBaseAttribute : Attribute
	{
		protected UltraLicenseBaseAttribute(string componentName)
		{
		}

		/// <summary>The products that the component can be licensed with.</summary>
		public abstract UltraProductInfoBase[] GetLicensedWithProducts();
	}
}
