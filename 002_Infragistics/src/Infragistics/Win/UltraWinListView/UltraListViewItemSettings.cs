/*
 * Holds the item-level settings of a list view control. These are four appearance holders created
 * only on demand, plus plain values for editing, the default image, selection, hot tracking, lasso
 * mode and tooltips. OnSubObjectPropChanged maps any change raised by a holder to a property id
 * and forwards it through NotifyPropChange. For persistence, GetObjectData writes only values
 * whose ShouldSerialize check reports a non-default state. The deserializing constructor resets to
 * defaults and reads entries back by name. OnDeserialization then hooks the change handler onto
 * each restored holder, which the constructor itself never does.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	using Serialization = Infragistics.Shared.Serialization;
	/// <summary>
	/// Encapsulates a group of settings related to items in the view area.
	/// </summary>
    [TypeConverter( typeof( ExpandableObjectConverter ) )]
    [Serializable]
    public partial class UltraListViewItemSettings :
		SubObjectBase,
		ISerializable,
		IDeserializationCallback
	{
		#region Member Variables

		/// <summary>
		/// The owning list view, used as the source of the shared Appearances collection. The
		/// deserializing constructor leaves it null until InitControl is called. Until then the
		/// appearance accessors create holders without attaching them to any collection.
		/// </summary>
		private UltraListView					control = null;
		/// <summary>
		/// Each holder stays null until its appearance property is read or written, or until it is
		/// restored by deserialization. While a holder is null, the matching Has property returns
		/// false, and its reset and serialize checks do nothing.
		/// </summary>
		private AppearanceHolder				activeAppearanceHolder = null;
		private AppearanceHolder				appearanceHolder = null;
		/// <summary>
		/// Default means no explicit choice was made. ShouldSerializeAllowEdit persists the value
		/// only when it differs from Default, and ResetAllowEdit restores Default.
		/// </summary>
		private DefaultableBoolean				allowEdit = DefaultableBoolean.Default;
		private Image							defaultImage = null;
		private bool							hideSelection = defaultHideSelection;
		private AppearanceHolder				hotTrackingAppearanceHolder = null;
		private bool							hotTracking = defaultHotTracking;
		private AppearanceHolder				selectedAppearanceHolder = null;
		private SelectionType					selectionType = defaultSelectionType;
		private ItemEditorOwner					editorOwner = null;
		private ItemTipStyle					tipStyle = defaultTipStyle;
		/// <summary>
		/// None is the starting value. ShouldSerializeLassoSelectMode and ResetLassoSelectMode both
		/// compare against LassoSelectMode.None directly.
		/// </summary>
		private LassoSelectMode					lassoSelectMode = LassoSelectMode.None;
		private const LassoSelectMode			defaultLassoSelectMode = LassoSelectMode.None;

		/// <summary>
		/// This initializer reads a static field that is declared further down. It still sees the
		/// assigned value, because static initializers run before any instance is constructed.
		/// </summary>
		private bool							subItemsVisibleInToolTipByDefault = UltraListViewItemSettings.defaultSubItemsVisibleInToolTipByDefault;

		internal static readonly bool defaultSubItemsVisibleInToolTipByDefault = false;

		#endregion // Member Variables
		
		#region Constructor

		/// <summary>
		/// Only the owner is stored here. Appearance holders and the editor owner are created
		/// lazily when first accessed.
		/// </summary>
		internal UltraListViewItemSettings( UltraListView control )
		{
			this.control = control;
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region OnSubObjectPropChanged

		/// <summary>
		/// Overridden. Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChange">Describes the property change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// propId keeps its initial value unless one of the branches below matches. An
			// appearance source is matched by identity against each holder's RootAppearance. The
			// Has checks run first, so a null holder is never dereferenced.
			UltraListViewItemSettings.PropertyIds propId = UltraListViewItemSettings.PropertyIds.Unused;

			// map a change of one of the appearances to the matching property
			//
			if ( propChange.Source is AppearanceBase && this.HasActiveAppearance &&
				 propChange.Source == (object)this.activeAppearanceHolder.RootAppearance )
				propId = UltraListViewItemSettings.PropertyIds.ActiveAppearance;
			else if ( propChange.Source is AppearanceBase && this.HasAppearance &&
				 propChange.Source == (object)this.appearanceHolder.RootAppearance )
				propId = UltraListViewItemSettings.PropertyIds.Appearance;
			else if ( propChange.Source is AppearanceBase && this.HasHotTrackingAppearance &&
				 propChange.Source == (object)this.hotTrackingAppearanceHolder.RootAppearance )
				propId = UltraListViewItemSettings.PropertyIds.HotTrackingAppearance;
			else if ( propChange.Source is AppearanceBase && this.HasSelectedAppearance &&
				 propChange.Source == (object)this.selectedAppearanceHolder.RootAppearance )
				propId = UltraListViewItemSettings.PropertyIds.SelectedAppearance;
			else if ( (object)propChange.PropId is UltraListViewItemSettings.PropertyIds )
				propId = (UltraListViewItemSettings.PropertyIds)(object)propChange.PropId;

			// Notification is forwarded only for a nonzero id. A change that matches no holder and
			// carries a PropId of some other enum type is passed to the base class without being
			// forwarded.
			if ( 0 != propId )
				this.NotifyPropChange( propId, propChange );

			// The base handler runs for every change, whether or not it was mapped to one of this
			// object's properties.
			base.OnSubObjectPropChanged( propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region OnDeserialization

		/// <summary>
		/// Stores the properties that differ from their defaults.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
			// serialize appearances
			if ( ShouldSerializeActiveAppearance() )
				Serialization.Utils.SerializeProperty( info, "ActiveAppearance", this.activeAppearanceHolder );
			// Each entry is written under the property name that the deserializing constructor
			// switches on. An entry that is skipped here is simply absent, and reading it back
			// falls through to the default.
			if ( ShouldSerializeAppearance() )
				Serialization.Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			// serialize props
			if ( ShouldSerializeAllowEdit() )
				Serialization.Utils.SerializeProperty( info, "AllowEdit", this.AllowEdit );
			if ( ShouldSerializeDefaultImage() )
				Serialization.Utils.SerializeProperty( info, "DefaultImage", this.DefaultImage );
			if ( ShouldSerializeHideSelection() )
				Serialization.Utils.SerializeProperty( info, "HideSelection", this.HideSelection );
			if ( ShouldSerializeHotTracking() )
				Serialization.Utils.SerializeProperty( info, "HotTracking", this.HotTracking );

			// serialize hottracking appearances
			if ( ShouldSerializeHotTrackingAppearance() )
				Serialization.Utils.SerializeProperty( info, "HotTrackingAppearance", this.hotTrackingAppearanceHolder );

			// Lasso mode is written only when it is not None. A stream without this entry
			// therefore restores None.
			if ( ShouldSerializeLassoSelectMode() )
				Serialization.Utils.SerializeProperty( info, "LassoSelectMode", this.LassoSelectMode );

			// serialize selected appearances
			if ( ShouldSerializeSelectedAppearance() )
				Serialization.Utils.SerializeProperty( info, "SelectedAppearance", this.selectedAppearanceHolder );

			// serialize props
			if ( ShouldSerializeSelectionType() )
				Serialization.Utils.SerializeProperty( info, "SelectionType", this.selectionType );

			// The value is written only when it differs from the static default of false.
			if ( ShouldSerializeSubItemsVisibleInToolTipByDefault( ) )
				Serialization.Utils.SerializeProperty( info, "SubItemsVisibleInToolTipByDefault", this.subItemsVisibleInToolTipByDefault );

			if ( ShouldSerializeTipStyle() )
				Serialization.Utils.SerializeProperty( info, "TipStyle", this.tipStyle );
		}

		/// <summary>
		/// Invoked from the constructor when deserializing
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
        protected UltraListViewItemSettings( SerializationInfo info, StreamingContext context )
        {
			// reset to default
			this.hideSelection = UltraListViewItemSettings.defaultHideSelection;
			// Instance field initializers have already run in this constructor too. These
			// assignments restate the defaults before any serialized entry is applied.
			this.hotTracking = UltraListViewItemSettings.defaultHotTracking;
			this.selectionType = UltraListViewItemSettings.defaultSelectionType;
			this.tipStyle = UltraListViewItemSettings.defaultTipStyle;
			this.subItemsVisibleInToolTipByDefault = UltraListViewItemSettings.defaultSubItemsVisibleInToolTipByDefault;

			// Reset runs before any entry is read, so a property with no entry keeps its default.
			// The holders are still null at this point, so the appearance resets are no-ops. The
			// scalar setters notify only when a value actually changes.
			this.Reset();

			// deserialize the serialization info
			SerializationInfoEnumerator siEnumerator = info.GetEnumerator();
			// Entries are applied in stream order. A name that no case matches is ignored. For
			// plain values, the current field value is passed as the fallback. For holders, the
			// fallback is null.
			while( siEnumerator.MoveNext() )
			{
				SerializationEntry infoEntry = siEnumerator.Current;
				switch( infoEntry.Name )
				{
					// appearances
					case "ActiveAppearance":
						// A restored holder has neither a change handler nor a Collection.
						// IDeserializationCallback.OnDeserialization adds the handler later. The
						// appearance getters attach the Collection once Control is set.
						this.activeAppearanceHolder = (AppearanceHolder)Serialization.Utils.DeserializeProperty( infoEntry, typeof( AppearanceHolder ), null );
						break;
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Serialization.Utils.DeserializeProperty( infoEntry, typeof( AppearanceHolder ), null );
						break;

					// props
					case "AllowEdit":
						this.allowEdit = (DefaultableBoolean)Serialization.Utils.DeserializeProperty( infoEntry, typeof( DefaultableBoolean ), this.allowEdit );
						break;
					case "DefaultImage":
						this.defaultImage = (Image)Serialization.Utils.DeserializeProperty( infoEntry, typeof( Image ), this.defaultImage );
						break;
					case "HideSelection":
						this.hideSelection = (bool)Serialization.Utils.DeserializeProperty( infoEntry, typeof( bool ), this.hideSelection );
						break;
					case "HotTracking":
						this.hotTracking = (bool)Serialization.Utils.DeserializeProperty( infoEntry, typeof( bool ), this.hotTracking );
						break;
					case "LassoSelectMode":
						this.lassoSelectMode = (LassoSelectMode)Serialization.Utils.DeserializeProperty( infoEntry, typeof( LassoSelectMode ), this.lassoSelectMode );
						break;
					case "SelectionType":
						this.selectionType = (SelectionType)Serialization.Utils.DeserializeProperty( infoEntry, typeof( SelectionType ), this.selectionType );
						break;
					case "SubItemsVisibleInToolTipByDefault":
						this.subItemsVisibleInToolTipByDefault = (bool)Serialization.Utils.DeserializeProperty( infoEntry,
							typeof( bool ), this.subItemsVisibleInToolTipByDefault );
						break;
					case "TipStyle":
						this.tipStyle = (ItemTipStyle)Serialization.Utils.DeserializeProperty( infoEntry, typeof( ItemTipStyle ), this.tipStyle );
						break;

					// hottracking \ selected appearances
					case "HotTrackingAppearance":
						this.hotTrackingAppearanceHolder = (AppearanceHolder)Serialization.Utils.DeserializeProperty( infoEntry, typeof( AppearanceHolder ), null );
						break;
					case "SelectedAppearance":
						this.selectedAppearanceHolder = (AppearanceHolder)Serialization.Utils.DeserializeProperty( infoEntry, typeof( AppearanceHolder ), null );
						break;
				}
			}
        }

		/// <summary>
		/// Invoked after the deserialization has finished
		/// </summary>
		/// <param name="sender"></param>
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// hook prop notifications
			if ( null != this.activeAppearanceHolder )
				this.activeAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			// Each holder that was restored gets the same handler the lazy getters attach. Without
			// it, later appearance edits would never reach OnSubObjectPropChanged.
			if ( null != this.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

            // hook prop notifications for hottracking \ selected appearances
            if ( null != this.hotTrackingAppearanceHolder )
                this.hotTrackingAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
            if ( null != this.selectedAppearanceHolder )
                this.selectedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			// hook
			this.OnDeserialization( sender );
		}

		/// <summary>
		/// Called when the deserialization has finished.
		/// </summary>
		/// <param name="sender"></param>
		protected virtual void OnDeserialization( object sender )
		{
		}

		#endregion // OnDeserialization

		#region OnDispose
		/// <summary>
		/// Overridden. Discards member data associated with the object.
		/// </summary>
		protected override void OnDispose()
		{
			// unhook
			if ( null != this.activeAppearanceHolder )
			{
				// Removing a newly built delegate works because delegates compare equal when their
				// target and method match. This detaches the handler that was added when the
				// holder was created or restored.
				this.activeAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.activeAppearanceHolder = null;
			}
			if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.appearanceHolder = null;
			}

			// unhook
			if ( null != this.hotTrackingAppearanceHolder )
			{
				this.hotTrackingAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
                this.hotTrackingAppearanceHolder = null;
			}
            if ( null != this.selectedAppearanceHolder)
			{
                this.selectedAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
                this.selectedAppearanceHolder = null;
			}

			// The base cleanup runs last, after every holder has been unhooked and cleared.
			base.OnDispose ();
		}

		#endregion // OnDispose

		#region ToString

		/// <summary>
		/// Returns an empty string.
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString()
        {
            // ExpandableObjectConverter takes the text shown for a collapsed object from ToString.
            // Returning an empty string leaves that row blank.
            return "";
        }

		#endregion // ToString

		#endregion Base Class Overrides
	}
}
