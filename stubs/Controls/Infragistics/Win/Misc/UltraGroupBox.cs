// Stand-in for the absent part of the controls library: the group box control.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A group box, shown as a plain WinForms group box. Its <see cref="UIElement"/> holds a
	/// <see cref="GroupBoxHeaderUIElement"/> as high as the caption.
	/// </summary>
	public class UltraGroupBox : GroupBox, IUltraControl, System.ComponentModel.ISupportInitialize
	{
		private GroupBoxUIElement element;
		private AppearanceBase appearance;

		bool IUltraControl.SupportThemes
		{
			get { return false; }
		}

		bool IUltraControl.IsFlatMode
		{
			get { return false; }
		}

		/// <summary>The appearance of the group box: its colours are shown.</summary>
		public AppearanceBase Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				UltraLabel.ApplyColors(this, value);
			}
		}

		/// <summary>The border style (kept; the stand-in draws the plain group-box border).</summary>
		public new GroupBoxBorderStyle BorderStyle { get; set; }

		/// <summary>Whether the application's style applies to the group box (kept).</summary>
		public bool UseAppStyling { get; set; }

		/// <summary>The main element of the group box, as large as its client area.</summary>
		public UIElement UIElement
		{
			get
			{
				if (this.element == null)
					this.element = new GroupBoxUIElement(this);
				this.element.Rect = this.ClientRectangle;
				return this.element;
			}
		}

		private sealed class GroupBoxUIElement : ControlUIElementBase
		{
			public GroupBoxUIElement(UltraGroupBox groupBox) : base(groupBox, groupBox)
			{
			}

			protected override void PositionChildElements()
			{
				this.ChildElements.Clear();
				GroupBoxHeaderUIElement header = new GroupBoxHeaderUIElement(this);
				Rectangle rect = this.Rect;
				header.Rect = new Rectangle(rect.X, rect.Y, rect.Width, this.Control.Font.Height + 4);
				this.ChildElements.Add(header);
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
