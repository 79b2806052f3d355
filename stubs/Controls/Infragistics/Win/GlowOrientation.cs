// Stand-in for the absent part of the controls library: the side from which a glow gradient shines.
namespace Infragistics.Win
{
	public enum GlowOrientation
	{
		Bottom,
	}
}
