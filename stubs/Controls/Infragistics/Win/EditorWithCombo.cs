// Stand-in for the absent part of the controls library: the embedded combo editor.
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// The embedded combo editor: it shows its owner's value as text with a drop-down button
	/// (through <see cref="EditorWithComboUIElement"/>).
	/// </summary>
	public class EditorWithCombo : EmbeddableEditorBase
	{
		public EditorWithCombo() : this(null)
		{
		}

		public EditorWithCombo(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
			this.ButtonDisplayStyle = ButtonDisplayStyle.Always;
		}

		public ButtonAlignment ButtonAlignment { get; set; }

		public ButtonDisplayStyle ButtonDisplayStyle { get; set; }

		/// <summary>Fills in the default appearance of the drop-down button (none: the button is drawn plainly).</summary>
		public static void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
		}

		/// <summary>The width of the value's text plus a square button, and the text's height.</summary>
		public override Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool includeBorders, bool includePadding)
		{
			object value = this.GetValue(owner, ownerContext);
			Size text = System.Windows.Forms.TextRenderer.MeasureText(value == null ? string.Empty : value.ToString(), System.Windows.Forms.Control.DefaultFont);
			return valueOnly ? text : new Size(text.Width + text.Height, text.Height);
		}

		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement)
		{
			EditorWithComboUIElement element = previousElement as EditorWithComboUIElement;
			if (element == null || element.Disposed)
				return new EditorWithComboUIElement(parentElement, owner, this, ownerContext, true, true, true, false);
			element.Initialize(owner, this, ownerContext, true, true, true, false);
			return element;
		}
	}
}
