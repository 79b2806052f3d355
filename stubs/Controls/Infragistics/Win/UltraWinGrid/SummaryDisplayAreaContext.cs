// Stand-in for the absent part of the controls library: where a band's summaries are shown (the stand-in grid shows no summaries).
namespace Infragistics.Win.UltraWinGrid
{
	internal class SummaryDisplayAreaContext
	{
	}
}
