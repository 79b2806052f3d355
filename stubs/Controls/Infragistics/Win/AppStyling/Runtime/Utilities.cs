// Stand-in for the absent part of the controls library: window helpers of the styling editor.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>Window helpers of the styling editor.</summary>
	internal static class Utilities
	{
		/// <summary>Places the form at the top right corner of the working area of the screen it is on.</summary>
		public static void PositionFormAtTopRightScreenEdge(Form form)
		{
			Rectangle area = Screen.FromControl(form).WorkingArea;
			form.StartPosition = FormStartPosition.Manual;
			form.Location = new Point(area.Right - form.Width, area.Top);
		}
	}
}
