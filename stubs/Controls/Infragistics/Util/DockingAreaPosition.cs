// Stand-in for the absent part of the controls library: where in the z-order of the docked controls a docking area goes.
namespace Infragistics.Util
{
	/// <summary>Where in the z-order of the docked controls a docking area goes.</summary>
	public enum DockingAreaPosition
	{
		Front,
	}
}
