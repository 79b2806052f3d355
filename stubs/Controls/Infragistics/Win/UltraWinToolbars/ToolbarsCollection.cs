// Stand-in for the absent part of the controls library: the manager's toolbars, found by key and index (a key is used once).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	[Serializable]
	public class ToolbarsCollection : KeyedSubObjectsCollectionBase, ISerializable
	{
		[NonSerialized]
		private UltraToolbarsManager manager;
		// Toolbars read back by the deserialization constructor, added once the manager is known.
		[NonSerialized]
		private List<UltraToolbar> deserializedToolbars;

		internal ToolbarsCollection(UltraToolbarsManager manager)
		{
			this.manager = manager;
		}

		protected ToolbarsCollection(SerializationInfo info, StreamingContext context)
		{
			this.deserializedToolbars = new List<UltraToolbar>();
			foreach (SerializationEntry entry in info)
			{
				UltraToolbar toolbar = Utils.DeserializeProperty(entry, typeof(UltraToolbar), null) as UltraToolbar;
				if (toolbar != null)
					this.deserializedToolbars.Add(toolbar);
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			for (int i = 0; i < this.Count; i++)
				Utils.SerializeProperty(info, i.ToString(System.Globalization.CultureInfo.InvariantCulture), this[i]);
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.manager; }
		}

		public UltraToolbar this[int index]
		{
			get { return (UltraToolbar)this.GetItem(index); }
		}

		public UltraToolbar this[string key]
		{
			get
			{
				UltraToolbar toolbar = (UltraToolbar)this.GetItem(key);
				if (toolbar == null)
					throw new ArgumentException(SR.GetString("LE_ArgumentException_KeyNotFound"), "key");
				return toolbar;
			}
		}

		protected override object[] CreateArray()
		{
			return new UltraToolbar[this.Count];
		}

		/// <summary>Adds a toolbar; a second toolbar with the same key is refused.</summary>
		public int Add(UltraToolbar toolbar)
		{
			if (toolbar == null)
				throw new ArgumentNullException("toolbar");
			this.ValidateKey(toolbar.Key, toolbar);
			this.InternalAdd(toolbar);
			this.OnToolbarAdded(toolbar);
			return this.Count - 1;
		}

		public UltraToolbar AddToolbar(string key)
		{
			UltraToolbar toolbar = new UltraToolbar(key);
			this.Add(toolbar);
			return toolbar;
		}

		public void AddRange(UltraToolbar[] toolbars)
		{
			foreach (UltraToolbar toolbar in toolbars)
				this.Add(toolbar);
		}

		public void Remove(UltraToolbar toolbar)
		{
			if (toolbar == null || !this.Contains(toolbar))
				return;
			this.InternalRemove(toolbar);
			toolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			if (this.manager != null)
				this.manager.RemoveToolbarFromDockArea(toolbar);
			this.NotifyPropChange(PropertyIds.Remove);
		}

		public void RemoveAt(int index)
		{
			this.Remove(this[index]);
		}

		public void Clear()
		{
			foreach (UltraToolbar toolbar in this.ToArray())
				toolbar.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalClear();
			this.NotifyPropChange(PropertyIds.Clear);
		}

		public UltraToolbar[] ToArray()
		{
			UltraToolbar[] toolbars = new UltraToolbar[this.Count];
			for (int i = 0; i < toolbars.Length; i++)
				toolbars[i] = this[i];
			return toolbars;
		}

		/// <summary>Gives the collection its manager and adds the toolbars read back.</summary>
		internal void Initialize(UltraToolbarsManager manager)
		{
			this.manager = manager;
			if (this.deserializedToolbars != null)
			{
				List<UltraToolbar> toolbars = this.deserializedToolbars;
				this.deserializedToolbars = null;
				foreach (UltraToolbar toolbar in toolbars)
				{
					this.InternalAdd(toolbar);
					toolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
			foreach (UltraToolbar toolbar in this.ToArray())
				toolbar.Initialize(this);
		}

		internal void AddToolbarsToDockAreas()
		{
			if (this.manager != null)
				this.manager.DirtyChildElements();
		}

		// A toolbar's notice goes on to the manager.
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.PassOnPropChange(propChange);
		}

		private void OnToolbarAdded(UltraToolbar toolbar)
		{
			toolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			toolbar.Initialize(this);
			this.NotifyPropChange(PropertyIds.Add);
			if (this.manager != null)
				this.manager.AddToolbarToDockArea(toolbar);
		}
	}
}
