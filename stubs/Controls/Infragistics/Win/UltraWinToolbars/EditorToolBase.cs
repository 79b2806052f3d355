// Stand-in for the absent part of the controls library: the base of the tools that show an embeddable editor (text, masked edit, progress bar).
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A tool that shows its value through an embeddable editor.</summary>
	[Serializable]
	public abstract class EditorToolBase : ToolBase
	{
		protected EditorToolBase( string key ) : base( key )
		{
		}

		protected EditorToolBase( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		/// <summary>The type of the value the tool edits.</summary>
		protected internal virtual Type EditType
		{
			get { return typeof( string ); }
		}

		/// <summary>The role of the tool's edit area.</summary>
		public abstract UIRole UIRoleForEditArea
		{
			get;
		}

		internal bool IsInEditMode
		{
			get { return null != this.Editor && this.Editor.IsInEditMode; }
		}

		protected internal virtual bool ResolveEditorAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
			return false;
		}

		protected virtual bool CanEditorDisplayVertical
		{
			get { return false; }
		}

		protected virtual int MinimumEditorExtent
		{
			get { return DEFAULT_TOOL_WIDTH; }
		}

		protected internal override bool CanSetToolWidth
		{
			get { return true; }
		}

		public override System.Drawing.Size DefaultSize
		{
			get { return new System.Drawing.Size( 100, DEFAULT_TOOL_HEIGHT + 6 ); }
		}

		/// <summary>A new tool of this tool's type with the key, initialized from this one.</summary>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			ToolBase clone = (ToolBase)Activator.CreateInstance( this.GetType( ), new object[] { this.Key } );
			clone.InitializeFromInternal( this, cloneNewInstance );
			return clone;
		}

		protected internal override Type GetToolbarUIElementType( )
		{
			return typeof( ButtonToolUIElement );
		}

		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.Text; }
		}

		protected override string DefaultAction
		{
			get { return string.Empty; }
		}
	}
}
