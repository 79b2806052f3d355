// Stand-in for the absent part of the controls library: the designer's editor of an image property.
using System.Drawing.Design;

namespace Infragistics.Win.Design
{
	/// <summary>The designer's editor of an image property (the stand-in offers the plain property-grid editing).</summary>
	public class ImageEditorEx : UITypeEditor
	{
	}
}
