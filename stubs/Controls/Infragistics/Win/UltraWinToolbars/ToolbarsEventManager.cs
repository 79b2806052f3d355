// Stand-in for the absent part of the controls library: the toolbars manager's event manager (which events are enabled or in progress).
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	public class ToolbarsEventManager : EventManagerBase
	{
		private UltraToolbarsManager manager;

		public ToolbarsEventManager(UltraToolbarsManager manager)
			: base(Enum.GetValues(typeof(ToolbarEventIds)).Length)
		{
			this.manager = manager;
		}

		public bool InProgress(ToolbarEventIds eventId)
		{
			return base.InProgress((int)eventId);
		}

		public bool IsEnabled(ToolbarEventIds eventId)
		{
			return base.IsEnabled((int)eventId);
		}

		/// <summary>An event fires when it is enabled and not already being raised.</summary>
		internal bool CanFireEvent(ToolbarEventIds eventId)
		{
			return this.IsEnabled(eventId) && !this.InProgress(eventId);
		}

		internal void IncrementInProgress(ToolbarEventIds eventId)
		{
			base.IncrementInProgress((int)eventId);
		}

		internal void DecrementInProgress(ToolbarEventIds eventId)
		{
			base.DecrementInProgress((int)eventId);
		}
	}
}
