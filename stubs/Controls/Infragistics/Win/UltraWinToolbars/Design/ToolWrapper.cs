// Stand-in for the absent part of the controls library: an entry of the customize dialog's tool lists.
namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>A tool as listed in the customize dialog: shown by its caption (its key when it has none).</summary>
	internal class ToolWrapper
	{
		private readonly ToolBase tool;

		internal ToolWrapper(ToolBase tool)
		{
			this.tool = tool;
		}

		internal ToolBase Tool
		{
			get { return this.tool; }
		}

		public override string ToString()
		{
			string caption = this.tool.CaptionResolved;
			return string.IsNullOrEmpty(caption) ? this.tool.Key : caption;
		}
	}
}
