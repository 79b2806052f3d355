// Stand-in for the absent part of the controls library: the size of a tool in a ribbon group.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The size a tool takes in a ribbon group; one shared instance for each size.</summary>
	public class RibbonToolSizeInfo : ToolSizeInfo
	{
		internal static readonly RibbonToolSizeInfo ImageOnly = new RibbonToolSizeInfo(RibbonToolSize.ImageOnly);
		internal static readonly RibbonToolSizeInfo Normal = new RibbonToolSizeInfo(RibbonToolSize.Normal);
		internal static readonly RibbonToolSizeInfo Large = new RibbonToolSizeInfo(RibbonToolSize.Large);

		private readonly RibbonToolSize toolSize;

		private RibbonToolSizeInfo(RibbonToolSize toolSize)
		{
			this.toolSize = toolSize;
		}

		public RibbonToolSize ToolSize
		{
			get { return this.toolSize; }
		}
	}
}
