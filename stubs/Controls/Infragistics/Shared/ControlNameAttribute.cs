// Stand-in for the absent part of the controls library: the attribute that names a control.
using System;

namespace Infragistics.Shared
{
	/// <summary>Names a control (as shown by the designer).</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ControlNameAttribute : Attribute
	{
		public ControlNameAttribute(string name)
		{
		}
	}
}
