// Stand-in for the absent part of the controls library: the runtime styling editor window.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// The runtime styling editor: a plain window that shows the role explorer of the style
	/// library in use. No application style is loaded by the stand-in, so the library is empty
	/// and nothing is saved (<see cref="CurrentFileName"/> stays null).
	/// </summary>
	internal class MainForm : Form
	{
		private readonly RoleExplorer roleExplorer = new RoleExplorer();
		private string caption = string.Empty;
		private string styleLibraryName = string.Empty;

		public MainForm()
		{
			this.ClientSize = new Size(320, 480);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.ShowInTaskbar = false;
			this.roleExplorer.Dock = DockStyle.Fill;
			this.Controls.Add(this.roleExplorer);
			this.UpdateTitle();
		}

		/// <summary>The file of the style library being edited (null: none is open).</summary>
		public string CurrentFileName
		{
			get { return null; }
		}

		/// <summary>Shows the style library in use again (an empty one: the stand-in loads no styles).</summary>
		public void LoadFromStyleManager()
		{
			ApplicationStyleLibrary library = new ApplicationStyleLibrary();
			this.roleExplorer.AppStylistSupport.ApplicationStyleLibrary = library;
			this.roleExplorer.ApplicationStyleLibrary = library;
		}

		/// <summary>Sets the caption of the editor window.</summary>
		public void SetFormInfo(string mainWindowCaption)
		{
			this.caption = mainWindowCaption ?? string.Empty;
			this.UpdateTitle();
		}

		/// <summary>Shows the name of the style library in use in the title.</summary>
		public void UpdateStyleLibraryName(string name)
		{
			this.styleLibraryName = name ?? string.Empty;
			this.UpdateTitle();
		}

		private void UpdateTitle()
		{
			this.Text = this.styleLibraryName.Length == 0 ? this.caption : this.caption + " - " + this.styleLibraryName;
		}
	}
}
