// Stand-in for the absent part of the controls library: how a masked value is shown, kept or copied.
namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum MaskMode
	{
		Raw = 0,
		IncludeLiterals = 1,
		IncludeBoth = 2,
	}
}
