using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.ValueEditors;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The column that is displayed as the first column in the details view layout and 
	/// whose items are shown as either the small or large icons in the tile view and 
	/// small or large icons in the normal mode.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class UltraListViewMainColumn : UltraListViewColumnBase, ISerializable, IDeserializationCallback
	{
		// control
		//
		private UltraListView control;
		
		// appearance related members
		//
		private AppearanceHolder	itemAppearanceHolder = null;

		/// <summary>
		/// Creates a new instance of <see cref="UltraListViewMainColumn"/> class.
		/// </summary>
		public UltraListViewMainColumn()
		{
		}

		/// <summary>
		/// Only this internal constructor and InitControl set the control. A column built with the
		/// public parameterless constructor has no control until InitControl is called, so Control
		/// returns null until then.
		/// </summary>
		internal UltraListViewMainColumn( string key, UltraListView control ) : base(key)
		{
			// init control
			//
			this.control = control;
		}
        
		/// <summary>
		/// Returns a reference to <see cref="UltraListView"/> instance that the column is associated with.
		/// </summary>
		[ DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden ) ]
		public override UltraListView Control
		{
			// Control can be null. The appearance accessors check it before reading
			// Control.Appearances and, while it is null, leave the holder without a collection.
			get { return this.control; }
		}

		#region ItemAppearance

		///<summary>
		///Returns or sets an object that controls the display appearance (e.g. color, image, etc.) of items in all listview views.
		///</summary>
		///<remarks>
		///<para class="body">This setting is evaluated when the <see cref="AppearanceBase.ForeColor"/> property of the item itself hasn't been explicitly set.</para>
		///<para class="body">The value of the <b>ItemAppearance</b> property holds a reference to an <see cref="Appearance"/> object that contains all of the appearance settings.</para>
		///<para class="body">To determine which properties of the Appearance object have been set, use the <see cref="HasItemAppearance" /> property.</para>
		///<para class="body">Once the appearance settings are no longer needed, the Reset method can be used to free memory used by the Apperance object and reset all properties to their default values.</para>
		///</remarks>
		[LocalizedCategoryAttribute3( "LC_Appearance" )]
		[LocalizedDescriptionAttribute3( "UltraListViewMainColumn_P_ItemAppearance" )]
		public AppearanceBase ItemAppearance
		{
			get
			{
				// The holder is created lazily on first read, so simply reading ItemAppearance
				// allocates a holder and subscribes to its change event. HasItemAppearance still
				// reports false until a property on the appearance is actually set.
				if ( this.itemAppearanceHolder == null )
				{
					this.itemAppearanceHolder = new AppearanceHolder();
					this.itemAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The holder may have been created, or deserialized, before the column had a
				// control. The collection is therefore attached on the first access after a
				// control is present, not at construction.
				if ( itemAppearanceHolder.Collection == null && this.Control != null )
					itemAppearanceHolder.Collection = this.Control.Appearances;

				return this.itemAppearanceHolder.Appearance;
			}

			set 
			{
				// The setter repeats the getter's lazy creation so that assigning before any read
				// still yields a holder that is wired to SubObjectPropChangeHandler.
				if ( this.itemAppearanceHolder == null )
				{
					this.itemAppearanceHolder = new AppearanceHolder();
					this.itemAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( itemAppearanceHolder.Collection == null && this.Control != null )
					itemAppearanceHolder.Collection = this.Control.Appearances;

				// Assigning the same appearance again raises no notification, so listeners see
				// only real changes.
				if ( value != this.itemAppearanceHolder.Appearance )
				{
					this.itemAppearanceHolder.Appearance = value;

					// notify
					//
					this.NotifyPropChange( PropertyIds.ItemAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if any of the <see cref="ItemAppearance"/> properties are non-default.
		/// </summary>
		[ DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden ) ]
		[  Browsable( false ) ]
		public bool HasItemAppearance
		{
			get 
			{ 
				if (this.itemAppearanceHolder != null)
					return this.itemAppearanceHolder.HasAppearance;

				return false;
			}
		}

		/// <summary>
		/// Used by the designer to determine if the <see cref="ItemAppearance"/> property should be persisted. Returns true is any of the properties on the Appearance object have been set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeItemAppearance( ) 
		{
			// The holder is only dereferenced after HasItemAppearance is true, which itself
			// requires a non-null holder. A column whose appearance was never touched therefore
			// returns false without allocating anything.
			if (this.HasItemAppearance == true) 
				return this.itemAppearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets all of the properties of the <see cref="ItemAppearance"/> back to their default values and releases the Appearance object.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetItemAppearance()
		{
			// Nothing is reset and no notification is sent when no appearance settings exist.
			// Calling Reset on an untouched column stays silent for this property.
			if ( this.HasItemAppearance == true )
			{
				this.itemAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.ItemAppearance );
			}
		}
		#endregion ItemAppearance

		#region Reset

		/// <summary>
		/// Resets all of the properties of the column back to their default values.
		/// </summary>
		public override void Reset()
		{
			// The base settings are reset first, then the item appearance. Any notification from
			// ResetItemAppearance therefore follows the base reset.
			base.Reset ();

			this.ResetItemAppearance();
		}

		#endregion Reset

		#region ShouldSerialize

		#region ShouldSerialize

		/// <summary>
		/// Determines if settings should be saved to code.
		/// </summary>
		/// <returns>True if settings have been changed from their defaults.</returns>
		public override bool ShouldSerialize ()
		{
			return 
				base.ShouldSerialize() ||
				this.ShouldSerializeItemAppearance();
		}
		

		#endregion ShouldSerialize

		#endregion ShouldSerialize

		#region OnSubObjectPropChanged

		/// <summary>
		/// A change coming from the item appearance's root object is reported as a change of
		/// ItemAppearance. Any other change whose id is a PropertyIds value is passed on under its
		/// own id. Anything else is not re-raised here, but the base still sees it.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			PropertyIds subObjectPropId = PropertyIds.Unused;

			// check for appearance
			//
			if ( propChange.Source is AppearanceBase 
				&& this.HasItemAppearance && propChange.Source == this.itemAppearanceHolder.RootAppearance )
			{
				subObjectPropId = PropertyIds.ItemAppearance;
			}

			else if ( propChange.PropId is PropertyIds )
				subObjectPropId = (PropertyIds)propChange.PropId;
			
			if ( subObjectPropId != PropertyIds.Unused )
				this.NotifyPropChange( subObjectPropId, propChange );

			// call base impl. after our implementation
			//
			base.OnSubObjectPropChanged( propChange );
		}

		#endregion OnSubObjectPropChanged

		#region Private Methods

		#region InitControl

		/// <summary>
		/// This method is used to attach the column to a control after it has been created without
		/// one. The control must be set before InitializeValueList runs, in case that call reads
		/// Control.
		/// </summary>
		internal void InitControl( UltraListView control )
		{
			this.control = control;

			this.InitializeValueList();
		}

		#endregion InitControl

		#endregion Private Methods

		#region Base Class Overrides

		#region ToString

		/// <summary>
		/// Returns a string that represents the current <see cref="Object"/>.
		/// </summary>
		public override string ToString()
		{
			return this.TextResolved;
		}
		#endregion ToString

		#endregion Base Class Overrides

		#region ISerializable Members

		/// <summary>
		/// Only the item appearance is added here, and only when it holds serializable settings. An
		/// untouched appearance leaves no entry, and deserialization then leaves the holder null.
		/// </summary>
		[ SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			// appearance
			//
			if ( this.ShouldSerializeItemAppearance() )
				Utils.SerializeProperty( info, "ItemAppearance", this.itemAppearanceHolder );
		}

		/// <summary>
		/// Called by the .Net Runtime during deserialization. UltraListViewMainColumn will deserialize declarative info not serializable in GetObjectData.
		/// </summary>
		/// <param name="info">The serialized data.</param>
		/// <param name="context">The source of the serialized data.</param>
		protected UltraListViewMainColumn( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// Unknown entry names are ignored, so entries written by the base or by other members
			// pass through this loop without effect.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "ItemAppearance":
						// The deserialized holder is not yet subscribed to change events.
						// OnDeserialization attaches the handler once the whole object graph has
						// been restored.
						this.itemAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;

					default:
						break;
				}
			}
		}
		#endregion ISerializable Members

		#region IDeserializationCallback

		void IDeserializationCallback.OnDeserialization( object sender ) 
		{
			// This step pairs with the constructor. Without it, edits made to a deserialized
			// appearance would raise no ItemAppearance notification.
			if ( this.itemAppearanceHolder != null)
				this.itemAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			base.OnDeserialization( sender );
		}
		#endregion // IDeserializationCallback

        #region OnDispose
        
        protected override void OnDispose()
        {
			if ( this.itemAppearanceHolder != null )
			{
				// The handler is detached before the holder is dropped. A holder shared through
				// the control's appearances would otherwise keep calling into this disposed
				// column.
				this.itemAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.itemAppearanceHolder = null;
			}

			base.OnDispose();
        }
        #endregion // OnDispose
	}
}
