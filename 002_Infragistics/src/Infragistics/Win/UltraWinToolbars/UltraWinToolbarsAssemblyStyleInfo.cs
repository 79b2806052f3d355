using System;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Provides the UltraToolbar Assembly specific style resource information.
	/// </summary>
	[Serializable()]
	public class UltraWinToolbarsAssemblyStyleInfo : AssemblyStyleInfo
	{
		#region GetRoles

		/// <summary>
		/// Returns an array of UIRole objects that need to be registered with the StyleManager.
		/// </summary>
		/// <returns>An array of UIRole objects.</returns>
		public override UIRoleDefinition[] GetRoles()
		{
			return Infragistics.Win.UltraWinToolbars.StyleUtils.GetRoleDefinitions();
		}

		#endregion // GetRoles

		#region GetComponents

		/// <summary>
		/// Returns an array of ComponentRole objects that need to be registered with the StyleManager.
		/// </summary>
		/// <returns>An array of ComponentRole objects.</returns>
		public override ComponentRoleDefinition[] GetComponents()
		{
			// define the toolbars manager component
			//
			ComponentRoleDefinition toolbarsManager = new ComponentRoleDefinition(UltraToolbarsManagerRole.TOOLBARSMANAGER_ROLE_NAME, typeof(UltraToolbarsManager));
			toolbarsManager.EditorType = ComponentRoleDefinition.AllEditors;
			// The component lists every toolbar role as related, so styling the component can
			// reach all of them.
			toolbarsManager.RelatedRoles = StyleUtils.GetRoleNames();
			toolbarsManager.UsesScrollbars = true;
			toolbarsManager.UsesToolTips = true;
			toolbarsManager.CustomProperties = StyleUtils.GetCustomProperties();

			toolbarsManager.SupportedProperties =
				SupportedComponentProperties.UseOsThemes |
				SupportedComponentProperties.UseFlatMode |
				SupportedComponentProperties.ResolutionOrder |
				SupportedComponentProperties.CheckBoxGlyphInfo |
				SupportedComponentProperties.RadioButtonGlyphInfo;

			return new ComponentRoleDefinition[]{toolbarsManager};
		}

		#endregion // GetComponents
	}
}
