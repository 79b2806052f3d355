// Stand-in for the absent part of the controls library: which of the tree's events are enabled or being raised.
using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>Enables, disables and counts the tree's events by <see cref="TreeEventIds"/>.</summary>
	public class TreeEventManager : EventManagerBase
	{
		public TreeEventManager() : base(Enum.GetValues(typeof(TreeEventIds)).Length)
		{
		}

		/// <summary>Whether the event is enabled.</summary>
		public bool CanFireEvent(TreeEventIds id)
		{
			return this.IsEnabled((int)id);
		}

		/// <summary>Whether the event is being raised now.</summary>
		public bool InProgress(TreeEventIds id)
		{
			return this.InProgress((int)id);
		}

		internal void IncrementInProgress(TreeEventIds id)
		{
			this.IncrementInProgress((int)id);
		}

		internal void DecrementInProgress(TreeEventIds id)
		{
			this.DecrementInProgress((int)id);
		}
	}
}
