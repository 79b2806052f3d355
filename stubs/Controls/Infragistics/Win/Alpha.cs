// Stand-in for the absent part of the controls library: how transparent a drawn part is.
namespace Infragistics.Win
{
	/// <summary>How transparent a drawn part is.</summary>
	public enum Alpha
	{
		Default,
		Opaque,
		Transparent,
		UseAlphaLevel,
	}
}
