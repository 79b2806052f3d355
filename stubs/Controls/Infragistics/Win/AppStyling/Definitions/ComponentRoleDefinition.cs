// Stand-in for the absent part of the controls library: the definition of a component role.
using System;

namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>The definition of a component role: its related UI roles and properties.</summary>
	public class ComponentRoleDefinition
	{
		/// <summary>The <see cref="EditorType"/> value that stands for every embeddable editor.</summary>
		public const string AllEditors = "*";

		public ComponentRoleDefinition(string name, Type componentType)
		{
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
