// Stand-in for the absent part of the controls library: the keys of the gallery groups that a gallery filter shows.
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
	/// The keys of the gallery groups that a gallery filter shows. The collection keeps keys; enumerating it gives the GalleryToolItemGroup objects of the
	/// gallery that the keys name, in the order of the keys.
	/// </summary>
	[Serializable]
	public class GalleryToolItemGroupKeysCollection : SubObjectBase, ISerializable, IEnumerable
	{
		[NonSerialized]
		private GalleryToolItemGroupFilter filter;
		private List<string> keys = new List<string>();

		internal GalleryToolItemGroupKeysCollection(GalleryToolItemGroupFilter filter)
		{
			this.filter = filter;
		}

		protected GalleryToolItemGroupKeysCollection(SerializationInfo info, StreamingContext context)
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
		private List<GalleryToolItemGroup> Resolved
		{
			get
			{
				List<GalleryToolItemGroup> result = new List<GalleryToolItemGroup>();
				PopupGalleryTool galleryTool = this.filter == null ? null : this.filter.GalleryTool;
				if (galleryTool == null)
					return result;

				foreach (string key in this.keys)
				{
					if (galleryTool.Groups.Exists(key))
						result.Add(galleryTool.Groups[key]);
				}

				return result;
			}
		}

		public void AddRange(string[] keys)
		{
			foreach (string key in keys)
			{
				if (!string.IsNullOrEmpty(key) && !this.keys.Contains(key))
					this.keys.Add(key);
			}

			this.NotifyPropChange(PropertyIds.Groups);
		}

		public void Clear()
		{
			if (this.keys.Count == 0)
				return;

			this.keys.Clear();
			this.NotifyPropChange(PropertyIds.Groups);
		}

		public bool Contains(GalleryToolItemGroup item)
		{
			return item != null && this.keys.Contains(item.Key);
		}

		public int IndexOf(GalleryToolItemGroup item)
		{
			return this.Resolved.IndexOf(item);
		}

		internal string[] GetKeys()
		{
			return this.keys.ToArray();
		}

		internal GalleryToolItemGroupKeysCollection Clone(GalleryToolItemGroupFilter newOwner)
		{
			GalleryToolItemGroupKeysCollection clone = new GalleryToolItemGroupKeysCollection(newOwner);
			clone.keys.AddRange(this.keys);
			return clone;
		}

		internal void Initialize(GalleryToolItemGroupFilter filter)
		{
			this.filter = filter;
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

	}
}
