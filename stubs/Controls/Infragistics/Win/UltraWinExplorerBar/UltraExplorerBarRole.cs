// Stand-in for the absent part of the controls library: the explorer bar's application-styling role.
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The style role of the explorer bar. No application style is loaded by the stand-in, so it sets nothing.</summary>
	internal class UltraExplorerBarRole : ComponentRole
	{
		public UltraExplorerBarRole(UltraExplorerBar explorerBar) : base(explorerBar, "UltraExplorerBar")
		{
		}
	}
}
