// Stand-in for the absent part of the controls library: the tree's application-styling roles.
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The kinds of element of the tree that an application style can set.</summary>
	public enum UltraTreeApplicationStylingRole
	{
		TreeNode,
		TreeNodeExpansionIndicator,
	}

	/// <summary>The index of each styling role in the tree's component role.</summary>
	internal static class UltraTreeRoleInfo
	{
		internal static int ToInteger(UltraTreeApplicationStylingRole role)
		{
			return (int)role;
		}
	}

	/// <summary>The style role of the tree. No application style is loaded by the stand-in, so it sets nothing.</summary>
	public class UltraTreeRole : ComponentRole
	{
		public UltraTreeRole(UltraTree tree) : base(tree, "UltraTree")
		{
		}

		/// <summary>Whether an application style applies to the tree (none is loaded).</summary>
		internal bool UseStyleInfo
		{
			get { return false; }
		}

		/// <summary>Whether the style sets an appearance for the element kind in the state (none is set).</summary>
		internal bool IsAppearanceSet(UltraTreeApplicationStylingRole role, RoleState state)
		{
			return false;
		}
	}
}
