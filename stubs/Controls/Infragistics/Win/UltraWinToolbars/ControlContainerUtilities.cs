// Stand-in for the absent part of the controls library: the helpers of the tools that host a control.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Keeps the control of a control-hosting tool in its shared props.</summary>
	internal static class ControlContainerUtilities
	{
		/// <summary>Sets the control; returns whether it changed.</summary>
		internal static bool SetControl( ToolBase tool, IControlContainerExtraSharedProps props, Control control )
		{
			if ( props.Control == control )
				return false;
			tool.VerifyCanBeModified( );
			props.Control = control;
			return true;
		}

		/// <summary>Finds the control with the name on the manager's form once it is known.</summary>
		internal static void InitializeControl( ToolBase tool, string controlName )
		{
			if ( string.IsNullOrEmpty( controlName ) || null != tool.Control )
				return;
			UltraToolbarsManager manager = tool.ToolbarsManager;
			Control container = null != manager ? manager.DockWithinContainer : null;
			if ( null == container )
				return;
			Control[] found = container.Controls.Find( controlName, true );
			if ( found.Length > 0 )
				tool.Control = found[ 0 ];
		}

		internal static void SyncControlWithName( ToolBase tool, IControlContainerExtraSharedProps props )
		{
		}

		/// <summary>Shows the control only while the tool is visible.</summary>
		internal static void SynchronizeVisibleSetting( ToolBase tool, IControlContainerExtraSharedProps props, Type containerType, bool force )
		{
			if ( null != props.Control && !tool.VisibleResolved )
				props.Control.Visible = false;
		}

		internal static void OnToolbarManagerDisposing( ToolBase tool )
		{
		}
	}
}
