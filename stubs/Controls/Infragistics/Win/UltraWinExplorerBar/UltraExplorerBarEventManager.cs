// Stand-in for the absent part of the controls library: which of the explorer bar's events are enabled or being raised.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>Enables, disables and counts the explorer bar's events by <see cref="UltraExplorerBarEventIds"/>.</summary>
	public class UltraExplorerBarEventManager : EventManagerBase
	{
		private readonly UltraExplorerBar explorerBar;

		public UltraExplorerBarEventManager(UltraExplorerBar explorerBar) : base(Enum.GetValues(typeof(UltraExplorerBarEventIds)).Length)
		{
			this.explorerBar = explorerBar;
		}

		/// <summary>Whether the event may be raised now: it is enabled.</summary>
		public bool CanFireEvent(UltraExplorerBarEventIds id)
		{
			return this.IsEnabled((int)id);
		}

		/// <summary>Whether the event is being raised now.</summary>
		public bool InProgress(UltraExplorerBarEventIds id)
		{
			return this.InProgress((int)id);
		}

		public bool IsEnabled(UltraExplorerBarEventIds id)
		{
			return this.IsEnabled((int)id);
		}

		public void SetEnabled(UltraExplorerBarEventIds id, bool enabled)
		{
			this.SetEnabled((int)id, enabled);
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
