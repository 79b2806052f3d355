// Stand-in for the absent part of the controls library: the callback that brings a form's border in line with the manager's display style.
namespace Infragistics.Win.UltraWinToolbars
{
	internal delegate void SynchronizeFormDisplayStyleDelegate(bool force);
}
