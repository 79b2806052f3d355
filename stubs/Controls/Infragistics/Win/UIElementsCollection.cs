// Stand-in for the absent part of the controls library: the child elements of a UIElement.
using System.Collections;

namespace Infragistics.Win
{
	/// <summary>The ordered child elements of a <see cref="UIElement"/>; a slot may be set to null.</summary>
	public class UIElementsCollection : ArrayList
	{
		public UIElementsCollection()
		{
		}

		public UIElementsCollection(int capacity) : base(capacity)
		{
		}

		public new UIElement this[int index]
		{
			get { return (UIElement)base[index]; }
			set { base[index] = value; }
		}

		public int Add(UIElement element)
		{
			return base.Add(element);
		}
	}
}
