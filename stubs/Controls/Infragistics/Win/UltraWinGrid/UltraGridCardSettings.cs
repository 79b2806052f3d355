// Stand-in for the absent part of the controls library: the settings of a band shown as cards.
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	[Serializable]
	public class UltraGridCardSettings : SubObjectBase
	{
		private int labelWidth;
		private bool allowLabelSizing = true;

		public int LabelWidth
		{
			get { return this.labelWidth; }
			set { this.labelWidth = value; }
		}

		public bool AllowLabelSizing
		{
			get { return this.allowLabelSizing; }
			set { this.allowLabelSizing = value; }
		}
	}
}
