// Stand-in for the absent part of the controls library: a component that shows a form's MDI children as tabs.
using System;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>A component that shows a form's MDI children as tabs.</summary>
	public interface ITabbedMdiManager
	{
		event EventHandler EnabledChanging;
		event EventHandler EnabledChanged;
	}
}
