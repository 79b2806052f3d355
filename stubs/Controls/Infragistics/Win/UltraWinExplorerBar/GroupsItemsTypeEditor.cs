// Stand-in for the absent part of the controls library: the designer editor of the explorer bar's groups and items.
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The designer editor of the groups and items (the property grid's default editing: the designer is not part of the stand-in).</summary>
	internal class GroupsItemsTypeEditor : UITypeEditor
	{
	}
}
