// Stand-in for the absent part of the controls library: a component told of changes of the system's user preferences.
using Microsoft.Win32;

namespace Infragistics.Win
{
	/// <summary>A component told of changes of the system's user preferences (colours, metrics).</summary>
	public interface IHandleUserPreferenceChanged
	{
		void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e);
	}
}
