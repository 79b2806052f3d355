using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Contains information about a pressed dead key so we can restore state.
	/// </summary>
	internal class DeadKeyInfo
	{
		#region MemberVars

		int wParam;
		
		int scanCode;
		
		byte[] keyState;

		#endregion //MemberVars

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="DeadKeyInfo"/>
		/// </summary>
		public DeadKeyInfo(int wParam, int scanCode, byte[] keyState)
		{
			// The key state array is kept by reference, so changes the caller makes to it
			// afterwards are seen by RestoreState.
			this.wParam	  = wParam;
			this.scanCode = scanCode;
			this.keyState = keyState;
		}

		#endregion //Constructor

		#region Methods

		/// <summary>
		/// Restores the keyboard state by passing in the wParam (dead key) to the ToUnicode API.
		/// </summary>
		public void RestoreState()
		{
			// ToUnicode counts the buffer in wide characters; the 2 passed below needs four bytes.
			byte[] chars = new byte[4];

			// act as if we hadn't called it
			NativeWindowMethods.ToUnicodeApi(wParam, this.scanCode, this.keyState, chars, 2, 0);
		}

		#endregion //Methods
	}
}
