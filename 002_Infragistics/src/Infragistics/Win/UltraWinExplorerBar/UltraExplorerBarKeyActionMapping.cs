using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// A used-defined KeyActionMapping class, used to specify a keyboard mapping for an <see cref="UltraExplorerBarAction"/> object. 
	/// </summary>
	/// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar.KeyActionMappings"/>
	public class UltraExplorerBarKeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarKeyActionMapping"/> class.
		/// </summary>
		/// <param name="keyCode">A <see cref="T:System.Windows.Forms.Keys"/> enumerated value that represents the keyCode to be mapped.</param>
		/// <param name="actionCode">A <see cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarAction"/> enumerated value to be invoked when the specified keys are pressed.</param>
		/// <param name="stateDisallowed">A <see cref="UltraExplorerBarStates"/> value that specifies a condition that encompasses what states are not allowed for this mapping to be valid.</param>
		/// <param name="stateRequired">A <see cref="UltraExplorerBarStates"/> value that specifies a condition that encompasses what states are required for the mapping to be valid.</param>
		/// <param name="specialKeysDisallowed">A <see cref="SpecialKeys"/> value that specifies a condition that encompasses what special keys are disallowed for the mapping to be valid.</param>
		/// <param name="specialKeysRequired"> A <see cref="SpecialKeys"/> value that specifies a condition that encompasses what special keys are required for the mapping to be valid.</param>
		public UltraExplorerBarKeyActionMapping ( System.Windows.Forms.Keys keyCode, 
			UltraExplorerBarAction actionCode, 
			UltraExplorerBarStates stateDisallowed, 
			UltraExplorerBarStates stateRequired, 
			SpecialKeys specialKeysDisallowed, 
			SpecialKeys specialKeysRequired ) 
            : base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		/// <summary>
		/// Used to get/set the action to be executed when the mapped keyboard combination is pressed. Must be one of the Infragistics.Win.UltraWinExplorerBar.Action enumerated type.
		/// </summary>
		public UltraExplorerBarAction ActionCode
		{
			// The base class stores the action untyped, so the getter casts it back to the enum.
			get
			{
				return (UltraExplorerBarAction)base.ActionCode;
			}
			set
			{
				// make sure the value is part of our enum...
				//
				if ( !Enum.IsDefined( typeof(UltraExplorerBarAction), value ) )
					throw new System.ArgumentException( Shared.SR.GetString("LE_V2_Exception_21") );

				base.ActionCode = value;
			}
		}

		/// <summary>
		/// Used to get/set the UltraExplorerBarStates disallowed during the action. 
		/// </summary>
		public UltraExplorerBarStates StateDisallowed
		{
			get
			{
				return (UltraExplorerBarStates)base.StateDisallowed;
			}
			set
			{
				// The constructor passes states as long but this setter stores them as int, so
				// state flags above 32 bits would be lost here.
				base.StateDisallowed = (int)value;
			}
		}

		/// <summary>
		/// Used to set/get the UltraExplorerBarStates required for the action.
		/// </summary>
		public UltraExplorerBarStates StateRequired
		{
			get
			{
				return (UltraExplorerBarStates)base.StateRequired;
			}
			set
			{
				// Same int conversion as StateDisallowed; required and disallowed states are
				// stored separately and may overlap.
				base.StateRequired = (int)value;
			}
		}
	}
}
