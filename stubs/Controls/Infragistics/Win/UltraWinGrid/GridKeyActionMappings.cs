// Stand-in for the absent part of the controls library: the grid's key-to-action mappings (a list the grid's callers edit).
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public class GridKeyActionMapping
	{
		private readonly Keys keyCode;
		private readonly UltraGridAction actionCode;
		private readonly UltraGridState stateDisallowed;
		private readonly UltraGridState stateRequired;

		/// <summary>
		/// The two special-keys arguments are dropped, so this mapping keeps no modifier-key
		/// conditions, while the library's mapping keeps them.
		/// </summary>
		public GridKeyActionMapping(Keys keyCode, UltraGridAction actionCode, UltraGridState stateDisallowed, UltraGridState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
		{
			this.keyCode = keyCode;
			this.actionCode = actionCode;
			this.stateDisallowed = stateDisallowed;
			this.stateRequired = stateRequired;
		}

		public Keys KeyCode
		{
			get { return this.keyCode; }
		}

		public UltraGridAction ActionCode
		{
			get { return this.actionCode; }
		}

		public UltraGridState StateDisallowed
		{
			get { return this.stateDisallowed; }
		}

		public UltraGridState StateRequired
		{
			get { return this.stateRequired; }
		}
	}

	public class GridKeyActionMappings : IEnumerable
	{
		private readonly List<GridKeyActionMapping> mappings = new List<GridKeyActionMapping>();

		// The default mappings: Tab and Shift+Tab move between rows, Home and End go to the first
		// and last row.
		public GridKeyActionMappings()
		{
			// Only four defaults are added, where the library's collection starts with a full set
			// for the arrow keys and others.
			this.mappings.Add(new GridKeyActionMapping(Keys.Tab, UltraGridAction.NextRowByTab, UltraGridState.InEdit, UltraGridState.Row, SpecialKeys.All, 0));
			this.mappings.Add(new GridKeyActionMapping(Keys.Tab, UltraGridAction.PrevRowByTab, UltraGridState.InEdit, UltraGridState.Row, SpecialKeys.AltCtrl, SpecialKeys.Shift));
			this.mappings.Add(new GridKeyActionMapping(Keys.Home, UltraGridAction.FirstRowInGrid, UltraGridState.InEdit, 0, SpecialKeys.Alt, SpecialKeys.Ctrl));
			this.mappings.Add(new GridKeyActionMapping(Keys.End, UltraGridAction.LastRowInGrid, UltraGridState.InEdit, 0, SpecialKeys.Alt, SpecialKeys.Ctrl));
		}

		public int Count
		{
			get { return this.mappings.Count; }
		}

		public GridKeyActionMapping this[int index]
		{
			get { return this.mappings[index]; }
		}

		public void Add(GridKeyActionMapping mapping)
		{
			this.mappings.Add(mapping);
		}

		public void Remove(int index)
		{
			this.mappings.RemoveAt(index);
		}

		public IEnumerator GetEnumerator()
		{
			return this.mappings.GetEnumerator();
		}
	}
}
