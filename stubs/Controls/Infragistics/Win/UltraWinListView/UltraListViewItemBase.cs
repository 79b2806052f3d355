// Stand-in for the absent part of the controls library: the base of list view items and sub-items (value, text, tag, appearance).
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The base of <see cref="UltraListViewItem"/> and <see cref="UltraListViewSubItem"/>: the value
	/// that the item shows, its text, a tag and an appearance.
	/// </summary>
	[Serializable]
	public abstract class UltraListViewItemBase : KeyedSubObjectBase
	{
		internal object itemValue;
		internal object tagValue;
		private AppearanceHolder appearanceHolder;

		protected UltraListViewItemBase()
		{
		}

		protected UltraListViewItemBase(string key) : base(key)
		{
		}

		/// <summary>Reads the value, tag and appearance back from serialization data.</summary>
		protected UltraListViewItemBase(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Value":
						this.itemValue = Utils.DeserializeObjectProperty(entry);
						break;
					case TagSerializationName:
						this.tagValue = Utils.DeserializeObjectProperty(entry);
						break;
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
				}
			}
		}

		/// <summary>The control the item belongs to (null when none).</summary>
		public abstract UltraListView Control { get; }

		/// <summary>Whether this is a sub-item.</summary>
		protected internal abstract bool IsSubItem { get; }

		/// <summary>The owner through which the editor reads the value.</summary>
		protected internal abstract EmbeddableEditorOwnerBase EditorOwner { get; }

		/// <summary>The value that the item shows.</summary>
		[DefaultValue(null)]
		public object Value
		{
			get { return this.itemValue; }
			set
			{
				if (object.Equals(value, this.itemValue))
					return;
				this.itemValue = value;
				this.NotifyPropChange(PropertyIds.Value);
			}
		}

		/// <summary>The value as text ("" when there is none).</summary>
		[Browsable(false)]
		public string Text
		{
			get { return this.itemValue == null ? string.Empty : this.itemValue.ToString(); }
		}

		/// <summary>Any object the application keeps with the item.</summary>
		public override object Tag
		{
			get { return this.tagValue; }
			set { this.tagValue = value; }
		}

		/// <summary>The item's own appearance (its Image may be an index into the view's image list).</summary>
		public AppearanceBase Appearance
		{
			get { return this.AppearanceHolder.Appearance; }
		}

		private AppearanceHolder AppearanceHolder
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				UltraListView control = this.Control;
				if (this.appearanceHolder.Collection == null && control != null)
					this.appearanceHolder.Collection = control.Appearances;
				return this.appearanceHolder;
			}
		}

		/// <summary>Whether the item has an appearance of its own.</summary>
		public bool HasAppearance
		{
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || this.itemValue != null || (this.HasAppearance && this.appearanceHolder.ShouldSerialize());
		}

		public override void Reset()
		{
			this.Reset(true);
		}

		/// <summary>Sets the value, tag and appearance back; tells the listeners when <paramref name="notify"/>.</summary>
		internal void Reset(bool notify)
		{
			this.itemValue = null;
			this.tagValue = null;
			if (this.appearanceHolder != null)
				this.appearanceHolder.Reset();
			if (notify)
				this.NotifyPropChange(PropertyIds.Value);
		}

		/// <summary>Takes the value, tag and appearance of <paramref name="source"/>.</summary>
		protected void InitializeFrom(UltraListViewItemBase source)
		{
			this.itemValue = source.itemValue;
			this.tagValue = source.tagValue;
			if (source.HasAppearance)
				this.AppearanceHolder.Appearance = (AppearanceBase)source.appearanceHolder.Appearance.Clone();
		}

		/// <summary>Writes the value, tag and appearance into the serialization data.</summary>
		protected void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.itemValue != null && this.itemValue.GetType().IsSerializable)
				Utils.SerializeObjectProperty(info, "Value", this.itemValue);
			if (this.tagValue != null && this.tagValue.GetType().IsSerializable)
				Utils.SerializeObjectProperty(info, TagSerializationName, this.tagValue);
			if (this.HasAppearance && this.appearanceHolder.ShouldSerialize())
				Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);
		}

		/// <summary>Hooks the appearance read back from serialization data.</summary>
		protected virtual void OnDeserialization(object sender)
		{
			if (this.appearanceHolder != null)
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			PropertyIds propId = propChange.PropId is PropertyIds ? (PropertyIds)propChange.PropId : PropertyIds.Appearance;
			this.NotifyPropChange(propId, propChange);
		}

		protected override void OnDispose()
		{
			if (this.appearanceHolder != null)
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder = null;
			}
			base.OnDispose();
		}
	}
}
