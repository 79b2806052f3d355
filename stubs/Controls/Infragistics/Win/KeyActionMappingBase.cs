// Stand-in for the absent part of the controls library: one mapping of a key to a control action.
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// One mapping of a key to a control action: the action is performed when the key is pressed
	/// while the control's state has none of <see cref="StateDisallowed"/> and all of
	/// <see cref="StateRequired"/>, and the modifier keys likewise.
	/// </summary>
	public abstract class KeyActionMappingBase
	{
		private Keys keyCode;
		private Enum actionCode;
		private long stateDisallowed;
		private long stateRequired;
		private SpecialKeys specialKeysDisallowed;
		private SpecialKeys specialKeysRequired;

		protected KeyActionMappingBase(Keys keyCode, Enum actionCode, long stateDisallowed, long stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
		{
			this.keyCode = keyCode;
			this.actionCode = actionCode;
			this.stateDisallowed = stateDisallowed;
			this.stateRequired = stateRequired;
			this.specialKeysDisallowed = specialKeysDisallowed;
			this.specialKeysRequired = specialKeysRequired;
		}

		public Keys KeyCode
		{
			get { return this.keyCode; }
			set { this.keyCode = value; }
		}

		public Enum ActionCode
		{
			get { return this.actionCode; }
			set { this.actionCode = value; }
		}

		public long StateDisallowed
		{
			get { return this.stateDisallowed; }
			set { this.stateDisallowed = value; }
		}

		public long StateRequired
		{
			get { return this.stateRequired; }
			set { this.stateRequired = value; }
		}

		/// <summary>Whether the mapping applies to the key, the control's state and the modifier keys held.</summary>
		internal bool Matches(Keys keyCode, long state, SpecialKeys specialKeys)
		{
			return this.keyCode == keyCode
				&& (state & this.stateDisallowed) == 0
				&& (state & this.stateRequired) == this.stateRequired
				&& (specialKeys & this.specialKeysDisallowed) == 0
				&& (specialKeys & this.specialKeysRequired) == this.specialKeysRequired;
		}
	}
}
