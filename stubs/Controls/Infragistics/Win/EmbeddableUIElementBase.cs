// Stand-in for the absent part of the controls library: the element that shows an embedded editor's value.
namespace Infragistics.Win
{
	/// <summary>The element that shows an embedded editor's value for an owner context.</summary>
	public abstract class EmbeddableUIElementBase : UIElement
	{
		private EmbeddableEditorOwnerBase owner;
		private object ownerContext;
		private readonly EmbeddableEditorBase editor;

		protected EmbeddableUIElementBase(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent)
		{
			this.owner = owner;
			this.editor = editor;
			this.ownerContext = ownerContext;
		}

		public EmbeddableEditorOwnerBase Owner
		{
			get { return this.owner; }
		}

		public EmbeddableEditorBase Editor
		{
			get { return this.editor; }
		}

		public object OwnerContext
		{
			get { return this.ownerContext; }
		}

		/// <summary>Whether the element's value is being edited.</summary>
		public bool IsInEditMode
		{
			get { return this.editor != null && this.editor.IsInEditMode && this.editor.ElementBeingEdited == this; }
		}

		/// <summary>Whether the whole value shows in the element (the plain element does not measure: it says it does).</summary>
		public virtual bool IsDataFullyVisible
		{
			get { return true; }
		}

		/// <summary>Sets the owner and context again when the element is reused.</summary>
		public void Initialize(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			this.owner = owner;
			this.ownerContext = ownerContext;
		}
	}
}
