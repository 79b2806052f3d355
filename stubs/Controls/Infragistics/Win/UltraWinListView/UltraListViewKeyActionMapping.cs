// Stand-in for the absent part of the controls library: one mapping of a key to a list view action.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>One mapping of a key to a list view action, in the states and with the modifier keys given.</summary>
	public class UltraListViewKeyActionMapping : KeyActionMappingBase
	{
		public UltraListViewKeyActionMapping(Keys keyCode, UltraListViewAction actionCode, UltraListViewStates stateDisallowed, UltraListViewStates stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
			: base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired)
		{
		}
	}
}
