namespace Infragistics.Win.UltraWinListView
{
	using Infragistics.Shared;
	using System;
    using System.Windows.Forms;


	/// <summary>
	/// A class that provides the ability to control, at a rather fine level, when events are fired. 
	/// </summary>
	public class UltraListViewEventManager : EventManagerBase
	{
		/// <summary>
		/// Shared by all instances and filled lazily on first access by BeforeEvents and
		/// AfterEvents.
		/// </summary>
		private static int[] beforeEvents = null;

		private static int[] afterEvents = null;

		// Placeholders for the events the editor exposes..
		//
        internal static readonly object EVENT_MOUSEENTERELEMENT  = new object();
        internal static readonly object EVENT_MOUSELEAVEELEMENT   = new object();
        internal static readonly object EVENT_ITEMACTIVATED                = new object();
        internal static readonly object EVENT_ITEMACTIVATING               = new object();
        internal static readonly object EVENT_ITEMSELECTIONCHANGING        = new object();
        internal static readonly object EVENT_ITEMSELECTIONCHANGED         = new object();
        
        
        
        internal static readonly object EVENT_ITEMCHECKSTATECHANGING = new object();
        internal static readonly object EVENT_ITEMCHECKSTATECHANGED = new object();
        
        internal static readonly object EVENT_ITEMDOUBLECLICK = new object();
        internal static readonly object EVENT_ITEMENTERINGEDITMODE         = new object();
        internal static readonly object EVENT_ITEMENTEREDEDITMODE          = new object();
        internal static readonly object EVENT_ITEMEXITINGEDITMODE          = new object();
        internal static readonly object EVENT_ITEMEXITEDEDITMODE = new object();

        internal static readonly object EVENT_TOOLTIPDISPLAYING = new object();
        
        
        
        
        internal static readonly object EVENT_VIEWCHANGED = new object();
        
        internal static readonly object EVENT_COLUMNMOVING = new object();
        internal static readonly object EVENT_COLUMNMOVED  = new object();
        internal static readonly object EVENT_COLUMNRESIZING = new object();
        internal static readonly object EVENT_COLUMNRESIZED = new object();
        internal static readonly object EVENT_EDITERROR = new object();
        internal static readonly object EVENT_COLUMNSORTING = new object();
        internal static readonly object EVENT_COLUMNSORTED = new object();

        UltraListView listView;

        /// <summary>
        /// The base is built with an event count of 22; this must cover every UltraListViewEventIds
        /// value used as an index.
        /// </summary>
        public UltraListViewEventManager(UltraListView listView)
            : base( 22 )
		{
            this.listView = listView;
		}
		
		internal UltraListView Control
		{
			get { return this.listView; }
		}


		#region InProgress

		/// <summary>
		/// Returns whether the event is currently being fired.
		/// </summary>
		/// <param name="eventId">Id of the event to check.</param>
		public bool InProgress( UltraListViewEventIds eventId )
		{
			return base.InProgress( (int)eventId );
		}

		#endregion // InProgress

		#region IsEnabled

		/// <summary>
		/// Returns whether the specified event has been enabled.
		/// </summary>
		/// <param name="eventId">Id of the event to check.</param>
		public bool IsEnabled( UltraListViewEventIds eventId )
		{
			return base.IsEnabled( (int)eventId );
		}

		#endregion // IsEnabled

		#region Enable

		/// <summary>
		/// Enables a particular event.
		/// </summary>
		/// <param name="eventId">Id of the event to enable.</param>
		public void Enable( UltraListViewEventIds eventId )
		{
			this.SetEnabled( (int)eventId, true );
		}

		#endregion // Enable

		#region Disable

		/// <summary>
		/// Disables a particular event.
		/// </summary>
		/// <param name="eventId">Id of the event to disable.</param>
		public void Disable( UltraListViewEventIds eventId )
		{
			this.SetEnabled( (int)eventId, false );
		}

		#endregion // Disable

        #region Event Groups and InProgress
		#region IsEnabled

