// Stand-in for the absent part of the controls library: the status bar control.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// A status bar docked at the bottom of its form. Its main element
	/// (<see cref="UltraStatusBarUIElement"/>) lays the panels out by their sizing mode: Fixed and
	/// Adjustable panels take their Width, Automatic ones the width of their text, and Spring
	/// panels share what is left (each at least its MinWidth). Each panel is shown by a plain
	/// WinForms control placed on its element's rectangle.
	/// </summary>
	public class UltraStatusBar : UltraControlBase, IUIElementImageAndTextProvider
	{
		private readonly UltraStatusPanelsCollection panels;
		private UltraStatusBarUIElement element;
		private int interPanelSpacing = 2;
		private bool panelsVisible = true;
		private DefaultableBoolean sizeGripVisible = DefaultableBoolean.Default;
		private ViewStyle viewStyle = ViewStyle.Default;
		private ResizeStyle resizeStyle = ResizeStyle.Default;
		private Margins padding = new Margins(0, 0, 0, 0);

		public UltraStatusBar()
		{
			this.panels = new UltraStatusPanelsCollection(this);
			this.Dock = DockStyle.Bottom;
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

		internal bool PanelsVisibleResolved
		{
			get { return this.panelsVisible; }
		}

		public DefaultableBoolean SizeGripVisible
		{
			get { return this.sizeGripVisible; }
			set
			{
				this.sizeGripVisible = value;
				this.PerformLayout();
			}
		}

		/// <summary>
		/// Whether the size grip is shown: as set, or by default when the bar is docked at the
		/// bottom of a sizable form.
		/// </summary>
		internal DefaultableBoolean SizeGripVisibleResolved
		{
			get
			{
				if (this.sizeGripVisible != DefaultableBoolean.Default)
					return this.sizeGripVisible;
				return this.Dock == DockStyle.Bottom && this.CanResizeContainer() ? DefaultableBoolean.True : DefaultableBoolean.False;
			}
		}

		/// <summary>The border style of the bar: the application style's, else none.</summary>
		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				return (UIElementBorderStyle)StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStatusBar,
					StyleUtils.Role.StatusBar, UIElementBorderStyle.Default, UIElementBorderStyle.None);
			}
		}

		public ViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set
			{
				this.viewStyle = value;
				StyleUtils.DirtyCachedPropertyVals(this);
				this.Invalidate();
			}
		}

		/// <summary>The view style in use: as set, else the style's, else Standard.</summary>
		internal ViewStyle ViewStyleResolved
		{
			get
			{
				object styleVal = StyleUtils.GetViewStyle(this, StyleUtils.CustomProperty.ViewStyle);
				return (ViewStyle)StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.ViewStyle, styleVal,
					this.viewStyle, ViewStyle.Default, ViewStyle.Standard);
			}
		}

		public ResizeStyle ResizeStyle
		{
			get { return this.resizeStyle; }
			set { this.resizeStyle = value; }
		}

		/// <summary>The space between the bar's borders and its panels.</summary>
		public new Margins Padding
		{
			get { return this.padding; }
			set
			{
				this.padding = value ?? new Margins(0, 0, 0, 0);
				this.PerformLayout();
			}
		}

		protected override ComponentRole CreateComponentRole()
		{
			return new ComponentRole(StyleUtils.UltraStatusBarRoleName);
		}

		/// <summary>The toolbars manager of the bar's form (the stand-in finds none).</summary>
		internal IToolbarsManager ToolbarsManager
		{
			get { return null; }
		}

		/// <summary>Whether the form is drawn rounded by its toolbars manager.</summary>
		internal bool IsFormRounded
		{
			get
			{
				IToolbarsManager manager = this.ToolbarsManager;
				return manager != null && (manager.FormDisplayStyle == FormDisplayStyle.RoundedSizable || manager.FormDisplayStyle == FormDisplayStyle.RoundedFixed);
			}
		}

		internal ToolbarFormBorderStyle ToolbarFormBorderStyle
		{
			get
			{
				IToolbarsManager manager = this.ToolbarsManager;
				return manager == null ? ToolbarFormBorderStyle.NonThemed : manager.ToolbarFormBorderStyle;
			}
		}

		/// <summary>Whether the bar's form can be resized by the user (a sizable border and not maximized).</summary>
		internal bool CanResizeContainer()
		{
			Form form = this.FindForm();
			if (form == null || form.WindowState == FormWindowState.Maximized)
				return false;
			switch (form.FormBorderStyle)
			{
				case FormBorderStyle.Sizable:
				case FormBorderStyle.SizableToolWindow:
					return true;
				default:
					return false;
			}
		}

		/// <summary>Fills in nothing: the bar has no appearance of its own; the element's defaults apply.</summary>
		internal void ResolveAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.element == null || this.element.Disposed)
					this.element = new UltraStatusBarUIElement(this);
				return this.element;
			}
		}

		protected override Size DefaultSize
		{
			get { return new Size(200, 23); }
		}

		/// <summary>Lays the panels out through the main element and places their controls.</summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			foreach (UIElement child in this.ControlUIElement.ChildElements)
			{
				PanelUIElement panelElement = child as PanelUIElement;
				if (panelElement == null || panelElement.Panel == null)
					continue;
				Control control = panelElement.Panel.PanelControl;
				if (control != null)
					control.Bounds = panelElement.Rect;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!this.panelsVisible && !string.IsNullOrEmpty(this.Text))
				TextRenderer.DrawText(e.Graphics, this.Text, this.Font, this.ClientRectangle, this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			this.Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.element != null)
			{
				this.element.Dispose();
				this.element = null;
			}
			base.Dispose(disposing);
		}
	}
}
