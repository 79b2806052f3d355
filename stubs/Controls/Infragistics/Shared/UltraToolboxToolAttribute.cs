// Stand-in for the absent part of the controls library: the attribute that names a component in the designer's toolbox.
using System;

namespace Infragistics.Shared
{
	/// <summary>Names a component in the designer's toolbox.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class UltraToolboxToolAttribute : Attribute
	{
		public UltraToolboxToolAttribute(string toolName)
		{
		}
	}
}
