// Stand-in for the absent part of the controls library: SKELETON ContextMenuManager.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	internal class ContextMenuManager
	{
	}
}
