// Stand-in for the absent part of the controls library: the shared appearances of a control.
using System;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>The named appearances of a control that its settings objects can share.</summary>
	[Serializable]
	public class AppearancesCollection : KeyedSubObjectsCollectionBase
	{
		public AppearancesCollection()
		{
		}

		/// <summary>A collection of an owner that has an image list (the stand-in draws no images, so it keeps no link to the list).</summary>
		public AppearancesCollection(IImageListProvider imageListProvider)
		{
		}

		/// <summary>Attaches the collection (read back from serialization data) to its owner (no link is kept: see the constructor).</summary>
		public void Initialize(IImageListProvider imageListProvider)
		{
		}

		public AppearanceBase this[int index]
		{
			get { return (AppearanceBase)this.GetItem(index); }
		}

		public AppearanceBase this[string key]
		{
			get { return (AppearanceBase)this.GetItem(key); }
		}

		/// <summary>Adds a new appearance with the key.</summary>
		public AppearanceBase Add(string key)
		{
			Appearance appearance = new Appearance(key);
			this.InternalAdd(appearance);
			return appearance;
		}

		public void Remove(AppearanceBase appearance)
		{
			this.InternalRemove(appearance);
		}

		public void Clear()
		{
			this.InternalClear();
		}
	}
}
