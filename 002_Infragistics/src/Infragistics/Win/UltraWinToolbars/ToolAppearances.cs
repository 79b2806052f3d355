/*
 * Keeps twelve optional appearance slots for one tool: plain, hot-tracked and pressed, each in
 * general, menu, toolbar and ribbon-group form. Each slot is backed by an AppearanceHolder that is
 * created only when the slot is first touched. The accessors create the holder, subscribe to its
 * change event and bind it to the toolbars manager's appearance collection, which is reached
 * through the owning ToolPropsBase and its Tool. Changes inside a held appearance come back
 * through OnSubObjectPropChanged and are forwarded under that slot's property id. The
 * depersistence constructor restores bare holders, so Initialize must follow; InitializeFrom
 * copies another instance's set slots with notifications suppressed.
 */
using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An collection of appearances for a tool or toolbar.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class ToolAppearances : SubObjectBase, System.Runtime.Serialization.ISerializable
	{
		#region Private Member Variables

		/// <summary>
		/// Owning props object. Tool and ToolbarsManager are derived from it on every read and are
		/// never cached. The depersistence constructor leaves it null, so until Initialize runs,
		/// every accessor passes a null manager to SetAppearanceHolderCollection.
		/// </summary>
		private ToolPropsBase toolPropsBase;

		// Appearance objects
		private AppearanceHolder appearanceHolder;
		/// <summary>
		/// Like appearanceHolder above and the holders below, this stays null until its accessor is
		/// first used, a matching entry is read by the depersistence constructor, or InitializeFrom
		/// assigns the slot. A null holder makes the matching Has property report false, and
		/// Initialize and OnSubObjectPropChanged skip it.
		/// </summary>
		private AppearanceHolder appearanceOnMenuHolder;
		private AppearanceHolder appearanceOnToolbarHolder;
		private AppearanceHolder hotTrackAppearanceHolder;
		private AppearanceHolder hotTrackAppearanceOnMenuHolder;
		private AppearanceHolder hotTrackAppearanceOnToolbarHolder;
		private AppearanceHolder pressedAppearanceHolder;
		private AppearanceHolder pressedAppearanceOnMenuHolder;
		private AppearanceHolder pressedAppearanceOnToolbarHolder;

		// Initializing Flag
		private bool isInitializing;

		/// <summary>
		/// The three ribbon-group holders follow the same lazy pattern as the nine above.
		/// GetObjectData writes them after the tag entry, but the depersistence constructor matches
		/// entries by name, so their position in the stream does not matter.
		/// </summary>
		private AppearanceHolder appearanceOnRibbonGroupHolder;
		private AppearanceHolder hotTrackAppearanceOnRibbonGroupHolder;
		private AppearanceHolder pressedAppearanceOnRibbonGroupHolder;

		#endregion Private Member Variables

		#region Constructor

		/// <summary>
		/// Stores only the owner and creates no holder. A fresh instance therefore reports false
		/// from every Has property, and its ShouldSerialize depends only on the tag.
		/// </summary>
		internal ToolAppearances( ToolPropsBase toolPropsBase )
		{
			this.toolPropsBase = toolPropsBase;
		}

		#endregion Constructor
 
		#region ToString()

		/// <summary>
		/// Outputs a string description of the Properties.
		/// </summary>
		/// <returns>Empty string</returns>
		public override string ToString()
		{
			// We don't want an automatic ToString implementation 
			// here that would appear in the PropertyGrid
			return string.Empty;
		}

		#endregion ToString()
 
		#region Appearance

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance object for the control
		/// </summary>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[LocalizedDescriptionAttribute2("LD_ToolAppearances_P_Appearance")]
        [LocalizedCategoryAttribute2("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			// A read always leaves a holder in place. One is created and subscribed if missing,
			// the holder is handed the manager again, and the holder's Appearance is returned.
			get
			{
				// The null check makes creation happen once. Later reads reuse the same holder and
				// the subscription made here.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					// Hooks the base class's SubObjectPropChangeHandler to the new holder, so prop
					// changes it raises reach this object. OnSubObjectPropChanged then recognises
					// them by RootAppearance and reports them as PropertyIds.Appearance.
					this.appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// Runs on every read, not only at creation. A holder created while ToolbarsManager
				// was still null is therefore handed the manager on a later read, once owner, tool
				// and manager are all reachable.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceHolder, this.ToolbarsManager );

				// AppearanceHolder will automatically create the actual appearance object if
				// one does not exist when this get is invoked
				//
				return this.appearanceHolder.Appearance;
			}
			// A write goes through the same create, subscribe and bind steps as a read, then
			// stores the value and raises at most one notification.
			set
			{
				// All work is skipped only when a holder exists, already has an appearance, and
				// that appearance is the value being assigned, so assigning the current appearance
				// again raises nothing. A first assignment to an unset slot always proceeds, even
				// when value is null.
				if ( null == this.appearanceHolder || false == this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					// The holder is bound before the value is stored, in the same order as the
					// getter, so a holder making its first appearance here is already bound when
					// it takes the value.
					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceHolder, this.ToolbarsManager );

					this.appearanceHolder.Appearance = value;

					// isInitializing is true only while InitializeFrom copies slots, which keeps a
					// bulk copy from raising one change per slot. Outside that copy, every
					// assignment that gets past the check above notifies under
					// PropertyIds.Appearance.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		#endregion Appearance

		#region HasAppearance

		/// <summary>
		/// Retrieves a value indicating whether the Appearance property has been set
		/// </summary>
		/// <seealso cref="ToolAppearances.Appearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				// A holder existing is not enough to count as set; the holder's own HasAppearance
				// decides.
				if ( null != this.appearanceHolder )
					return this.appearanceHolder.HasAppearance;

				// No holder means the slot was never touched or restored, so it counts as unset.
				// Answering false here creates no holder, so querying never changes state.
				return false;
			}
		}

		#endregion HasAppearance

		#region ShouldSerializeAppearance

		/// <summary>
		/// Determines if the property should be persisted. Internal method.
		/// </summary>
		/// <seealso cref="ToolAppearances.Appearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		protected bool ShouldSerializeAppearance( )
		{
            // The appearance holder determines what should be serialized
            if (this.HasAppearance)
                return this.appearanceHolder.ShouldSerialize();

            // The Has check runs first, so a null holder is never dereferenced and an unset slot
            // is never persisted. For a set slot, the holder's ShouldSerialize decides.
            // GetObjectData and ShouldSerialize below both rely on this method.
            return false;
		}

		#endregion ShouldSerializeAppearance

		#region ResetAppearance

		/// <summary>
		/// Resets the Appearance property to its default state
		/// </summary>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.Appearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance( )
		{
			// Does nothing for an unset slot, so calling it on a fresh instance, or calling it
			// twice, raises no notification.
			if ( this.HasAppearance )
			{
				// The holder is reset in place rather than discarded. It keeps its subscription
				// and collection binding, and the next read reuses it.
				this.appearanceHolder.Reset( );
				// This notification is not gated by isInitializing; only the setters check that
				// flag.
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion ResetAppearance
 
		#endregion Appearance

		#region AppearanceOnMenu
        
		#region AppearanceOnMenu

		/// <summary>
		/// Returns or sets the appearance object for the control
		/// </summary>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[LocalizedDescriptionAttribute2("LD_ToolAppearances_P_AppearanceOnMenu")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase AppearanceOnMenu
		{
			// Menu-slot accessor, using the same lazy pattern as Appearance: create and subscribe
			// on first use, hand the holder the current manager on every read, and return the
			// holder's appearance.
			get
			{
				if ( null == this.appearanceOnMenuHolder )
				{
					this.appearanceOnMenuHolder = new AppearanceHolder( );
					this.appearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceOnMenuHolder, this.ToolbarsManager );

				// AppearanceHolder will automatically create the actual appearance object if
				// one does not exist when this get is invoked
				//
				return this.appearanceOnMenuHolder.Appearance;
			}
			set
			{
				// Assigning the appearance already held is a no-op. Any other value, or the first
				// assignment to this slot, is stored and announced as PropertyIds.AppearanceOnMenu
				// unless InitializeFrom is running.
				if ( null == this.appearanceOnMenuHolder || false == this.appearanceOnMenuHolder.HasAppearance || value != this.appearanceOnMenuHolder.Appearance )
				{
					if ( null == this.appearanceOnMenuHolder )
					{
						this.appearanceOnMenuHolder = new AppearanceHolder( );
						this.appearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					// Rebinding before the assignment matches the getter's order, so both paths
					// leave the holder bound to whatever manager is reachable at that moment.
					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceOnMenuHolder, this.ToolbarsManager );

					this.appearanceOnMenuHolder.Appearance = value;

					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.AppearanceOnMenu );
				}
			}
		}

		#endregion AppearanceOnMenu

		#region HasAppearanceOnMenu

		/// <summary>
		/// Retrieves a value indicating whether the Appearance property has been set
		/// </summary>
		/// <seealso cref="ToolAppearances.AppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearanceOnMenu
		{
			get
			{
				// Delegates to the holder only when one exists. The menu slot is set only once its
				// holder reports an appearance.
				if ( null != this.appearanceOnMenuHolder )
					return this.appearanceOnMenuHolder.HasAppearance;

				return false;
			}
		}

		#endregion HasAppearanceOnMenu

		#region ShouldSerializeAppearanceOnMenu

		/// <summary>
		/// Determines if the property should be persisted. Internal method.
		/// </summary>
		/// <seealso cref="ToolAppearances.Appearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		protected bool ShouldSerializeAppearanceOnMenu( )
		{
            // The appearance holder determines what should be serialized
            if (this.HasAppearanceOnMenu)
                return this.appearanceOnMenuHolder.ShouldSerialize();

            // An unset menu slot is never written by GetObjectData and does not make
            // ShouldSerialize true.
            return false;
		}

		#endregion ShouldSerializeAppearanceOnMenu

		#region ResetAppearanceOnMenu

		/// <summary>
		/// Resets the Appearance property to its default state
		/// </summary>
		/// <seealso cref="ToolAppearances.AppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearanceOnMenu( )
		{
			if ( this.HasAppearanceOnMenu )
			{
				this.appearanceOnMenuHolder.Reset( );
				// Raised only after the holder was actually reset. The id names the menu slot, so
				// listeners can tell which of the twelve slots changed.
				this.NotifyPropChange( PropertyIds.AppearanceOnMenu );
			}
		}

		#endregion ResetAppearanceOnMenu
 
		#endregion AppearanceOnMenu

		#region AppearanceOnToolbar

		#region AppearanceOnToolbar

		/// <summary>
		/// Returns or sets the appearance object for the control
		/// </summary>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[LocalizedDescriptionAttribute2("LD_ToolAppearances_P_AppearanceOnToolbar")]
        [LocalizedCategoryAttribute2("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase AppearanceOnToolbar
		{
			// Toolbar-slot accessor, built the same way. Every slot is listed by hand in its own
			// accessor, Initialize, OnSubObjectPropChanged, the depersistence constructor,
			// GetObjectData, Reset and ShouldSerialize, so adding or removing a slot means editing
			// each of those.
			get
			{
				if ( null == this.appearanceOnToolbarHolder )
				{
					this.appearanceOnToolbarHolder = new AppearanceHolder( );
					this.appearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceOnToolbarHolder, this.ToolbarsManager );

				// AppearanceHolder will automatically create the actual appearance object if
				// one does not exist when this get is invoked
				//
				return this.appearanceOnToolbarHolder.Appearance;
			}
			set
			{
				// Same short-circuit test as the other setters. With no holder or no appearance
				// yet, the comparison with the held appearance is never evaluated, and the block
				// always runs.
				if ( null == this.appearanceOnToolbarHolder || false == this.appearanceOnToolbarHolder.HasAppearance || value != this.appearanceOnToolbarHolder.Appearance )
				{
					if ( null == this.appearanceOnToolbarHolder )
					{
						this.appearanceOnToolbarHolder = new AppearanceHolder( );
						this.appearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceOnToolbarHolder, this.ToolbarsManager );

					this.appearanceOnToolbarHolder.Appearance = value;

					// Notifies under PropertyIds.AppearanceOnToolbar. During InitializeFrom the
					// change is stored silently, and the copy as a whole raises nothing from this
					// class.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.AppearanceOnToolbar );
				}
			}
		}

		#endregion AppearanceOnToolbar

		#region HasAppearanceOnToolbar

		/// <summary>
		/// Retrieves a value indicating whether the Appearance property has been set
		/// </summary>
		/// <seealso cref="ToolAppearances.AppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearanceOnToolbar
		{
			get
			{
				// Like the other Has properties, reports the holder's own answer and never creates
				// a holder.
				if ( null != this.appearanceOnToolbarHolder )
					return this.appearanceOnToolbarHolder.HasAppearance;

				return false;
			}
		}

		#endregion HasAppearanceOnToolbar

		#region ShouldSerializeAppearanceOnToolbar

		/// <summary>
		/// Determines if the property should be persisted. Internal method.
		/// </summary>
		/// <seealso cref="ToolAppearances.Appearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		protected bool ShouldSerializeAppearanceOnToolbar( )
		{
            // The appearance holder determines what should be serialized
            if (this.HasAppearanceOnToolbar)
                return this.appearanceOnToolbarHolder.ShouldSerialize();

            // False for an unset toolbar slot, which keeps the "AppearanceOnToolbar" entry out of
            // the serialized data.
            return false;
		}

		#endregion ShouldSerializeAppearanceOnToolbar

		#region ResetAppearanceOnToolbar

		/// <summary>
		/// Resets the Appearance property to its default state
		/// </summary>
		/// <seealso cref="ToolAppearances.AppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearanceOnToolbar( )
		{
			if ( this.HasAppearanceOnToolbar )
			{
				// Resetting keeps the holder object. A later read of AppearanceOnToolbar reuses it
				// rather than creating and subscribing a new one.
				this.appearanceOnToolbarHolder.Reset( );
				this.NotifyPropChange( PropertyIds.AppearanceOnToolbar );
			}
		}

		#endregion ResetAppearanceOnToolbar
 
		#endregion AppearanceOnToolbar

		#region HotTrackAppearance

		#region HotTrackAppearance

		/// <summary>
		/// Returns or sets the appearance object for the control
		/// </summary>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearance"/>
		/// <seealso cref="ToolAppearances.ResetHotTrackAppearance"/>
		[LocalizedDescriptionAttribute2("LD_ToolAppearances_P_HotTrackAppearance")]
        [LocalizedCategoryAttribute2("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackAppearance
		{
			// Hot-track slot, using the same lazy holder pattern. A read always creates the holder
			// if needed, so code that only wants to test whether the slot is set should use
			// HasHotTrackAppearance instead.
			get
			{
				if ( null == this.hotTrackAppearanceHolder )
				{
					// Created and subscribed together, so a holder made here always reports its
					// changes back to this object.
					this.hotTrackAppearanceHolder = new AppearanceHolder( );
					this.hotTrackAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceHolder, this.ToolbarsManager );

				// AppearanceHolder will automatically create the actual appearance object if
				// one does not exist when this get is invoked
				//
				return this.hotTrackAppearanceHolder.Appearance;
			}
			set
			{
				// Reassigning the held hot-track appearance does nothing. A different instance
				// replaces it, and the replacement is announced once.
				if ( null == this.hotTrackAppearanceHolder || false == this.hotTrackAppearanceHolder.HasAppearance || value != this.hotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.hotTrackAppearanceHolder )
					{
						this.hotTrackAppearanceHolder = new AppearanceHolder( );
						this.hotTrackAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceHolder, this.ToolbarsManager );

					this.hotTrackAppearanceHolder.Appearance = value;

					// Reported as PropertyIds.HotTrackAppearance, the id that
					// OnSubObjectPropChanged also uses for edits inside this slot's appearance.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.HotTrackAppearance );
				}
			}
		}

		#endregion HotTrackAppearance

		#region HasHotTrackAppearance

		/// <summary>
		/// Retrieves a value indicating whether the Appearance property has been set
		/// </summary>
		/// <seealso cref="ToolAppearances.HotTrackAppearance"/>
		/// <seealso cref="ToolAppearances.ResetHotTrackAppearance"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackAppearance
		{
			get
			{
				if ( null != this.hotTrackAppearanceHolder )
					return this.hotTrackAppearanceHolder.HasAppearance;

				// A never-touched hot-track slot answers false here; ResetHotTrackAppearance and
				// ShouldSerializeHotTrackAppearance both rely on that answer.
				return false;
			}
		}

		#endregion HasHotTrackAppearance

		#region ShouldSerializeHotTrackAppearance

		/// <summary>
		/// Determines if the property should be persisted. Internal method.
		/// </summary>
		/// <seealso cref="ToolAppearances.HotTrackAppearance"/>
		/// <seealso cref="ToolAppearances.ResetHotTrackAppearance"/>
		protected bool ShouldSerializeHotTrackAppearance( )
		{
            // The appearance holder determines what should be serialized
            if (this.HasHotTrackAppearance)
                return this.hotTrackAppearanceHolder.ShouldSerialize();

            // Only a set hot-track slot whose holder asks to be persisted is written under
            // "HotTrackAppearance".
            return false;
		}

		#endregion ShouldSerializeHotTrackAppearance

		#region ResetHotTrackAppearance

		/// <summary>
		/// Resets the Appearance property to its default state
		/// </summary>
		/// <seealso cref="ToolAppearances.HotTrackAppearance"/>
		/// <seealso cref="ToolAppearances.HasHotTrackAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTrackAppearance( )
		{
			// Guarded by HasHotTrackAppearance, so Reset below can call this unconditionally
			// without creating holders or raising spurious changes.
			if ( this.HasHotTrackAppearance )
			{
				this.hotTrackAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.HotTrackAppearance );
			}
		}

		#endregion ResetHotTrackAppearance
 
		#endregion HotTrackAppearance

		#region HotTrackAppearanceOnMenu

		#region HotTrackAppearanceOnMenu

		/// <summary>
		/// Returns or sets the appearance object for the control
		/// </summary>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[LocalizedDescriptionAttribute2("LD_ToolAppearances_P_HotTrackAppearanceOnMenu")]
        [LocalizedCategoryAttribute2("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackAppearanceOnMenu
		{
			// Hot-track menu slot, following the same pattern. Its holder is created, subscribed
			// and bound here on first read, or by the setter on first write, whichever comes
			// first.
			get
			{
				if ( null == this.hotTrackAppearanceOnMenuHolder )
				{
					this.hotTrackAppearanceOnMenuHolder = new AppearanceHolder( );
					this.hotTrackAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceOnMenuHolder, this.ToolbarsManager );

				// AppearanceHolder will automatically create the actual appearance object if
				// one does not exist when this get is invoked
				//
				return this.hotTrackAppearanceOnMenuHolder.Appearance;
			}
			set
			{
				// The new value is stored only if the slot is unset or holds a different
				// appearance; otherwise the call leaves holder and listeners untouched.
				if ( null == this.hotTrackAppearanceOnMenuHolder || false == this.hotTrackAppearanceOnMenuHolder.HasAppearance || value != this.hotTrackAppearanceOnMenuHolder.Appearance )
				{
					if ( null == this.hotTrackAppearanceOnMenuHolder )
					{
						this.hotTrackAppearanceOnMenuHolder = new AppearanceHolder( );
						this.hotTrackAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceOnMenuHolder, this.ToolbarsManager );

					this.hotTrackAppearanceOnMenuHolder.Appearance = value;

					// Announced as PropertyIds.HotTrackAppearanceOnMenu unless InitializeFrom has
					// set isInitializing.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnMenu );
				}
			}
		}

		#endregion HotTrackAppearanceOnMenu

		#region HasHotTrackAppearanceOnMenu

		/// <summary>
		/// Retrieves a value indicating whether the Appearance property has been set
		/// </summary>
		/// <seealso cref="ToolAppearances.HotTrackAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		
		public bool HasHotTrackAppearanceOnMenu
		{
			get
			{
				// Answer comes from the holder; a null holder counts as unset without one being
				// made.
				if ( null != this.hotTrackAppearanceOnMenuHolder )
					return this.hotTrackAppearanceOnMenuHolder.HasAppearance;

				return false;
			}
		}

		#endregion HasHotTrackAppearanceOnMenu

		#region ShouldSerializeHotTrackAppearanceOnMenu

		/// <summary>
		/// Determines if the property should be persisted. Internal method.
		/// </summary>
		/// <seealso cref="ToolAppearances.HotTrackAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.ResetHotTrackAppearanceOnMenu"/>
		protected bool ShouldSerializeHotTrackAppearanceOnMenu( )
		{
            // The appearance holder determines what should be serialized
            if (this.HasHotTrackAppearanceOnMenu)
                return this.hotTrackAppearanceOnMenuHolder.ShouldSerialize();

            // Returns false for an unset hot-track menu slot, so GetObjectData skips its entry.
            return false;
		}

		#endregion ShouldSerializeHotTrackAppearanceOnMenu

		#region ResetHotTrackAppearanceOnMenu

		/// <summary>
		/// Resets the Appearance property to its default state
		/// </summary>
		/// <seealso cref="ToolAppearances.HotTrackAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTrackAppearanceOnMenu( )
		{
			if ( this.HasHotTrackAppearanceOnMenu )
			{
				// The reset goes to the existing holder, which stays subscribed and bound for
				// later use.
				this.hotTrackAppearanceOnMenuHolder.Reset( );
				this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnMenu );
			}
		}

		#endregion ResetHotTrackAppearanceOnMenu
 
		#endregion HotTrackAppearanceOnMenu

		#region HotTrackAppearanceOnToolbar

		#region HotTrackAppearanceOnToolbar

		/// <summary>
		/// Returns or sets the appearance object for the control
		/// </summary>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[LocalizedDescriptionAttribute2("LD_ToolAppearances_P_HotTrackAppearanceOnToolbar")]
        [LocalizedCategoryAttribute2("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackAppearanceOnToolbar
		{
			// Hot-track toolbar slot, using the same lazy holder pattern as the other eleven
			// slots.
			get
			{
				if ( null == this.hotTrackAppearanceOnToolbarHolder )
				{
					this.hotTrackAppearanceOnToolbarHolder = new AppearanceHolder( );
					this.hotTrackAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// Passes the current manager on every read, which may be null while the owner
				// chain is incomplete, for example before Initialize after depersistence.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceOnToolbarHolder, this.ToolbarsManager );

				// AppearanceHolder will automatically create the actual appearance object if
				// one does not exist when this get is invoked
				//
				return this.hotTrackAppearanceOnToolbarHolder.Appearance;
			}
			set
			{
				// Identity check against the held appearance; reassigning the same instance to a
				// set slot is ignored.
				if ( null == this.hotTrackAppearanceOnToolbarHolder || false == this.hotTrackAppearanceOnToolbarHolder.HasAppearance || value != this.hotTrackAppearanceOnToolbarHolder.Appearance )
				{
					if ( null == this.hotTrackAppearanceOnToolbarHolder )
					{
						this.hotTrackAppearanceOnToolbarHolder = new AppearanceHolder( );
						this.hotTrackAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceOnToolbarHolder, this.ToolbarsManager );

					this.hotTrackAppearanceOnToolbarHolder.Appearance = value;

					// Notifies under PropertyIds.HotTrackAppearanceOnToolbar; this is skipped only
					// during InitializeFrom.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnToolbar );
				}
			}
		}

		#endregion HotTrackAppearanceOnToolbar

		#region HasHotTrackAppearanceOnToolbar

		/// <summary>
		/// Retrieves a value indicating whether the Appearance property has been set
		/// </summary>
		/// <seealso cref="ToolAppearances.HotTrackAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackAppearanceOnToolbar
		{
			get
			{
				if ( null != this.hotTrackAppearanceOnToolbarHolder )
					return this.hotTrackAppearanceOnToolbarHolder.HasAppearance;

				// Without a holder the slot is unset and nothing is allocated.
				return false;
			}
		}

		#endregion HasHotTrackAppearanceOnToolbar

		#region ShouldSerializeHotTrackAppearanceOnToolbar

		/// <summary>
		/// Determines if the property should be persisted. Internal method.
		/// </summary>
		/// <seealso cref="ToolAppearances.HotTrackAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.ResetHotTrackAppearanceOnToolbar"/>
		protected bool ShouldSerializeHotTrackAppearanceOnToolbar( )
		{
            // The appearance holder determines what should be serialized
            if (this.HasHotTrackAppearanceOnToolbar)
                return this.hotTrackAppearanceOnToolbarHolder.ShouldSerialize();

            // Gate used by GetObjectData for the "HotTrackAppearanceOnToolbar" entry and by
            // ShouldSerialize below.
            return false;
		}

		#endregion ShouldSerializeHotTrackAppearanceOnToolbar

		#region ResetHotTrackAppearanceOnToolbar

		/// <summary>
		/// Resets the Appearance property to its default state
		/// </summary>
		/// <seealso cref="ToolAppearances.HotTrackAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTrackAppearanceOnToolbar( )
		{
			if ( this.HasHotTrackAppearanceOnToolbar )
			{
				// Reset in place; the change is announced only because the slot was set.
				this.hotTrackAppearanceOnToolbarHolder.Reset( );
				this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnToolbar );
			}
		}

		#endregion ResetHotTrackAppearanceOnToolbar
 
		#endregion HotTrackAppearanceOnToolbar

		#region PressedAppearance

		#region PressedAppearance

		/// <summary>
		/// Returns or sets the appearance object for the control
		/// </summary>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[LocalizedDescriptionAttribute2("LD_ToolAppearances_P_PressedAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase PressedAppearance
		{
			// Pressed slot, using the same lazy pattern. The getter and setter share the
			// create-subscribe-bind steps, so either can be the first access.
			get
			{
				if ( null == this.pressedAppearanceHolder )
				{
					this.pressedAppearanceHolder = new AppearanceHolder( );
					this.pressedAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceHolder, this.ToolbarsManager );

				// AppearanceHolder will automatically create the actual appearance object if
				// one does not exist when this get is invoked
				//
				return this.pressedAppearanceHolder.Appearance;
			}
			set
			{
				// A no-op only when the same appearance is already held; otherwise the value is
				// stored, including the first time the slot is written.
				if ( null == this.pressedAppearanceHolder || false == this.pressedAppearanceHolder.HasAppearance || value != this.pressedAppearanceHolder.Appearance )
				{
					if ( null == this.pressedAppearanceHolder )
					{
						this.pressedAppearanceHolder = new AppearanceHolder( );
						this.pressedAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceHolder, this.ToolbarsManager );

					this.pressedAppearanceHolder.Appearance = value;

					// Reported as PropertyIds.PressedAppearance, the same id used for changes
					// bubbling up from inside this appearance.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.PressedAppearance );
				}
			}
		}

		#endregion PressedAppearance

		#region HasPressedAppearance

		/// <summary>
		/// Retrieves a value indicating whether the Appearance property has been set
		/// </summary>
		/// <seealso cref="ToolAppearances.PressedAppearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasPressedAppearance
		{
			get
			{
				if ( null != this.pressedAppearanceHolder )
					return this.pressedAppearanceHolder.HasAppearance;

				// Unset when no holder exists; reading this property does not create one.
				return false;
			}
		}

		#endregion HasPressedAppearance

		#region ShouldSerializePressedAppearance

		/// <summary>
		/// Determines if the property should be persisted. Internal method.
		/// </summary>
		/// <seealso cref="ToolAppearances.PressedAppearance"/>
		/// <seealso cref="ToolAppearances.ResetPressedAppearance"/>
		protected bool ShouldSerializePressedAppearance( )
		{
            // The appearance holder determines what should be serialized
            if (this.HasPressedAppearance)
                return this.pressedAppearanceHolder.ShouldSerialize();

            // Writes "PressedAppearance" only for a set slot that its holder says should be
            // persisted.
            return false;
		}

		#endregion ShouldSerializePressedAppearance

		#region ResetPressedAppearance

		/// <summary>
		/// Resets the Appearance property to its default state
		/// </summary>
		/// <seealso cref="ToolAppearances.PressedAppearance"/>
		/// <seealso cref="ToolAppearances.HasPressedAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPressedAppearance( )
		{
			if ( this.HasPressedAppearance )
			{
				// The holder is kept after reset, and the notification follows the reset so
				// listeners see the cleared state.
				this.pressedAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.PressedAppearance );
			}
		}

		#endregion ResetPressedAppearance
 
		#endregion PressedAppearance

		#region PressedAppearanceOnMenu

		#region PressedAppearanceOnMenu

		/// <summary>
		/// Returns or sets the appearance object for the control
		/// </summary>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[LocalizedDescriptionAttribute2("LD_ToolAppearances_P_PressedAppearanceOnMenu")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase PressedAppearanceOnMenu
		{
			// Pressed menu slot, with the same create, subscribe, rebind and return sequence on
			// every read.
			get
			{
				if ( null == this.pressedAppearanceOnMenuHolder )
				{
					this.pressedAppearanceOnMenuHolder = new AppearanceHolder( );
					this.pressedAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceOnMenuHolder, this.ToolbarsManager );

				// AppearanceHolder will automatically create the actual appearance object if
				// one does not exist when this get is invoked
				//
				return this.pressedAppearanceOnMenuHolder.Appearance;
			}
			set
			{
				// The assignment proceeds when no holder exists, the holder has no appearance, or
				// the value differs from the held one.
				if ( null == this.pressedAppearanceOnMenuHolder || false == this.pressedAppearanceOnMenuHolder.HasAppearance || value != this.pressedAppearanceOnMenuHolder.Appearance )
				{
					if ( null == this.pressedAppearanceOnMenuHolder )
					{
						this.pressedAppearanceOnMenuHolder = new AppearanceHolder( );
						this.pressedAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceOnMenuHolder, this.ToolbarsManager );

					this.pressedAppearanceOnMenuHolder.Appearance = value;

					// Silent during InitializeFrom; otherwise announced as
					// PropertyIds.PressedAppearanceOnMenu.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.PressedAppearanceOnMenu );
				}
			}
		}

		#endregion PressedAppearanceOnMenu

		#region HasPressedAppearanceOnMenu

		/// <summary>
		/// Retrieves a value indicating whether the Appearance property has been set
		/// </summary>
		/// <seealso cref="ToolAppearances.PressedAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasPressedAppearanceOnMenu
		{
			get
			{
				if ( null != this.pressedAppearanceOnMenuHolder )
					return this.pressedAppearanceOnMenuHolder.HasAppearance;

				// A missing holder reads as unset and is left missing.
				return false;
			}
		}

		#endregion HasPressedAppearanceOnMenu

		#region ShouldSerializePressedAppearanceOnMenu

		/// <summary>
		/// Determines if the property should be persisted. Internal method.
		/// </summary>
		/// <seealso cref="ToolAppearances.PressedAppearance"/>
		/// <seealso cref="ToolAppearances.ResetPressedAppearance"/>
		protected bool ShouldSerializePressedAppearanceOnMenu( )
		{
            // The appearance holder determines what should be serialized
            if (this.HasPressedAppearanceOnMenu)
                return this.pressedAppearanceOnMenuHolder.ShouldSerialize();

            // Keeps an unset pressed menu slot out of both GetObjectData and ShouldSerialize.
            return false;
		}

		#endregion ShouldSerializePressedAppearanceOnMenu

		#region ResetPressedAppearanceOnMenu

		/// <summary>
		/// Resets the Appearance property to its default state
		/// </summary>
		/// <seealso cref="ToolAppearances.PressedAppearanceOnMenu"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPressedAppearanceOnMenu( )
		{
			if ( this.HasPressedAppearanceOnMenu )
			{
				// Only a set slot reaches here, so exactly one notification follows each effective
				// reset.
				this.pressedAppearanceOnMenuHolder.Reset( );
				this.NotifyPropChange( PropertyIds.PressedAppearanceOnMenu );
			}
		}

		#endregion ResetPressedAppearanceOnMenu
 
		#endregion PressedAppearanceOnMenu

		#region PressedAppearanceOnToolbar

		#region PressedAppearanceOnToolbar

		/// <summary>
		/// Returns or sets the appearance object for the control
		/// </summary>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[LocalizedDescriptionAttribute2("LD_ToolAppearances_P_PressedAppearanceOnToolbar")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase PressedAppearanceOnToolbar
		{
			// Pressed toolbar slot, using the same lazy holder pattern as the rest.
			get
			{
				if ( null == this.pressedAppearanceOnToolbarHolder )
				{
					this.pressedAppearanceOnToolbarHolder = new AppearanceHolder( );
					this.pressedAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceOnToolbarHolder, this.ToolbarsManager );

				// AppearanceHolder will automatically create the actual appearance object if
				// one does not exist when this get is invoked
				//
				return this.pressedAppearanceOnToolbarHolder.Appearance;
			}
			set
			{
				// The same-instance check prevents redundant notifications when a caller writes
				// back the appearance it just read.
				if ( null == this.pressedAppearanceOnToolbarHolder || false == this.pressedAppearanceOnToolbarHolder.HasAppearance || value != this.pressedAppearanceOnToolbarHolder.Appearance )
				{
					if ( null == this.pressedAppearanceOnToolbarHolder )
					{
						this.pressedAppearanceOnToolbarHolder = new AppearanceHolder( );
						this.pressedAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceOnToolbarHolder, this.ToolbarsManager );

					this.pressedAppearanceOnToolbarHolder.Appearance = value;

					// Announced as PropertyIds.PressedAppearanceOnToolbar unless InitializeFrom is
					// copying.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.PressedAppearanceOnToolbar );
				}
			}
		}

		#endregion PressedAppearanceOnToolbar

		#region HasPressedAppearanceOnToolbar

		/// <summary>
		/// Retrieves a value indicating whether the Appearance property has been set
		/// </summary>
		/// <seealso cref="ToolAppearances.PressedAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasPressedAppearanceOnToolbar
		{
			get
			{
				if ( null != this.pressedAppearanceOnToolbarHolder )
					return this.pressedAppearanceOnToolbarHolder.HasAppearance;

				// No holder, no appearance: the slot is unset, and this check allocates nothing.
				return false;
			}
		}

		#endregion HasPressedAppearanceOnToolbar

		#region ShouldSerializePressedAppearanceOnToolbar

		/// <summary>
		/// Determines if the property should be persisted. Internal method.
		/// </summary>
		/// <seealso cref="ToolAppearances.PressedAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.ResetPressedAppearanceOnToolbar"/>
		protected bool ShouldSerializePressedAppearanceOnToolbar( )
		{
            // The appearance holder determines what should be serialized
            if (this.HasPressedAppearanceOnToolbar)
                return this.pressedAppearanceOnToolbarHolder.ShouldSerialize();

            // An unset slot is skipped; a set slot is persisted only if its holder asks to be.
            return false;
		}

		#endregion ShouldSerializePressedAppearanceOnToolbar

		#region ResetPressedAppearanceOnToolbar

		/// <summary>
		/// Resets the Appearance property to its default state
		/// </summary>
		/// <seealso cref="ToolAppearances.PressedAppearanceOnToolbar"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPressedAppearanceOnToolbar( )
		{
			if ( this.HasPressedAppearanceOnToolbar )
			{
				// Reset keeps the holder, its subscription and its binding.
				this.pressedAppearanceOnToolbarHolder.Reset( );
				this.NotifyPropChange( PropertyIds.PressedAppearanceOnToolbar );
			}
		}

		#endregion ResetPressedAppearanceOnToolbar
 
		#endregion PressedAppearanceOnToolbar

		#region AppearanceOnRibbonGroup
        
		#region AppearanceOnRibbonGroup

		/// <summary>
		/// Returns or sets the appearance object for the control
		/// </summary>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[LocalizedDescriptionAttribute2("LD_ToolAppearances_P_AppearanceOnRibbonGroup")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase AppearanceOnRibbonGroup
		{
			// Ribbon-group slot, using the same lazy pattern. It was added to the same class as
			// the nine slots above and shares every step with them.
			get
			{
				if ( null == this.appearanceOnRibbonGroupHolder )
				{
					this.appearanceOnRibbonGroupHolder = new AppearanceHolder( );
					this.appearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceOnRibbonGroupHolder, this.ToolbarsManager );

				// AppearanceHolder will automatically create the actual appearance object if
				// one does not exist when this get is invoked
				//
				return this.appearanceOnRibbonGroupHolder.Appearance;
			}
			set
			{
				// Stores and announces a new ribbon-group appearance, or a first one; the same
				// instance is ignored.
				if ( null == this.appearanceOnRibbonGroupHolder || false == this.appearanceOnRibbonGroupHolder.HasAppearance || value != this.appearanceOnRibbonGroupHolder.Appearance )
				{
					if ( null == this.appearanceOnRibbonGroupHolder )
					{
						this.appearanceOnRibbonGroupHolder = new AppearanceHolder( );
						this.appearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceOnRibbonGroupHolder, this.ToolbarsManager );

					this.appearanceOnRibbonGroupHolder.Appearance = value;

					// Reported as PropertyIds.AppearanceOnRibbonGroup, except while InitializeFrom
					// runs.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.AppearanceOnRibbonGroup );
				}
			}
		}

		#endregion AppearanceOnRibbonGroup

		#region HasAppearanceOnRibbonGroup

		/// <summary>
		/// Retrieves a value indicating whether the Appearance property has been set
		/// </summary>
		/// <seealso cref="ToolAppearances.AppearanceOnRibbonGroup"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearanceOnRibbonGroup
		{
			get
			{
				if ( null != this.appearanceOnRibbonGroupHolder )
					return this.appearanceOnRibbonGroupHolder.HasAppearance;

				// Unset without a holder; nothing is created to answer.
				return false;
			}
		}

		#endregion HasAppearanceOnRibbonGroup

		#region ShouldSerializeAppearanceOnRibbonGroup

		/// <summary>
		/// Determines if the property should be persisted. Internal method.
		/// </summary>
		/// <seealso cref="ToolAppearances.Appearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		protected bool ShouldSerializeAppearanceOnRibbonGroup( )
		{
			// The appearance holder determines what should be serialized
			if (this.HasAppearanceOnRibbonGroup)
				return this.appearanceOnRibbonGroupHolder.ShouldSerialize();

			// An unset ribbon-group slot is not written; for a set one, the holder's
			// ShouldSerialize decides.
			return false;
		}

		#endregion ShouldSerializeAppearanceOnRibbonGroup

		#region ResetAppearanceOnRibbonGroup

		/// <summary>
		/// Resets the Appearance property to its default state
		/// </summary>
		/// <seealso cref="ToolAppearances.AppearanceOnRibbonGroup"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearanceOnRibbonGroup( )
		{
			if ( this.HasAppearanceOnRibbonGroup )
			{
				// Resets the existing holder and then announces the change under the ribbon-group
				// id.
				this.appearanceOnRibbonGroupHolder.Reset( );
				this.NotifyPropChange( PropertyIds.AppearanceOnRibbonGroup );
			}
		}

		#endregion ResetAppearanceOnRibbonGroup
 
		#endregion AppearanceOnRibbonGroup

		#region HotTrackAppearanceOnRibbonGroup
        
		#region HotTrackAppearanceOnRibbonGroup

		/// <summary>
		/// Returns or sets the appearance object for the control
		/// </summary>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[LocalizedDescriptionAttribute2("LD_ToolAppearances_P_HotTrackAppearanceOnRibbonGroup")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase HotTrackAppearanceOnRibbonGroup
		{
			// Hot-track ribbon-group slot, using the same create-on-first-use holder pattern.
			get
			{
				if ( null == this.hotTrackAppearanceOnRibbonGroupHolder )
				{
					this.hotTrackAppearanceOnRibbonGroupHolder = new AppearanceHolder( );
					this.hotTrackAppearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceOnRibbonGroupHolder, this.ToolbarsManager );

				// AppearanceHolder will automatically create the actual appearance object if
				// one does not exist when this get is invoked
				//
				return this.hotTrackAppearanceOnRibbonGroupHolder.Appearance;
			}
			set
			{
				// Assignment is skipped only for the appearance already held.
				if ( null == this.hotTrackAppearanceOnRibbonGroupHolder || false == this.hotTrackAppearanceOnRibbonGroupHolder.HasAppearance || value != this.hotTrackAppearanceOnRibbonGroupHolder.Appearance )
				{
					if ( null == this.hotTrackAppearanceOnRibbonGroupHolder )
					{
						this.hotTrackAppearanceOnRibbonGroupHolder = new AppearanceHolder( );
						this.hotTrackAppearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceOnRibbonGroupHolder, this.ToolbarsManager );

					this.hotTrackAppearanceOnRibbonGroupHolder.Appearance = value;

					// Announced as PropertyIds.HotTrackAppearanceOnRibbonGroup outside
					// InitializeFrom.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnRibbonGroup );
				}
			}
		}

		#endregion HotTrackAppearanceOnRibbonGroup

		#region HasHotTrackAppearanceOnRibbonGroup

		/// <summary>
		/// Retrieves a value indicating whether the Appearance property has been set
		/// </summary>
		/// <seealso cref="ToolAppearances.HotTrackAppearanceOnRibbonGroup"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackAppearanceOnRibbonGroup
		{
			get
			{
				if ( null != this.hotTrackAppearanceOnRibbonGroupHolder )
					return this.hotTrackAppearanceOnRibbonGroupHolder.HasAppearance;

				// No holder means unset, and none is made here.
				return false;
			}
		}

		#endregion HasHotTrackAppearanceOnRibbonGroup

		#region ShouldSerializeHotTrackAppearanceOnRibbonGroup

		/// <summary>
		/// Determines if the property should be persisted. Internal method.
		/// </summary>
		/// <seealso cref="ToolAppearances.HotTrackAppearanceOnRibbonGroup"/>
		/// <seealso cref="ToolAppearances.ResetHotTrackAppearanceOnRibbonGroup"/>
		protected bool ShouldSerializeHotTrackAppearanceOnRibbonGroup( )
		{
			// The appearance holder determines what should be serialized
			if (this.HasHotTrackAppearanceOnRibbonGroup)
				return this.hotTrackAppearanceOnRibbonGroupHolder.ShouldSerialize();

			// Controls whether the "HotTrackAppearanceOnRibbonGroup" entry appears in
			// GetObjectData.
			return false;
		}

		#endregion ShouldSerializeHotTrackAppearanceOnRibbonGroup

		#region ResetHotTrackAppearanceOnRibbonGroup

		/// <summary>
		/// Resets the Appearance property to its default state
		/// </summary>
		/// <seealso cref="ToolAppearances.HotTrackAppearanceOnRibbonGroup"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHotTrackAppearanceOnRibbonGroup( )
		{
			if ( this.HasHotTrackAppearanceOnRibbonGroup )
			{
				// Resets in place and notifies only because the slot was set.
				this.hotTrackAppearanceOnRibbonGroupHolder.Reset( );
				this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnRibbonGroup );
			}
		}

		#endregion ResetHotTrackAppearanceOnRibbonGroup
 
		#endregion HotTrackAppearanceOnRibbonGroup

		#region PressedAppearanceOnRibbonGroup
        
		#region PressedAppearanceOnRibbonGroup

		/// <summary>
		/// Returns or sets the appearance object for the control
		/// </summary>
		/// <seealso cref="ToolAppearances.HasAppearance"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[LocalizedDescriptionAttribute2("LD_ToolAppearances_P_PressedAppearanceOnRibbonGroup")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategoryAttribute2("LC_Appearance")]
		public AppearanceBase PressedAppearanceOnRibbonGroup
		{
			// Pressed ribbon-group slot, the twelfth and last slot, built like the others.
			get
			{
				if ( null == this.pressedAppearanceOnRibbonGroupHolder )
				{
					this.pressedAppearanceOnRibbonGroupHolder = new AppearanceHolder( );
					this.pressedAppearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceOnRibbonGroupHolder, this.ToolbarsManager );

				// AppearanceHolder will automatically create the actual appearance object if
				// one does not exist when this get is invoked
				//
				return this.pressedAppearanceOnRibbonGroupHolder.Appearance;
			}
			set
			{
				// A first write, or a different appearance, passes; rewriting the held instance
				// does nothing.
				if ( null == this.pressedAppearanceOnRibbonGroupHolder || false == this.pressedAppearanceOnRibbonGroupHolder.HasAppearance || value != this.pressedAppearanceOnRibbonGroupHolder.Appearance )
				{
					if ( null == this.pressedAppearanceOnRibbonGroupHolder )
					{
						this.pressedAppearanceOnRibbonGroupHolder = new AppearanceHolder( );
						this.pressedAppearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceOnRibbonGroupHolder, this.ToolbarsManager );

					this.pressedAppearanceOnRibbonGroupHolder.Appearance = value;

					// Announced as PropertyIds.PressedAppearanceOnRibbonGroup unless
					// InitializeFrom is running.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.PressedAppearanceOnRibbonGroup );
				}
			}
		}

		#endregion PressedAppearanceOnRibbonGroup

		#region HasPressedAppearanceOnRibbonGroup

		/// <summary>
		/// Retrieves a value indicating whether the Appearance property has been set
		/// </summary>
		/// <seealso cref="ToolAppearances.PressedAppearanceOnRibbonGroup"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasPressedAppearanceOnRibbonGroup
		{
			get
			{
				if ( null != this.pressedAppearanceOnRibbonGroupHolder )
					return this.pressedAppearanceOnRibbonGroupHolder.HasAppearance;

				// Unset without a holder; checking allocates nothing.
				return false;
			}
		}

		#endregion HasPressedAppearanceOnRibbonGroup

		#region ShouldSerializePressedAppearanceOnRibbonGroup

		/// <summary>
		/// Determines if the property should be persisted. Internal method.
		/// </summary>
		/// <seealso cref="ToolAppearances.PressedAppearanceOnRibbonGroup"/>
		/// <seealso cref="ToolAppearances.ResetPressedAppearanceOnRibbonGroup"/>
		protected bool ShouldSerializePressedAppearanceOnRibbonGroup( )
		{
			// The appearance holder determines what should be serialized
			if (this.HasPressedAppearanceOnRibbonGroup)
				return this.pressedAppearanceOnRibbonGroupHolder.ShouldSerialize();

			// Gates the "PressedAppearanceOnRibbonGroup" entry and contributes to ShouldSerialize.
			return false;
		}

		#endregion ShouldSerializePressedAppearanceOnRibbonGroup

		#region ResetPressedAppearanceOnRibbonGroup

		/// <summary>
		/// Resets the Appearance property to its default state
		/// </summary>
		/// <seealso cref="ToolAppearances.PressedAppearanceOnRibbonGroup"/>
		/// <seealso cref="ToolAppearances.ResetAppearance"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPressedAppearanceOnRibbonGroup( )
		{
			if ( this.HasPressedAppearanceOnRibbonGroup )
			{
				// Reset in place, followed by a single notification for this slot.
				this.pressedAppearanceOnRibbonGroupHolder.Reset( );
				this.NotifyPropChange( PropertyIds.PressedAppearanceOnRibbonGroup );
			}
		}

		#endregion ResetPressedAppearanceOnRibbonGroup
 
		#endregion PressedAppearanceOnRibbonGroup
  
		#region OnSubObjectPropChanged

		#region SubObjectPropChanged

		/// <summary>
		/// Called when a sub object's property is about to change.
		/// </summary>
		///<param name="propChange"><see cref="Infragistics.Shared.PropChangeInfo"/> that caused this method to be called.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Finds which slot the change came from by comparing each set slot's RootAppearance
			// with the change's Source. The Has guard skips null and unset holders, and the first
			// match is forwarded with the original change chained in. For example, a change inside
			// the pressed menu appearance fails the first seven tests, matches the eighth, and
			// goes out as PressedAppearanceOnMenu.
			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
				// Returning after a match means one change is reported under one slot id only,
				// even if two slots held the same appearance.
				return;
			}

			if ( this.HasAppearanceOnMenu && this.appearanceOnMenuHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.AppearanceOnMenu, propChange );
				return;
			}

			if ( this.HasAppearanceOnToolbar && this.appearanceOnToolbarHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.AppearanceOnToolbar, propChange );
				return;
			}

			if ( this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.HotTrackAppearance, propChange );
				return;
			}

			if ( this.HasHotTrackAppearanceOnMenu && this.hotTrackAppearanceOnMenuHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnMenu, propChange );
				return;
			}

			if ( this.HasHotTrackAppearanceOnToolbar && this.hotTrackAppearanceOnToolbarHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnToolbar, propChange );
				return;
			}

			if ( this.HasPressedAppearance && this.pressedAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.PressedAppearance, propChange );
				return;
			}

			if ( this.HasPressedAppearanceOnMenu && this.pressedAppearanceOnMenuHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.PressedAppearanceOnMenu, propChange );
				return;
			}

			if ( this.HasPressedAppearanceOnToolbar && this.pressedAppearanceOnToolbarHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.PressedAppearanceOnToolbar, propChange );
				return;
			}

			// The ribbon-group slots are checked last, after the nine older slots, in the same
			// order as their fields.
			if ( this.HasAppearanceOnRibbonGroup && this.appearanceOnRibbonGroupHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.AppearanceOnRibbonGroup, propChange );
				return;
			}

			if ( this.HasHotTrackAppearanceOnRibbonGroup && this.hotTrackAppearanceOnRibbonGroupHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnRibbonGroup, propChange );
				return;
			}

			if ( this.HasPressedAppearanceOnRibbonGroup && this.pressedAppearanceOnRibbonGroupHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.PressedAppearanceOnRibbonGroup, propChange );
				// A source matching no set slot falls out of the method without being forwarded,
				// and the base implementation is not called.
				return;
			}
		}

		#endregion SubObjectPropChanged

		#endregion OnSubObjectPropChanged

		#region ISerializable Members

		/// <summary>
		/// Depersistence constructor
		/// </summary>
		protected ToolAppearances( SerializationInfo info, StreamingContext context )
		{
			// Walks every stored entry instead of looking up names, so missing entries simply
			// leave their holders null and unknown names are ignored. Holders restored here are
			// neither subscribed nor bound, and toolPropsBase is still null; Initialize must run
			// afterwards to attach them.
			SerializationInfoEnumerator enumerator = info.GetEnumerator( );

			while ( enumerator.MoveNext( ) )
			{
				SerializationEntry entry = enumerator.Current;
                string entryName = entry.Name;
	            switch ( entryName )
	            {
		            // Entry names must match the strings used in GetObjectData exactly; a renamed
		            // key would silently drop that slot on load.
		            case "Appearance":
			            // Each restored holder is assigned directly to its field, bypassing the
			            // setter, so no notification is raised and isInitializing plays no part.
			            this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
			            break;
		            case "AppearanceOnMenu":
			            this.appearanceOnMenuHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
			            break;
		            case "AppearanceOnToolbar":
			            this.appearanceOnToolbarHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
			            break;
		            case "HotTrackAppearance":
			            this.hotTrackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
			            break;
		            case "HotTrackAppearanceOnMenu":
			            this.hotTrackAppearanceOnMenuHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
			            break;
		            case "HotTrackAppearanceOnToolbar":
			            this.hotTrackAppearanceOnToolbarHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
			            break;
		            case "PressedAppearance":
			            this.pressedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
			            break;
		            case "PressedAppearanceOnMenu":
			            this.pressedAppearanceOnMenuHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
			            break;
		            case "PressedAppearanceOnToolbar":
			            this.pressedAppearanceOnToolbarHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
			            break;
					// The tag entry uses the base class's name constant and is restored by the
					// base class's DeserializeTag.
					case TagSerializationName:
						this.DeserializeTag( entry );
						break;
                        // Handle deserialization of the new appearances
                    case "AppearanceOnRibbonGroup":
                        // Ribbon-group entries are read the same way. Data without them leaves
                        // those three slots unset.
                        this.appearanceOnRibbonGroupHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
                        break;
                    case "HotTrackAppearanceOnRibbonGroup":
                        this.hotTrackAppearanceOnRibbonGroupHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
                        break;
                    case "PressedAppearanceOnRibbonGroup":
                        this.pressedAppearanceOnRibbonGroupHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
                        break;
	            }
			}
		}

		/// <summary>
		/// Serializes the set appearances.
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Only slots whose ShouldSerialize method returns true are written, each under its
			// property name and holding its holder, so the stored data contains nothing for unset
			// slots.
			if ( this.ShouldSerializeAppearance( ) )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeAppearanceOnMenu( ) )
				Utils.SerializeProperty( info, "AppearanceOnMenu", this.appearanceOnMenuHolder );

			if ( this.ShouldSerializeAppearanceOnToolbar( ) )
				Utils.SerializeProperty( info, "AppearanceOnToolbar", this.appearanceOnToolbarHolder );

			if ( this.ShouldSerializeHotTrackAppearance( ) )
				Utils.SerializeProperty( info, "HotTrackAppearance", this.hotTrackAppearanceHolder );

			if ( this.ShouldSerializeHotTrackAppearanceOnMenu( ) )
				Utils.SerializeProperty( info, "HotTrackAppearanceOnMenu", this.hotTrackAppearanceOnMenuHolder );

			if ( this.ShouldSerializeHotTrackAppearanceOnToolbar( ) )
				Utils.SerializeProperty( info, "HotTrackAppearanceOnToolbar", this.hotTrackAppearanceOnToolbarHolder );

			if ( this.ShouldSerializePressedAppearance( ) )
				Utils.SerializeProperty( info, "PressedAppearance", this.pressedAppearanceHolder );

			if ( this.ShouldSerializePressedAppearanceOnMenu( ) )
				Utils.SerializeProperty( info, "PressedAppearanceOnMenu", this.pressedAppearanceOnMenuHolder );

			if ( this.ShouldSerializePressedAppearanceOnToolbar( ) )
				Utils.SerializeProperty( info, "PressedAppearanceOnToolbar", this.pressedAppearanceOnToolbarHolder );

			// The tag is written between the toolbar and ribbon-group slots; because the
			// depersistence constructor matches entries by name, this order has no effect on
			// loading.
			this.SerializeTag( info );

			// The three ribbon-group slots are written last, under the names the depersistence
			// constructor expects.
			if ( this.ShouldSerializeAppearanceOnRibbonGroup() )
				Utils.SerializeProperty(info, "AppearanceOnRibbonGroup", this.appearanceOnRibbonGroupHolder);

			if( this.ShouldSerializeHotTrackAppearanceOnRibbonGroup() )
				Utils.SerializeProperty(info, "HotTrackAppearanceOnRibbonGroup", this.hotTrackAppearanceOnRibbonGroupHolder);

			if( this.ShouldSerializePressedAppearanceOnRibbonGroup() )
				Utils.SerializeProperty(info, "PressedAppearanceOnRibbonGroup", this.pressedAppearanceOnRibbonGroupHolder);
		}

		#endregion ISerializable Members

		#region Reset

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public virtual void Reset( )
		{
			// Calls every slot's reset plus the tag reset. Each call raises its own notification
			// only if its slot was set, so resetting a fresh instance raises none.
			this.ResetAppearance( );
			this.ResetAppearanceOnMenu( );
			this.ResetAppearanceOnToolbar( );
			this.ResetHotTrackAppearance( );
			this.ResetHotTrackAppearanceOnMenu( );
			this.ResetHotTrackAppearanceOnToolbar( );
			this.ResetPressedAppearance( );
			this.ResetPressedAppearanceOnMenu( );
			this.ResetPressedAppearanceOnToolbar( );
			// Tag reset comes from the base class and sits in the same position as in
			// GetObjectData.
			this.ResetTag( );
			this.ResetAppearanceOnRibbonGroup( );
			this.ResetHotTrackAppearanceOnRibbonGroup( );
			this.ResetPressedAppearanceOnRibbonGroup( );
		}

		#endregion Reset

		#region ShouldSerialize

		/// <summary>
		/// ShouldSerialize method
		/// </summary>
		protected internal virtual bool ShouldSerialize( )
		{
			// True as soon as any slot or the tag needs persisting. The OR stops at the first
			// true, so later checks are skipped.
			return ( this.ShouldSerializeAppearance( ) 
				|| this.ShouldSerializeAppearanceOnMenu( )
				|| this.ShouldSerializeAppearanceOnToolbar( )
				|| this.ShouldSerializeHotTrackAppearance( )
				|| this.ShouldSerializeHotTrackAppearanceOnMenu( )
				|| this.ShouldSerializeHotTrackAppearanceOnToolbar( )
				|| this.ShouldSerializePressedAppearance( )
				|| this.ShouldSerializePressedAppearanceOnMenu( )
				|| this.ShouldSerializePressedAppearanceOnToolbar( )
				|| this.ShouldSerializeAppearanceOnRibbonGroup()
				|| this.ShouldSerializeHotTrackAppearanceOnRibbonGroup()
				|| this.ShouldSerializePressedAppearanceOnRibbonGroup()
				|| this.ShouldSerializeTag( ) );
		}

		#endregion ShouldSerialize
        
		#region Tool
        
		/// <summary>
		/// Owning tool, reached through toolPropsBase; null while no owner is attached.
		/// </summary>
		internal ToolBase Tool
		{
			get
			{
				// The owner exists only after the public constructor or Initialize has stored it.
				if ( null != this.toolPropsBase )
					return this.toolPropsBase.Tool;

				return null;
			}
		}

		#endregion Tool

		#region ToolbarsManager

		/// <summary>
		/// Manager whose Appearances collection every holder is bound to; null if the owner or its
		/// tool is missing.
		/// </summary>
		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// Read through Tool so both links in the chain are checked for null before the
				// manager is taken.
				ToolBase tool = this.Tool;

				if ( null != tool )
					return tool.ToolbarsManager;

				return null;
			}
		}

		#endregion ToolbarsManager
  
		#region Initialize

		/// <summary>
		/// Attaches this instance to an owner and, when a manager is reachable through it, binds
		/// every existing holder to that manager's Appearances collection and subscribes to it.
		/// This is the step that makes holders restored by the depersistence constructor live.
		/// </summary>
		internal void Initialize( ToolPropsBase toolPropsBase )
		{
			// The owner is stored before the manager is looked up, since ToolbarsManager derives
			// from it.
			this.toolPropsBase = toolPropsBase;

			// Read once and reused for all twelve holders.
			UltraToolbarsManager mgr = this.ToolbarsManager;

			// With no reachable manager, only the owner is stored and holders are left unbound and
			// unsubscribed.
			if ( null != mgr )
			{
				// Null holders are skipped, so this step creates no slots; only holders that
				// already exist are attached.
				if ( null != this.appearanceHolder )
				{
					// Sets Collection directly instead of going through
					// SetAppearanceHolderCollection as the accessors do.
					this.appearanceHolder.Collection = mgr.Appearances;
					// Subscribes the same handler the accessors attach on creation, so changes
					// inside restored appearances reach OnSubObjectPropChanged.
					this.appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.appearanceOnMenuHolder )
				{
					this.appearanceOnMenuHolder.Collection = mgr.Appearances;
					this.appearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.appearanceOnToolbarHolder )
				{
					this.appearanceOnToolbarHolder.Collection = mgr.Appearances;
					this.appearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder.Collection = mgr.Appearances;
					this.hotTrackAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.hotTrackAppearanceOnMenuHolder )
				{
					this.hotTrackAppearanceOnMenuHolder.Collection = mgr.Appearances;
					this.hotTrackAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.hotTrackAppearanceOnToolbarHolder )
				{
					this.hotTrackAppearanceOnToolbarHolder.Collection = mgr.Appearances;
					this.hotTrackAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.pressedAppearanceHolder )
				{
					this.pressedAppearanceHolder.Collection = mgr.Appearances;
					this.pressedAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.pressedAppearanceOnMenuHolder )
				{
					this.pressedAppearanceOnMenuHolder.Collection = mgr.Appearances;
					this.pressedAppearanceOnMenuHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.pressedAppearanceOnToolbarHolder )
				{
					this.pressedAppearanceOnToolbarHolder.Collection = mgr.Appearances;
					this.pressedAppearanceOnToolbarHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.appearanceOnRibbonGroupHolder )
				{
					this.appearanceOnRibbonGroupHolder.Collection = mgr.Appearances;
					this.appearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.hotTrackAppearanceOnRibbonGroupHolder )
				{
					this.hotTrackAppearanceOnRibbonGroupHolder.Collection = mgr.Appearances;
					this.hotTrackAppearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The last of the twelve holders, treated like the rest.
				if ( null != this.pressedAppearanceOnRibbonGroupHolder )
				{
					this.pressedAppearanceOnRibbonGroupHolder.Collection = mgr.Appearances;
					this.pressedAppearanceOnRibbonGroupHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}
		}

		#endregion Initialize
 
		#region InitializeFrom

		/// <summary>
		/// Copies each slot that is set on source, cloning the source's appearance and assigning
		/// the clone through this instance's setter, which creates, subscribes and binds the holder
		/// as needed. Slots unset on source are left as they are here rather than reset. No
		/// argument check is made on source.
		/// </summary>
		internal void InitializeFrom( ToolAppearances source )
		{
			// Suppresses the per-slot notifications that the setters would raise while many slots
			// are assigned in one pass.
			isInitializing = true;

			try
			{
				// Checking HasAppearance first avoids reading source.Appearance for an unset slot,
				// since that read would create a holder on source.
				if (source.HasAppearance)
					this.Appearance = (AppearanceBase)source.Appearance.Clone();

				if (source.HasAppearanceOnMenu)
					this.AppearanceOnMenu = (AppearanceBase)source.AppearanceOnMenu.Clone();

				if (source.HasAppearanceOnToolbar)
					this.AppearanceOnToolbar = (AppearanceBase)source.AppearanceOnToolbar.Clone();

				if (source.HasHotTrackAppearance)
					this.HotTrackAppearance = (AppearanceBase)source.HotTrackAppearance.Clone();

				if (source.HasHotTrackAppearanceOnMenu)
					this.HotTrackAppearanceOnMenu = (AppearanceBase)source.HotTrackAppearanceOnMenu.Clone();

				if (source.HasHotTrackAppearanceOnToolbar)
					this.HotTrackAppearanceOnToolbar = (AppearanceBase)source.HotTrackAppearanceOnToolbar.Clone();

				if (source.HasPressedAppearance)
					this.PressedAppearance = (AppearanceBase)source.PressedAppearance.Clone();

				if (source.HasPressedAppearanceOnMenu)
					this.PressedAppearanceOnMenu = (AppearanceBase)source.PressedAppearanceOnMenu.Clone();

				if (source.HasPressedAppearanceOnToolbar)
					this.PressedAppearanceOnToolbar = (AppearanceBase)source.PressedAppearanceOnToolbar.Clone();

				if (source.HasAppearanceOnRibbonGroup)
					this.AppearanceOnRibbonGroup = (AppearanceBase)source.AppearanceOnRibbonGroup.Clone();

				if (source.HasHotTrackAppearanceOnRibbonGroup)
					this.HotTrackAppearanceOnRibbonGroup = (AppearanceBase)source.HotTrackAppearanceOnRibbonGroup.Clone();

				// Last slot copied; every set slot on source gets the same check, clone and assign
				// step.
				if (source.HasPressedAppearanceOnRibbonGroup)
					this.PressedAppearanceOnRibbonGroup = (AppearanceBase)source.PressedAppearanceOnRibbonGroup.Clone();
			}
			finally
			{
				// Cleared in finally, so a failing Clone or setter cannot leave later changes to
				// this instance unannounced.
				this.isInitializing = false;
			}
		}

		#endregion InitializeFrom
	}
}
