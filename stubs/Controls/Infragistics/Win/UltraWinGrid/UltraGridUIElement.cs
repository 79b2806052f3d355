// Stand-in for the absent part of the controls library: the main UI element of a grid (plain: the rows are shown by a child control).
namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridUIElement : ControlUIElementBase
	{
		private readonly UltraGridBase grid;

		internal UltraGridUIElement(UltraGridBase grid) : base(grid, grid)
		{
			this.grid = grid;
		}

		protected override void PositionChildElements()
		{
			this.grid.OnBeforeCreateChildElements(this);
		}
	}
}
