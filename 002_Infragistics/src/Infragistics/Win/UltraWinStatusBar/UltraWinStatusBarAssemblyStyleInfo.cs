using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinStatusBar
{
    public class UltraWinStatusBarAssemblyStyleInfo : AssemblyStyleInfo
    {
        /// <summary>
        /// Passes out the AssemblyRoleDefintions we're creating for our UIRoles ( as opposed to our ComponentRoles )
        /// </summary>
        /// <returns></returns>
        public override UIRoleDefinition[] GetRoles()
        {
            return StyleUtils.GetRoleDefinitions();
        }

        /// <summary>
        /// Passes out the AssemblyROleDefinitions we're creating for our components.
        /// </summary>
        /// <returns></returns>
        public override ComponentRoleDefinition[] GetComponents()
        {
            // nameof gives "UltraStatusBar", the same text as StyleUtils.UltraStatusBarRoleName.
            // If either one changes, they must be changed together.
            ComponentRoleDefinition statusBar = 
                    new ComponentRoleDefinition(nameof(UltraStatusBar),typeof(UltraStatusBar));

            // The related roles come in GetRoleInfo order, which is the same order as the Role
            // enum.
            statusBar.RelatedRoles      = StyleUtils.GetRoleNames();
            statusBar.UsesToolTips      = true;
            statusBar.CustomProperties  = StyleUtils.GetCustomProperties();
            statusBar.SupportedProperties = (SupportedComponentProperties.ButtonStyle |
                                             SupportedComponentProperties.UseFlatMode |
                                            (SupportedComponentProperties.UseOsThemes | SupportedComponentProperties.ResolutionOrder));

            return new ComponentRoleDefinition[] { statusBar };
        }
    }
}
