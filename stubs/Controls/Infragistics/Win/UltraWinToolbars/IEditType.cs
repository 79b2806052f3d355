// Stand-in for the absent part of the controls library: an object that tells the type of the value it edits.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	public interface IEditType
	{
		Type EditType { get; }
	}
}
