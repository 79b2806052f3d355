// Stand-in for the absent part of the controls library: the check editor.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>A check box; <c>Checked</c> holds its state.</summary>
	public class UltraCheckEditor : CheckBox, System.ComponentModel.ISupportInitialize
	{
		private AppearanceBase appearance;
		private EditCheckStyle style;

		/// <summary>The appearance of the check editor: its colours are shown.</summary>
		/// <summary>Whether an ampersand in the text marks the mnemonic character.</summary>
		public bool UseMnemonics
		{
			get { return this.UseMnemonic; }
			set { this.UseMnemonic = value; }
		}

		public new AppearanceBase Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				Infragistics.Win.Misc.UltraLabel.ApplyColors(this, value);
			}
		}

		/// <summary>The back colour the editor is drawn with when its appearance sets none.</summary>
		public System.Drawing.Color BackColorInternal
		{
			get { return this.BackColor; }
			set { this.BackColor = value; }
		}

		/// <summary>Whether the editor shows a check box or a button that stays pressed while checked.</summary>
		public EditCheckStyle Style
		{
			get { return this.style; }
			set
			{
				this.style = value;
				base.Appearance = value == EditCheckStyle.Button ? System.Windows.Forms.Appearance.Button : System.Windows.Forms.Appearance.Normal;
			}
		}

		void System.ComponentModel.ISupportInitialize.BeginInit()
		{
		}

		void System.ComponentModel.ISupportInitialize.EndInit()
		{
		}
	}
}
