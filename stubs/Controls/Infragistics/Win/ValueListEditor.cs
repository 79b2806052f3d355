// Stand-in for the absent part of the controls library: the designer's editor of a value list property.
using System.Drawing.Design;

namespace Infragistics.Win
{
	/// <summary>The designer's editor of a value list property (the stand-in offers the plain property-grid editing).</summary>
	public class ValueListEditor : UITypeEditor
	{
	}
}
