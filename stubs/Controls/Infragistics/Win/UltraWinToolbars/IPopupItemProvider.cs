// Stand-in for the absent part of the controls library: gives the popup items of a component by key.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A component whose tools other controls may show as popups.</summary>
	public interface IPopupItemProvider
	{
		/// <summary>The keys of the popup items (null when none).</summary>
		string[] GetPopupList( );

		/// <summary>The popup item with the key (null when none).</summary>
		IPopupItem GetPopupItem( string key );

		/// <summary>The key to use for the given key (null when no item has it).</summary>
		string VerifyPopupItemKey( string key );
	}
}
