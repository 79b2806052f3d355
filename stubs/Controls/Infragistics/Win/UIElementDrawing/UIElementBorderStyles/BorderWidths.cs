// Stand-in for the absent part of the controls library: the widths of the element border styles.
namespace Infragistics.Win.UIElementDrawing.UIElementBorderStyles
{
	/// <summary>The width in pixels that each element border style takes on one side.</summary>
	public static class BorderWidths
	{
		public static int GetWidth(UIElementBorderStyle style)
		{
			switch (style)
			{
				case UIElementBorderStyle.Default:
				case UIElementBorderStyle.None:
					return 0;
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.Etched:
				case UIElementBorderStyle.Rounded1Etched:
				case UIElementBorderStyle.TwoColor:
					return 2;
				default:
					return 1;
			}
		}
	}
}