		/// <summary>
		/// Returns whether the specified event has been enabled.
		/// </summary>
		/// <param name="eventGroup">The event group.</param>
		public bool IsEnabled( EventGroups eventGroup )
		{
			switch ( eventGroup )
			{
				case EventGroups.AllEvents:
					return this.AllEventsEnabled;

				case EventGroups.BeforeEvents:
					return this.IsEnabled( this.BeforeEvents );

				case EventGroups.AfterEvents:
					return this.IsEnabled( this.AfterEvents );
			}

			return false;
		}

		#endregion // IsEnabled

		#region Enable

		/// <summary>
		/// Enables a particular event.
		/// </summary>
		/// <param name="eventGroup">The event group.</param>
		public void Enable( EventGroups eventGroup )
		{
			switch ( eventGroup )
			{
				case EventGroups.AllEvents:
					this.AllEventsEnabled = true;
					break;

				case EventGroups.BeforeEvents:
					this.SetEnabled( this.BeforeEvents, true );
					break;

				case EventGroups.AfterEvents:
					this.SetEnabled( this.AfterEvents, true );
					break;
			}
		}

		#endregion // Enable

		#region Disable

		/// <summary>
		/// Disables a particular event.
		/// </summary>
		/// <param name="eventGroup">The event group.</param>
		public void Disable( EventGroups eventGroup )
		{
			switch ( eventGroup )
			{
				case EventGroups.AllEvents:
					this.AllEventsEnabled = false;
					break;

				case EventGroups.BeforeEvents:
					this.SetEnabled( this.BeforeEvents, false );
					break;

				case EventGroups.AfterEvents:
					this.SetEnabled( this.AfterEvents, false );
					break;
			}
		}
		#endregion // Disable

		#region IncrementInProgress

		/// <summary>
		/// Increments InProgress state of the specific event.
		/// </summary>
		/// <param name="eventId">Id of the event.</param>
		internal void IncrementInProgress( UltraListViewEventIds eventId )
		{
			this.IncrementInProgress( (int)eventId );
		}

		#endregion // IncrementInProgress

		#region DecrementInProgress

		/// <summary>
		/// Decrements InProgress state of the specific event.
		/// </summary>
		/// <param name="eventId">Id of the event.</param>
		internal void DecrementInProgress( UltraListViewEventIds eventId )
		{
			this.DecrementInProgress( (int) eventId );
		}

		#endregion // DecrementInProgress
		#endregion

		#region CanFireEvent

		/// <summary>
		/// Indicates whether the event may be fired.
		/// </summary>
		/// <param name="eventId">The type of the event</param>
		/// <returns>true if the event can fire; otherwise, false.</returns>
		internal bool CanFireEvent( UltraListViewEventIds eventId )
		{
			// If the control is being disposed or is disposed, the events should no longer fire.
			if ( this.listView.IsDisposingOrDisposed )
				return false;

			return this.IsEnabled( eventId );
		}

		#endregion // CanFireEvent

		#region FireEvent

