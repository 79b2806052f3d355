using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// Base class for the settings objects in the <see cref="UltraListView"/> control.
    /// </summary>
    [ Serializable ]
	[ TypeConverter( typeof( ExpandableObjectConverter ) ) ]
	public abstract class UltraListViewSettingsBase : SubObjectBase
	{
		#region Constants

        /// <summary>
        /// The default ImageSize. Only a size other than this is serialized, and ResetImageSize
        /// restores it.
        /// </summary>
        internal static readonly Size defaultImageSize = new Size( -1, -1 );

        #endregion Constants

        #region Private variables

		// owning control
		private UltraListView	control					= null;
		/// <summary>
		/// Null is the default, and a null ImageList is not serialized.
		/// </summary>
		private ImageList		imageList				= null;
		private Size			imageSize				= defaultImageSize;

		#endregion Private variables

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="UltraListViewSettingsBase"/> instance.
		/// </summary>
		public UltraListViewSettingsBase() {}

		/// <summary>
        /// Initializes a new <see cref="UltraListViewSettingsBase"/> instance.
		/// </summary>
		internal UltraListViewSettingsBase( UltraListView control )
		{
			// For use by the owning control. The public parameterless constructor leaves the
			// control null until InitControl sets it.
			this.control = control;
		}

		#endregion Constructors

		#region Internal Properties

		/// <summary>
		/// Returns the <see cref="UltraListView"/>
		/// </summary>
		internal UltraListView Control
		{
			get 
			{
				return this.control;
			}
		}

		#endregion Internal Properties

		#region Public Properties

		#region ImageList

		/// <summary>
		/// Specifies the imagelist that will be used to get images when <see cref="UltraListViewItem.ImageIndex"/> or a sub item's <see cref="UltraListViewSubItem.ImageIndex"/> is set.
		/// </summary>
		[LocalizedDescriptionAttribute3( "UltraListViewSettingsBase_P_ImageList" )]
		[LocalizedCategoryAttribute3( "LC_Behavior" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public ImageList ImageList
		{
			get 
			{
				return this.imageList;
			}
			set 
			{
				// A change notification is raised only when the value actually changes. Assigning
				// the same ImageList is silent.
				if ( value != this.imageList )
				{
					this.imageList = value;
					this.NotifyPropChange( PropertyIds.ImageList );
				}
			}
		}

		/// <summary>
		/// Determines whether to serialize the ImageList property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeImageList()
		{
			return null != this.imageList;
		}

		/// <summary>
		/// Resets the imageList property to its default value (null).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetImageList()
		{
			this.ImageList = null;
		}

		#endregion ImageList
		#region ImageSize

		/// <summary>
		/// Gets or sets the size of the image that will be displayed for a given item.
		/// </summary>
		[LocalizedDescriptionAttribute3("UltraListViewSettingsBase_P_ImageSize")]
		[LocalizedCategoryAttribute3("LC_Behavior")]
		public Size ImageSize
		{
			get
			{
				return this.imageSize;
			}
			set
			{
				// Compares both width and height. Setting an equal Size raises no notification.
				if ( value != this.imageSize )
				{
					this.imageSize = value;
					this.NotifyPropChange( PropertyIds.ImageSize );
				}
			}
		}

		/// <summary>
		/// Determines whether to serialize the ImageSize property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeImageSize()
		{
			return this.imageSize != defaultImageSize;
		}

		/// <summary>
		/// Resets the ImageSize property to its default value (-1,-1).
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetImageSize()
		{
			this.ImageSize = defaultImageSize;
		}

		#endregion ImageSize

		#endregion Properties

		#region Methods

        #region InitControl

        /// <summary>
		/// Intializes the subobject's control reference
		/// </summary>
		/// <param name="control">The underlying <see cref="UltraListView"/></param>
		internal void InitControl( UltraListView control )
		{
			this.control = control;
		}

        #endregion InitControl

		#region Reset
		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public virtual void Reset()
		{
			this.ResetHelper();
		}

		/// <summary>
		/// Resets through the property setters, so listeners get change notifications for any value
		/// that actually changes.
		/// </summary>
		internal void ResetHelper()
		{
			this.ResetImageList();
			this.ResetImageSize();
		}
		#endregion Reset

		#region ShouldSerialize

		/// <summary>
		/// Determines whether to serialize any properties.
		/// </summary>
		public virtual bool ShouldSerialize()
		{
			// True when either image setting differs from its default.
			return this.ShouldSerializeImageList() ||
				   this.ShouldSerializeImageSize();
		}

		#endregion ShouldSerialize

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub-object's property has changed.
		/// </summary>
		/// <param name="propChange">Object the holds info about the change that occurred.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Only changes identified by PropertyIds are forwarded to this object's listeners.
			// Every change still reaches the base handler.
			PropertyIds propId = PropertyIds.Unused;

			if ( propChange.PropId is PropertyIds )
				propId = (PropertyIds)propChange.PropId;

			// pass along any sub object notifications to our listeners
			if ( propId != PropertyIds.Unused )
				this.NotifyPropChange(propId, propChange);

			base.OnSubObjectPropChanged( propChange );
		}

		#endregion OnSubObjectPropChanged

        #region Serialization

        /// <summary>
        /// Serializes the data.
        /// </summary>
        /// <param name="info">The destination for serialization.</param>
        /// <param name="context">The source for serialization.</param>
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
            // Only ImageSize is written. The name "ImageSize" must match the case label in the
            // deserializing constructor.
            if ( this.ShouldSerializeImageSize() )
                Utils.SerializeProperty( info, "ImageSize", this.ImageSize );
        }

        /// <summary>
        /// Constructor used when deserializing.
        /// </summary>
        /// <param name="info">SerializationInfo instance.</param>
        /// <param name="context">StreamingContext instance.</param>
        protected UltraListViewSettingsBase( SerializationInfo info, StreamingContext context )
        {
            // Reset is virtual. A derived override runs here before the derived constructor body,
            // so it cannot rely on fields that body sets.
            Reset();

            SerializationInfoEnumerator e = info.GetEnumerator();
            
            while ( e.MoveNext() )
            {
                SerializationEntry entry = e.Current;

                switch ( entry.Name )
                {
                    case "ImageSize":
                        // Writes the field directly, so reading a stored size raises no change
                        // notification. A bad entry keeps the size set by Reset.
                        this.imageSize = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.imageSize);
                        break;
                }
            }
        }

        /// <summary>
        /// Called after the object has been deserialized.
        /// </summary>
        /// <param name="sender">The source object.</param>
        protected virtual void OnDeserialization(object sender)
        {
        }

        #endregion Serialization

        /// <summary> 
        /// Cleans up all internal state.
        /// </summary> 
        protected override void OnDispose()
        {
           base.OnDispose();
        }

        /// <summary>
        /// Returns a string version of this object.
        /// </summary>
        /// <returns>Returns an empty string.</returns>
        public override string ToString()
        {
            return string.Empty;
        }

		#endregion Methods
	}
}
