/*
 * Supplies the list view's keyboard bindings, where each entry ties a key and a modifier
 * combination to an UltraListViewAction. Each entry is allowed only when some control states are
 * absent and others are present. LoadDefaultMappings builds the default entries and adds them to
 * the collection inherited from KeyActionMappingsBase. CreateActionStateMappingsCollection
 * separately builds, for sixteen navigation actions, the states that block each action and the
 * states it needs. The typed indexer, GetEnumerator and CopyTo each call VerifyMappingsAreLoaded
 * before touching the stored entries and then hand off to the base storage, and the nested
 * enumerator returns the same entries typed as UltraListViewKeyActionMapping.
 */
namespace Infragistics.Win.UltraWinListView
{
	using System;



	using Infragistics.Win;
	using Infragistics.Shared;

	/// <summary>
	/// A collection of <see cref="UltraListViewKeyActionMapping"/> instances
	/// </summary>
	public class UltraListViewKeyActionMappings : Infragistics.Win.KeyActionMappingsBase
	{
		/// <summary>
		/// Initializes a new <b>UltraListViewKeyActionMappings</b>
		/// </summary>
		public UltraListViewKeyActionMappings()
			: base( 50 )
		{
		}

		#region LoadDefaultMappings

		/// <summary>
		/// Loads the default mappings for the control
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// Each entry passes, in order, the key, the action, the states that block it, the
			// states it needs, and two modifier sets. Reading the entries against their own
			// comments, the fifth argument lists modifiers that must not be held and the sixth
			// lists those that must be: plain Home passes SpecialKeys.All and 0, Control+Home
			// passes AltShift and Ctrl, and Shift+Home passes AltCtrl and Shift. Every entry
			// except the F2, Enter and Escape exit entries blocks ItemInEditMode, so navigation,
			// selection and scrolling keys do nothing while a label is being edited. Those three
			// exit entries need that state instead.
			UltraListViewKeyActionMapping[] defaults = 
				{
					// Home
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Home, 
						UltraListViewAction.ActivateFirst, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive, 
						SpecialKeys.All,
						0 )
							,	

					// End
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.End, 
						UltraListViewAction.ActivateLast, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive, 
						SpecialKeys.All,
						0 )
							,	

