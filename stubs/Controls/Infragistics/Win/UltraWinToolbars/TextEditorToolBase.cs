// Stand-in for the absent part of the controls library: the base of the tools that edit text (text box, combo box, masked edit).
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A tool that edits a text value.</summary>
	[Serializable]
	public abstract class TextEditorToolBase : EditorToolBase
	{
		protected TextEditorToolBase( string key ) : base( key )
		{
		}

		protected TextEditorToolBase( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		/// <summary>The tool's text (shared by its instances).</summary>
		public string Text
		{
			get
			{
				object value = this.EditValue;
				return null != value ? value.ToString( ) : string.Empty;
			}
			set
			{
				if ( this.Text != ( value ?? string.Empty ) )
				{
					this.EditValue = value;
					this.NotifyPropChange( PropertyIds.Text );
					UltraToolbarsManager manager = this.ToolbarsManager;
					if ( null != manager )
						manager.FireEvent( ToolbarEventIds.ToolValueChanged, new ToolEventArgs( this ) );
				}
			}
		}
	}
}
