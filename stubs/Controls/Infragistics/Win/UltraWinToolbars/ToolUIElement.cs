// Stand-in for the absent part of the controls library: the base of the elements that show a tool.
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>An element that shows a tool (plain: it keeps the tool; a click raises the tool's click).</summary>
	public abstract class ToolUIElement : UIElement
	{
		private ToolBase tool;

		protected ToolUIElement( UIElement parent, ToolBase tool ) : base( parent )
		{
			this.tool = tool;
		}

		/// <summary>The tool the element shows.</summary>
		public ToolBase Tool
		{
			get { return this.tool; }
		}

		internal void InitializeTool( ToolBase tool )
		{
			this.tool = tool;
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return null != this.tool ? this.tool.ToolbarsManager : null; }
		}

		public override bool Enabled
		{
			get { return null == this.tool || this.tool.EnabledResolved; }
		}

		public override object GetContext( System.Type type, bool checkParentElementContexts )
		{
			if ( null != this.tool && ( null == type || type.IsInstanceOfType( this.tool ) ) )
				return this.tool;
			return base.GetContext( type, checkParentElementContexts );
		}
	}
}
