// Stand-in for the absent part of the controls library: the text and place of a UI element's tool tip.
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>The text and place of a UI element's tool tip.</summary>
	public struct ToolTipInfo
	{
		private string toolTipText;
		private Point location;
		private int maxWidth;

		public string ToolTipText
		{
			get { return this.toolTipText; }
			set { this.toolTipText = value; }
		}

		/// <summary>Where the tool tip shows, in screen coordinates.</summary>
		public Point Location
		{
			get { return this.location; }
			set { this.location = value; }
		}

		/// <summary>The widest the tool tip gets before it wraps (0: no limit).</summary>
		public int MaxWidth
		{
			get { return this.maxWidth; }
			set { this.maxWidth = value; }
		}
	}
}
