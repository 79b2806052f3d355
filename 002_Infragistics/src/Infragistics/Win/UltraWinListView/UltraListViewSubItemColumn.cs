using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Reflection;
using System.Security.Permissions;
	
using Infragistics.Shared;
using Infragistics.Win.ValueEditors;
using Infragistics.Shared.Serialization;

using Infragistics.Win;


namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Column that describes the appearance of a subitem's of an item.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>UltraListViewSubItemColumn</b> operates similar to the <see cref="UltraWinGrid.UltraGridColumn"/> class.</p>
	/// <p class="body">Each column in a <see cref="UltraListView"/> represents a column of <see cref="UltraListViewSubItem"/> objects.</p>
	/// <p class="body">The columns for an Infragistics listview control are contained in the <see cref="ColumnsCollection"/> which can be accessed via
	/// the <see cref="UltraListView.Columns"/> property of the listview control.</p>
	/// </remarks>
	/// <seealso cref="ColumnsCollection"/>
	/// <seealso cref="UltraListView.Columns"/>
	[ Serializable ]
	[ TypeConverter( typeof( UltraListViewSubItemColumn.UltraListViewSubItemColumnTypeConverter ) ) ]
	public class UltraListViewSubItemColumn: UltraListViewColumnBase, ISerializable, IDeserializationCallback
	{
		// members
		//
		private UltraListViewSubItemColumnsCollection	parentCollection;
		/// <summary>
		/// This holder is created lazily by SubItemAppearance. It stays null until it is accessed
		/// or deserialized, and HasSubItemAppearance treats null as having no settings.
		/// </summary>
		private AppearanceHolder						subItemAppearanceHolder;
		private SubItemTipStyle							subItemTipStyle;
		private DefaultableBoolean						visibleInDetailsView;
		private DefaultableBoolean						visibleInTilesView;
		private DefaultableBoolean						visibleInToolTip;
		/// <summary>
		/// -1 is the default for both position fields. ShouldSerialize and Reset compare against
		/// -1, so 0 is a real, persisted position.
		/// </summary>
		private int										visiblePositionInTilesView = -1;
		private int										visiblePositionInToolTip = -1;
		private SubItemEditorOwner						editorOwner;
		/// <summary>
		/// This field caches the last known position in parentCollection. It is only a hint: Index
		/// checks it against the collection before trusting it.
		/// </summary>
		private int										cachedIndex;

		/// <summary>
		/// UltraListViewSubItemColumn constructor.
		/// </summary>
		public UltraListViewSubItemColumn() 
		{
		}

		/// <summary>
		/// The parent collection supplies both Control and Index. A column without one reports a
		/// null Control and an Index of -1.
		/// </summary>
		internal UltraListViewSubItemColumn( UltraListViewSubItemColumnsCollection parentCollection, string key ) : base(key)
		{
			this.parentCollection = parentCollection;
		}

		/// <summary>
		/// Obsolete. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public UltraListViewSubItemColumn(string key)
		{
			// Designer code is generated against this constructor; the type converter looks up a
			// constructor taking a single string. The column has no parent collection until
			// InitCollection is called.
			this.Key = key;
		}

		#region Base class overrides
		/// <summary>
		/// Returns a reference to <see cref="UltraListView"/> instance that the column is associated with.
		/// </summary>
		[ DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden ) ]
		public override UltraListView Control
		{
			get 
			{
				// The control is reached only through the parent collection. A detached column has
				// no control, so appearance holders created while detached get no collection.
				if ( null == this.parentCollection )
					return null;

				return this.parentCollection.Control;
			}
		}
		#endregion Base class overrides

		internal SubItemEditorOwner EditorOwner
		{
			get
			{	
				// The editor owner is created on first use and kept for the column's lifetime.
				if ( null == this.editorOwner )
					this.editorOwner = new SubItemEditorOwner(this);

				return this.editorOwner;		
			}
		}

		#region Index

		/// <summary>
		/// Returns the Index of the  UltraListViewSubItemColumn
		/// whose UltraListViewSubItems are displayed in a vertical stack (one item on top of the other) next to the <b>UltraListViewMainColumn</b>
		/// when viewed in tile view.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the UltraListViewSubItemColumn is disconnected from it's associated <see cref="ColumnsCollection"/> then a value of -1 is returned.</p>
		/// <seealso cref="ColumnsCollection.Item(int)"/>
		/// <seealso cref="ColumnsCollection.Remove(UltraListViewColumnBase)"/>
		/// <seealso cref="ColumnsCollection.RemoveAt"/>
		/// <seealso cref="ColumnsCollection.Clear"/>
		/// <seealso cref="ColumnsCollection"/>
		/// </remarks>
		[ LocalizedCategoryAttribute3( "LC_Behavior" )]  
		[ LocalizedDescriptionAttribute3("LD_P_UltraListViewColumnBase_Index")]
		[ DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden ) ]
		[  Browsable( false ) ]
		[MergableProperty(false)]
		public int Index
		{
			// For example, if the column sits at position 2 and the cache holds 2, it returns
			// without a search. After an earlier column is removed, slot 2 holds a different
			// column, so IndexOf is called and the cache becomes 1.
			get 
			{
				UltraListViewSubItemColumnsCollection collection = this.parentCollection;

				// A detached column returns -1 and leaves the cached value untouched.
				if ( null == collection )
					return -1;

				// Check the cached index. Use it if it is valid
				if ( 0 <= this.cachedIndex && this.cachedIndex < collection.Count )
					if ( collection[ this.cachedIndex ] == this )
						return this.cachedIndex;

				// Get a new index.
				this.cachedIndex = collection.IndexOf( this );
				// IndexOf may return -1 when the column is no longer in its collection. That -1 is
				// cached, and every later read then fails the range check and searches again.
				return this.cachedIndex;
			}
		}
		#endregion Index

		#region SubItemAppearance

		///<summary>
		///Returns or sets an object that controls the display appearance (e.g. color, image, etc.) of the subitems at this column.
		///</summary>
		///<remarks>
		///<para class="body">This setting is evaluated when the <see cref="UltraListViewSubItem.Appearance"/> property of the subitem itself hasn't been explicitly set.</para>
		///<para class="body">The value of the <b>SubItemAppearance</b> property holds a reference to an <see cref="Appearance"/> object that contains all of the appearance settings.</para>
		///<para class="body">To determine which properties of the Appearance object have been set, use the <see cref="HasSubItemAppearance" /> property.</para>
		///<para class="body">Once the appearance settings are no longer needed, the Reset method can be used to free memory used by the Apperance object and reset all properties to their default values.</para>
		///</remarks>
		[LocalizedCategoryAttribute3( "LC_Appearance" )]
		[LocalizedDescriptionAttribute3("UltraListViewSubItemColumn_P_SubItemAppearance")]
		public AppearanceBase SubItemAppearance
		{
			get
			{
				// Reading the property allocates a holder and subscribes to it.
				// HasSubItemAppearance still reports false until a property on the appearance is
				// set.
				if ( this.subItemAppearanceHolder == null )
				{
					this.subItemAppearanceHolder = new AppearanceHolder();
					this.subItemAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The collection is attached on the first access after the column has joined a
				// collection with a control. This covers holders created or deserialized while the
				// column was detached.
				if ( subItemAppearanceHolder.Collection == null && this.Control != null )
					subItemAppearanceHolder.Collection = this.Control.Appearances;

				return this.subItemAppearanceHolder.Appearance;
			}

			set 
			{
				if ( this.subItemAppearanceHolder == null )
				{
					this.subItemAppearanceHolder = new AppearanceHolder();
					this.subItemAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( subItemAppearanceHolder.Collection == null && this.Control != null )
					subItemAppearanceHolder.Collection = this.Control.Appearances;

				// Reassigning the current appearance raises no SubItemAppearance notification.
				if ( value != this.subItemAppearanceHolder.Appearance )
				{
					this.subItemAppearanceHolder.Appearance = value;

					// notify
					//
					this.NotifyPropChange( PropertyIds.SubItemAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if any of the <see cref="SubItemAppearance"/> properties are non-default.
		/// </summary>
		[ DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false )]
		public bool HasSubItemAppearance
		{
			get 
			{ 
				if (this.subItemAppearanceHolder != null)
					return this.subItemAppearanceHolder.HasAppearance;

				return false;
			}
		}

		/// <summary>
		/// Used by the designer to determine if the <see cref="SubItemAppearance"/> property should be persisted. Returns true is any of the properties on the Appearance object have been set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSubItemAppearance( ) 
		{
			if (this.HasSubItemAppearance == true) 
				return this.subItemAppearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets all of the properties of the <see cref="SubItemAppearance"/> back to their default values and releases the Appearance object.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSubItemAppearance()
		{
			// No notification is raised when there are no appearance settings, so Reset on an
			// untouched column stays quiet for this property.
			if ( this.HasSubItemAppearance == true )
			{
				this.subItemAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.SubItemAppearance );
			}
		}
		#endregion SubItemAppearance

		#region SubItemTipStyle
		/// <summary>
		/// Gets/Sets the style of the sub-item tip
		/// </summary>
		[ LocalizedCategoryAttribute3( "LC_Behavior" ) ]
		[ LocalizedDescriptionAttribute3("UltraListViewSubItemColumn_P_SubItemTipStyle") ]
		public SubItemTipStyle SubItemTipStyle
		{
			get
			{	
				return this.subItemTipStyle;		
			}

			set
			{	
				// Like the other simple properties, the setter raises its notification only when
				// the value actually changes. Reset methods that go through the setter therefore
				// notify only if the value was not already the default.
				if ( value != this.subItemTipStyle )
				{
					this.subItemTipStyle = value;
					this.NotifyPropChange( PropertyIds.SubItemTipStyle );
				}
			}
		}

		/// <summary>
		/// Used by the designer to determine if the <see cref="SubItemTipStyle"/> property should be persisted. Returns true is any of the properties on the object have been set to other than default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSubItemTipStyle()
		{
			// Only non-Default values are written, which keeps designer code and serialized data
			// limited to settings that were actually changed.
			return ( this.subItemTipStyle != SubItemTipStyle.Default );
		}

		/// <summary>
		/// Resets all of the properties of the <see cref="SubItemTipStyle"/> back to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubItemTipStyle()
		{
			this.SubItemTipStyle = SubItemTipStyle.Default;
		}

		#endregion SubItemTipStyle
		#region VisibleInDetailsView
		/// <summary>
		/// Gets/Sets the VisibleInDetailsView.
		/// </summary>
		[ LocalizedCategoryAttribute3( "LC_Behavior" ) ]
		[ LocalizedDescriptionAttribute3("UltraListViewSubItemColumn_P_VisibleInDetailsView") ]
		public DefaultableBoolean VisibleInDetailsView
		{
			get
			{	
				return this.visibleInDetailsView;		
			}

			set
			{	
				if ( value != this.visibleInDetailsView )
				{
					this.visibleInDetailsView = value;
					this.NotifyPropChange( PropertyIds.VisibleInDetailsView );
				}
			}
		}

		/// <summary>
		/// Used by the designer to determine if the <see cref="VisibleInDetailsView"/> property should be persisted. Returns true is any of the properties on the object have been set to other than default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeVisibleInDetailsView()
		{
			// DefaultableBoolean.Default means no explicit setting, and that state is not
			// persisted.
			return ( this.visibleInDetailsView != DefaultableBoolean.Default );
		}

		/// <summary>
		/// Resets all of the properties of the <see cref="VisibleInDetailsView"/> back to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisibleInDetailsView()
		{
			this.VisibleInDetailsView = DefaultableBoolean.Default;
		}

		#endregion VisibleInDetailsView
		#region VisibleInTilesView
		/// <summary>
		/// Gets/Sets the VisibleInTilesView.
		/// </summary>
		[ LocalizedCategoryAttribute3( "LC_Behavior" ) ]
		[ LocalizedDescriptionAttribute3("UltraListViewSubItemColumn_P_VisibleInTilesView") ]
		public DefaultableBoolean VisibleInTilesView
		{
			get
			{	
				return this.visibleInTilesView;		
			}

			set
			{	
				if ( value != this.visibleInTilesView )
				{
					this.visibleInTilesView = value;
					this.NotifyPropChange( PropertyIds.VisibleInTilesView );
				}
			}
		}

		/// <summary>
		/// Used by the designer to determine if the <see cref="VisibleInTilesView"/> property should be persisted. Returns true is any of the properties on the object have been set to other than default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeVisibleInTilesView()
		{
			return ( this.visibleInTilesView != DefaultableBoolean.Default );
		}

		/// <summary>
		/// Resets all of the properties of the <see cref="VisibleInTilesView"/> back to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisibleInTilesView()
		{
			this.VisibleInTilesView = DefaultableBoolean.Default;
		}

		#endregion VisibleInTilesView
		#region VisibleInToolTip
		/// <summary>
		/// Gets/Sets the VisibleInToolTip.
		/// </summary>
		[ LocalizedCategoryAttribute3( "LC_Behavior" ) ]
		[ LocalizedDescriptionAttribute3("UltraListViewSubItemColumn_P_VisibleInToolTip") ]
		public DefaultableBoolean VisibleInToolTip
		{
			get
			{	
				return this.visibleInToolTip;		
			}

			set
			{	
				if ( value != this.visibleInToolTip )
				{
					this.visibleInToolTip = value;
					this.NotifyPropChange( PropertyIds.VisibleInToolTip );
				}
			}
		}

		/// <summary>
		/// Used by the designer to determine if the <see cref="VisibleInToolTip"/> property should be persisted. Returns true is any of the properties on the object have been set to other than default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeVisibleInToolTip()
		{
			return ( this.visibleInToolTip != DefaultableBoolean.Default );
		}

		/// <summary>
		/// Resets all of the properties of the <see cref="VisibleInToolTip"/> back to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisibleInToolTip()
		{
			this.VisibleInToolTip = DefaultableBoolean.Default;
		}

		#endregion VisibleInToolTip
		#region VisiblePositionInTilesView
		/// <summary>
		/// Gets/Sets the VisiblePositionInTilesView.
		/// </summary>
		[ LocalizedCategoryAttribute3( "LC_Behavior" ) ]
		[ LocalizedDescriptionAttribute3("UltraListViewSubItemColumn_P_VisiblePositionInTilesView") ]
		public int VisiblePositionInTilesView
		{
			get
			{	
				return this.visiblePositionInTilesView;		
			}

			set
			{	
				if ( value != this.visiblePositionInTilesView )
				{
					this.visiblePositionInTilesView = value;
					this.NotifyPropChange( PropertyIds.VisiblePositionInTilesView );
				}
			}
		}

		/// <summary>
		/// Used by the designer to determine if the <see cref="VisiblePositionInTilesView"/> property should be persisted. Returns true is any of the properties on the object have been set to other than default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeVisiblePositionInTilesView()
		{
			// -1 means no position has been set. Any value other than -1, including 0 or other
			// negative numbers, is persisted.
			return ( this.visiblePositionInTilesView != -1 );
		}

		/// <summary>
		/// Resets all of the properties of the <see cref="VisiblePositionInTilesView"/> back to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisiblePositionInTilesView()
		{
			// Resetting goes through the setter so that a change from a real position back to -1
			// still raises VisiblePositionInTilesView.
			this.VisiblePositionInTilesView = -1;
		}

		#endregion VisiblePositionInTilesView
		#region VisiblePositionInToolTip
		/// <summary>
		/// Gets/Sets the VisiblePositionInToolTip.
		/// </summary>
		[ LocalizedCategoryAttribute3( "LC_Behavior" ) ]
		[ LocalizedDescriptionAttribute3("UltraListViewSubItemColumn_P_VisiblePositionInToolTip") ]
		public int VisiblePositionInToolTip
		{
			get
			{	
				return this.visiblePositionInToolTip;		
			}

			set
			{	
				if ( value != this.visiblePositionInToolTip )
				{
					this.visiblePositionInToolTip = value;
					this.NotifyPropChange( PropertyIds.VisiblePositionInToolTip );
				}
			}
		}

		/// <summary>
		/// Used by the designer to determine if the <see cref="VisiblePositionInToolTip"/> property should be persisted. Returns true is any of the properties on the object have been set to other than default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeVisiblePositionInToolTip()
		{
			return ( this.visiblePositionInToolTip != -1 );
		}

		/// <summary>
		/// Resets all of the properties of the <see cref="VisiblePositionInToolTip"/> back to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisiblePositionInToolTip()
		{
			this.VisiblePositionInToolTip = -1;
		}

		#endregion VisiblePositionInToolTip
		#region Reset

		/// <summary>
		/// Resets all of the properties of the column back to their default values.
		/// </summary>
		public override void Reset()
		{
			// The base settings are reset first, then each local property in turn. Each reset
			// notifies separately, and only for values that actually change.
			base.Reset ();

			this.ResetSubItemAppearance();
			this.ResetSubItemTipStyle();
			this.ResetVisibleInDetailsView();
			this.ResetVisibleInTilesView();
			this.ResetVisiblePositionInTilesView();
			this.ResetVisibleInToolTip();
			this.ResetVisiblePositionInToolTip();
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
			// Evaluation is short-circuit: it stops at the first non-default setting. The order
			// only affects which checks run, not the result.
			return 
				base.ShouldSerialize() ||
				this.ShouldSerializeSubItemAppearance() ||
				this.ShouldSerializeSubItemTipStyle() ||
				this.ShouldSerializeVisibleInDetailsView() ||
				this.ShouldSerializeVisibleInTilesView() || 
				this.ShouldSerializeVisiblePositionInTilesView() || 
				this.ShouldSerializeVisibleInToolTip() || 
				this.ShouldSerializeVisiblePositionInToolTip();
		}
		

		#endregion ShouldSerialize

		#endregion ShouldSerialize

		#region OnSubObjectPropChanged

		/// <summary>
		/// A change from the root object of this column's sub-item appearance is reported as
		/// SubItemAppearance. Other changes keep their own PropertyIds id, and every change still
		/// reaches the base afterwards.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			PropertyIds subObjectPropId = PropertyIds.Unused;

			// check for appearance
			//
			if ( propChange.Source is AppearanceBase 
				&& this.HasSubItemAppearance && propChange.Source == this.subItemAppearanceHolder.RootAppearance )
			{
				subObjectPropId = PropertyIds.SubItemAppearance;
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

		#region InitCollection
        /// <summary>
        /// Initializes the appearance collection
        /// </summary>
		internal void InitCollection( UltraListViewSubItemColumnsCollection parentCollection )
		{
			// The parent must be set before InitializeValueList, since Control and Index both
			// resolve through the parent.
			this.parentCollection = parentCollection;

			this.InitializeValueList();
		}
		#endregion InitCollection

		#endregion Private Methods

		#region ISerializable Members

		[ SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Each value is written only when it differs from its default. A missing entry on read
			// leaves the field at its default.
			base.GetObjectData( info, context );

			// appearance
			//
			if ( this.ShouldSerializeSubItemAppearance() )
				Utils.SerializeProperty( info, "SubItemAppearance", this.subItemAppearanceHolder );
			
			// enums
			//
			if ( this.ShouldSerializeSubItemTipStyle() )
				Utils.SerializeProperty( info, "SubItemTipStyle", this.subItemTipStyle );

			// defaultable bools
			//
			if ( this.ShouldSerializeVisibleInDetailsView() )
				Utils.SerializeProperty( info, "VisibleInDetailsView", this.visibleInDetailsView );
			
			// VisibleInDetailsView and VisibleInTilesView are written here. VisibleInToolTip comes
			// after the tiles position, and entry order does not matter because the deserializing
			// constructor matches entries by name.
			if ( this.ShouldSerializeVisibleInTilesView() )
				Utils.SerializeProperty( info, "VisibleInTilesView", this.visibleInTilesView );

			// ints
			//
			if ( this.ShouldSerializeVisiblePositionInTilesView() )
				Utils.SerializeProperty( info, "VisiblePositionInTilesView", this.visiblePositionInTilesView );
			
			// default booleans
			if ( this.ShouldSerializeVisibleInToolTip() )
				Utils.SerializeProperty( info, "VisibleInToolTip", this.visibleInToolTip );

			// ints
			//
			if ( this.ShouldSerializeVisiblePositionInToolTip() )
				Utils.SerializeProperty( info, "VisiblePositionInToolTip", this.visiblePositionInToolTip );
		}

		/// <summary>
		/// Called by the .Net Runtime during deserialization. UltraListViewSubItemColumn will deserialize declarative info not serializable in GetObjectData.
		/// </summary>
		/// <param name="info">The serialized data.</param>
		/// <param name="context">The source of the serialized data.</param>
		protected UltraListViewSubItemColumn( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// The fields are set back to -1 explicitly because this constructor path may not run
			// the field initializers first. Without this, an absent position entry could be read
			// back as 0, which would then be treated as a set position.
			this.visiblePositionInTilesView = -1;			
			this.visiblePositionInToolTip = -1;			
			foreach ( SerializationEntry entry in info )
			{
				switch( entry.Name )
				{ 
					case "SubItemAppearance":
						// The handler for this holder is attached later, in OnDeserialization, and
						// its collection is attached on the first access after a control is
						// present.
						this.subItemAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "SubItemTipStyle":
						// The current field value is passed as the fallback for
						// Utils.DeserializeProperty.
						this.subItemTipStyle = (SubItemTipStyle)Utils.DeserializeProperty( entry, typeof( SubItemTipStyle ), this.subItemTipStyle );
						break;
					case "VisibleInDetailsView":
						this.visibleInDetailsView = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.visibleInDetailsView );
						break;
					case "VisibleInTilesView":
						this.visibleInTilesView = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.visibleInTilesView );
						break;
					case "VisiblePositionInTilesView":
						this.visiblePositionInTilesView = (int)Utils.DeserializeProperty( entry, typeof( int ), this.visiblePositionInTilesView );
						break;
					case "VisibleInToolTip":
						this.visibleInToolTip = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.visibleInToolTip );
						break;
					case "VisiblePositionInToolTip":
						this.visiblePositionInToolTip = (int)Utils.DeserializeProperty( entry, typeof( int ), this.visiblePositionInToolTip );
						break;
				}
			}
		}
		#endregion ISerializable Members

		#region IDeserializationCallback

		void IDeserializationCallback.OnDeserialization( object sender ) 
		{
			// Without this subscription, changes made to a deserialized sub-item appearance would
			// not be re-raised as SubItemAppearance.
			if ( this.subItemAppearanceHolder != null)
				this.subItemAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			
			base.OnDeserialization( sender );
		}
		#endregion // IDeserializationCallback

        #region OnDispose
        
        protected override void OnDispose()
        {
			if ( this.subItemAppearanceHolder != null )
			{
				// The handler is detached before the holder is released, so the holder stops
				// calling back into this disposed column.
				this.subItemAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.subItemAppearanceHolder = null;
			}

			base.OnDispose();
        }
        #endregion // OnDispose

        #region UltraListViewSubItemColumnTypeConverter

		/// <summary>
		/// A type converter used by the designer to generate code for <see cref="UltraListViewSubItemColumn"/> instances.
		/// </summary>
		public sealed class UltraListViewSubItemColumnTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified
			/// type, using the specified context.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if( destinationType == typeof( InstanceDescriptor) )
					return true;

				return base.CanConvertTo (context, destinationType);
			}

            /// <summary>
				/// Converts the given value object to the specified type, using the specified 
				/// context and culture information.
				/// </summary>
				/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
				/// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
				/// <param name="value">The Object to convert. </param>
				/// <param name="destinationType">The Type to convert the value parameter to.</param>
				/// <returns>An Object that represents the converted value.</returns>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				if ( null == destinationType )
					throw new ArgumentNullException( ResourceStrings.GetString("LE_V2_Exception_13") );

				// convert to an instance descriptor
				//
				if ( destinationType == typeof( InstanceDescriptor ) && value is UltraListViewSubItemColumn )
				{
					// get the constructor
					//
					Type type = value.GetType();
					// This reflects on the runtime type. A subclass that does not declare its own
					// public constructor taking a string finds none here, since constructors are
					// not inherited, and falls through to the base conversion.
					ConstructorInfo constructorInfo = type.GetConstructor( new Type[] { typeof(string) } );
		
					if ( null != constructorInfo )
					{
						// the constructor takes the key as a parameter, 
						// so we need to supply it.
						//
						UltraListViewSubItemColumn col = (UltraListViewSubItemColumn)value;

						// Only the key is passed to the constructor. The final false tells the
						// designer the description is incomplete, so the remaining non-default
						// properties are emitted as separate assignments.
						return new InstanceDescriptor( constructorInfo, new object[] { col.Key }, false );
					}
				}

				// default to the base behavior
				//
				return base.ConvertTo( context, culture, value, destinationType );
			}

			
		}
		#endregion UltraListViewSubItemColumnTypeConverter
	}
}
