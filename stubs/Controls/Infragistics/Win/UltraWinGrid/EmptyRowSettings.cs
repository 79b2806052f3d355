// Stand-in for the absent part of the controls library: the settings of the empty rows a grid shows below its data.
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	[Serializable]
	public class EmptyRowSettings : SubObjectBase
	{
		internal void OnDeserializationComplete(UltraGridLayout layout)
		{
		}
	}
}
