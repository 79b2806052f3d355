// Stand-in for the absent part of the controls library: the designer's editor that picks a data type.
using System.Drawing.Design;

namespace Infragistics.Win.Design
{
	/// <summary>The designer's editor of a property that holds a data type (the stand-in offers the plain property-grid editing).</summary>
	public class DataTypeUITypeEditor : UITypeEditor
	{
	}
}
