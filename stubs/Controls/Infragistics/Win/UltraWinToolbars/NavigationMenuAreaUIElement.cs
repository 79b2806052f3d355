// Stand-in for the absent part of the controls library: the area of the navigation menu in the backstage view.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The area of the navigation menu in the backstage view.</summary>
	public class NavigationMenuAreaUIElement : UIElement
	{
		private NavigationMenu navigationMenu;

		internal NavigationMenuAreaUIElement(UIElement parent, NavigationMenu navigationMenu)
			: base(parent)
		{
			this.navigationMenu = navigationMenu;
		}

		internal void SetParentInternal(UIElement parent)
		{
			this.SetParent(parent);
		}
	}
}
