// Stand-in for the absent part of the controls library: how an editor completes typed text from its list.
namespace Infragistics.Win
{
	public enum AutoCompleteMode
	{
		Default = 0,
		None = 1
	}
}
