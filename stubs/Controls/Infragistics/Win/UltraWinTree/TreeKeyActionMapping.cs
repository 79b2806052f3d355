// Stand-in for the absent part of the controls library: one mapping of a key to a tree action.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>A key mapped to an <see cref="UltraTreeAction"/> in the states and with the modifier keys given.</summary>
	public class TreeKeyActionMapping : KeyActionMappingBase
	{
		public TreeKeyActionMapping(Keys keyCode, UltraTreeAction actionCode, UltraTreeState stateDisallowed, UltraTreeState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
			: base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, (Infragistics.Win.SpecialKeys)specialKeysDisallowed, (Infragistics.Win.SpecialKeys)specialKeysRequired)
		{
		}
	}
}
