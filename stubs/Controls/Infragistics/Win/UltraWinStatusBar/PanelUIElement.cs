// Stand-in for the absent part of the controls library: the element of one status panel.
using System;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// The element of one status panel. The status bar places the panel's plain control on the
	/// element's rectangle.
	/// </summary>
	public class PanelUIElement : UIElement
	{
		private UltraStatusPanel panel;

		public PanelUIElement(UltraStatusBarUIElement parent, UltraStatusPanel panel) : base(parent)
		{
			this.panel = panel;
		}

		/// <summary>Sets the panel again when the element is reused.</summary>
		public void Initialize(UltraStatusPanel panel)
		{
			this.panel = panel;
		}

		public UltraStatusPanel Panel
		{
			get { return this.panel; }
		}

		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			if (type == null || type.IsInstanceOfType(this.panel))
				return this.panel;
			return base.GetContext(type, checkParentElementContexts);
		}
	}
}
