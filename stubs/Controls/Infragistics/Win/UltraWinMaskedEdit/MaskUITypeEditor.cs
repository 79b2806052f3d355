// Stand-in for the absent part of the controls library: the designer's editor of an input mask.
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>The designer's editor of an input mask (the stand-in offers the plain property-grid editing).</summary>
	public class MaskUITypeEditor : UITypeEditor
	{
	}
}
