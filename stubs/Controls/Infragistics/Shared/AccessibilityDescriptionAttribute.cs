// Stand-in for the absent part of the controls library: names the accessibility description of a control by key.
using System;

namespace Infragistics.Shared
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AccessibilityDescriptionAttribute : Attribute
	{
		public AccessibilityDescriptionAttribute(string key)
		{
		}
	}
}
