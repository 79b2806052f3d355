// Stand-in for the absent part of the controls library: the colours of a colour selector's palette.
using System.Collections.ObjectModel;
using System.Drawing;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>The colours of a <see cref="ColorSelector"/>'s palette, in order.</summary>
	public class CustomColorCollection : Collection<Color>
	{
	}
}
