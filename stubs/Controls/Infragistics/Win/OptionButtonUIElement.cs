// Stand-in for the absent part of the controls library: an option button shown inside a control.
namespace Infragistics.Win
{
	/// <summary>An option button shown inside a control (the owner handles its click; drawing is plain).</summary>
	public class OptionButtonUIElement : UIElement
	{
		public OptionButtonUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>Where the button sits in the element.</summary>
		public System.Drawing.ContentAlignment CheckAlign { get; set; }
	}
}
