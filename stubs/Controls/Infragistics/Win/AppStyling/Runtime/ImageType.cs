// Stand-in for the absent part of the controls library: where a style setting's image comes from.
namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>Where a style setting's image comes from.</summary>
	internal enum ImageType
	{
		None,
		File,
	}
}
