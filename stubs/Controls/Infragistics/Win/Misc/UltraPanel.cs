// Stand-in for the absent part of the controls library: the panel control with a scrolling client area.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A panel whose child controls go into its <see cref="ClientArea"/>, a plain WinForms panel
	/// that scrolls; its scroll events are raised as the panel's own.
	/// </summary>
	public class UltraPanel : Panel
	{
		private readonly ClientAreaPanel clientArea;

		public UltraPanel()
		{
			this.clientArea = new ClientAreaPanel(this);
			this.clientArea.Dock = DockStyle.Fill;
			this.clientArea.Scroll += (sender, e) => this.OnScroll(e);
			this.Controls.Add(this.clientArea);
		}

		/// <summary>The panel that holds the child controls.</summary>
		public Panel ClientArea
		{
			get { return this.clientArea; }
		}

		/// <summary>Whether the client area scrolls.</summary>
		public new bool AutoScroll
		{
			get { return this.clientArea.AutoScroll; }
			set { this.clientArea.AutoScroll = value; }
		}

		/// <summary>The smallest size of the client area's scrolling contents.</summary>
		public new Size AutoScrollMinSize
		{
			get { return this.clientArea.AutoScrollMinSize; }
			set { this.clientArea.AutoScrollMinSize = value; }
		}

		public HScrollProperties HorizontalScrollProperties
		{
			get { return this.clientArea.HorizontalScroll; }
		}

		public VScrollProperties VerticalScrollProperties
		{
			get { return this.clientArea.VerticalScroll; }
		}

		/// <summary>Where the client area scrolls to bring the control into view when it gets the focus.</summary>
		protected internal new virtual Point ScrollToControl(Control activeControl)
		{
			return this.clientArea.ScrollToControlDefault(activeControl);
		}

		private sealed class ClientAreaPanel : Panel
		{
			private readonly UltraPanel owner;

			public ClientAreaPanel(UltraPanel owner)
			{
				this.owner = owner;
			}

			protected override Point ScrollToControl(Control activeControl)
			{
				return this.owner.ScrollToControl(activeControl);
			}

			internal Point ScrollToControlDefault(Control activeControl)
			{
				return base.ScrollToControl(activeControl);
			}
		}
	}
}
