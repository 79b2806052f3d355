// Stand-in for the absent part of the controls library: the run-time customizer of a tool dragged with Alt held down.
using System;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Lets the user drag a tool to another place with the Alt key held down. The stand-in shows the
	/// toolbars as plain tool strips, which do not take part in such a drag, so it never starts one.
	/// </summary>
	internal class QuickToolCustomizer : IDisposable
	{
		/// <summary>Starts dragging the tool; false: the stand-in starts no drag.</summary>
		internal static bool EnterQuickCustomizeMode(ToolBase tool)
		{
			return false;
		}

		public void Dispose()
		{
		}
	}
}
