// Stand-in for the absent part of the controls library: the header of a grid band (its caption defaults to the band's key).
using System;

namespace Infragistics.Win.UltraWinGrid
{
	[Serializable]
	public class BandHeader : HeaderBase
	{
		[NonSerialized]
		private readonly UltraGridBand band;
		private RowLayoutColumnInfo rowLayoutColumnInfo;

		internal BandHeader(UltraGridBand band)
		{
			this.band = band;
		}

		public override string Caption
		{
			get { return this.HasCaption ? base.Caption : this.band.Key; }
			set { base.Caption = value; }
		}

		public override RowLayoutColumnInfo RowLayoutColumnInfo
		{
			get
			{
				if (this.rowLayoutColumnInfo == null)
					this.rowLayoutColumnInfo = new RowLayoutColumnInfo(null);
				return this.rowLayoutColumnInfo;
			}
		}
	}
}
