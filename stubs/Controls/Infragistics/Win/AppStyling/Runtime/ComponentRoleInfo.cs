// Stand-in for the absent part of the controls library: what the styling editor knows of a component role.
using System;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>A component role as the styling editor lists it: its name and component type.</summary>
	public class ComponentRoleInfo
	{
		private readonly string name;
		private readonly Type type;

		public ComponentRoleInfo(string name, Type type)
		{
			this.name = name;
			this.type = type;
		}

		public string Name
		{
			get { return this.name; }
		}

		public Type Type
		{
			get { return this.type; }
		}
	}

	/// <summary>A shared object role (settings used by several components) as the styling editor lists it.</summary>
	public class SharedObjectInfo
	{
		private readonly string name;

		public SharedObjectInfo(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return this.name; }
		}
	}
}
