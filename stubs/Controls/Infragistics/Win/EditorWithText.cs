// Stand-in for the absent part of the controls library: the embedded text editor.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The embedded text editor: it shows its owner's value as text, and while editing lays a
	/// plain text box over the element being edited. Keys typed in the box are passed on through
	/// the editor's key events; the box's text is the edited value.
	/// </summary>
	public class EditorWithText : EmbeddableEditorBase
	{
		private EmbeddableTextBox textBox;

		public EditorWithText() : this(null)
		{
		}

		public EditorWithText(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
		}

		/// <summary>The size of the value's text.</summary>
		public override Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool includeBorders, bool includePadding)
		{
			object value = owner == null ? null : this.GetValue(owner, ownerContext);
			return TextRenderer.MeasureText(value == null ? string.Empty : value.ToString(), Control.DefaultFont);
		}

		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement)
		{
			TextElement element = previousElement as TextElement;
			if (element == null || element.Disposed || element.Editor != this)
				return new TextElement(parentElement, owner, this, ownerContext);
			element.Initialize(owner, ownerContext);
			return element;
		}

		public override string CurrentEditText
		{
			get { return this.textBox != null ? this.textBox.Text : base.CurrentEditText; }
		}

		public override bool CanFocus
		{
			get { return this.textBox != null && this.textBox.CanFocus; }
		}

		public override bool Focus()
		{
			return this.textBox != null && this.textBox.Focus();
		}

		public override int SelectionStart
		{
			get { return this.textBox == null ? 0 : this.textBox.SelectionStart; }
			set
			{
				if (this.textBox != null)
					this.textBox.SelectionStart = value;
			}
		}

		public override int SelectionLength
		{
			get { return this.textBox == null ? 0 : this.textBox.SelectionLength; }
			set
			{
				if (this.textBox != null)
					this.textBox.SelectionLength = value;
			}
		}

		/// <summary>The edited text.</summary>
		protected override object GetEditedValue()
		{
			return this.textBox != null ? this.textBox.Text : base.GetEditedValue();
		}

		/// <summary>Lays a text box with the value's text over the element.</summary>
		protected override void OnEnterEditMode(EmbeddableUIElementBase element)
		{
			Control control = element.Control;
			if (control == null)
				return;
			object value = base.GetEditedValue();
			this.textBox = new EmbeddableTextBox();
			this.textBox.BorderStyle = BorderStyle.FixedSingle;
			this.textBox.Bounds = element.Rect;
			this.textBox.Font = control.Font;
			this.textBox.Text = value == null ? string.Empty : value.ToString();
			this.textBox.TextChanged += this.OnTextBoxTextChanged;
			this.textBox.KeyDown += this.OnTextBoxKeyDown;
			this.textBox.KeyPress += this.OnTextBoxKeyPress;
			this.textBox.KeyUp += this.OnTextBoxKeyUp;
			control.Controls.Add(this.textBox);
			this.textBox.BringToFront();
		}

		/// <summary>Takes the text box away.</summary>
		protected override void OnExitEditMode(EmbeddableUIElementBase element)
		{
			EmbeddableTextBox box = this.textBox;
			this.textBox = null;
			if (box == null)
				return;
			box.TextChanged -= this.OnTextBoxTextChanged;
			box.KeyDown -= this.OnTextBoxKeyDown;
			box.KeyPress -= this.OnTextBoxKeyPress;
			box.KeyUp -= this.OnTextBoxKeyUp;
			if (box.Parent != null)
				box.Parent.Controls.Remove(box);
			box.Dispose();
		}

		private void OnTextBoxTextChanged(object sender, EventArgs e)
		{
			this.RaiseValueChanged();
		}

		private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
		{
			this.RaiseKeyDown(e);
		}

		private void OnTextBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			this.RaiseKeyPress(e);
		}

		private void OnTextBoxKeyUp(object sender, KeyEventArgs e)
		{
			this.RaiseKeyUp(e);
		}

		/// <summary>The element that shows the owner's value as text (drawn plainly).</summary>
		private sealed class TextElement : EmbeddableUIElementBase
		{
			public TextElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent, owner, editor, ownerContext)
			{
			}

			protected override void DrawForeground(ref UIElementDrawParams drawParams)
			{
				if (drawParams.Graphics == null || this.Owner == null)
					return;
				object value = this.Owner.GetValue(this.OwnerContext);
				Control control = this.Control;
				Color color = drawParams.AppearanceData.ForeColor.IsEmpty ? SystemColors.ControlText : drawParams.AppearanceData.ForeColor;
				TextRenderer.DrawText(drawParams.Graphics, value == null ? string.Empty : value.ToString(), control == null ? Control.DefaultFont : control.Font, this.RectInsideBorders, color, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
			}
		}
	}
}
