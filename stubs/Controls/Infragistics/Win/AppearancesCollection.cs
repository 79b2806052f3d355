// Stand-in for the absent part of the controls library: the shared appearances of a control.
using System;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>The named appearances of a control that its settings objects can share.</summary>
	[Serializable]
	public class AppearancesCollection : KeyedSubObjectsCollectionBase
	{
		// The owner whose image list the appearances' image indexes refer to (null when none).
		[NonSerialized]
		private readonly IImageListProvider imageListProvider;

		public AppearancesCollection()
		{
		}

		/// <summary>A collection whose appearances take their images by index from the provider's image list.</summary>
		public AppearancesCollection(IImageListProvider imageListProvider)
		{
			this.imageListProvider = imageListProvider;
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