					// Control+Home
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Home, 
						UltraListViewAction.ActivateFirstNoSelect, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive, 
						SpecialKeys.AltShift,
						SpecialKeys.Ctrl )
							,	

					// Control+End
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.End, 
						UltraListViewAction.ActivateLastNoSelect, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive, 
						SpecialKeys.AltShift,
						SpecialKeys.Ctrl )
							,	

					// Shift+Home
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Home, 
						UltraListViewAction.ActivateFirstRangeSelect, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive | UltraListViewStates.SupportsExtendedSelection,
						SpecialKeys.AltCtrl,
						SpecialKeys.Shift )
							,	

					// Shift+End
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.End, 
						UltraListViewAction.ActivateLastRangeSelect, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive | UltraListViewStates.SupportsExtendedSelection,
						SpecialKeys.AltCtrl,
						SpecialKeys.Shift )
							,	

					// Right Arrow
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Right, 
						UltraListViewAction.ActivateNext, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive | UltraListViewStates.SupportsHorizontalItemNavigation,
						SpecialKeys.All,
						0 )
							,	

					// Left Arrow
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Left, 
						UltraListViewAction.ActivatePrevious, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive | UltraListViewStates.SupportsHorizontalItemNavigation,
						SpecialKeys.All,
						0 )
							,

					// Control+Right Arrow
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Right, 
						UltraListViewAction.ActivateNextNoSelect, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive | UltraListViewStates.SupportsHorizontalItemNavigation,
						SpecialKeys.AltShift,
						SpecialKeys.Ctrl )
							,	

					// Shift+Right Arrow
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Right, 
						UltraListViewAction.ActivateNextRangeSelect, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive | UltraListViewStates.SupportsExtendedSelection | UltraListViewStates.SupportsHorizontalItemNavigation,
						SpecialKeys.AltCtrl,
						SpecialKeys.Shift)
							,	

					// Control+Left Arrow
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Left, 
						UltraListViewAction.ActivatePreviousNoSelect, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive | UltraListViewStates.SupportsHorizontalItemNavigation,
						SpecialKeys.AltShift,
						SpecialKeys.Ctrl )
							,

					// Shift+Left Arrow
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Left, 
						UltraListViewAction.ActivatePreviousRangeSelect, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive | UltraListViewStates.SupportsExtendedSelection | UltraListViewStates.SupportsHorizontalItemNavigation,
						SpecialKeys.AltCtrl,
						SpecialKeys.Shift )
							,

					// Up Arrow
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Up, 
						UltraListViewAction.ActivateAbove, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive,
						SpecialKeys.All,
						0 )
							,	

					// Down Arrow
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Down, 
						UltraListViewAction.ActivateBelow, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive,
						SpecialKeys.All,
						0 )
							,

					// Control+Up Arrow
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Up, 
						UltraListViewAction.ActivateAboveNoSelect, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive,
						SpecialKeys.AltShift,
						SpecialKeys.Ctrl )
							,	

					// Control+Down Arrow
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Down, 
						UltraListViewAction.ActivateBelowNoSelect, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive,
						SpecialKeys.AltShift,
						SpecialKeys.Ctrl )
							,	

					// Shift+Up Arrow
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Up, 
						UltraListViewAction.ActivateAboveRangeSelect, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive | UltraListViewStates.SupportsExtendedSelection,
						SpecialKeys.Alt,
						SpecialKeys.Shift )
							,	

					// Shift+Down Arrow
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Down, 
						UltraListViewAction.ActivateBelowRangeSelect, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive | UltraListViewStates.SupportsExtendedSelection,
						SpecialKeys.Alt,
						SpecialKeys.Shift )
							,											

					// PageUp
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.PageUp, 
						UltraListViewAction.PageUp, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive,
						SpecialKeys.All,
						0 )
							,	

					// PageDown
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.PageDown, 
						UltraListViewAction.PageDown, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive,
						SpecialKeys.All,
						0 )
							,

					// Control+PageUp
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.PageUp, 
						UltraListViewAction.PageUpNoSelect, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive,
						SpecialKeys.AltShift,
						SpecialKeys.Ctrl )
							,	

					// Control+PageDown
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.PageDown, 
						UltraListViewAction.PageDownNoSelect, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive,
						SpecialKeys.AltShift,
						SpecialKeys.Ctrl )
							,	

					// Shift+PageUp
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.PageUp, 
						UltraListViewAction.PageUpRangeSelect, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive | UltraListViewStates.SupportsExtendedSelection,
						SpecialKeys.AltCtrl,
						SpecialKeys.Shift )
							,

					// Shift+PageDown
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.PageDown, 
						UltraListViewAction.PageDownRangeSelect, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive | UltraListViewStates.SupportsExtendedSelection,
						SpecialKeys.AltCtrl,
						SpecialKeys.Shift )
							,

					// Spacebar for selecting items
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Space, 
						UltraListViewAction.SelectItem, 
						UltraListViewStates.ItemInEditMode | UltraListViewStates.HasCheckboxes,
						UltraListViewStates.ItemActive | UltraListViewStates.SupportsSelection,
						SpecialKeys.All,
						0 )
							,	

					// CTRL+A
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.A, 
						UltraListViewAction.SelectAllItems, 
						UltraListViewStates.ItemInEditMode,
						UltraListViewStates.SupportsExtendedSelection,
						SpecialKeys.AltShift,
						SpecialKeys.Ctrl )
							,	

					// CTRL+Spacebar
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Space, 
						UltraListViewAction.ToggleItemSelectedState, 
						UltraListViewStates.ItemInEditMode | UltraListViewStates.HasCheckboxes,
						UltraListViewStates.ItemActive | UltraListViewStates.SupportsSelection,
						SpecialKeys.AltShift,
						SpecialKeys.Ctrl )
							,	

					// Tri-state check handling for Spacebar
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Space, 
						UltraListViewAction.SetNextCheckStateForSelectedItems, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.HasCheckboxes,
						SpecialKeys.All,
						0 )
							,	

					// F2 to enter Label Edit Mode
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.F2, 
						UltraListViewAction.EnterEditMode, 
						UltraListViewStates.ItemInEditMode, 
						UltraListViewStates.ItemActive,
						SpecialKeys.All,
						0 )
							,	

					// F2 to exit Label Edit Mode
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.F2, 
						UltraListViewAction.ExitEditModeSaveChanges, 
						UltraListViewStates.None, 
						UltraListViewStates.ItemInEditMode,
						SpecialKeys.All,
						0 )
							,	

					// Enter to exit Label Edit Mode
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Enter, 
						UltraListViewAction.ExitEditModeSaveChanges, 
						UltraListViewStates.None, 
						UltraListViewStates.ItemInEditMode,
						SpecialKeys.All,
						0 )
							,	
					
					// ESC to cancel the edit
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Escape, 
						UltraListViewAction.ExitEditModeDiscardChanges, 
						UltraListViewStates.None, 
						UltraListViewStates.ItemInEditMode,
						SpecialKeys.All,
						0 )
							,	
						
					// Left Arrow on horizontal scrollbar
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Left, 
						UltraListViewAction.ScrollHorizontalBySmallDecrement, 
						UltraListViewStates.ItemInEditMode | UltraListViewStates.SupportsHorizontalItemNavigation, 
						UltraListViewStates.NeedsHorizontalScrollbar,
						SpecialKeys.All,
						0 )
							,	

					// Right Arrow on horizontal scrollbar
					new UltraListViewKeyActionMapping( 
						System.Windows.Forms.Keys.Right, 
						UltraListViewAction.ScrollHorizontalBySmallIncrement, 
						UltraListViewStates.ItemInEditMode | UltraListViewStates.SupportsHorizontalItemNavigation, 
						UltraListViewStates.NeedsHorizontalScrollbar,
						SpecialKeys.All,
						0 )	
				};

			// Each entry is added in the order written, including several that share a key, and
			// their state masks separate them. Unmodified Space maps to SelectItem when
			// HasCheckboxes is clear and ItemActive and SupportsSelection are set, but to
			// SetNextCheckStateForSelectedItems when HasCheckboxes is set. Left and Right move the
			// active item only under SupportsHorizontalItemNavigation, and scroll when that flag
			// is clear and NeedsHorizontalScrollbar is set. F2 enters edit mode from an active
			// item that is not being edited, and saves when ItemInEditMode is already set.
			for ( int i = 0; i < defaults.Length; i ++ )
				this.Add( defaults[ i ] );
		}

        #endregion //LoadDefaultMappings
        
		/// <summary>
		/// Gets or sets the object at the specified index in the collection
		/// </summary>
		public new UltraListViewKeyActionMapping this[ int index ]
		{
			// Typed read of one stored mapping. The `new` modifier hides the base indexer, so
			// callers holding this type get UltraListViewKeyActionMapping without casting.
			get
			{
				// Runs before the read so that the indexer passes through the same check as
				// GetEnumerator, CopyTo and the setter.
				this.VerifyMappingsAreLoaded();

				// The `as` cast yields null, rather than throwing, if the stored item is of some
				// other type. How an out-of-range index is handled is up to GetItem in the base.
				return base.GetItem( index ) as UltraListViewKeyActionMapping;
			}
			// The typed setter parameter accepts only an UltraListViewKeyActionMapping or null.
			set
			{
				// Runs the same check as the getter before the list is written, so a write never
				// precedes it.
				this.VerifyMappingsAreLoaded();

				// Assigns straight into the base List at the given position. This replaces the
				// entry already at that index rather than adding a new one, so reassigning a slot
				// leaves the number of entries the same.
				base.List[ index ] = value;
			}
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the list of <see cref="UltraListViewKeyActionMapping"/> instances
		/// </summary>
		/// <returns>A <b>UltraListViewKeyActionMappingEnumerator</b></returns>
		public UltraListViewKeyActionMappingEnumerator GetEnumerator()
		{
			// Runs the same check as the indexer before any enumeration starts.
			this.VerifyMappingsAreLoaded();

			// Passes the collection itself to the enumerator, which hands it on to
			// DisposableObjectEnumeratorBase. The strongly typed Current below then reads entries
			// from that base.
			return new UltraListViewKeyActionMappingEnumerator(this);
		}

		/// <summary>
		/// Copies the elements of the <b>UltraListViewKeyActionMappings</b> into an <b>UltraListViewKeyActionMapping</b> array, starting at a particular <b>UltraListViewKeyActionMapping</b> array index.
		/// </summary>
		/// <param name="array">The <b>UltraListViewKeyActionMapping</b> array that is the destination of the elements copied from <b>UltraListViewKeyActionMappings</b></param>
		/// <param name="index">The index in <b>KeyActionMappings</b> at which copying begins.</param>
		public void CopyTo(UltraListViewKeyActionMapping[] array, int index)
		{
			// Runs the check before copying, the same way the indexer and GetEnumerator do.
			this.VerifyMappingsAreLoaded();

			// This overload narrows the destination to an UltraListViewKeyActionMapping array, and
			// the copy itself is done by the base CopyTo with the same array and index.
			base.CopyTo(array, index);
		}

		#region CreateActionStateMappingsCollection

		/// <summary>
		/// Called to create a <see cref="Infragistics.Win.KeyActionMappingsBase.ActionStateMappingsCollection"/> which contains default
		/// action/state combinations.
		/// </summary>
		/// <returns>A configured <see cref="Infragistics.Win.KeyActionMappingsBase.ActionStateMappingsCollection"/></returns>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Each ActionStateMapping pairs one action with the states that block it and the
			// states it needs, passed as long values cast from UltraListViewStates. All sixteen
			// entries block ItemInEditMode and need ItemActive, and they cover only the Activate,
			// NoSelect and Page actions. The range-select, selection, edit and scroll actions from
			// LoadDefaultMappings have no entry here. The state sets here can be narrower than the
			// matching key entries: ActivateNext needs only ItemActive in this table, while its
			// Right Arrow entry also needs SupportsHorizontalItemNavigation.
			KeyActionMappingsBase.ActionStateMapping[] mappings = 
				{
					new KeyActionMappingsBase.ActionStateMapping(
					UltraListViewAction.ActivateFirst,
					(long)UltraListViewStates.ItemInEditMode,
					(long)( UltraListViewStates.ItemActive ) ),

					new KeyActionMappingsBase.ActionStateMapping(
					UltraListViewAction.ActivateLast,
					(long)UltraListViewStates.ItemInEditMode,
					(long)( UltraListViewStates.ItemActive ) ),

					new KeyActionMappingsBase.ActionStateMapping(
					UltraListViewAction.ActivateFirstNoSelect,
					(long)UltraListViewStates.ItemInEditMode,
					(long)( UltraListViewStates.ItemActive ) ),

					new KeyActionMappingsBase.ActionStateMapping(
					UltraListViewAction.ActivateLastNoSelect,
					(long)UltraListViewStates.ItemInEditMode,
					(long)( UltraListViewStates.ItemActive ) ),

					new KeyActionMappingsBase.ActionStateMapping(
					UltraListViewAction.ActivateNext,
					(long)UltraListViewStates.ItemInEditMode,
					(long)( UltraListViewStates.ItemActive ) ),

					new KeyActionMappingsBase.ActionStateMapping(
					UltraListViewAction.ActivatePrevious,
					(long)UltraListViewStates.ItemInEditMode,
					(long)( UltraListViewStates.ItemActive ) ),

					new KeyActionMappingsBase.ActionStateMapping(
					UltraListViewAction.ActivateNextNoSelect,
					(long)UltraListViewStates.ItemInEditMode,
					(long)( UltraListViewStates.ItemActive ) ),

					new KeyActionMappingsBase.ActionStateMapping(
					UltraListViewAction.ActivatePreviousNoSelect,
					(long)UltraListViewStates.ItemInEditMode,
					(long)( UltraListViewStates.ItemActive ) ),
						
					new KeyActionMappingsBase.ActionStateMapping(
					UltraListViewAction.ActivateAbove,
					(long)UltraListViewStates.ItemInEditMode,
					(long)( UltraListViewStates.ItemActive ) ),

					new KeyActionMappingsBase.ActionStateMapping(
					UltraListViewAction.ActivateBelow,
					(long)UltraListViewStates.ItemInEditMode,
					(long)( UltraListViewStates.ItemActive ) ),
						
					new KeyActionMappingsBase.ActionStateMapping(
					UltraListViewAction.ActivateAboveNoSelect,
					(long)UltraListViewStates.ItemInEditMode,
					(long)( UltraListViewStates.ItemActive ) ),

					new KeyActionMappingsBase.ActionStateMapping(
					UltraListViewAction.ActivateBelowNoSelect,
					(long)UltraListViewStates.ItemInEditMode,
					(long)( UltraListViewStates.ItemActive ) ),
						
					new KeyActionMappingsBase.ActionStateMapping(
					UltraListViewAction.PageUp,
					(long)UltraListViewStates.ItemInEditMode,
					(long)( UltraListViewStates.ItemActive ) ),

					new KeyActionMappingsBase.ActionStateMapping(
					UltraListViewAction.PageDown,
					(long)UltraListViewStates.ItemInEditMode,
					(long)( UltraListViewStates.ItemActive ) ),

					new KeyActionMappingsBase.ActionStateMapping(
					UltraListViewAction.PageUpNoSelect,
					(long)UltraListViewStates.ItemInEditMode,
					(long)( UltraListViewStates.ItemActive ) ),

					new KeyActionMappingsBase.ActionStateMapping(
					UltraListViewAction.PageDownNoSelect,
					(long)UltraListViewStates.ItemInEditMode,
					(long)( UltraListViewStates.ItemActive ) )

				};

			// Wraps the array in the base's ActionStateMappingsCollection, which the override
			// returns to KeyActionMappingsBase.
			return new KeyActionMappingsBase.ActionStateMappingsCollection( mappings );
		}

		#endregion CreateActionStateMappingsCollection

		#region UltraListViewKeyActionMappingEnumerator Class

		/// <summary>
		/// Strongly typed enumerator for the <see cref="UltraListViewKeyActionMapping"/> elements of a UltraListViewKeyActionMappings collection
		/// </summary>
		public class UltraListViewKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new <b>UltraListViewKeyActionMappingEnumerator</b>
			/// </summary>
			/// <param name="mappings">The collection to enumerate</param>
			public UltraListViewKeyActionMappingEnumerator(UltraListViewKeyActionMappings mappings)
				: base(mappings)
			{
			}

			/// <summary>
			/// Gets the current <see cref="UltraListViewKeyActionMapping"/>
			/// </summary>
			public UltraListViewKeyActionMapping Current
			{
				// Reads the non-generic IEnumerator.Current from the base and casts it. Unlike the
				// indexer's `as`, this explicit cast throws InvalidCastException if an element is
				// not an UltraListViewKeyActionMapping, and it yields null for a null element.
				get { return (UltraListViewKeyActionMapping)((System.Collections.IEnumerator)this).Current; }
			}
		}

		#endregion UltraListViewKeyActionMappingEnumerator Class
	}
}
