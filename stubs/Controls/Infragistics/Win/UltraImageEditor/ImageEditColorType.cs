// Stand-in for the absent part of the controls library: which drawing colour of the image editor a colour is for.
namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>Which drawing colour of the image editor a colour is for.</summary>
	public enum ImageEditColorType
	{
		ForeColor,
		BackColor,
	}
}
