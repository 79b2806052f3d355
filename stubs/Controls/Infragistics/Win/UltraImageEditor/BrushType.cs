// Stand-in for the absent part of the controls library: the shape of the image editor's brush.
namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>The shape of the image editor's brush.</summary>
	public enum BrushType
	{
		Circle,
		Square,
	}
}
