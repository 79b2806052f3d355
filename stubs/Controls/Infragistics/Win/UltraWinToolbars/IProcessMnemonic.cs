// Stand-in for the absent part of the controls library: an object whose caption's mnemonic the manager looks for.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A tool (or other item) that the manager checks when the user presses Alt with a key.</summary>
	internal interface IProcessMnemonic
	{
	}
}
