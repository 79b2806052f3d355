#region Using directives
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Resources;
using Infragistics.Shared;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Reflection;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region LabelTool class

	/// <summary>
	/// A LabelTool class is used to display text on a menu or toolbar surface.
	/// </summary>
    [Serializable, TypeConverter( typeof( LabelTool.LabelToolConverter ) )]
    public class LabelTool : ToolBase, ISerializable
	{
		#region Constructor

		/// <summary>
		/// Constructor method for LabelTool
		/// </summary>
		/// <param name="key">The unique string identifier of the tool. Must be unique within it's associated collection so that the <see cref="ToolsCollection.Indexer(Int32)"/> indexer can successfully locate the tool.</param>
		public LabelTool( string key )
			: base(key)
		{
		}
	

		#endregion Constructor

		#region Non-Public Members

		/// <summary>
		/// Protected constructor. This method is used by the deserialization code.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected LabelTool( SerializationInfo info, StreamingContext context )
			: base(  info, context )
		{
		}

        #endregion // Non-Public Members

		#region ISerializable Members

		/// <summary>
		/// The LinkDemand restricts callers to code granted the serialization formatter permission.
		/// </summary>
		[    
			SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)
		]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Forwards to the base GetObjectData; LabelTool adds no state of its own.
			this.GetObjectData( info, context );
		}
		#endregion // ISerializable Members

		#region Base Class Overrides
 
		/// <summary>
		/// Indicates whether the Tool should respond to menu's and ToolbarsManager's Activate method calls.
		/// </summary>
		/// <seealso cref="ToolbarBase.EditMode"/>
		/// <seealso cref="UltraToolbarsManager.ActiveTool"/>
		[ Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override bool CanActivate
		{
			get
			{
				// Labels never take activation, so menus and the manager skip them for Activate
				// and ActiveTool.
				return false;
			}
		}

		/// <summary>
		/// Returns true if the tool's Width and Height can be set by the user. If false is returned then only the style is
		/// checked (ex.TextOnlyWithHotkey)
		/// </summary>
        /// <seealso cref="ToolbarsManager.ToolbarAppearance"/>
		protected internal override bool CanSetToolWidth
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Ribbon-style managers get style-specific button rendering; label headers on Scenic and
		/// Office2010 are drawn borderless. Any other style, or no manager, uses the base style.
		/// </summary>
		internal override UIElementButtonStyle ButtonStyle
		{
			get
			{
				UltraToolbarsManager tb = this.ToolbarsManager;

                if ( null != tb )
                {
                    switch ( tb.StyleResolved )
                    {
                        case ToolbarStyle.Office2007:
                            return UIElementButtonStyle.Office2007RibbonButton;
                        case ToolbarStyle.WindowsVista:
                            return UIElementButtonStyle.WindowsVistaToolbarButton;
                        case ToolbarStyle.ScenicRibbon:
							return ! this.IsLabelHeader ? UIElementButtonStyle.ScenicRibbonButton : UIElementButtonStyle.Borderless;
						case ToolbarStyle.Office2010:
							return ! this.IsLabelHeader ? UIElementButtonStyle.Office2010Button : UIElementButtonStyle.Borderless;
                    }
                }

				return base.ButtonStyle;
			}
		}

		/// <summary>
		/// Overridden. Returns the size of the tool instance when the tool is placed on a toolbar.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="LabelTool"/> class doesn't take ButtonDisplayStyle or ToolDisplayStyle into account when calculating its width. The tools text is always displayed when the tool is displayed and the image (if any) is also always displayed as maintained by the <see cref="InstanceDisplayMembers"/> enumeration.</p>
		/// </remarks>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			// The shared ButtonTool sizing is reused, then shrunk by 2 in each dimension but never
			// below DefaultSize. For example, a helper result of 40x22 with a default of 23x22
			// gives 38x22.
			Size l = ButtonTool.CalculateLogicalSizeOfToolInstanceHelper( this );

			Size defaultSize = this.DefaultSize;
			l.Width = Math.Max( defaultSize.Width, l.Width - 2 );
			l.Height = Math.Max( defaultSize.Height, l.Height - 2 );

			return l;
		}

		/// <summary>
		/// Returns a bool where true means the tool can be 'added' to the Toolbars Manager Quick Access Toolbar.
		/// </summary>
		protected internal override bool CanAddToQuickAccessToolbar
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Indicates whether the display style of the tool can be set.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected internal override bool CanSetDisplayStyle
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns a clone of this object.
		/// </summary>
		/// <param name="cloneNewInstance">Indicates if the same tool should be passed back or if a new instance of the same type of tool 
		/// is to be created.</param>
        /// <returns>The tool that was cloned.</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			LabelTool clone = new LabelTool( this.Key );

			clone.InitializeFrom( this, cloneNewInstance );

			return clone;
		}

		/// <summary>
		/// Overridden. Returns the default accessible role
		/// </summary>
		protected override System.Windows.Forms.AccessibleRole DefaultAccessibleRole
		{
			get
			{
                return System.Windows.Forms.AccessibleRole.StaticText;
			}
		}

		/// <summary>
		/// Overridden. Description of what the UltraToolbarManager will do with this Tool when it receives an action message from the underlying control.
		/// </summary>
		protected override string DefaultAction
		{
			get
			{
                return null;
			}
		}
		
		/// <summary>
		/// Returns the default alignment of the text in the tool instance.
		/// </summary>
		protected internal override HAlign DefaultTextHAlign
		{
			get
			{
                // Text alignment follows the owning toolbar's caption placement: Bottom gives
                // Left, Right gives Right, and everything else, including non-toolbar owners,
                // gives Center.
                if ( this.OwnerIsToolbarInternal )
                {
                    switch( this.OwningToolbarInternal.CaptionPlacementResolved )
                    {
                        case TextPlacement.Bottom :
                            return HAlign.Left;
                        case TextPlacement.Right :
                            return HAlign.Right;
                    }
                }

				return HAlign.Center;
			}
		}

		/// <summary>
		/// Gets the default value for the <see cref="ToolBase.ToolTipText"/>.
		/// </summary>
		internal override string DefaultToolTipText
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Overridden. Retrieves the rectangle where the image is
		/// drawn.
		/// </summary>
		protected internal override Rectangle GetImageRect()
		{
            // Falls back to the base rectangle when the displayed element is not a label element
            // or has no image child.
            LabelToolUIElement element = this.ToolBeingDisplayed.UIElement as LabelToolUIElement;

            if ( element == null )
                return base.GetImageRect();

			// Child elements are verified first so the image element exists and has a current Rect
			// before it is searched for.
			element.VerifyChildElements();
			ImageUIElement imageElement = null;

            foreach ( UIElement e in element.ChildElements )
            {
				imageElement = e as ImageUIElement;

				if ( imageElement != null )
					break;
			}

			if ( imageElement == null )
				return base.GetImageRect();

			// The element rectangle is control-relative, so it is converted to screen coordinates.
			return imageElement.Control.RectangleToScreen( imageElement.Rect );
		}

		/// <summary>
		/// Overriden. Returns an empty key tip provider array.
		/// </summary>
		internal override IKeyTipProvider[] GetKeyTipProviders()
		{
			// Labels expose no key tips; a new empty array is returned instead of null.
			return new IKeyTipProvider[] { };
		}

		/// <summary>
		/// Get the right type of ui element for this tool
		/// </summary>
		protected internal override UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			return GetToolUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
		}
		
		/// <summary>
		/// Returns a Type derrived from ToolUIELement that will be instantiated to represent this tool type on a ribbon.
		/// </summary>
		protected internal override Type GetRibbonToolUIElementType()
		{
			return typeof( LabelToolUIElement );
		}

		/// <summary>
		/// Get the right type of ui element for this tool
		/// </summary>
		protected internal override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			return GetToolUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);
		}

		/// <summary>
		/// Reuses the previous element only when its exact type is LabelToolUIElement; a subclass
		/// instance is replaced with a new element.
		/// </summary>
		private static UIElement GetToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			LabelToolUIElement element = null;
			UIElement uiElement = previousElement;

			if ((uiElement != null) && (uiElement.GetType() == typeof(LabelToolUIElement)) )
			{
                element = uiElement as LabelToolUIElement;
				element.InitializeElement( tool );
			}
			else
			{
				element = new LabelToolUIElement( parentElement, tool );
			}

			return element;
		}

		/// <summary>
		/// Returns a Type derrived from ToolUIELement that will be instantiated to represent this tool type on a toolbar.
		/// </summary>
		protected internal override Type GetToolbarUIElementType()
		{
			return typeof( LabelToolUIElement );
		}

		/// <summary>
		/// Initializes this tool from the specified source tool.
		/// </summary>
		/// <param name="sourceTool">The tool to copy the settings from.</param>
		/// <param name="cloneNewInstance">Indicates whether a new instance of the tool is being created.</param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );
		}

		/// <summary>
		/// Indicates whether the tool instance displays its image. Label headers on menus don't display images.
		/// </summary>
		internal override bool InstanceDisplaysImageInternal
		{
			get
			{
				// Header-style labels on menus and application menu areas never show an image.
				if ( this.OwnerIsMenuInternal && this.OwningMenu.SettingsResolved.LabelDisplayStyleResolved == LabelMenuDisplayStyle.Header )
					return false;

				if ( this.OwnerIsApplicationMenuArea && this.OwningApplicationMenuArea.SettingsResolved.LabelDisplayStyleResolved == LabelMenuDisplayStyle.Header )
					return false;

				return base.InstanceDisplaysImageInternal;
			}
		}

		/// <summary>
		/// Indicates whether the tool is displayed as a header on the menu that owns it.
		/// </summary>
		internal override bool IsLabelHeader
		{
			get
			{
				// On the backstage, the header style comes from the 2010 application menu's
				// navigation menu or content area settings, not from the owner's own settings.
				if ( this.IsOnBackStage )
				{
					if ( this.OwnerIsApplicationMenu2010NavigationMenu )
						return this.ToolbarsManager.Ribbon.ApplicationMenu2010.NavigationMenu.SettingsResolved.LabelDisplayStyleResolved == LabelMenuDisplayStyle.Header;

					return this.ToolbarsManager.Ribbon.ApplicationMenu2010.ContentArea.SettingsResolved.LabelDisplayStyleResolved == LabelMenuDisplayStyle.Header;
				}

				if ( this.OwnerIsMenuInternal )
					return this.OwningMenuInternal.SettingsResolved.LabelDisplayStyleResolved == LabelMenuDisplayStyle.Header;

				if ( this.OwnerIsApplicationMenuArea )
					return this.OwningApplicationMenuArea.SettingsResolved.LabelDisplayStyleResolved == LabelMenuDisplayStyle.Header;

				// A tool owned directly by the manager uses the manager's unresolved menu
				// LabelDisplayStyle.
				if ( this.OwnerIsToolbarsManager )
					return this.ToolbarsManager.MenuSettings.LabelDisplayStyle == LabelMenuDisplayStyle.Header;

				return false;
			}
		}

		/// <summary>
		/// Returns a bool where true means the InstanceDisplayMembers.ImageAndText, InstanceDisplayMembers.ImageOnly, or InstanceDisplayMembers.TextOnly
		///  based on the instance's ToolDisplayStyle or ButtonDisplayStyle (if this tool instance derives from ButtonTool)
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
                return true;
			}
		}

		/// <summary>
		/// Indicates if the tool is Visible in the currently defined view/properties, taking into consideration any of this.Properties.ContextVisibility settings
		/// </summary>
		protected internal override bool IsVisibleOnRibbonGroup
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Indicates the smallest size that the tool instance can be. This is usually based on it's content only.
		/// </summary>
		[Browsable(false)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override Size MinimumSize
		{
			get
			{
				Size logicalSize = base.MinimumSize;

                // An image width is counted only on toolbars. For example, text 50 and image 16
                // give 50+16+2+4 = 72, while the base height is kept.
                int imageSize = this.InstanceDisplaysImage && this.OwnerIsToolbarInternal
					? this.ImageSizeResolved.Width
					: 0;

				int textSize = this.InstanceDisplaysText ? this.GetTextSize().Width : 0;

				logicalSize.Width = textSize + imageSize + 2 + 4;				

				return logicalSize;
			}
		}

		/// <summary>
		/// Header defaults apply only in the ToolOwner phase. Each handled flag is cleared from
		/// requestedProps with XOR after its own &amp; test, so it is removed only when it was set,
		/// and later phases and the base do not override these values.
		/// </summary>
		internal override void ResolveAppearancePhaseDefaults( ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( ToolBase.AppearanceResolutionPhase.ToolOwner == phaseInfo.Phase )
			{
				// Headers are possible only with menu settings, or on an application menu area
				// when there are none.
				bool labelHeaderPossible =
					phaseInfo.MenuSettings == null && this.OwnerIsApplicationMenuArea
					|| phaseInfo.MenuSettings != null;

				if ( labelHeaderPossible && this.IsLabelHeader )
				{
					if ( 0 != ( AppearancePropFlags.FontBold & requestedProps ) )
					{
						requestedProps = requestedProps ^ AppearancePropFlags.FontBold;
						appearance.FontData.Bold = DefaultableBoolean.True;
					}

					if ( this.IsOnBackStage )
					{
						if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
						{
							requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
							appearance.BackColor = Color.Transparent;
						}
                        // IsLabelHeader is already true here; the backstage border is set before
                        // the style blocks, which then find the flag cleared.
                        if ( this.IsLabelHeader && ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) ) )
						{
							appearance.BorderColor = Office2010ColorTable.Colors.SeparatorLight;
							requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
						}	
					}

					UltraToolbarsManager tbMgr = this.ToolbarsManagerInControl;
					// Scenic and Office2010 are separate ifs; since Scenic is not Office2010, the
					// else-if branch below can still apply non-Office2000 colors to flags Scenic
					// left unresolved.
					if ( ToolbarStyle.ScenicRibbon == tbMgr.StyleResolved )
					{
						if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
						{
							requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
							appearance.BorderColor = ScenicRibbonColorTable.Colors.MenuHeaderBorderColor;
						}

						if ( 0 != ( AppearancePropFlags.BorderColor2 & requestedProps ) )
						{
							requestedProps = requestedProps ^ AppearancePropFlags.BorderColor2;
							appearance.BorderColor2 = ScenicRibbonColorTable.Colors.MenuHeaderBorderColor2;
						}

						if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
						{
							requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
							appearance.BackColor = ScenicRibbonColorTable.Colors.MenuHeaderBackColor;
						}

						if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps ) )
						{
							requestedProps = requestedProps ^ AppearancePropFlags.ForeColor;
							appearance.ForeColor = ScenicRibbonColorTable.Colors.MenuHeaderForeColor;
						}
					}

					// If the tool is part of an office2010 menu, then apply the Office2010 colors.
					if ( ToolbarStyle.Office2010 == tbMgr.StyleResolved )
					{
						if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
						{
							requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
							appearance.BorderColor = Office2010ColorTable.Colors.MenuHeaderBorderColor;
						}

						if ( 0 != ( AppearancePropFlags.BorderColor2 & requestedProps ) )
						{
							requestedProps = requestedProps ^ AppearancePropFlags.BorderColor2;
							appearance.BorderColor2 = Office2010ColorTable.Colors.MenuHeaderBorderColor2;
						}

						if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
						{
							requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
							appearance.BackColor = Office2010ColorTable.Colors.MenuHeaderBackColor;
						}

						if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps ) )
						{
							requestedProps = requestedProps ^ AppearancePropFlags.ForeColor;
							appearance.ForeColor = Office2010ColorTable.Colors.MenuHeaderForeColor;
						}
					}
					else if ( tbMgr.IsNonOffice2000Style )
					{
						if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) )
						{
							requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
							// Use the color box border color.
							appearance.BorderColor = Office2007ColorTable.Colors.ColorBoxBorder;
						}

						if ( 0 != ( AppearancePropFlags.BorderColor2 & requestedProps ) )
						{
							requestedProps = requestedProps ^ AppearancePropFlags.BorderColor2;
							appearance.BorderColor2 = Color.White;
						}

						if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) )
						{
							requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
							appearance.BackColor = Office2007ColorTable.Colors.MenuHeaderBackColor;
						}
					}
				}
			}

			// The base runs last, so it only resolves the flags not already handled here.
			base.ResolveAppearancePhaseDefaults( ref phaseInfo,ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Returns the <see cref="UIRole"/> that this tool uses when displayed on a menu.
		/// </summary>
		public override UIRole UIRoleOnMenus
		{
			get
			{
				UltraToolbarsManager tbMgr = this.ToolbarsManagerInControl;
				// Returns null when the tool is not in a control with a manager; the ternary
				// passes ToolbarsManagerInControl again rather than tbMgr.
				return null == tbMgr 
					? null
					: StyleUtils.GetRole( this.ToolbarsManagerInControl,
					this.IsLabelHeader
						? StyleUtils.Role.MenuItemLabelHeader
						: StyleUtils.Role.MenuItemLabel );
			}
		}

		/// <summary>
		/// Returns the <see cref="UIRole"/> that this tool uses when displayed on a ribbon group.
		/// </summary>
		public override UIRole UIRoleOnRibbonGroups
		{
			get
			{
				UltraToolbarsManager tbMgr = this.ToolbarsManagerInControl;
				return null == tbMgr 
					? null
					: StyleUtils.GetRole( tbMgr, StyleUtils.Role.RibbonGroupItemLabel );
			}
		}

		/// <summary>
		/// Returns the <see cref="UIRole"/> that this tool uses when displayed on a toolbar.
		/// </summary>
		public override UIRole UIRoleOnToolbars
		{
			get
			{
				UltraToolbarsManager tbMgr = this.ToolbarsManagerInControl;
				return null == tbMgr 
					? null
					: StyleUtils.GetRole( tbMgr, this.IsVertical 
						? StyleUtils.Role.ToolbarLabelVertical 
						: StyleUtils.Role.ToolbarLabel );
			}
		}

		#endregion // Base Class Overrides
		
		#region LabelToolConverter

		/// <summary>
		/// Summary description for LabelToolConverter.
		/// </summary>
		public class LabelToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Determines if the value can be converted to new type.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				// InstanceDescriptor support lets designer code generation emit a new
				// LabelTool(key) call.
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts the object to the desired type - in this case 
			/// InstanceDescriptor.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="culture"></param>
			/// <param name="value"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
				{
					// We know that we only have one constructor with one string
					// argument
					//
					ConstructorInfo ci = 
						typeof( LabelTool ).GetConstructor( new Type[] { typeof(string) } );
                    
					LabelTool bt = (LabelTool)value;
					
                    object[] constructorArguments = new object[1];

					// The only parameter to this constructor is the 'name' (key) parameter 
					//
					constructorArguments[0] = bt.Key;

					return new InstanceDescriptor( ci, constructorArguments );
				}

				return base.ConvertTo(context, culture, value, destinationType); 
			}
		}

		#endregion // LabelToolConverter
	}

	#endregion LabelTool class
}
