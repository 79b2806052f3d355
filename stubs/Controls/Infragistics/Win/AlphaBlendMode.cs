// Stand-in for the absent part of the controls library: how elements draw with alpha blending.
namespace Infragistics.Win
{
	public enum AlphaBlendMode
	{
		Disabled,
	}
}
