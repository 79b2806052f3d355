// Stand-in for the absent part of the controls library: the button control.
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>A button, shown as a plain WinForms button with its appearance's colours and text alignment.</summary>
	public class UltraButton : Button
	{
		private AppearanceBase appearance;

		public AppearanceBase Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				UltraLabel.ApplyColors(this, value);
				if (value != null)
					this.TextAlign = UltraLabel.GetContentAlignment(value.TextHAlign, value.TextVAlign);
			}
		}
	}
}
