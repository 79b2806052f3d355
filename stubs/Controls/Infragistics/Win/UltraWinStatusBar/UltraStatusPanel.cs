// Stand-in for the absent part of the controls library: one panel of the status bar.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// One panel of an <see cref="UltraStatusBar"/>. It is shown by a plain label, or by a
	/// progress bar when its <see cref="Style"/> is <see cref="PanelStyle.Progress"/>.
	/// </summary>
	public class UltraStatusPanel : IDisposable
	{
		private const int DefaultWidth = 100;
		private const int DefaultMinWidth = 10;
		private const int TextPadding = 6;

		private string key = string.Empty;
		private string text = string.Empty;
		private bool visible = true;
		private bool disposed;
		private int width = DefaultWidth;
		private int minWidth = DefaultMinWidth;
		private PanelSizingMode sizingMode = PanelSizingMode.Adjustable;
		private PanelStyle style = PanelStyle.Text;
		private Appearance appearance;
		private ProgressBarInfo progressBarInfo;
		private UltraStatusBar statusBar;
		private Label label;
		private ProgressBar progressBar;

		/// <summary>Whether the text wraps to more lines (kept; the plain label shows one line).</summary>
		public DefaultableBoolean WrapText { get; set; }

		public UltraStatusPanel()
		{
		}

		/// <summary>The key that finds the panel in its collection ("" when none).</summary>
		public string Key
		{
			get { return this.key; }
			set { this.key = value ?? string.Empty; }
		}

		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = value ?? string.Empty;
				if (this.label != null)
					this.label.Text = this.text;
				this.OnLayoutChanged();
			}
		}

		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (this.visible == value)
					return;
				this.visible = value;
				this.OnLayoutChanged();
			}
		}

		public bool Disposed
		{
			get { return this.disposed; }
		}

		/// <summary>The width of a Fixed or Adjustable panel.</summary>
		public int Width
		{
			get { return this.width; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");
				this.width = value;
				this.OnLayoutChanged();
			}
		}

		/// <summary>The least width of a Spring panel.</summary>
		public int MinWidth
		{
			get { return this.minWidth; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("value");
				this.minWidth = value;
				this.OnLayoutChanged();
			}
		}

		public PanelSizingMode SizingMode
		{
			get { return this.sizingMode; }
			set
			{
				if (!Enum.IsDefined(typeof(PanelSizingMode), value))
					throw new ArgumentOutOfRangeException("value");
				this.sizingMode = value;
				this.OnLayoutChanged();
			}
		}

		public PanelStyle Style
		{
			get { return this.style; }
			set
			{
				if (!Enum.IsDefined(typeof(PanelStyle), value))
					throw new ArgumentOutOfRangeException("value");
				if (this.style == value)
					return;
				this.style = value;
				this.RebuildControl();
			}
		}

		/// <summary>The width an Automatic panel takes: its text's width plus padding.</summary>
		public int AutoSizeWidth
		{
			get
			{
				if (this.style == PanelStyle.Progress)
					return this.width;
				Font font = this.statusBar != null ? this.statusBar.Font : Control.DefaultFont;
				return TextRenderer.MeasureText(this.text, font).Width + TextPadding;
			}
		}

		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
				{
					this.appearance = new Appearance();
					this.appearance.SubObjectPropChanged += this.OnAppearanceChanged;
				}
				return this.appearance;
			}
		}

		/// <summary>The range and value shown by a progress panel.</summary>
		public ProgressBarInfo ProgressBarInfo
		{
			get
			{
				if (this.progressBarInfo == null)
				{
					this.progressBarInfo = new ProgressBarInfo();
					this.progressBarInfo.PropertyChanged += this.OnProgressBarInfoChanged;
				}
				return this.progressBarInfo;
			}
		}

		/// <summary>The status bar that holds the panel, or null.</summary>
		public UltraStatusBar UltraStatusBar
		{
			get { return this.statusBar; }
		}

		/// <summary>Shows or hides the panel's control (the bar's layout hides panels that find no room).</summary>
		internal void SetCustomControlVisibility(bool visible)
		{
			Control control = this.PanelControl;
			if (control != null)
				control.Visible = visible;
		}

		/// <summary>Has the panel's text shown again (after its width changed).</summary>
		internal void DirtyText()
		{
			if (this.label != null)
				this.label.Invalidate();
		}

		/// <summary>The plain control that shows the panel (a Label or a ProgressBar).</summary>
		internal Control PanelControl
		{
			get { return this.style == PanelStyle.Progress ? this.progressBar : this.label; }
		}

		internal void Attach(UltraStatusBar owner)
		{
			this.statusBar = owner;
			this.RebuildControl();
		}

		public void Dispose()
		{
			if (this.disposed)
				return;
			this.disposed = true;
			this.RemoveControls();
			this.OnLayoutChanged();
		}

		private void RemoveControls()
		{
			if (this.label != null)
			{
				this.label.Dispose();
				this.label = null;
			}
			if (this.progressBar != null)
			{
				this.progressBar.Dispose();
				this.progressBar = null;
			}
		}

		private void RebuildControl()
		{
			if (this.statusBar == null)
				return;
			this.RemoveControls();
			if (this.style == PanelStyle.Progress)
			{
				this.progressBar = new ProgressBar();
				this.statusBar.Controls.Add(this.progressBar);
				this.ApplyProgress();
			}
			else
			{
				this.label = new Label();
				this.label.AutoSize = false;
				this.label.AutoEllipsis = true;
				this.label.TextAlign = ContentAlignment.MiddleLeft;
				this.label.BorderStyle = BorderStyle.Fixed3D;
				this.label.Text = this.text;
				this.statusBar.Controls.Add(this.label);
			}
			this.ApplyAppearance();
			this.OnLayoutChanged();
		}

		private void ApplyAppearance()
		{
			Control control = this.PanelControl;
			if (control != null)
				control.BackColor = this.appearance != null ? this.appearance.BackColor : Color.Empty;
		}

		private void ApplyProgress()
		{
			if (this.progressBar == null)
				return;
			ProgressBarInfo info = this.ProgressBarInfo;
			this.progressBar.Minimum = Math.Min(info.Minimum, this.progressBar.Maximum);
			this.progressBar.Maximum = info.Maximum;
			this.progressBar.Minimum = info.Minimum;
			this.progressBar.Value = info.Value;
			this.progressBar.Step = Math.Max(1, info.SegmentWidth);
			this.progressBar.ForeColor = info.HasAppearance ? info.Appearance.BackColor : Color.Empty;
		}

		private void OnAppearanceChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			this.ApplyAppearance();
		}

		private void OnProgressBarInfoChanged(object sender, EventArgs e)
		{
			this.ApplyProgress();
		}

		private void OnLayoutChanged()
		{
			if (this.statusBar != null)
				this.statusBar.PerformLayout();
		}

		public override string ToString()
		{
			return this.key.Length > 0 ? this.key : this.text;
		}
	}
}
