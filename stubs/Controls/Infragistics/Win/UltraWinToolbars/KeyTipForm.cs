// Stand-in for the absent part of the controls library: the borderless window that shows the key tips.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The borderless window that shows the key tips: a plain label for each, at the key tip's
	/// place on screen. It never takes the focus.
	/// </summary>
	internal class KeyTipForm : Form
	{
		internal KeyTipForm()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.TopMost = true;
			this.BackColor = SystemColors.Control;
			this.TransparencyKey = SystemColors.Control;
		}

		/// <summary>Layered windows are not used; the key tips draw on a plain window.</summary>
		internal static bool LayeredWindowsSupported
		{
			get { return false; }
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		internal void ShowKeyTips(IList<KeyTip> keyTips)
		{
			Rectangle bounds = Rectangle.Empty;
			foreach (KeyTip keyTip in keyTips)
				bounds = bounds.IsEmpty ? keyTip.Rect : Rectangle.Union(bounds, keyTip.Rect);

			this.SuspendLayout();
			this.Controls.Clear();
			this.Bounds = bounds;

			foreach (KeyTip keyTip in keyTips)
			{
				Label label = new Label();
				label.Text = keyTip.Value;
				label.AutoSize = false;
				label.TextAlign = ContentAlignment.MiddleCenter;
				label.BorderStyle = BorderStyle.FixedSingle;
				label.BackColor = SystemColors.Info;
				label.ForeColor = SystemColors.InfoText;
				label.Enabled = keyTip.Provider.IsEnabled;
				label.Bounds = this.RectangleToClientBounds(keyTip.Rect, bounds);
				this.Controls.Add(label);
			}

			this.ResumeLayout();

			if (!this.Visible)
				this.Show();
		}

		private Rectangle RectangleToClientBounds(Rectangle screenRect, Rectangle bounds)
		{
			return new Rectangle(screenRect.X - bounds.X, screenRect.Y - bounds.Y, screenRect.Width, screenRect.Height);
		}
	}
}
