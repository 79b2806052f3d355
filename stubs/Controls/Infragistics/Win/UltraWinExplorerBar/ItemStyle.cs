// Stand-in for the absent part of the controls library: how an item behaves when clicked.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>How an item behaves when clicked.</summary>
	public enum ItemStyle
	{
		Default,
		Button,
		StateButton,
		Label,
		Separator,
	}
}
