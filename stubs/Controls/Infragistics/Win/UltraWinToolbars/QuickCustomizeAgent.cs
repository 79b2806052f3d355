// Stand-in for the absent part of the controls library: the agent of a toolbar's quick-customize drop-down.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The agent of the quick-customize button at the end of a toolbar.</summary>
	internal class QuickCustomizeAgent : QuickCustomizeAgentBase
	{
		internal QuickCustomizeAgent( QuickCustomizeTool quickCustomizeTool ) : base( quickCustomizeTool )
		{
		}
	}
}
