// Stand-in for the absent part of the controls library: the outer item area of a group.
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The outer item area of a group: it keeps the group's outer item-area margins free and holds
	/// the middle item area inside them.
	/// </summary>
	public class ItemAreaOuterUIElement : UIElement
	{
		public ItemAreaOuterUIElement(UIElement parent) : base(parent)
		{
		}

		internal UltraExplorerBarGroup Group
		{
			get { return (UltraExplorerBarGroup)this.GetContext(typeof(UltraExplorerBarGroup), true); }
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return this.Group.Settings.BorderStyleItemArea; }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.InternalInitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>Resolves the outer item area's appearance (the middle area reads it to match its background).</summary>
		internal void InternalInitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraExplorerBarGroup group = this.Group;
			group.ResolveItemAreaAppearanceHelper(ref appearance, ref requestedProps, false, group.Active, group.Selected, group.IsDisplayingLargeHeaderImages, false);
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			ItemAreaMiddleUIElement middle = UIElement.ExtractExistingElement(oldElements, typeof(ItemAreaMiddleUIElement), true) as ItemAreaMiddleUIElement;
			if (middle == null)
				middle = new ItemAreaMiddleUIElement(this);
			middle.Rect = UltraExplorerBarUtility.RectMinusMargins(this.RectInsideBorders, this.Group.SettingsResolved.ItemAreaOuterMargins);
			this.ChildElements.Add(middle);
		}
	}
}
