// Stand-in for the absent part of the controls library: the base of the embedded editors that show buttons beside their text.
namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>The base of the embedded editors that show buttons left and right of their text.</summary>
	public abstract class EmbeddableEditorButtonBase : EditorWithText
	{
		protected EmbeddableEditorButtonBase(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
		}

		/// <summary>Whether the editor shows buttons left of its text (none in the base).</summary>
		public virtual bool HasButtonsLeft
		{
			get { return false; }
		}

		/// <summary>Whether the editor shows buttons right of its text (none in the base).</summary>
		public virtual bool HasButtonsRight
		{
			get { return false; }
		}
	}
}
