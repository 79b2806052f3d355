// Stand-in for the absent part of the controls library: a docked control that also says where in the z-order it goes.
namespace Infragistics.Util
{
	/// <summary>A docked control that also says where in the z-order of the docked controls it goes.</summary>
	public interface IDockingAreaEx : IDockingArea
	{
		DockingAreaPosition Position { get; }
	}
}
