// Stand-in for the absent part of the controls library: the accessible object of a tool.
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Tells accessibility clients a tool's caption, role and state and runs its default action.</summary>
	public class ToolAccessibleObject : AccessibleObjectWrapper
	{
		private readonly ToolBase tool;
		private string name;

		public ToolAccessibleObject( ToolBase tool )
		{
			this.tool = tool;
		}

		public ToolBase Tool
		{
			get { return this.tool; }
		}

		public override string Name
		{
			get
			{
				if ( null != this.name )
					return this.name;
				string accessibleName = this.tool.UnderlyingTool.SharedProps.AccessibleName;
				return string.IsNullOrEmpty( accessibleName ) ? this.tool.CaptionResolved : accessibleName;
			}
			set { this.name = value; }
		}

		public override string Description
		{
			get { return this.tool.UnderlyingTool.SharedProps.AccessibleDescription; }
		}

		public override AccessibleRole Role
		{
			get { return this.tool.AccessibleRoleResolved; }
		}

		public override AccessibleStates State
		{
			get { return this.tool.AccessibleState; }
		}

		public override string DefaultAction
		{
			get { return this.tool.DefaultActionInternal; }
		}

		public override void DoDefaultAction( )
		{
			this.tool.DoDefaultActionInternal( );
		}

		public override string KeyboardShortcut
		{
			get { return this.tool.KeyboardShortcut; }
		}
	}
}
