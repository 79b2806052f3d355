// Stand-in for the absent part of the controls library: the state shared by the parts of the styling editor.
namespace Infragistics.Win.AppStyling
{
	/// <summary>The state shared by the parts of the styling editor: the library being edited and its selected style set.</summary>
	public class AppStylistSupport
	{
		private ApplicationStyleLibrary library;
		private string selectedStyleSet;

		/// <summary>The library being edited (null when none is loaded).</summary>
		public ApplicationStyleLibrary ApplicationStyleLibrary
		{
			get { return this.library; }
			set { this.library = value; }
		}

		public bool HasSelectedStyleSet
		{
			get { return this.library != null && !string.IsNullOrEmpty(this.selectedStyleSet) && this.library.StyleSets.Exists(this.selectedStyleSet); }
		}

		/// <summary>Counts the resources deleted so far, so views can tell that their references may be stale (the stand-in editor deletes none).</summary>
		public int DeletedResourceVersion
		{
			get { return 0; }
		}
	}
}
