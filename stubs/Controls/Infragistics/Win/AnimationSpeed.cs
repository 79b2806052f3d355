// Stand-in for the absent part of the controls library: the speed of an expanding or sliding animation.
namespace Infragistics.Win
{
	/// <summary>The speed of an expanding or sliding animation.</summary>
	public enum AnimationSpeed
	{
		Slow,
		Medium,
		Fast,
	}
}
