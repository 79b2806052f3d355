// Stand-in for the absent part of the controls library: a custom property that a style can set on a component.
using System;

namespace Infragistics.Win.AppStyling
{
	/// <summary>A custom property that a style can set on a component.</summary>
	public class AppStyleProperty
	{
		public AppStyleProperty(string name, Type propertyType, AppStylePropertyConverter converter)
		{
		}

		public object DefaultValue { get; set; }

		public ValueConstraint Constraint { get; set; }

		public string Description { get; set; }
	}
}
