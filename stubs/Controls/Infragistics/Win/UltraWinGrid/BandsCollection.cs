// Stand-in for the absent part of the controls library: the bands of a grid layout, found by key and index.
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Finds bands by index or key, and passes on the property changes of each band added through
	/// Add.
	/// </summary>
	[Serializable]
	public class BandsCollection : KeyedSubObjectsCollectionBase
	{
		internal BandsCollection(UltraGridLayout layout)
		{
		}

		public UltraGridBand this[int index]
		{
			get { return (UltraGridBand)this.GetItem(index); }
		}

		public UltraGridBand this[string key]
		{
			get { return (UltraGridBand)this.GetItem(key); }
		}

		internal void Add(UltraGridBand band)
		{
			this.InternalAdd(band);
			band.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange(PropertyIds.Add);
		}

		internal void Clear()
		{
			foreach (UltraGridBand band in this)
				band.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalClear();
			this.NotifyPropChange(PropertyIds.Clear);
		}

		internal void InitLayout(UltraGridLayout layout, bool calledFromEndInit)
		{
			foreach (UltraGridBand band in this)
				band.InitLayout(layout, calledFromEndInit);
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.PassOnPropChange(propChange);
		}
	}
}
