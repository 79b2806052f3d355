// Stand-in for the absent part of the controls library: the missing half of the contextual tab group (the height of its coloured top line).
namespace Infragistics.Win.UltraWinToolbars
{
	public partial class ContextualTabGroup
	{
		/// <summary>The height of the coloured line above the tabs of a contextual tab group.</summary>
		internal const int TopLineHeight = 4;
	}
}
