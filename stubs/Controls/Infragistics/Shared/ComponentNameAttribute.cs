// Stand-in for the absent part of the controls library: the attribute that names a component.
using System;

namespace Infragistics.Shared
{
	/// <summary>Names a component (as shown by the designer).</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ComponentNameAttribute : Attribute
	{
		public ComponentNameAttribute(string name)
		{
		}
	}
}
