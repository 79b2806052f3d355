// Stand-in for the absent part of the controls library: an item that shows a key tip and acts when its key tip is typed.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>An item that shows a key tip and acts when its key tip is typed.</summary>
	public interface IKeyTipProvider
	{
		/// <summary>Acts as if the item was clicked; true when a container of key tips opened.</summary>
		bool Activate();

		ContentAlignment Alignment { get; }

		/// <summary>The prefix of a key tip that is made up for an item without one.</summary>
		string AutoGeneratePrefix { get; }

		string Caption { get; }

		bool DeactivateParentContainersOnActivate { get; }

		bool Equals(IKeyTipProvider provider);

		/// <summary>The container whose key tips show once the item is activated, or null.</summary>
		IKeyTipContainer GetContainer();

		bool IsEnabled { get; }

		bool IsVisible { get; }

		/// <summary>The key tip set on the item, or null to have one made up.</summary>
		string KeyTipValue { get; }

		/// <summary>The anchor point of the key tip, in screen coordinates.</summary>
		Point Location { get; }

		char Mnemonic { get; }

		Control OwningControl { get; }
	}
}
