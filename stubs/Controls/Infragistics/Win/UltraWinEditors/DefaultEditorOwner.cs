// Stand-in for the absent part of the controls library: an editor owner whose context is the value itself.
namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// An editor owner for an editor used on its own: the owner context is the value, and every
	/// other setting is left to the editor's defaults.
	/// </summary>
	public class DefaultEditorOwner : EmbeddableEditorOwnerBase
	{
		public DefaultEditorOwner()
		{
		}

		/// <summary>No editor is kept for a context; the editor that uses this owner is known to its caller.</summary>
		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return null;
		}

		/// <summary>The context is the value.</summary>
		public override object GetValue(object ownerContext)
		{
			return ownerContext;
		}
	}
}
