// Stand-in for the absent part of the controls library: an element that shows a menu item's check mark.
namespace Infragistics.Win
{
	/// <summary>An element that shows the check mark of a checked menu item (drawing is plain).</summary>
	public class CheckMarkUIElement : UIElement
	{
		private bool active;

		/// <summary>Makes the check-mark element of the component that shows it.</summary>
		public CheckMarkUIElement(UIElement parent, UltraComponentControlManagerBase owner) : base(parent)
		{
		}

		/// <summary>Sets whether the item is the active (hot-tracked) one.</summary>
		public void Initialize(bool active)
		{
			this.active = active;
		}
	}
}
