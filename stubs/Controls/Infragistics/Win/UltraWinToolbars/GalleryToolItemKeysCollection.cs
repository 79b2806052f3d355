// Stand-in for the absent part of the controls library: the keys of the gallery items that a gallery group shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The keys of the gallery items that a gallery group shows. The collection keeps keys; enumerating it gives the GalleryToolItem objects of the
	/// gallery that the keys name, in the order of the keys.
	/// </summary>
	[Serializable]
	public class GalleryToolItemKeysCollection : SubObjectBase, ISerializable, IEnumerable
	{
		[NonSerialized]
		private GalleryToolItemGroup group;
		private List<string> keys = new List<string>();

		internal GalleryToolItemKeysCollection(GalleryToolItemGroup group)
		{
			this.group = group;
		}

		protected GalleryToolItemKeysCollection(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "Keys")
					this.keys = new List<string>((string[])Utils.DeserializeProperty(entry, typeof(string[]), new string[0]));
				else if (entry.Name == TagSerializationName)
					this.DeserializeTag(entry);
			}
		}

		/// <summary>The objects the keys name, leaving out keys the gallery doesn't have (yet).</summary>
		private List<GalleryToolItem> Resolved
		{
			get
			{
				List<GalleryToolItem> result = new List<GalleryToolItem>();
				PopupGalleryTool galleryTool = this.group == null ? null : this.group.GalleryTool;
				if (galleryTool == null)
					return result;

				foreach (string key in this.keys)
				{
					if (galleryTool.Items.Exists(key))
						result.Add(galleryTool.Items[key]);
				}

				return result;
			}
		}

		public int Count
		{
			get { return this.Resolved.Count; }
		}

		public void AddRange(string[] keys)
		{
			foreach (string key in keys)
			{
				if (!string.IsNullOrEmpty(key) && !this.keys.Contains(key))
					this.keys.Add(key);
			}

			this.NotifyPropChange(PropertyIds.Items);
		}

		public void Clear()
		{
			if (this.keys.Count == 0)
				return;

			this.keys.Clear();
			this.NotifyPropChange(PropertyIds.Items);
		}

		public bool Contains(GalleryToolItem item)
		{
			return item != null && this.keys.Contains(item.Key);
		}

		internal string[] GetKeys()
		{
			return this.keys.ToArray();
		}

		internal GalleryToolItemKeysCollection Clone(GalleryToolItemGroup newOwner)
		{
			GalleryToolItemKeysCollection clone = new GalleryToolItemKeysCollection(newOwner);
			clone.keys.AddRange(this.keys);
			return clone;
		}

		internal void Initialize(GalleryToolItemGroup group)
		{
			this.group = group;
		}

		/// <summary>The keys are looked up when read, so there is nothing to hook up.</summary>
		internal void HookupAllSubObjects()
		{
		}

		internal void UnhookAllSubObjects()
		{
		}

		public override bool ShouldSerialize()
		{
			return this.keys.Count > 0 || base.ShouldSerialize();
		}

		public override void Reset()
		{
			this.Clear();
			base.Reset();
		}

		public IEnumerator GetEnumerator()
		{
			return this.Resolved.GetEnumerator();
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "Keys", this.keys.ToArray());

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}

		#region Rows and columns

		/// <summary>The item at a row and column when each item takes one of the given columns.</summary>
		internal GalleryToolItem GetItem(int row, int column, int columns)
		{
			List<GalleryToolItem> items = this.Resolved;
			int index = row * Math.Max(1, columns) + column;
			return index >= 0 && index < items.Count ? items[index] : null;
		}

		internal int GetRows(int columns)
		{
			int count = this.Count;
			columns = Math.Max(1, columns);
			return (count + columns - 1) / columns;
		}

		/// <summary>The column (X) and row (Y) of an item, or (-1, -1).</summary>
		internal Point GetVirtualLocation(GalleryToolItem item, int columns)
		{
			int index = this.Resolved.IndexOf(item);
			if (index < 0)
				return new Point(-1, -1);

			columns = Math.Max(1, columns);
			return new Point(index % columns, index / columns);
		}

		/// <summary>The item next to another one in the given direction, or null at an edge without wrapping.</summary>
		internal GalleryToolItem NavigateFromItem(GalleryToolItem item, NavigationAction direction, int startingColumn, bool wrapAround, int columns)
		{
			List<GalleryToolItem> items = this.Resolved;
			if (items.Count == 0)
				return null;

			columns = Math.Max(1, columns);
			int index = items.IndexOf(item);
			if (index < 0)
				return direction == NavigationAction.Previous || direction == NavigationAction.Up ? items[items.Count - 1] : items[Math.Min(startingColumn, items.Count - 1)];

			int step;
			switch (direction)
			{
				case NavigationAction.Next:
					step = 1;
					break;
				case NavigationAction.Previous:
					step = -1;
					break;
				case NavigationAction.Down:
					step = columns;
					break;
				default:
					step = -columns;
					break;
			}

			index += step;
			if (index < 0 || index >= items.Count)
			{
				if (!wrapAround)
					return null;

				index = (index % items.Count + items.Count) % items.Count;
			}

			return items[index];
		}

		#endregion Rows and columns
	}
}
