// Stand-in for the absent part of the controls library: the attribute that names a property-page tab of a component.
using System;

namespace Infragistics.Shared
{
	/// <summary>Names a property-page tab of a component and the control that shows it.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public abstract class UltraPropertyPageAttribute : Attribute
	{
		private readonly string tabCaption;

		protected UltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType)
		{
			this.tabCaption = tabCaption;
		}

		protected UltraPropertyPageAttribute(string tabCaption, string ultraPropControlType)
		{
			this.tabCaption = tabCaption;
		}

		/// <summary>The caption of the tab.</summary>
		public virtual string TabCaption
		{
			get { return this.tabCaption; }
		}
	}
}
