// Stand-in for the absent part of the controls library: the standard cursors, by the names of the framework's Cursors properties.
namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>The standard cursors, by the names of the framework's Cursors properties.</summary>
	internal enum CursorType
	{
		Default,
		AppStarting,
		Arrow,
		Cross,
		Hand,
		Help,
		HSplit,
		IBeam,
		No,
		NoMove2D,
		NoMoveHoriz,
		NoMoveVert,
		PanEast,
		PanNE,
		PanNorth,
		PanNW,
		PanSE,
		PanSouth,
		PanSW,
		PanWest,
		SizeAll,
		SizeNESW,
		SizeNS,
		SizeNWSE,
		SizeWE,
		UpArrow,
		VSplit,
		WaitCursor,
	}
}
