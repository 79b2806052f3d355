// Stand-in for the absent part of the controls library: the cache of the pens that elements draw with.
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>Keeps one pen per kind and colour, so that drawing code need not make and dispose its own.</summary>
	public class DrawCache
	{
		/// <summary>The kinds of pen.</summary>
		public enum PenType
		{
			Solid,
			Thick,
		}

		private static readonly Dictionary<KeyValuePair<PenType, Color>, Pen> pens = new Dictionary<KeyValuePair<PenType, Color>, Pen>();

		/// <summary>The cached pen of the kind and colour (the caller must not dispose it).</summary>
		internal static Pen GetPen(PenType type, Color color)
		{
			KeyValuePair<PenType, Color> key = new KeyValuePair<PenType, Color>(type, color);
			lock (pens)
			{
				Pen pen;
				if (!pens.TryGetValue(key, out pen))
				{
					pen = new Pen(color, type == PenType.Thick ? 2f : 1f);
					pens.Add(key, pen);
				}
				return pen;
			}
		}
	}
}
