// Stand-in for the absent part of the controls library: the element of a text editor with a drop-down button.
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// The element of a text editor with a drop-down button: the button (when
	/// <see cref="IncludeDropDownButton"/>) takes a square at the <see cref="ButtonAlignment"/> side,
	/// the text area the rest.
	/// </summary>
	public abstract class EditorWithTextAndDropDownUIElementBase : EmbeddableUIElementBase
	{
		private bool includeEditElements;
		private bool reserveSpaceForEditElements;
		private EditorWithTextBaseDropDownButtonUIElement dropDownButton;

		protected EditorWithTextAndDropDownUIElementBase(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
			: base(parentElement, owner, editor, ownerContext)
		{
			this.SetFlags(includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
		}

		/// <summary>Sets the owner, context and flags again when the element is reused.</summary>
		public virtual void Initialize(EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext,
			bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
		{
			this.Initialize(owner, ownerContext);
			this.SetFlags(includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
			this.DirtyChildElements();
		}

		/// <summary>The drop-down button element placed by the last layout (null when none).</summary>
		public EditorWithTextBaseDropDownButtonUIElement DropDownButton
		{
			get { return this.dropDownButton; }
		}

		/// <summary>Whether the mouse is over the element.</summary>
		public bool IsMouseOver
		{
			get
			{
				System.Windows.Forms.Control control = this.Control;
				return control != null && this.Rect.Contains(control.PointToClient(System.Windows.Forms.Control.MousePosition));
			}
		}

		/// <summary>Whether the editor is editing the value (never, for the plain stand-in).</summary>
		public bool IsInEditMode
		{
			get { return false; }
		}

		protected internal virtual ButtonAlignment ButtonAlignment
		{
			get { return ButtonAlignment.Right; }
		}

		/// <summary>Whether the drop-down button is shown.</summary>
		protected virtual bool IncludeDropDownButton
		{
			get { return this.includeEditElements || this.reserveSpaceForEditElements; }
		}

		/// <summary>The drop-down button element (an old one reused when there is one).</summary>
		protected abstract EditorWithTextBaseDropDownButtonUIElement CreateDropDownButton(UIElementsCollection oldElements);

		/// <summary>Fills in the button's default appearance (none by default).</summary>
		protected virtual void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.childElementsCollection;
			this.childElementsCollection = null;
			this.dropDownButton = null;
			if (!this.IncludeDropDownButton)
				return;
			Rectangle area = this.RectInsideBorders;
			int width = System.Math.Min(area.Height, area.Width);
			this.dropDownButton = this.CreateDropDownButton(oldElements);
			int x = this.ButtonAlignment == ButtonAlignment.Left ? area.X : area.Right - width;
			this.dropDownButton.Rect = new Rectangle(x, area.Y, width, area.Height);
			this.ChildElements.Add(this.dropDownButton);
		}

		private void SetFlags(bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
		{
			this.includeEditElements = includeEditElements;
			this.reserveSpaceForEditElements = reserveSpaceForEditElements;
		}
	}
}
