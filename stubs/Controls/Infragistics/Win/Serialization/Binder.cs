// Stand-in for the absent part of the controls library: the binder that finds the types of saved control settings.
using System;
using System.Runtime.Serialization;

namespace Infragistics.Win.Serialization
{
	/// <summary>The binder that finds the types of saved control settings by assembly and type name.</summary>
	public class Binder : SerializationBinder
	{
		/// <summary>The type of the name in the assembly (null when it cannot be found).</summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			string name = string.IsNullOrEmpty(assemblyName) ? typeName : typeName + ", " + assemblyName;
			return Type.GetType(name, false);
		}
	}
}
