// Stand-in for the absent part of the controls library: the combo box tool that lists the installed fonts.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A combo box whose list holds the names of the installed fonts.</summary>
	[Serializable]
	public class FontListTool : ComboBoxTool, ISerializable
	{
		public FontListTool( string key ) : base( key )
		{
		}

		protected FontListTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			FontListTool clone = new FontListTool( this.Key );
			clone.InitializeFrom( this, cloneNewInstance );
			return clone;
		}

		protected internal override Type GetToolbarUIElementType( )
		{
			return typeof( ButtonToolUIElement );
		}

		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.ComboBox; }
		}

		protected override string DefaultAction
		{
			get { return string.Empty; }
		}
	}
}
