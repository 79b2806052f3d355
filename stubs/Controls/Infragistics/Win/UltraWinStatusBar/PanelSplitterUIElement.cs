// Stand-in for the absent part of the controls library: the splitter after an adjustable status panel.
using System;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>The splitter after an adjustable status panel (dragging it is not offered by the stand-in).</summary>
	public class PanelSplitterUIElement : UIElement
	{
		private UltraStatusPanel panel;

		public PanelSplitterUIElement(UltraStatusBarUIElement parent, UltraStatusPanel panel) : base(parent)
		{
			this.panel = panel;
		}

		/// <summary>Sets the panel again when the element is reused.</summary>
		public void Initialize(UltraStatusPanel panel)
		{
			this.panel = panel;
		}

		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			if (type == null || type.IsInstanceOfType(this.panel))
				return this.panel;
			return base.GetContext(type, checkParentElementContexts);
		}
	}
}
