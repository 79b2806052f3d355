// Stand-in for the absent part of the controls library: the base of the elements that act as buttons.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The base of the elements that act as buttons: it keeps the mouse state, toggles a toggle
	/// button, and raises <see cref="ElementClick"/> when the mouse is released over it. Drawing
	/// is plain.
	/// </summary>
	public abstract class ButtonUIElementBase : UIElement
	{
		/// <summary>The mouse state of the button (derived elements adjust it directly).</summary>
		protected UIElementButtonState buttonStateValue = UIElementButtonState.Normal;
		/// <summary>Whether the left mouse button went down on the element and is still down.</summary>
		protected bool leftButtonDown;
		private UIElementButtonType buttonType = UIElementButtonType.PushButton;

		protected ButtonUIElementBase(UIElement parent) : base(parent)
		{
		}

		/// <summary>Whether the button pushes or toggles.</summary>
		public virtual UIElementButtonType ButtonType
		{
			get { return this.buttonType; }
			set { this.buttonType = value; }
		}

		/// <summary>Raised when the button is clicked.</summary>
		public event UIElementEventHandler ElementClick;

		/// <summary>The mouse state of the button; a change calls <see cref="OnButtonStateChange"/>.</summary>
		public virtual UIElementButtonState ButtonState
		{
			get { return this.buttonStateValue; }
			set
			{
				if (this.buttonStateValue == value)
					return;
				this.buttonStateValue = value;
				this.OnButtonStateChange();
			}
		}

		public bool IsMouseOver
		{
			get { return (this.buttonStateValue & UIElementButtonState.MouseOver) != 0; }
		}

		public bool IsMouseDown
		{
			get { return (this.buttonStateValue & UIElementButtonState.MouseDown) != 0; }
		}

		public bool IsMouseDownAndOver
		{
			get { return (this.buttonStateValue & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver; }
		}

		/// <summary>Whether the button shows pressed: held down over it, or a toggle that is down.</summary>
		public bool IsPressed
		{
			get { return this.IsMouseDownAndOver || this.IsStateButtonDown; }
		}

		/// <summary>Whether a state (toggle) button is down.</summary>
		public bool IsStateButtonDown
		{
			get { return (this.ButtonState & UIElementButtonState.StateButtonDown) != 0; }
		}

		/// <summary>Whether the mouse is over the button.</summary>
		public bool IsHotTracked
		{
			get { return (this.ButtonState & UIElementButtonState.MouseOver) != 0; }
		}

		/// <summary>Whether the element is being drawn (the plain stand-in draws nothing of its own).</summary>
		protected bool IsDrawing
		{
			get { return false; }
		}

		/// <summary>Clears the mouse state of the button.</summary>
		public void ResetButtonState()
		{
			this.leftButtonDown = false;
			this.ButtonState = this.buttonStateValue & ~(UIElementButtonState.MouseOver | UIElementButtonState.MouseDown);
		}

		/// <summary>The rectangle inside the button's borders.</summary>
		public Rectangle RectInsideButtonBorders
		{
			get { return this.RectInsideBorders; }
		}

		private void SetState(UIElementButtonState flag, bool on)
		{
			this.ButtonState = on ? this.buttonStateValue | flag : this.buttonStateValue & ~flag;
		}

		/// <summary>Called after the mouse state changed: the button is repainted.</summary>
		protected virtual void OnButtonStateChange()
		{
			this.Invalidate();
		}

		/// <summary>Performs the button's own click action; true when it did (then <see cref="ElementClick"/> is not raised).</summary>
		protected virtual bool ButtonClick()
		{
			return false;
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
			this.leftButtonDown = true;
			this.SetState(UIElementButtonState.MouseDown, true);
			captureMouseForElement = this;
			return true;
		}

		/// <summary>Releases the button; a release over it is a click.</summary>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			bool wasDownAndOver = this.IsMouseDown && this.Contains(e.Location);
			this.SetState(UIElementButtonState.MouseDown, false);
			this.leftButtonDown = false;
			if (wasDownAndOver)
				this.OnClick();
			return wasDownAndOver;
		}

		private CheckState checkState = CheckState.Unchecked;

		/// <summary>The checked state of a toggle button.</summary>
		public CheckState CheckState
		{
			get { return this.checkState; }
		}

		/// <summary>Sets the checked state without a click (the state-button flag follows it).</summary>
		public void InitializeCheckState(CheckState checkState)
		{
			this.checkState = checkState;
			this.buttonStateValue = checkState == CheckState.Checked
				? this.buttonStateValue | UIElementButtonState.StateButtonDown
				: this.buttonStateValue & ~UIElementButtonState.StateButtonDown;
		}

		public void InitializeCheckState(bool isChecked)
		{
			this.InitializeCheckState(isChecked ? CheckState.Checked : CheckState.Unchecked);
		}

		/// <summary>Called after a toggle button changed its checked state: the button is repainted.</summary>
		protected virtual void OnCheckStateChange()
		{
			this.Invalidate();
		}

		/// <summary>Toggles a toggle button; then performs <see cref="ButtonClick"/>, or else raises <see cref="ElementClick"/>.</summary>
		protected internal override void OnClick()
		{
			if (this.ButtonType == UIElementButtonType.Toggle)
			{
				this.InitializeCheckState(this.checkState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
				this.OnCheckStateChange();
			}
			if (this.ButtonClick())
				return;
			UIElementEventHandler handler = this.ElementClick;
			if (handler != null)
				handler(this, new UIElementEventArgs(this));
		}

		/// <summary>The accessible object of a button element.</summary>
		public class ButtonElementAccessibleObject : AccessibleObject
		{
			private readonly UIElement element;
			private readonly string name;

			public ButtonElementAccessibleObject(UIElement element, string name)
			{
				this.element = element;
				this.name = name;
			}

			/// <summary>The accessible object to hand out (this one).</summary>
			public AccessibleObject AccessibleObject
			{
				get { return this; }
			}

			public override string Name
			{
				get { return this.name; }
				set { }
			}

			public override AccessibleRole Role
			{
				get { return AccessibleRole.PushButton; }
			}

			public override Rectangle Bounds
			{
				get
				{
					Control control = this.element == null ? null : this.element.Control;
					return control == null ? Rectangle.Empty : control.RectangleToScreen(this.element.Rect);
				}
			}
		}
	}
}
