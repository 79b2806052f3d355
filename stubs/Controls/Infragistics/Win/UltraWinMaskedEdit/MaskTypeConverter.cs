// Stand-in for the absent part of the controls library: the designer's converter of an input mask.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>The designer's converter of an input mask (plain string conversion).</summary>
	public class MaskTypeConverter : StringConverter
	{
	}
}
