// Stand-in for the absent part of the controls library: the designer's editor of object-typed properties that hold a primitive value.
using System.Drawing.Design;

namespace Infragistics.Shared
{
	/// <summary>The designer's editor of an object-typed value; plain here, the value is typed as text.</summary>
	public class PrimitiveTypeUITypeEditor : UITypeEditor
	{
	}
}
