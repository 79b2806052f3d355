// Stand-in for the absent part of the controls library: the attribute that names the type the designer's generated code stands for.
using System;

namespace Infragistics.Shared.Design
{
	/// <summary>Names the type that the designer's generated code treats the class as.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class CodeGenerationEquivalentAttribute : Attribute
	{
		public CodeGenerationEquivalentAttribute(string typeName)
		{
		}
	}
}
