// Stand-in for the absent part of the controls library: the status bar control.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// A status bar docked at the bottom of its form. Its panels are shown by plain WinForms
	/// controls, laid out left to right by their sizing mode: Fixed and Adjustable panels take
	/// their Width, Automatic ones the width of their text, and Spring panels share what is left
	/// (each at least its MinWidth).
	/// </summary>
	public class UltraStatusBar : Control
	{
		private readonly UltraStatusPanelsCollection panels;
		private int interPanelSpacing = 2;

		public UltraStatusBar()
		{
			this.panels = new UltraStatusPanelsCollection(this);
			this.Dock = DockStyle.Bottom;
			this.Height = 23;
		}

		public UltraStatusPanelsCollection Panels
		{
			get { return this.panels; }
		}

		/// <summary>The space between two panels, in pixels.</summary>
		public int InterPanelSpacing
		{
			get { return this.interPanelSpacing; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");
				this.interPanelSpacing = value;
				this.PerformLayout();
			}
		}

		protected override Size DefaultSize
		{
			get { return new Size(200, 23); }
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			this.PositionPanels();
		}

		private void PositionPanels()
		{
			Rectangle rect = this.ClientRectangle;
			int visibleCount = 0;
			int usedWidth = 0;
			int springCount = 0;
			int springMinWidth = 0;

			foreach (UltraStatusPanel panel in this.panels)
			{
				if (!panel.Visible || panel.Disposed)
					continue;
				visibleCount++;
				if (panel.SizingMode == PanelSizingMode.Spring)
				{
					springCount++;
					springMinWidth += panel.MinWidth;
				}
				else
				{
					usedWidth += this.GetNonSpringWidth(panel);
				}
			}

			if (visibleCount > 1)
				usedWidth += (visibleCount - 1) * this.interPanelSpacing;

			int springPool = Math.Max(springMinWidth, rect.Width - usedWidth);
			int x = rect.X;
			int springsLeft = springCount;

			foreach (UltraStatusPanel panel in this.panels)
			{
				Control control = panel.PanelControl;
				if (control == null)
					continue;
				if (!panel.Visible || panel.Disposed || x >= rect.Right)
				{
					control.Visible = false;
					continue;
				}

				int width;
				if (panel.SizingMode == PanelSizingMode.Spring)
				{
					// Even share of the pool; the last spring takes the rest.
					width = springsLeft == 1 ? springPool : springPool / springsLeft;
					width = Math.Max(panel.MinWidth, width);
					springPool -= width;
					springsLeft--;
				}
				else
				{
					width = this.GetNonSpringWidth(panel);
				}

				width = Math.Min(width, rect.Right - x);
				control.Bounds = new Rectangle(x, rect.Y, width, rect.Height);
				control.Visible = true;
				x += width + this.interPanelSpacing;
			}
		}

		private int GetNonSpringWidth(UltraStatusPanel panel)
		{
			return panel.SizingMode == PanelSizingMode.Automatic ? panel.AutoSizeWidth : panel.Width;
		}
	}
}
