// Stand-in for the absent part of the controls library: the link from the system's preference changes to a component.
using System;
using Microsoft.Win32;

namespace Infragistics.Win
{
	/// <summary>
	/// Hands the system's user-preference changes (colours, metrics) on to a component until it is
	/// disposed.
	/// </summary>
	public class UserPreferenceChangedTracker : IDisposable
	{
		private IHandleUserPreferenceChanged owner;

		public UserPreferenceChangedTracker(IHandleUserPreferenceChanged owner)
		{
			this.owner = owner;
			SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(this.OnUserPreferenceChanged);
		}

		private void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			IHandleUserPreferenceChanged target = this.owner;
			if (target != null)
				target.OnUserPreferenceChanged(sender, e);
		}

		/// <summary>Stops handing the changes on.</summary>
		public void Dispose()
		{
			SystemEvents.UserPreferenceChanged -= new UserPreferenceChangedEventHandler(this.OnUserPreferenceChanged);
			this.owner = null;
		}
	}
}
