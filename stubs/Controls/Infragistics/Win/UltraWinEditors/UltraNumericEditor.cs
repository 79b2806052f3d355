// Stand-in for the absent part of the controls library: the numeric editor control.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A numeric editor, shown as a plain text box. It keeps <see cref="Value"/> in step with the
	/// text and raises <see cref="ValueChanged"/>; with a <see cref="SpinEditorButton"/> among
	/// <see cref="ButtonsRight"/>, the Up and Down keys raise <see cref="EditorSpinButtonClick"/>.
	/// </summary>
	public class UltraNumericEditor : TextBox, ISupportInitialize
	{
		private readonly EditorButtonsCollection buttonsRight = new EditorButtonsCollection();
		private object value;
		private object minValue;
		private object maxValue;
		private bool settingText;

		/// <summary>Raised after <see cref="Value"/> changed.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Raised when a spin button is clicked (the Up or Down key).</summary>
		public event SpinButtonClickEventHandler EditorSpinButtonClick;

		/// <summary>The value; setting it shows it as the text.</summary>
		public object Value
		{
			get { return this.value; }
			set
			{
				if (object.Equals(this.value, value))
					return;
				this.value = value;
				this.settingText = true;
				try
				{
					this.Text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
				}
				finally
				{
					this.settingText = false;
				}
				this.OnValueChanged(EventArgs.Empty);
			}
		}

		public object MinValue
		{
			get { return this.minValue; }
			set { this.minValue = value; }
		}

		public object MaxValue
		{
			get { return this.maxValue; }
			set { this.maxValue = value; }
		}

		/// <summary>The input mask ("n" for a digit); the stand-in keeps it without masking the text.</summary>
		public string MaskInput { get; set; }

		/// <summary>The character shown for an empty mask position (kept, not shown).</summary>
		public char PromptChar { get; set; }

		/// <summary>Whether the editor always shows its edit box (it always does).</summary>
		public bool AlwaysInEditMode { get; set; }

		/// <summary>The look of the editor (kept; the stand-in looks the same in every style).</summary>
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

		/// <summary>The buttons shown right of the value.</summary>
		public EditorButtonsCollection ButtonsRight
		{
			get { return this.buttonsRight; }
		}

		protected virtual void OnValueChanged(EventArgs e)
		{
			EventHandler handler = this.ValueChanged;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Takes a typed number as the value.</summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (this.settingText)
				return;
			decimal number;
			if (decimal.TryParse(this.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out number) && !object.Equals(this.value, number))
			{
				this.value = number;
				this.OnValueChanged(EventArgs.Empty);
			}
		}

		/// <summary>The Up and Down keys click the spin button when there is one.</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down))
				return;
			SpinButtonClickEventHandler handler = this.EditorSpinButtonClick;
			if (handler == null || !this.HasSpinButton())
				return;
			handler(this, new SpinButtonClickEventArgs(e.KeyCode == Keys.Up ? SpinButtonItem.NextItem : SpinButtonItem.PreviousItem));
			e.Handled = true;
		}

		private bool HasSpinButton()
		{
			foreach (EditorButtonBase button in this.buttonsRight)
			{
				if (button is SpinEditorButton)
					return true;
			}
			return false;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
