// Stand-in for the absent part of the controls library: the push-button tool.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A tool that shows as a button; a click raises the manager's ToolClick.</summary>
	[Serializable]
	public class ButtonTool : ToolBase, ISerializable
	{
		public ButtonTool( string key ) : base( key )
		{
		}

		protected ButtonTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			ButtonTool clone = new ButtonTool( this.Key );
			clone.InitializeFrom( this, cloneNewInstance );
			return clone;
		}

		protected internal override Type GetToolbarUIElementType( )
		{
			return typeof( ButtonToolUIElement );
		}

		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.PushButton; }
		}

		protected override string DefaultAction
		{
			get { return string.Empty; }
		}

		public override UIRole UIRoleOnMenus
		{
			get { return StyleUtils.GetRole( this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemButton ); }
		}

		public override UIRole UIRoleOnRibbonGroups
		{
			get { return null; }
		}

		public override UIRole UIRoleOnToolbars
		{
			get { return null; }
		}

		protected override void DoDefaultAction( )
		{
			if ( this.EnabledResolved )
				this.OnToolClick( );
		}

		protected internal override Size CalculateLogicalSizeOfToolInstance( )
		{
			return CalculateLogicalSizeOfToolInstanceHelper( this );
		}

		/// <summary>The size of a button tool: its image beside its caption's text.</summary>
		internal static Size CalculateLogicalSizeOfToolInstanceHelper( ToolBase tool )
		{
			Size size = tool.DefaultSize;
			string caption = tool.CaptionResolved;
			if ( tool.InstanceDisplaysText && !string.IsNullOrEmpty( caption ) )
				size.Width += TextRenderer.MeasureText( caption, Control.DefaultFont ).Width + 2 * DEFAULT_TEXT_PADDING;
			return size;
		}

		/// <summary>The size of a button with the image and the measured text placed as given.</summary>
		internal static Size CalculateLogicalSizeOfToolInstanceHelper( Size imageSizeResolved, Size textSize, TextPlacement textPlacement, Size imageSize, UIElementButtonStyle buttonStyle, bool reserveShadowSpace )
		{
			int padding = 2 * ( DEFAULT_IMAGE_PADDING + DEFAULT_BORDER_WIDTH );
			if ( textPlacement == TextPlacement.BelowImage )
				return new Size( Math.Max( imageSize.Width, textSize.Width ) + padding, imageSize.Height + textSize.Height + padding );
			return new Size( imageSize.Width + textSize.Width + padding, Math.Max( imageSize.Height, textSize.Height ) + padding );
		}
	}
}
