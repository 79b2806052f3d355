// Stand-in for the absent part of the controls library: whether a button element pushes or toggles.
namespace Infragistics.Win
{
	/// <summary>Whether a button element pushes or toggles.</summary>
	public enum UIElementButtonType
	{
		PushButton,
		Toggle,
	}
}
