// Stand-in for the absent part of the controls library: the data of an event about one UI element.
using System;

namespace Infragistics.Win
{
	/// <summary>The data of an event about one UI element.</summary>
	public class UIElementEventArgs : EventArgs
	{
		private readonly UIElement element;

		public UIElementEventArgs(UIElement element)
		{
			this.element = element;
		}

		/// <summary>The element the event is about.</summary>
		public UIElement Element
		{
			get { return this.element; }
		}
	}

	public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);
}
