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
	}
}
