// Stand-in for the absent part of the controls library: the definition of a component role.
using System;

namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>The definition of a component role: its name, component type, related UI roles and properties.</summary>
	public class ComponentRoleDefinition
	{
		/// <summary>The <see cref="EditorType"/> value that stands for every embeddable editor.</summary>
		public const string AllEditors = "*";

		private readonly string name;
		private readonly Type componentType;

		public ComponentRoleDefinition(string name, Type componentType)
		{
			this.name = name;
			this.componentType = componentType;
		}

		public string Name
		{
			get { return this.name; }
		}

		public Type ComponentType
		{
			get { return this.componentType; }
		}

		public string[] RelatedRoles { get; set; }

		public bool UsesToolTips { get; set; }

		/// <summary>The embeddable editors whose roles the component uses (<see cref="AllEditors"/>: all of them).</summary>
		public string EditorType { get; set; }

		public bool UsesScrollbars { get; set; }

		public AppStyleProperty[] CustomProperties { get; set; }

		public SupportedComponentProperties SupportedProperties { get; set; }
	}
}
