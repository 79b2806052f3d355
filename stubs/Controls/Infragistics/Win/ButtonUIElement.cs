// Stand-in for the absent part of the controls library: an element that acts as a push button.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An element that acts as a push button: it keeps its mouse state and raises
	/// <see cref="ElementClick"/> when the mouse is released over it. Drawing is plain.
	/// </summary>
	public class ButtonUIElement : UIElement
	{
		private UIElementButtonState buttonState = UIElementButtonState.Normal;

		public ButtonUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>Raised when the button is clicked.</summary>
		public event UIElementEventHandler ElementClick;

		/// <summary>The mouse state of the button.</summary>
		public UIElementButtonState ButtonState
		{
			get { return this.buttonState; }
		}

		public bool IsMouseOver
		{
			get { return (this.buttonState & UIElementButtonState.MouseOver) != 0; }
		}

		public bool IsMouseDown
		{
			get { return (this.buttonState & UIElementButtonState.MouseDown) != 0; }
		}

		public bool IsMouseDownAndOver
		{
			get { return (this.buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver; }
		}

		/// <summary>The rectangle inside the button's borders.</summary>
		public Rectangle RectInsideButtonBorders
		{
			get { return this.RectInsideBorders; }
		}

		private void SetState(UIElementButtonState flag, bool on)
		{
			UIElementButtonState state = on ? this.buttonState | flag : this.buttonState & ~flag;
			if (state == this.buttonState)
				return;
			this.buttonState = state;
			this.Invalidate();
		}

		protected internal override void OnMouseEnter()
		{
			this.SetState(UIElementButtonState.MouseOver, true);
		}

		protected internal override void OnMouseLeave()
		{
			this.SetState(UIElementButtonState.MouseOver, false);
		}

		/// <summary>Presses the button with the left mouse button and captures the mouse.</summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button != MouseButtons.Left || !this.Enabled)
				return false;
			this.SetState(UIElementButtonState.MouseDown, true);
			captureMouseForElement = this;
			return true;
		}

		/// <summary>Releases the button; a release over it is a click.</summary>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			bool wasDownAndOver = this.IsMouseDown && this.Contains(e.Location);
			this.SetState(UIElementButtonState.MouseDown, false);
			if (wasDownAndOver)
				this.OnClick();
			return wasDownAndOver;
		}

		/// <summary>Raises <see cref="ElementClick"/>.</summary>
		protected internal override void OnClick()
		{
			UIElementEventHandler handler = this.ElementClick;
			if (handler != null)
				handler(this, new UIElementEventArgs(this));
		}
	}
}
