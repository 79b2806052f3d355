// Stand-in for the absent part of the controls library: the owner through which the manager's editor tools host their editors (plain: nothing is asked of it).
namespace Infragistics.Win.UltraWinToolbars
{
	internal class EditorOwner
	{
	}
}
