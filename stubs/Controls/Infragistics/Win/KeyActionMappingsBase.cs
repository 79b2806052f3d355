// Stand-in for the absent part of the controls library: a control's list of key-to-action mappings and the states its actions need.
using System;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// A control's list of key-to-action mappings, filled with the defaults
	/// (<see cref="LoadDefaultMappings"/>) on first use, and the states in which each action is
	/// allowed (<see cref="CreateActionStateMappingsCollection"/>).
	/// </summary>
	public abstract class KeyActionMappingsBase : IEnumerable
	{
		private readonly ArrayList list;
		private bool mappingsLoaded;
		private ActionStateMappingsCollection actionStateMappings;

		protected KeyActionMappingsBase(int initialCapacity)
		{
			this.list = new ArrayList(initialCapacity);
		}

		/// <summary>Fills the list with the control's default mappings.</summary>
		public abstract void LoadDefaultMappings();

		/// <summary>Makes the states in which each action is allowed.</summary>
		protected abstract ActionStateMappingsCollection CreateActionStateMappingsCollection();

		/// <summary>The mappings (not loaded first).</summary>
		protected IList List
		{
			get { return this.list; }
		}

		/// <summary>Loads the default mappings the first time the list is used.</summary>
		protected void VerifyMappingsAreLoaded()
		{
			if (this.mappingsLoaded)
				return;
			this.mappingsLoaded = true;
			this.LoadDefaultMappings();
		}

		protected object GetItem(int index)
		{
			return this.list[index];
		}

		public int Add(KeyActionMappingBase mapping)
		{
			if (mapping == null)
				throw new ArgumentNullException("mapping");
			this.VerifyMappingsAreLoaded();
			return this.list.Add(mapping);
		}

		public void CopyTo(Array array, int index)
		{
			this.list.CopyTo(array, index);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			this.VerifyMappingsAreLoaded();
			return this.list.GetEnumerator();
		}

		private static SpecialKeys GetSpecialKeys(Keys keyData)
		{
			SpecialKeys special = 0;
			if ((keyData & Keys.Alt) != 0)
				special |= SpecialKeys.Alt;
			if ((keyData & Keys.Control) != 0)
				special |= SpecialKeys.Ctrl;
			if ((keyData & Keys.Shift) != 0)
				special |= SpecialKeys.Shift;
			return special;
		}

		/// <summary>The first mapping that applies to the key (with its modifiers) in the state; null when none.</summary>
		internal KeyActionMappingBase GetMatchingMapping(Keys keyData, long currentState)
		{
			this.VerifyMappingsAreLoaded();
			Keys keyCode = keyData & Keys.KeyCode;
			SpecialKeys special = GetSpecialKeys(keyData);
			foreach (KeyActionMappingBase mapping in this.list)
			{
				if (mapping != null && mapping.Matches(keyCode, currentState, special))
					return mapping;
			}
			return null;
		}

		/// <summary>Whether some mapping applies to the key (with its modifiers) in the state.</summary>
		public bool IsKeyMapped(Keys keyData, long currentState)
		{
			return this.GetMatchingMapping(keyData, currentState) != null;
		}

		/// <summary>
		/// Whether the action may be performed in the state: true when no action-state mapping
		/// names the action, else when one of them fits the state.
		/// </summary>
		public bool IsActionAllowed(Enum actionCode, long currentState)
		{
			if (this.actionStateMappings == null)
				this.actionStateMappings = this.CreateActionStateMappingsCollection() ?? new ActionStateMappingsCollection(new ActionStateMapping[0]);
			bool named = false;
			foreach (ActionStateMapping mapping in this.actionStateMappings)
			{
				if (!object.Equals(mapping.ActionCode, actionCode))
					continue;
				named = true;
				if ((currentState & mapping.StateDisallowed) == 0 && (currentState & mapping.StateRequired) == mapping.StateRequired)
					return true;
			}
			return !named;
		}

		/// <summary>The states in which an action is allowed: none of <see cref="StateDisallowed"/>, all of <see cref="StateRequired"/>.</summary>
		public class ActionStateMapping
		{
			private readonly Enum actionCode;
			private readonly long stateDisallowed;
			private readonly long stateRequired;

			public ActionStateMapping(Enum actionCode, long stateDisallowed, long stateRequired)
			{
				this.actionCode = actionCode;
				this.stateDisallowed = stateDisallowed;
				this.stateRequired = stateRequired;
			}

			public Enum ActionCode
			{
				get { return this.actionCode; }
			}

			public long StateDisallowed
			{
				get { return this.stateDisallowed; }
			}

			public long StateRequired
			{
				get { return this.stateRequired; }
			}
		}

		/// <summary>The action-state mappings of a control.</summary>
		public class ActionStateMappingsCollection : IEnumerable
		{
			private readonly ActionStateMapping[] mappings;

			public ActionStateMappingsCollection(ActionStateMapping[] mappings)
			{
				this.mappings = mappings ?? new ActionStateMapping[0];
			}

			public IEnumerator GetEnumerator()
			{
				return this.mappings.GetEnumerator();
			}
		}
	}
}
