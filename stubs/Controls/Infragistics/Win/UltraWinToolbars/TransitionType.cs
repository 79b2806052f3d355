// Stand-in for the absent part of the controls library: how a fade between two looks of an element runs over time.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum TransitionType
	{
		Linear,
		Fade,
	}
}
