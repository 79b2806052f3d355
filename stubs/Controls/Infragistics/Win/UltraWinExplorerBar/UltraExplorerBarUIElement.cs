// Stand-in for the absent part of the controls library: the main element of an explorer bar.
using System.Drawing;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The main element of an <see cref="UltraExplorerBar"/>: it holds the group area, which fills
	/// the control inside its borders, and the scroll bar right of it when one is needed.
	/// </summary>
	public class UltraExplorerBarUIElement : ControlUIElementBase
	{
		public UltraExplorerBarUIElement(UltraExplorerBar explorerBar) : base(explorerBar, explorerBar)
		{
		}

		public UltraExplorerBar ExplorerBar
		{
			get { return (UltraExplorerBar)this.Control; }
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return this.ExplorerBar.BorderStyle; }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;
			if (explorerBar.HasAppearance)
				explorerBar.Appearance.MergeData(ref appearance, ref requestedProps);
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BackColor, explorerBar.BackColor);
			UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, explorerBar.ForeColor);
		}

		protected override KeyActionMappingsBase KeyActionMappings
		{
			get { return this.ExplorerBar.KeyActionMappings; }
		}

		protected override long CurrentState
		{
			get { return (long)this.ExplorerBar.CurrentState; }
		}

		protected override bool PerformKeyAction(System.Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
		{
			return this.ExplorerBar.PerformKeyAction((UltraExplorerBarAction)actionCode, shiftKeyDown, ctlKeyDown);
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			GroupAreaUIElement groupArea = UIElement.ExtractExistingElement(oldElements, typeof(GroupAreaUIElement), true) as GroupAreaUIElement;
			if (groupArea == null)
				groupArea = new GroupAreaUIElement(this);

			Rectangle rect = this.RectInsideBorders;
			UltraExplorerBar explorerBar = this.ExplorerBar;
			explorerBar.VisibleGroupsManager.VerifyVisibleGroups();
			int scrollBarWidth = explorerBar.CurrentStyleSupportsScrollableGroups ? explorerBar.ScrollBarWidth : 0;
			rect.Width = System.Math.Max(0, rect.Width - scrollBarWidth);
			groupArea.Rect = rect;
			DirtyElementTree(groupArea);
			this.ChildElements.Add(groupArea);
			if (scrollBarWidth > 0)
			{
				ScrollBarUIElement scrollBar = UIElement.ExtractExistingElement(oldElements, typeof(ScrollBarUIElement), true) as ScrollBarUIElement ?? new ScrollBarUIElement(this, explorerBar.ScrollBar);
				scrollBar.Rect = new Rectangle(rect.Right, rect.Y, scrollBarWidth, rect.Height);
				this.ChildElements.Add(scrollBar);
			}
		}

		/// <summary>
		/// Marks the element and every element under it to be positioned again: the explorer bar
		/// dirties its main element to have all of its parts laid out anew (the header count, the
		/// overflow buttons, the selected group's items), also the parts whose rectangles stay.
		/// </summary>
		private static void DirtyElementTree(UIElement element)
		{
			element.DirtyChildElements(false);
			foreach (UIElement child in element.ChildElements)
			{
				if (child != null)
					DirtyElementTree(child);
			}
		}
	}
}
