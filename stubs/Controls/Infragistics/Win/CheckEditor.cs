// Stand-in for the absent part of the controls library: the embedded check-box editor.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The embedded check-box editor: it shows its owner's value as a check box (drawn plainly).</summary>
	public class CheckEditor : EmbeddableEditorBase
	{
		private static readonly Size GlyphSize = new Size(13, 13);

		public CheckEditor() : base(null)
		{
		}

		public override Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool includeBorders, bool includePadding)
		{
			return GlyphSize;
		}

		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement)
		{
			CheckElement element = previousElement as CheckElement;
			if (element == null || element.Disposed || element.Editor != this)
				return new CheckElement(parentElement, owner, this, ownerContext);
			element.Initialize(owner, ownerContext);
			return element;
		}

		/// <summary>The element that shows the owner's value as a check box: checked for true, mixed for null.</summary>
		private sealed class CheckElement : EmbeddableUIElementBase
		{
			public CheckElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent, owner, editor, ownerContext)
			{
			}

			protected override void DrawForeground(ref UIElementDrawParams drawParams)
			{
				if (drawParams.Graphics == null || this.Owner == null)
					return;
				object value = this.Owner.GetValue(this.OwnerContext);
				ButtonState state = value == null || value is System.DBNull ? ButtonState.Inactive | ButtonState.Checked
					: value is bool && (bool)value ? ButtonState.Checked : ButtonState.Normal;
				Rectangle rect = this.RectInsideBorders;
				Rectangle glyph = new Rectangle(rect.X + (rect.Width - GlyphSize.Width) / 2, rect.Y + (rect.Height - GlyphSize.Height) / 2, GlyphSize.Width, GlyphSize.Height);
				ControlPaint.DrawCheckBox(drawParams.Graphics, glyph, state);
			}
		}
	}
}
