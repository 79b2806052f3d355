using System;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.AppStyling;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A Tool class that can be used to display masked data with editing capabilities
    /// </summary>
    /// <remarks>
    /// <p class="body">The <b>MaskedEditTool</b> displays a value in a Masked Edit box. You use the <b><see cref="MaskedEditToolBase.MaskInput"/></b> property to determine how text is entered into the Edit box. </p>
    /// </remarks>
    /// <seealso cref="ToolBase"/>
    /// <seealso cref="MaskedEditToolBase"/>
    [Serializable]
    public class MaskedEditTool : MaskedEditToolBase
    {
        #region Public Constructors

        /// <summary>
        /// Constructor a <see cref="MaskedEditTool"/> object
        /// </summary>
        /// <param name="key">The key of the tool In the <see cref="ToolsCollection"/> that is the owner of the tool instance</param>
        public MaskedEditTool(string key) : base(key) { }

        #endregion // Public Constructors

        #region Private Constructors

        /// <summary>
        /// Constructs a serialized <see cref="MaskedEditTool"/> object
        /// </summary>
        /// <param name="info">Object that contains the information required to serialize the <see cref="MaskedEditTool"/> object</param>
        /// <param name="context">Object that contains the source and destination of the serialized stream associated with the <see cref="MaskedEditTool"/> object</param>
        protected MaskedEditTool(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion // Private Constructors

        #region Default Mask

        /// <summary>
        /// Returns the default mask which is none
        /// </summary>
        protected internal override string DefaultMask
        {
            // No default mask, so MaskInputResolved returns null when MaskInput is null or empty.
            get { return null; }
        }

        #endregion // Default Mask

        #region UIRoles


        #region UIRoleForEditArea

        /// <summary>
        /// Provides access to the <see cref="Infragistics.Win.AppStyling.UIRole"/> object used to resolve UI Element settings of appearance properties for the edit area of the tool.
        /// </summary>
        public override UIRole UIRoleForEditArea
        {
            get
            {
                // The horizontal edit area uses the generic embeddable-element role, while on
                // toolbars the horizontal case uses a masked-edit role.
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, this.IsVertical ? StyleUtils.Role.ToolbarMaskedEditVertical : StyleUtils.Role.ButtonEmbeddableElementHorizontal);
            }
        }


        #endregion //UIRoleForEditArea
        #region UIRoleOnMenus

        /// <summary>
        /// Provides access to the <see cref="Infragistics.Win.AppStyling.UIRole"/> object used to resolve UI Element settings of appearance properties for <see cref="MaskedEditTool"/> instances displayed in the MenuUIElement.
        /// </summary>
        public override UIRole UIRoleOnMenus
        {
            get
            {
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemMaskedEdit);
            }
        }
        #endregion //UIRoleOnMenus
        #region UIRoleOnRibbonGroups

        /// <summary>
        /// Provides access to the <see cref="Infragistics.Win.AppStyling.UIRole"/> object used to resolve UI Element settings of appearance properties for <see cref="MaskedEditTool"/> instances displayed on ribbons.
        /// </summary>
        public override UIRole UIRoleOnRibbonGroups
        {
            get
            {
                var ultraToolbarsManager = this.ToolbarsManagerInControl;

                // This getter returns null when there is no toolbars manager instead of passing
                // null to GetRole, as the other role getters do.
                if (null == ultraToolbarsManager)
                    return null;

                return StyleUtils.GetRole(ultraToolbarsManager, StyleUtils.Role.RibbonGroupItemMaskedEdit);
            }
        }
        #endregion //UIRoleOnRibbonGroups
        #region UIRoleOnToolbars

        /// <summary>
        /// Provides access to the <see cref="Infragistics.Win.AppStyling.UIRole"/> object used to resolve UI Element settings of appearance properties for <see cref="MaskedEditTool"/> instances displayed on toolbars.
        /// </summary>
        public override UIRole UIRoleOnToolbars
        {
            get
            {
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, this.IsVertical ? StyleUtils.Role.ToolbarMaskedEditVertical : StyleUtils.Role.ToolbarMaskedEditHorizontal);
            }
        }
        #endregion //UIRoleOnToolbars


        #endregion // UIRoles
    }
}
