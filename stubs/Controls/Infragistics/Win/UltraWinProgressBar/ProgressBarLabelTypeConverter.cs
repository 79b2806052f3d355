// Stand-in for the absent part of the controls library: the designer's converter of a progress bar's label text.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>The designer's converter of a progress bar's label text (plain string conversion).</summary>
	public class ProgressBarLabelTypeConverter : StringConverter
	{
	}
}
