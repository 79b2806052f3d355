// Stand-in for the absent part of the controls library: the drawing tools of the image editor.
namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>The drawing tools of the image editor.</summary>
	public enum ImageEditMode
	{
		SelectRectangle,
		ColorSelect,
		Fill,
		Erase,
		EraseColor,
		DrawPoint,
		DrawBrush,
		DrawAirbrush,
		DrawLine,
		DrawArc,
		DrawText,
		DrawRectangleOutline,
		DrawFilledRectangle,
		DrawFilledRectangleWithOutline,
		DrawEllipseOutline,
		DrawFilledEllipse,
		DrawFilledEllipseWithOutline,
	}
}
