// Stand-in for the absent part of the controls library: the right tool area of the application menu.
using System;
using System.Runtime.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The right tool area of the application menu.</summary>
	[Serializable]
	public class ApplicationMenuRightArea : ApplicationMenuAreaBase
	{
		internal ApplicationMenuRightArea(ApplicationMenu applicationMenu)
			: base(applicationMenu)
		{
		}

		protected ApplicationMenuRightArea(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>The area has no role of its own in the plain stand-in; the menu's role applies.</summary>
		internal override UIRole UIRole
		{
			get { return null; }
		}

		internal override UIElement GetUIElement(UIElement parent)
		{
			return new ApplicationMenuRightAreaUIElement(parent, this);
		}
	}
}
