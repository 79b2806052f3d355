using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Runtime.Serialization;
	using System.Text;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;

	/// <summary>
	/// Determines which items are displayed in a <see cref="PopupGalleryTool"/> based on the groups that the GalleryToolItems they contain belong to.
	/// </summary>
	/// <remarks>
	/// <p class="body">Filters are made of <see cref="Key"/> and <see cref="Text"/> strings collectively referred to as the label, which is used to identify a
	/// category or type of items, and a collection of <see cref="GalleryToolItemGroup"/> keys (<see cref="Groups"/> property) which the filter passes
	/// through to the gallery's filter list. When a filter is selected, the <see cref="GalleryToolItemGroup.IsFilteredIn"/> property is set to true for
	/// all groups matching the keys in the <see cref="Groups"/> collection. Those items are displayed in the unfiltered <b>Text</b>, followed by their keys in square
	/// brackets, if they exist, or simply the <b>Text</b> if the <b>Key</b> is empty. <see cref="PopupGalleryTool"/> instances provide a <see cref="PopupGalleryTool.Filters"/> 
	/// collection which can be populated with filters. A selected filter instance can be accessed through the <see cref="PopupGalleryTool.SelectedFilter"/> property, or, the 
	/// selected filter index can be obtained by checking the <see cref="PopupGalleryTool.SelectedFilterIndex"/> property.</p>
	/// </remarks>
	[Serializable]
	[TypeConverter(typeof(GalleryToolItemGroupFilter.GalleryToolItemGroupFilterConverter))]
	public class GalleryToolItemGroupFilter :
		KeyedSubObjectBase,
		ISerializable,
		IDeserializationCallback
	{
		#region Private Members

		// Constants
		private static readonly string defaultAccessibleName = null;
		private static readonly string defaultAccessibleDescription = null;

		internal const int DropDownArrowWidth = 10;

		// Member variables
		private string accessibleName;
		private string accessibleDescription;
		/// <summary>
		/// Created lazily by the Groups getter, so code inside this class checks the field for null
		/// to avoid creating an empty collection.
		/// </summary>
		private GalleryToolItemGroupKeysCollection groups;
		/// <summary>
		/// Kept in sync with the gallery selection by SetIsSelectedInternal; while true, changes to
		/// Groups recompute IsFilteredIn for every gallery group.
		/// </summary>
		private bool isSelected;
		private string text;

		// Cached Indices
		private int cachedIndex = -1;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Leaves the key and text unset.
		/// </summary>
		internal GalleryToolItemGroupFilter()
		{ }

		/// <summary>
		/// Initializes a new <b>GalleryToolItemGroupFilter</b>
		/// </summary>
		public GalleryToolItemGroupFilter(string key) : this(key, key)
		{ }

		/// <summary>
		/// Initializes a new <b>GalleryToolItemGroupFilter</b>
		/// </summary>
		public GalleryToolItemGroupFilter(string key, string text)
			: base(key)
		{
			this.text = text;
		}

		/// <summary>
		/// Initializes a new <b>GalleryToolItemGroupFilter</b>
		/// </summary>
		public GalleryToolItemGroupFilter(string key, string[] groupKeys)
			: this(key, key, groupKeys)
		{ }

		/// <summary>
		/// Initializes a new <b>GalleryToolItemGroupFilter</b>
		/// </summary>
		/// <param name="key"></param>
		/// <param name="text"></param>
		/// <param name="groupKeys"></param>
		public GalleryToolItemGroupFilter(string key, string text, string[] groupKeys)
			: this(key, text)
		{
			// groupKeys must not be null; an empty array just leaves the lazily created Groups
			// collection uncreated.
			if (0 != groupKeys.Length)
				this.Groups.AddRange(groupKeys);
		}

		/// <summary>
		/// Called by deserialization API to initializes a new <b>GalleryToolItemGroupFilter</b>.
		/// </summary>
		/// <param name="info">An object that provides the information necessary to serialize an object.</param>
		/// <param name="context">An object that describes the source and destination of the serialized stream.</param>
		protected GalleryToolItemGroupFilter(SerializationInfo info, StreamingContext context) : base()
		{
			// Reset cache
			this.cachedIndex = -1;
			// The parameterless base constructor is used because the key arrives as a serialized
			// entry and is assigned through the Key property.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while (enumerator.MoveNext())
			{
				SerializationEntry entry = enumerator.Current;

				switch (entry.Name)
				{
					case "AccessibleDescription":
						this.accessibleDescription = (string)Utils.DeserializeProperty(entry, typeof(string), null);
						break;
					case "AccessibleName":
						this.accessibleName = (string)Utils.DeserializeProperty(entry, typeof(string), null);
						break;
					case "Groups":
						// The deserialized keys collection is not yet linked to this filter;
						// OnDeserialization does that once the whole graph exists.
						this.groups = (GalleryToolItemGroupKeysCollection)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroupKeysCollection), null);
						break;
					case "Key":
						this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), null);
						break;
					case TagSerializationName:
						this.DeserializeTag(entry);
						break;
					case "Text":
						this.text = (string)Utils.DeserializeProperty(entry, typeof(string), null);
						break;
				}
			}
		}

		#endregion Constructors

		#region Security attributes affected methods

		// Security attributes affected methods
		#region ISerializable implementation

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion ISerializable implementation

		#region ISerializable override methods

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeAccessibleDescription())
				Utils.SerializeProperty(info, "AccessibleDescription", this.accessibleDescription);

			if (this.ShouldSerializeAccessibleName())
				Utils.SerializeProperty(info, "AccessibleName", this.accessibleName);

			if (this.ShouldSerializeGroups())
				Utils.SerializeProperty(info, "Groups", this.groups);

			// ShouldSerializeKey is overridden below to return false, so the key is persisted only
			// through the base-class call made here.
			if (base.ShouldSerializeKey())
				Utils.SerializeProperty(info, "Key", this.Key);

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);

			if (this.ShouldSerializeText())
				Utils.SerializeProperty(info, "Text", this.text);
		}


		#endregion ISerializable override methods

		#region Deserialization related

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			if (this.groups != null)
			{
				// Owner and change handler are attached only after deserialization finishes,
				// because the keys collection may not be fully built when the constructor runs.
				this.groups.Initialize(this);
				this.groups.SubObjectPropChanged +=
					new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			this.OnDeserialization(sender);
		}

		/// <summary>
		/// Called after the instance has been deserialized.
		/// </summary>
		/// <param name="sender">The object that initiated the callback.</param>
		protected virtual void OnDeserialization(object sender)
		{
		}

		#endregion Deserialization related

		#endregion Security attributes affected methods

		#region Base Class Overrides

		#region OnDispose
		/// <summary>
		/// Overridden. Called when the instance has been disposed. 
		/// </summary>
		protected override void OnDispose()
		{
			if (null != this.groups)
			{
				// The handler is removed before disposal so the keys collection's own disposal
				// notifications do not come back into this filter.
				this.groups.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.groups.Dispose();
				this.groups = null;
			}

			base.OnDispose();
		}
		#endregion //OnDispose

		#region OnRemovedFromCollection
		/// <summary>
		/// Overridden. Called when the instance is removed from its parent collection.
		/// </summary>
		/// <param name="collection">Collection the instance was removed from.</param>
		/// <remarks>
		/// <p class="body"> Every time the instance's collection is changed, this method is called allowing 
		/// the instance to cleanup.</p>
		/// </remarks>
		protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
		{
			base.OnRemovedFromCollection(collection);

			// Keys are cleared only when the filter leaves its primary collection, not any other
			// collection that may also hold it.
			if (this.PrimaryCollection == collection)
			{
				this.Groups.Clear();	
			}
		}
		#endregion //OnRemovedFromCollection

		#region OnSubObjectPropChanged

		/// <summary>
		/// Occurs when a subobject fires a notification that one of its properties has changed.
		/// </summary>
		/// <param name="propChange">Information about the subobject's property change notification.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Check to see if the notification came from the Groups collection.
			if (this.groups == propChange.Source)
			{
				// Only a selected filter changes what is shown; each gallery group is filtered in
				// exactly when its key is in this filter's Groups.
				if (propChange.PropId.Equals(PropertyIds.Groups) && this.isSelected)
				{
					PopupGalleryTool gallery = this.GalleryTool;

					if (null != gallery)
						foreach (GalleryToolItemGroup group in gallery.Groups)
							group.SetIsFilteredInInternal(this.Groups.Contains(group));
				}

				// Every keys-collection change is passed on under the Groups id, whether or not
				// the filter is selected.
				this.NotifyPropChange(PropertyIds.Groups, propChange);
			}
		}
		#endregion OnSubObjectPropChanged

		#region ShouldSerializeKey
		/// <summary>
		/// This is a read only property to determine whether the key should be serialized by the VS designer at design time.  This property is called by a 
		/// ShouldSerialize method so higher profile collection containers hold off on serialization until they are in use.  For instance, if you have 1 tab and its name is 
		/// tab1, then you would shut off serialization until the user used the add tab dialog and added a second tab or changed the name of the first tab.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerializeKey()
		{
			// Returns false so the designer does not write Key on its own; the type converter
			// already passes the key to the constructor.
			return false;
		}
		#endregion //ShouldSerializeKey

		#region ToString

		/// <summary>
		/// Returns a string value of the instance's <see cref="Key"/> and, if its set, its <see cref="Text"/>.
		/// </summary>
		/// <returns>A concatenation of the <see cref="Key"/> and, if its set, its <see cref="Text"/>.</returns>
		/// <remarks>
		/// <p class="body"> The format of the output string is: <b>"<see cref="Text"/> - [<see cref="Key"/>]"</b> if there
		/// is group text otherwise it is <b>"[<see cref="Key"/>]"</b> if not.</p>
		/// </remarks>
		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			bool hasText = false;

			string newText = this.text;

			if (null != newText && newText.Length > 0)
			{
				builder.Append(newText);

				hasText = true;
			}

			string newKey = this.Key;

			if (null != newKey && newKey.Length > 0)
			{
				if (hasText)
					builder.Append(" - [");
				else
					builder.Append("[");

				builder.Append(this.Key);
				builder.Append("]");
			}
			else
			{
				// With no key the result is the text followed by a space, or a single space when
				// there is no text either; e.g. text "Shapes" and key "sh" give "Shapes - [sh]".
				builder.Append(" ");
			}

			return builder.ToString();
		}
		#endregion ToString

		#endregion Base Class Overrides

		#region Methods 

		#region Non-public methods

		internal void HookupAllSubObjects()
		{
			if (null != this.groups)
				this.groups.HookupAllSubObjects();
		}

		internal void SetIsSelectedInternal(bool value)
		{
			// Only groups whose keys are listed are changed; groups outside the filter keep their
			// current IsFilteredIn value.
			this.isSelected = value;

			// Checks the field so an unused filter does not create an empty keys collection just
			// to loop over it.
			if (this.groups != null)
				foreach (GalleryToolItemGroup group in this.Groups)
					group.SetIsFilteredInInternal(value);
		}

		internal void UnhookAllSubObjects()
		{
			if (null != this.groups)
				this.groups.UnhookAllSubObjects();
		}

		internal void VerifyNotOwned()
		{
			if (null != this.ParentCollection)
				throw new System.InvalidOperationException("This group filter is already owned by another collection.");
		}
		#endregion Non-public methods
		#region Protected methods
		protected internal virtual GalleryToolItemGroupFilter Clone()
		{
			// The key and text go through the constructor; the rest is copied by InitializeFrom so
			// subclasses can override it to copy their own fields.
			GalleryToolItemGroupFilter instance = new GalleryToolItemGroupFilter(this.Key, this.text);
			instance.InitializeFrom(this);
			return instance;
		}
		protected virtual void InitializeFrom(GalleryToolItemGroupFilter filter)
		{
			this.accessibleDescription = filter.accessibleDescription;
			this.accessibleName = filter.accessibleName;

			if (null != filter.groups)
			{
				// The keys are cloned with this filter as owner so the clone does not share or
				// take over the source's collection.
				this.groups = filter.groups.Clone(this);

				// Hook it up so that we are notified when any property on the item changed.
				this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// Selection is copied without calling SetIsSelectedInternal, so no group's
			// IsFilteredIn changes as part of cloning.
			this.isSelected = filter.isSelected;
		}
		#endregion Protected methods
		#endregion Methods

		#region Properties

		#region Public


		#region AccessibleDescription property

		/// <summary>
		/// Returns or sets the description of the gallery filter that is reported to accessibility aids such as a screen reader.
		/// </summary>
		/// <remarks>
		/// <p><i>This property is intended for settings which are normally setup at design time; setting this property at run-time may affect perfomance.</i></p>
		/// </remarks>
		[LocalizedCategoryAttribute2("LC_Accessibility")]
		[LocalizedDescriptionAttribute2("LD_GalleryToolItemGroupFilter_P_AccessibleDescription")]
		public string AccessibleDescription
		{
			get
			{
				return this.accessibleDescription;
			}
			set
			{
				if (this.accessibleDescription != value)
				{
					this.accessibleDescription = value;
					this.NotifyPropChange(PropertyIds.AccessibleDescription);
				}
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="AccessibleDescription"/> property should be persisted.
		/// </summary>
		/// <returns>True if the property has been set; otherwise false.</returns>
		/// <remarks>
		/// <p class="body">This method is called by the designer to determine whether or not the property has been set.</p>
		/// </remarks>
		protected bool ShouldSerializeAccessibleDescription()
		{
			// The default is null, so an empty string still counts as set and is persisted.
			return this.AccessibleDescription != defaultAccessibleDescription;
		}
		/// <summary>
		/// Resets the <see cref="AccessibleDescription"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAccessibleDescription()
		{
			this.AccessibleDescription = defaultAccessibleDescription;
		}
		#endregion //AccessibleDescription

		#region AccessibleName property

		/// <summary>
		/// Returns or sets the name of the gallery filter that is reported to accessibility aids such as a screen reader.
		/// </summary>
		/// <remarks>
		/// <p><i>This property is intended for settings which are normally setup at design time; setting this property at run-time may affect perfomance.</i></p>
		/// </remarks>
		[LocalizedDescriptionAttribute2("LD_GalleryToolItemGroupFilter_P_AccessibleName")]
		[LocalizedCategoryAttribute2("LC_Accessibility")]
		public string AccessibleName
		{
			get
			{
				return this.accessibleName;
			}
			set
			{
				if (this.accessibleName != value)
				{
					this.accessibleName = value;
					this.NotifyPropChange(PropertyIds.AccessibleName);
				}
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="AccessibleName"/> property should be persisted.
		/// </summary>
		/// <returns>True if the property has been set; otherwise false.</returns>
		/// <remarks>
		/// <p class="body">This method is called by the designer to determine whether or not the property has been set.</p>
		/// </remarks>
		protected bool ShouldSerializeAccessibleName()
		{
			return this.AccessibleName != defaultAccessibleName;
		}
		/// <summary>
		/// Resets the <see cref="AccessibleName"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAccessibleName()
		{
			this.AccessibleName = defaultAccessibleName;
		}
		#endregion //AccessibleName

		#region Groups
		/// <summary>
		/// Returns a collection of the group <b>Keys</b> that the <see cref="GalleryToolItemGroup"/> must have in order to belong to the filter.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Groups</b> collection is a collection of strings representing <see cref="GalleryToolItemGroup.Key"/> values. Any 
		/// instance of a <see cref="GalleryToolItemGroup"/> whose <b>Key</b> appears in the <b>Groups</b> collection will belong to this filter.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescriptionAttribute2("LD_GalleryToolItemGroupFilter_P_Groups")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		public GalleryToolItemGroupKeysCollection Groups
		{
			get
			{
				// Created on first access and hooked so key changes reach OnSubObjectPropChanged.
				if (null == this.groups)
				{
					this.groups = new GalleryToolItemGroupKeysCollection(this);

					// Hook it up so that we are notified when any property on the item changed.
					this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groups;
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="Groups"/> property should be persisted.
		/// </summary>
		/// <returns>True if the property has been set; otherwise false.</returns>
		/// <remarks>
		/// <p class="body">This method is called by the designer to determine whether or not the property has been set.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeGroups()
		{
			if (null != this.groups)
			{
				return this.groups.ShouldSerialize();
			}

			// A keys collection that was never created has nothing to persist.
			return false;
		}
		/// <summary>
		/// Resets the <see cref="Groups"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetGroups()
		{
			if (null != this.groups)
				this.groups.Reset();
		}
		#endregion //Groups

		#region Index
		/// <summary>
		/// Returns the positional index of the instance in the <see cref="GalleryToolItemGroupFilterCollection"/>.
		/// </summary>
		/// <returns>The positional index of the instance in the <see cref="GalleryToolItemGroupFilterCollection"/>; otherwise, if the instance isn't owned by a collection, -1.</returns>
		public int Index
		{
			get
			{
				GalleryToolItemGroupFilterCollection parent = this.ParentCollection;

				if (parent == null)
					return -1;

				// The cached index is checked for range and identity first, and IndexOf is called
				// only when the filter has moved or the cache is empty.
				if (this.cachedIndex < 0 || this.cachedIndex >= parent.Count || this != parent[this.cachedIndex])
					this.cachedIndex = parent.IndexOf(this);

				return this.cachedIndex;
			}
		}
		#endregion Index

		#region IsSelected

		/// <summary>
		/// Indicates if this filter instance is the currently selected (visible)
		/// </summary>
		[Browsable(false)]
		public bool IsSelected
		{
			get { return this.isSelected; }
		}

		#endregion IsSelected

		#region ParentCollection

		/// <summary>
		/// Returns the parent <b>GalleryToolItemGroupFilterCollection</b> for the instance or a null reference if the instance has not been added to the collection.
		/// </summary>
		/// <returns>The parent <b>GalleryToolItemGroupFilterCollection</b> for the instance or a null reference.</returns>
		[Browsable(false)]
		public GalleryToolItemGroupFilterCollection ParentCollection
		{
			get
			{
				return this.PrimaryCollection as GalleryToolItemGroupFilterCollection;
			}
		}

		#endregion ParentCollection

		#region Text property

		/// <summary>
		/// Returns or sets a value which is diplayed to the user, indicating a category or type of items which belong to the filter.
		/// </summary>
		/// <remarks>
		/// <p class="body"> The label used to identify a filter is made of <see cref="Key"/> and <see cref="Text"/> strings collectively. Filtered
		/// <see cref="GalleryToolItem"/> instances are displayed with their associated <b>Text</b> first, followed by their <b>Key</b> (if there is one)
		/// enclosed in []</p>
		/// </remarks>
		[LocalizedDescriptionAttribute2("LD_GalleryToolItemGroupFilter_P_Text")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategoryAttribute2("LC_Data")]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				if (this.text != value)
				{
					this.text = value;
					this.NotifyPropChange(PropertyIds.Text);
				}
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="Text"/> property should be persisted.
		/// </summary>
		/// <returns>True if the property has been set; otherwise false.</returns>
		/// <remarks>
		/// <p class="body">This method is called by the designer to determine whether or not the property has been set.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeText()
		{
			// An empty string is persisted; only null counts as unset.
			return this.text != null;
		}
		/// <summary>
		/// Resets the <see cref="Text"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetText()
		{
			this.Text = null;
		}
		#endregion //Text

		#endregion Public

		#region Non Public

		#region GalleryTool
		internal PopupGalleryTool GalleryTool
		{
			get
			{
				GalleryToolItemGroupFilterCollection col = this.ParentCollection;

				return col == null
					? null
					: col.GalleryTool;
			}
		}
		#endregion GalleryTool

		#endregion Non Public

		#endregion Properties

		#region Nested Classes

		#region GalleryToolItemGroupFilterConverter
		/// <summary>
		/// Specifies the type converter to use for the <see cref="GalleryToolItemGroupFilter"/> class.
		/// </summary>
		/// <remarks>
		/// <p class="body">This class is used at design time to transform the <see cref="GalleryToolItemGroupFilter"/> instance into 
		/// a new <see cref="GalleryToolItemGroupFilter"/> when serializing the object's values into the executable.</p>
		/// </remarks>
		public class GalleryToolItemGroupFilterConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert an object of the given type to the type of this converter.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to.</param>
			/// <returns>A boolean value specifying if conversion is possible.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;
				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts a <see cref="GalleryToolItemGroupFilter"/> to another type, using the specified context and culture information.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="culture">A <see cref="CultureInfo"/>. If null is passed, the current culture is assumed.</param>
			/// <param name="value">An object to convert.</param>
			/// <param name="destinationType">The <see cref="Type"/> to convert the value parameter to.</param>
			/// <returns>A new <see cref="GalleryToolItemGroupFilter"/> to use in place of this one, with all the appropriate values initialized.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					// Matches the public (key, text, groupKeys) constructor so designer code
					// rebuilds the filter in a single call.
					System.Reflection.ConstructorInfo ci = typeof(GalleryToolItemGroupFilter).GetConstructor(new Type[] { typeof(string), typeof(string), typeof(string[]) });
					GalleryToolItemGroupFilter srcFilter = (GalleryToolItemGroupFilter)value;

					string[] keys;

					// An empty array is passed instead of null because that constructor reads
					// groupKeys.Length.
					if (null == srcFilter.groups)
						keys = new string[0];
					else
						keys = srcFilter.groups.GetKeys();

					return new InstanceDescriptor(ci, new object[] { srcFilter.Key, srcFilter.text, keys }, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion GalleryToolItemGroupFilterConverter
		#endregion Nested Classes
	}
}
