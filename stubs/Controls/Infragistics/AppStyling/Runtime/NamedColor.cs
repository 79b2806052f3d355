// Stand-in for the absent part of the controls library: the named colours of application styles.
using System.Drawing;

namespace Infragistics.AppStyling.Runtime
{
	/// <summary>The named colours of application styles. No style library is loaded, so no colour has a named value.</summary>
	public static class NamedColor
	{
		/// <summary>The colour that a named colour stands for; Color.Empty when <paramref name="color"/> is not a named style colour.</summary>
		public static Color GetActualColor(Color color)
		{
			return Color.Empty;
		}
	}
}