		/// <summary>
		/// Fires off the specified event with the specified event arguments.
		/// </summary>
		/// <param name="id">Event id of the event to fire.</param>
		/// <param name="e">Event arguments.</param>
		internal void FireEvent( UltraListViewEventIds id, EventArgs e )
		{
			// Nothing fires while the control is disposing or disposed, or while the event is
			// disabled.
			if ( ! this.CanFireEvent( id ) )
				return;

			// Skip events that are not supported by this event manager.
			if ( ! Enum.IsDefined( typeof( UltraListViewEventIds ), id ) )
				return;
			
			// Increment in progress state.
			this.IncrementInProgress( id );

			try	{
				// Each case casts e to its own argument type, so passing the wrong args type for
				// an id throws InvalidCastException after the in-progress count is raised; the
				// finally still lowers it.
				switch( id )
				{
					case UltraListViewEventIds.ItemActivated:
					    this.Control.OnItemActivated((ItemActivatedEventArgs)e);
					    break;

					case UltraListViewEventIds.ItemActivating:
					    this.Control.OnItemActivating((ItemActivatingEventArgs)e);
					    break;

                    case UltraListViewEventIds.ItemSelectionChanging:
                        this.Control.OnItemSelectionChanging((ItemSelectionChangingEventArgs)e);
                        break;

                    case UltraListViewEventIds.ItemSelectionChanged:
                        this.Control.OnItemSelectionChanged((ItemSelectionChangedEventArgs)e);
                        break;

                    case UltraListViewEventIds.ItemDoubleClick:
                        this.Control.OnItemDoubleClick((ItemDoubleClickEventArgs)e);
                        break;

                    case UltraListViewEventIds.ItemEnteredEditMode:
                        this.Control.OnItemEnteredEditMode((ItemEnteredEditModeEventArgs)e);
                        break;

                    case UltraListViewEventIds.ItemEnteringEditMode:
                        this.Control.OnItemEnteringEditMode((ItemEnteringEditModeEventArgs)e);
                        break;

                    case UltraListViewEventIds.ItemExitedEditMode:
                        this.Control.OnItemExitedEditMode((ItemExitedEditModeEventArgs)e);
                        break;

                    case UltraListViewEventIds.ItemExitingEditMode:
                        this.Control.OnItemExitingEditMode((ItemExitingEditModeEventArgs)e);
                        break;

					case UltraListViewEventIds.ItemCheckStateChanged:
                        this.Control.OnItemCheckStateChanged((ItemCheckStateChangedEventArgs)e);
                        break;

                    case UltraListViewEventIds.ItemCheckStateChanging:
                        this.Control.OnItemCheckStateChanging((ItemCheckStateChangingEventArgs)e);
                        break;

                    case UltraListViewEventIds.ToolTipDisplaying:
                        this.Control.OnToolTipDisplaying((ToolTipDisplayingEventArgs)e);
                        break;


                    case UltraListViewEventIds.ViewChanged:
                        this.Control.OnViewChanged(e);
                        break;

                    case UltraListViewEventIds.ColumnMoving:
                        this.Control.OnColumnMoving((ColumnMovingEventArgs)e);
                        break;

                    case UltraListViewEventIds.ColumnMoved:
                        this.Control.OnColumnMoved((ColumnMovedEventArgs)e);
                        break;

                    case UltraListViewEventIds.ColumnResizing:
                        this.Control.OnColumnResizing((ColumnResizingEventArgs)e);
                        break;

                    case UltraListViewEventIds.ColumnResized:
                        this.Control.OnColumnResized((ColumnResizedEventArgs)e);
                        break;

                    case UltraListViewEventIds.EditError:
                        this.Control.OnEditError((EditErrorEventArgs)e);
                        break;

                    case UltraListViewEventIds.ColumnSorting:
                        this.Control.OnColumnSorting((ColumnSortingEventArgs)e);
                        break;

                    case UltraListViewEventIds.ColumnSorted:
                        this.Control.OnColumnSorted((ColumnSortedEventArgs)e);
                        break;
				}
			}
			finally
			{
				// Decrement in progress state.
				this.DecrementInProgress( id );
			}
		}

		#endregion // FireEvent

		#region BeforeEvents

		/// <summary>
		/// Public property member that returns an array of int indicating the ListViewEventIds enumeration members that are 'Before' style events.
		/// </summary>
		public int[] BeforeEvents
		{
			get
			{
				if ( null == beforeEvents )
					beforeEvents = new int[]{3, 12, 8, 10, 4, 13, 15, 17, 20 };

				return beforeEvents;
			}
		}

		#endregion // BeforeEvents
		
		#region AfterEvents

		/// <summary>
		/// Public property member that returns an array of int indicating the ListViewEventIds enumeration members that are 'After' style events.
		/// </summary>
		public int[] AfterEvents
		{
			get
			{
				if ( null == afterEvents )
					afterEvents = new int[]{ 2, 11, 7, 9, 5, 16, 18, 21 };

				return afterEvents;
			}
		}

		#endregion // AfterEvents
	}
}
