// Stand-in for the absent part of the controls library: the base of a control's event manager (which events are enabled or in progress).
namespace Infragistics.Win
{
	/// <summary>
	/// Keeps, per event id, whether the event is enabled and how many times it is in progress
	/// (an event raised from its own handler counts twice).
	/// </summary>
	public abstract class EventManagerBase
	{
		private readonly bool[] disabled;
		private readonly int[] inProgress;
		private bool allEventsEnabled = true;

		protected EventManagerBase(int eventCount)
		{
			this.disabled = new bool[eventCount];
			this.inProgress = new int[eventCount];
		}

		/// <summary>Whether events may fire at all (each one still needs to be enabled itself).</summary>
		public bool AllEventsEnabled
		{
			get { return this.allEventsEnabled; }
			set { this.allEventsEnabled = value; }
		}

		/// <summary>Whether the event is being raised now.</summary>
		public bool InProgress(int eventId)
		{
			return this.inProgress[eventId] > 0;
		}

		/// <summary>Whether the event fires: all events enabled and this one not disabled.</summary>
		public bool IsEnabled(int eventId)
		{
			return this.allEventsEnabled && !this.disabled[eventId];
		}

		/// <summary>Whether every event of the group fires.</summary>
		public bool IsEnabled(int[] eventIds)
		{
			foreach (int eventId in eventIds)
			{
				if (!this.IsEnabled(eventId))
					return false;
			}
			return true;
		}

		public void SetEnabled(int eventId, bool enabled)
		{
			this.disabled[eventId] = !enabled;
		}

		public void SetEnabled(int[] eventIds, bool enabled)
		{
			foreach (int eventId in eventIds)
				this.SetEnabled(eventId, enabled);
		}

		public void IncrementInProgress(int eventId)
		{
			this.inProgress[eventId]++;
		}

		public void DecrementInProgress(int eventId)
		{
			if (this.inProgress[eventId] > 0)
				this.inProgress[eventId]--;
		}
	}
}
