// Stand-in for the absent part of the controls library: the data of an event about one UI element.
using System;

namespace Infragistics.Win
{
	/// <summary>The data of an event about one UI element.</summary>
	public class UIElementEventArgs : EventArgs
	{
		public UIElementEventArgs(UIElement element)
		{
		}
	}

	public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);
}
