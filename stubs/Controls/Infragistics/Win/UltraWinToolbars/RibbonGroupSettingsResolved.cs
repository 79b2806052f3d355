// Stand-in for the absent part of the controls library: the settings of a ribbon group resolved through its tab and ribbon.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The settings of a ribbon group resolved through its tab and ribbon.</summary>
	public class RibbonGroupSettingsResolved
	{
		private RibbonGroup group;

		internal RibbonGroupSettingsResolved(RibbonGroup group)
		{
			this.group = group;
		}
	}
}
