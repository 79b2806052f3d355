// Stand-in for the absent part of the controls library: the base of the objects that make up a control's settings.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Infragistics.Shared
{
	/// <summary>
	/// The base of the objects that make up a control's settings. A property change is told to
	/// the listeners of <see cref="SubObjectPropChanged"/> through <see cref="NotifyPropChange(object)"/>;
	/// an object that listens to its own sub-objects hooks them with
	/// <see cref="SubObjectPropChangeHandler"/> and gets their notices in
	/// <see cref="OnSubObjectPropChanged"/>.
	/// </summary>
	[Serializable]
	public abstract class SubObjectBase : IDisposable
	{
		[NonSerialized]
		private SubObjectPropChangeEventHandler subObjectPropChanged;
		[NonSerialized]
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		[NonSerialized]
		private bool disposed;
		[NonSerialized]
		private object tag;

		/// <summary>Raised after a property of the object or of one of its sub-objects changed.</summary>
		public event SubObjectPropChangeEventHandler SubObjectPropChanged
		{
			add { this.subObjectPropChanged += value; }
			remove { this.subObjectPropChanged -= value; }
		}

		/// <summary>Any object the application keeps with this one.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		/// <summary>Sets the tag copied from another object.</summary>
		protected void InitializeTag(object tag)
		{
			this.tag = tag;
		}

		[Browsable(false)]
		public bool Disposed
		{
			get { return this.disposed; }
		}

		/// <summary>The tag, as the derived objects name it when they copy one another.</summary>
		protected object tagValue
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		/// <summary>The name under which <see cref="Tag"/> is kept in serialization data.</summary>
		protected const string TagSerializationName = "Tag";

		/// <summary>Whether the tag is kept when the object is serialized (it is set and serializable).</summary>
		protected bool ShouldSerializeTag()
		{
			return this.tag != null && this.tag.GetType().IsSerializable;
		}

		protected void ResetTag()
		{
			this.tag = null;
		}

		/// <summary>Writes the tag into the serialization data.</summary>
		protected void SerializeTag(SerializationInfo info)
		{
			info.AddValue(TagSerializationName, this.tag, typeof(object));
		}

		/// <summary>Writes the tag into the serialization data under <paramref name="name"/>.</summary>
		protected void SerializeTag(SerializationInfo info, string name)
		{
			info.AddValue(name, this.tag, typeof(object));
		}

		/// <summary>Reads the tag back from its serialization entry.</summary>
		protected void DeserializeTag(SerializationEntry entry)
		{
			this.tag = entry.Value;
		}

		/// <summary>Reads the tag back from the serialization data's entry of that name.</summary>
		protected void DeserializeTag(SerializationInfo info, string name)
		{
			this.tag = info.GetValue(name, typeof(object));
		}

		/// <summary>The handler to hook to the sub-objects' notices; it calls <see cref="OnSubObjectPropChanged"/>.</summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>Tells the listeners that the property changed.</summary>
		protected internal virtual void NotifyPropChange(object propId)
		{
			this.NotifyPropChange(propId, null);
		}

		/// <summary>Tells the listeners that the property changed because of the sub-object change <paramref name="trigger"/>.</summary>
		protected internal virtual void NotifyPropChange(object propId, PropChangeInfo trigger)
		{
			this.PassOnPropChange(new PropChangeInfo(this, propId, trigger));
		}

		/// <summary>Tells the listeners of the notice as it is (for an object that only passes its sub-object's notices on).</summary>
		protected void PassOnPropChange(PropChangeInfo propChange)
		{
			SubObjectPropChangeEventHandler handler = this.subObjectPropChanged;
			if (handler != null)
				handler(propChange);
		}

		/// <summary>Called with the notice of a hooked sub-object (does nothing by default).</summary>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
		}

		/// <summary>Whether any property differs from its default.</summary>
		public virtual bool ShouldSerialize()
		{
			return this.ShouldSerializeTag();
		}

		/// <summary>Sets the properties back to their defaults.</summary>
		public virtual void Reset()
		{
			this.ResetTag();
		}

		public virtual void Dispose()
		{
			if (this.disposed)
				return;
			this.OnDispose();
			this.disposed = true;
			this.subObjectPropChanged = null;
		}

		/// <summary>Throws <see cref="ObjectDisposedException"/> when the object has been disposed.</summary>
		protected internal void VerifyNotDisposed()
		{
			if (this.disposed)
				throw new ObjectDisposedException(this.GetType().Name);
		}

		/// <summary>Releases what the object holds (nothing by default).</summary>
		protected virtual void OnDispose()
		{
		}
	}
}
