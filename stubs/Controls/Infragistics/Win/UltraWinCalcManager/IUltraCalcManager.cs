// Stand-in for the absent part of the controls library: the calculation manager that runs the formulas of grid columns (the grid's override file imports its namespace; nothing here calls it).
namespace Infragistics.Win.UltraWinCalcManager
{
	public interface IUltraCalcManager
	{
	}
}
