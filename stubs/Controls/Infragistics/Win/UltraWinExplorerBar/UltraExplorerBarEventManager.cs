// Stand-in for the absent part of the controls library: which of the explorer bar's events are enabled or being raised.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>Enables, disables and counts the explorer bar's events by <see cref="UltraExplorerBarEventIds"/>.</summary>
	public class UltraExplorerBarEventManager : EventManagerBase
	{
		/// <param name="explorerBar">The explorer bar whose events are managed.</param>
		public UltraExplorerBarEventManager(UltraExplorerBar explorerBar) : base(Enum.GetValues(typeof(UltraExplorerBarEventIds)).Length)
		{
		}

		/// <summary>Whether the event may be raised now: it is enabled.</summary>
		public bool CanFireEvent(UltraExplorerBarEventIds id)
		{
			return this.IsEnabled((int)id);
		}

		internal void IncrementInProgress(UltraExplorerBarEventIds id)
		{
			this.IncrementInProgress((int)id);
		}

		internal void DecrementInProgress(UltraExplorerBarEventIds id)
		{
			this.DecrementInProgress((int)id);
		}
	}
}
