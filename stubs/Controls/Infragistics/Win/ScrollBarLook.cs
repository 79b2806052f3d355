// Stand-in for the absent part of the controls library: the look of a control's scroll bars (its appearances live in the control's collection).
using System;
using Infragistics.Shared;

namespace Infragistics.Win
{
	[Serializable]
	public class ScrollBarLook : SubObjectBase
	{
		[NonSerialized]
		private AppearancesCollection appearances;

		public void InitializeAppearances(AppearancesCollection appearances)
		{
			this.appearances = appearances;
		}
	}
}
