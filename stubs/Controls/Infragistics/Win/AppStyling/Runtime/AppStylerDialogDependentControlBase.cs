// Stand-in for the absent part of the controls library: the base of the controls of the styling editor.
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>The base of the controls of the styling editor: they share the editor's <see cref="AppStylistSupport"/>.</summary>
	public class AppStylerDialogDependentControlBase : UserControl
	{
		private AppStylistSupport appStylistSupport = new AppStylistSupport();

		/// <summary>The state shared with the other parts of the editor.</summary>
		internal AppStylistSupport AppStylistSupport
		{
			get { return this.appStylistSupport; }
			set { this.appStylistSupport = value ?? new AppStylistSupport(); }
		}

		/// <summary>Sets the control's texts from the string tables (none of its own).</summary>
		internal virtual void LocalizeStrings()
		{
		}
	}
}
