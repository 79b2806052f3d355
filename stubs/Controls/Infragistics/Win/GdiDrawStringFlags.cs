// Stand-in for the absent part of the controls library: the options of drawing and measuring text with GDI.
using System;

namespace Infragistics.Win
{
	/// <summary>The options of drawing and measuring text with GDI (flags; the stand-in measures with the defaults).</summary>
	[Flags]
	public enum GdiDrawStringFlags
	{
		None = 0,
	}
}
