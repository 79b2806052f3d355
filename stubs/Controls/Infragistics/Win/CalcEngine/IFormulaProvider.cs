// Stand-in for the absent part of the controls library: an object that carries a formula for the calculation engine.
namespace Infragistics.Win.CalcEngine
{
	public interface IFormulaProvider
	{
	}

	public interface IFormulaProviderEx : IFormulaProvider
	{
	}
}
