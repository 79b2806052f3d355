// Stand-in for the absent part of the controls library: the helper that hands a dialog's style settings on to its child controls.
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling
{
	/// <summary>Hands a dialog's application-style settings on to its child controls.</summary>
	public static class StyleUtilities
	{
		/// <summary>
		/// Gives the child controls of <paramref name="control"/> the style settings. No application
		/// style is loaded by the stand-in, so the children keep their plain look.
		/// </summary>
		public static void SynchronizeComponentRoleSettingsOnChildren(Control control, bool useAppStyling, string styleSetName, bool recursive, string styleLibraryName)
		{
		}
	}
}
