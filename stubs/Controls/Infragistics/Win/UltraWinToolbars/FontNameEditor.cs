// Stand-in for the absent part of the controls library: the combo editor of a font list tool (plain: a combo of font names).
namespace Infragistics.Win.UltraWinToolbars
{
	internal class FontNameEditor : EditorWithCombo
	{
		private bool showFontNamesInFont = true;

		internal FontNameEditor(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
		}

		/// <summary>Whether each name is drawn in its own font (plain: kept, not drawn).</summary>
		internal bool ShowFontNamesInFont
		{
			get { return this.showFontNamesInFont; }
			set { this.showFontNamesInFont = value; }
		}
	}
}
