// Stand-in for the absent part of the controls library: the dialog box launcher button in a ribbon group's caption.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The dialog box launcher button in a ribbon group's caption; laid out plainly.</summary>
	public class RibbonGroupDialogBoxLauncherUIElement : UIElement
	{
		internal RibbonGroupDialogBoxLauncherUIElement(UIElement parent)
			: base(parent)
		{
		}

		private bool forceMouseOver;

		/// <summary>Whether the button draws as under the mouse while its key tip or focus is on it.</summary>
		internal bool ForceMouseOver
		{
			get { return this.forceMouseOver; }
			set
			{
				if (value == this.forceMouseOver)
					return;

				this.forceMouseOver = value;
				this.Invalidate();
			}
		}
	}
}
