// Stand-in for the absent part of the controls library: the fade of a hot-tracked toolbar element.
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Starts the fade of an element to its new look (plain: the element is drawn anew at once).</summary>
	internal static class UIElementTransitions
	{
		internal static void InitiateTransition( this UIElement element, TransitionSettings settings, UIElementTransitionType transitionType )
		{
			element.Invalidate( );
		}
	}
}
