// Stand-in for the absent part of the controls library: the base of the grid's column and band headers.
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	[Serializable]
	public abstract class HeaderBase : SubObjectBase
	{
		private string caption;
		private int visiblePosition;

		// The caption; null until set, when the header shows its default text.
		public virtual string Caption
		{
			get { return this.caption; }
			set
			{
				if (this.caption == value)
					return;
				this.caption = value;
				this.NotifyPropChange(PropertyIds.Caption);
			}
		}

		internal bool HasCaption
		{
			get { return this.caption != null; }
		}

		public int VisiblePosition
		{
			get { return this.visiblePosition; }
			set
			{
				if (this.visiblePosition == value)
					return;
				this.visiblePosition = value;
				this.NotifyPropChange(PropertyIds.VisiblePosition);
			}
		}

		// Sets the position without a change notification (the columns shifted by a moved one).
		internal void InitVisiblePosition(int value)
		{
			this.visiblePosition = value;
		}

		public abstract RowLayoutColumnInfo RowLayoutColumnInfo { get; }

		public override bool ShouldSerialize()
		{
			return this.caption != null || this.visiblePosition != 0 || base.ShouldSerialize();
		}
	}
}
