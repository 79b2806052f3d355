// Stand-in for the absent part of the controls library: whether a drop-down editor takes typed text.
namespace Infragistics.Win
{
	/// <summary>Whether a drop-down editor takes typed text or only a picked item.</summary>
	public enum DropDownStyle
	{
		DropDown,
		DropDownList,
	}
}
