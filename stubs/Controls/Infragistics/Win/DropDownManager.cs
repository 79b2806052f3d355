// Stand-in for the absent part of the controls library: the keeper of the open drop-downs.
namespace Infragistics.Win
{
	/// <summary>
	/// Keeps the open drop-downs of the library's controls. The callers only lock on its type, to
	/// serialize the hooks that close drop-downs; the stand-in keeps nothing itself.
	/// </summary>
	public static class DropDownManager
	{
	}
}
