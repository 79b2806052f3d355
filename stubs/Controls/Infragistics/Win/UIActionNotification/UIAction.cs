// Stand-in for the absent part of the controls library: the kind of user input that last acted on a control.
namespace Infragistics.Win.UIActionNotification
{
	/// <summary>The kind of user input that last acted on a control.</summary>
	public enum UIAction
	{
		None,
		Keyboard,
	}
}
