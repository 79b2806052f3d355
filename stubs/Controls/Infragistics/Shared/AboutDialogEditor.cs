// Stand-in for the absent part of the controls library: the property-grid editor of a component's About entry.
using System.Drawing.Design;

namespace Infragistics.Shared
{
	/// <summary>The property-grid editor of a component's About entry; the stand-in opens nothing.</summary>
	public class AboutDialogEditor : UITypeEditor
	{
	}
}
