// Stand-in for the absent part of the controls library: a custom property that a style can set on a component.
using System;

namespace Infragistics.Win.AppStyling
{
	/// <summary>A custom property that a style can set on a component.</summary>
	public class AppStyleProperty
	{
		private readonly string name;
		private readonly Type propertyType;

		public AppStyleProperty(string name, Type propertyType, AppStylePropertyConverter converter)
		{
			this.name = name;
			this.propertyType = propertyType;
		}

		public string Name
		{
			get { return this.name; }
		}

		public Type PropertyType
		{
			get { return this.propertyType; }
		}

		public object DefaultValue { get; set; }

		public ValueConstraint Constraint { get; set; }

		public string Description { get; set; }
	}
}
