using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// UIElement that represents the <see cref="UltraExplorerBarItem"/> text area.
	/// </summary>
	public class ItemTextAreaUIElement : ItemConstituentUIElementBase
	{
		/// <summary>
		/// Initializes a new <see cref="ItemTextAreaUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent of this element</param>
		public ItemTextAreaUIElement(ItemUIElement parent):base(parent)
		{
		}

		#region Item

		/// <summary>
		/// Returns the parent <see cref="UltraExplorerBarItem"/>.
		/// </summary>
        [
			ReadOnly (true),
        ]
		public UltraExplorerBarItem Item 
		{
			get
			{
				// The parent is always an ItemUIElement because the constructor only accepts one,
				// so the cast is not null-checked here.
				ItemUIElement itemElem = this.parentElement as ItemUIElement;
                
                UltraExplorerBarItem item = itemElem.Item;

                return item;
				
			}
		}

		#endregion //Item

		#region IsMouseOver

		internal bool IsMouseOver
		{
			get
			{
				// Cursor.Position is in screen coordinates and Rect is in control client
				// coordinates, so the point is converted before the hit test.
				Point p = this.Control.PointToClient(Cursor.Position);
				return this.Rect.Contains( p );
			}
		}

		#endregion //IsMouseOver

		#region ShouldHighlight

		/// <summary>
		/// Highlighting is suppressed while editing or dragging so the text area does not flicker
		/// under the editor or the drag cursor.
		/// </summary>
		internal bool ShouldHighlight
		{
			get
			{
				// Do not highlight if the editor is in edit mode.
				if (Item.ExplorerBar.IsInEditMode || this.Item.ExplorerBar.isInDragOperation)
					return false;

				ItemUIElement itemElem = this.parentElement as ItemUIElement;
				UltraExplorerBarItem item = itemElem.Item;

				// The highlight only follows the mouse when hot tracking is on and the style is
				// HighlightText; the test uses the whole item element, so hovering over the image
				// also highlights the text.
				if( item.SettingsResolved.HotTracking &&
					ItemHotTrackStyle.HighlightText == item.SettingsResolved.HotTrackStyle )
					return itemElem.IsMouseOver ;

				return false;
			}
		}

		#endregion //ShouldHighlight	
        
		#region ItemUIElement

		internal ItemUIElement ItemUIElement
		{
			get { return parentElement as ItemUIElement; }
		}

		#endregion //ItemUIElement	
    
		#region DrawBackColor

		/// <summary>
		/// Overridden. Draws the item's back color.
		/// </summary>        
		/// <param name="drawParams">The draw params</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// If the item is checked, we never draw it.
			//
			if ( ! this.Item.IsInEditMode && this.Item.CheckedResolved )
				return;

			// We only draw the back color when the item is hot-tracked
			// with the highlight-text hot track style.
			//
			if ( ! this.Item.IsHotTracking ||
				ItemHotTrackStyle.HighlightText != this.Item.SettingsResolved.HotTrackStyle )
				return;

			// Reached only when the item is unchecked (or being edited) and hot-tracked with
			// HighlightText, so the text area has no back color in every other state.
			base.DrawBackColor (ref drawParams);
		}

		#endregion //DrawBackColor

		#region DrawImageBackground

		// We want to avoid drawing the image background for our element.
		//
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		#endregion //DrawImageBackground
		
		#region BorderStyle

		/// <summary>
		/// Overridden. Returns the border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{			
			get
			{ 
				// The item decides the text area border, so checked or hot-tracked borders stay
				// consistent with the rest of the item.
				return this.Item.BorderStyleItemTextArea;
			}
		}

		#endregion //BorderStyle
		
		#region ShouldResolveBackgroundAsHotTracking

		internal bool ShouldResolveBackgroundAsHotTracking
		{
			get
			{
				// This ignores whether the item is actually hot-tracked; the caller combines it
				// with IsHotTracking during appearance resolution.
				return ItemHotTrackStyle.HighlightText == this.Item.SettingsResolved.HotTrackStyle;
			}
		}

		#endregion //ShouldResolveBackgroundAsHotTracking

		#region Mouse enter/leave stuff

		/// <summary>
		/// Overridden. Called when the mouse enters the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{			
			// With HighlightEntireItem the item element itself tracks the hot item, so this
			// element only records it for the other styles.
			UltraExplorerBar expbar = this.ExplorerBar;

			if ( null != expbar && ItemHotTrackStyle.HighlightEntireItem != this.Item.SettingsResolved.HotTrackStyle )
				expbar.LastHotTrackItem = this.Item;

			// Base handling runs after LastHotTrackItem is set so any redraw it triggers already
			// sees the new hot item.
			base.OnMouseEnter ();

			// Instead of redrawing the ExplorerBar, just redraw the item.
			//
			this.ItemUIElement.RefreshItemAreaDisplay();
		}

		/// <summary>
		/// Overridden. Called when the mouse leaves the element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			UltraExplorerBar expbar = this.ExplorerBar;

			// Clearing mirrors OnMouseEnter; moving straight to a sibling element relies on that
			// element's enter setting the item again.
			if ( null != expbar && ItemHotTrackStyle.HighlightEntireItem != this.Item.SettingsResolved.HotTrackStyle )
				expbar.LastHotTrackItem = null;

			base.OnMouseLeave ();

			// Instead of redrawing the ExplorerBar, just redraw the item.
			//
			this.ItemUIElement.RefreshItemAreaDisplay();
		}

		#endregion //Mouse enter/leave stuff

		#region InitAppearance

		/// <summary>
		/// Overridden. Initializes the appearance for the element.
		/// </summary>
		/// <param name="appearance">An instance of <see cref="T:Infragistics.Win.AppearanceData"/> or <see cref="T:Infragistics.Win.AppearanceDataDefaultColors"/> to be populated with the resolved appearance properties as determined by this <see cref="UIElement"/>. <b>Note:</b> This <see cref="T:Infragistics.Win.AppearanceData"/>/<see cref="T:Infragistics.Win.AppearanceDataDefaultColors"/> contains existing values, therefore this <see cref="T:Infragistics.Win.AppearanceData"/>/<see cref="T:Infragistics.Win.AppearanceDataDefaultColors"/> might have to call Reset() as necessary before taking any action.</param>
		/// <param name="requestedProps">An enum that lists the props for which resolution has been requested. This is an out parameter. Implementors should set the appropriate flag to denote the property that they "resolved". In addition, it flags the properties for which the resolution hasn't been requested as indicated by the "passed" in <paramref name="requestedProps"/> value.</param>
		protected override void InitAppearance (ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Border color resolution is taken over for checked items, so the border stays hidden
			// even when flat mode would draw one.
			UltraExplorerBarItem item  = this.Item;

			// If the item is checked then the text area background must not be drawn
			// regardless of whether the flat style borders are turned on or off,
			// and the border must not be drawn either.
			//
			if ( item.CheckedResolved )
			{
				// Make the border colors transparent to hide the border.
				//
				appearance.BorderColor   = Color.Transparent;
				// All three border colors are cleared because the border style may draw from any
				// of them.
				appearance.BorderColor2  = Color.Transparent;
				appearance.BorderColor3DBase = Color.Transparent;				
				
				// Set the flags for the properties we have already resolved so
				// the item doesn't get resolved in the ResolveAppearanceHelper.
				//
				const AppearancePropFlags PROP_FLAGS = AppearancePropFlags.BorderColor |
					AppearancePropFlags.BorderColor2 |
					AppearancePropFlags.BorderColor3DBase;

				// Get the ~PROP_FLAGS (inverse of) to clear the bits corresponding to
				// the properties set in the PROP_FLAGS.
				//
				requestedProps &= ~PROP_FLAGS;				
			}            
			
			// The remaining requested properties go through the item's resolver; the last argument
			// lets HighlightText resolve the back color as hot-tracked.
			item.ResolveAppearanceHelper( 
				ref appearance, 
				ref requestedProps, 
				item.IsInEditMode,
				item.IsHotTracking,
				item.Active,
				item.CheckedResolved,
				item.IsDisplayingLargeImages,
				this.ShouldResolveBackgroundAsHotTracking );
		}
		
		#endregion //InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Overridden. Used for positioning child elements, if any.
		/// </summary>
		protected override void PositionChildElements ()
		{
			// Hold on to the old child elements and reset the collection.
			//
			UIElementsCollection childElements = this.ChildElements;
			// Clearing the field makes ChildElements build a fresh collection while the old
			// elements stay available for reuse.
			this.childElementsCollection = null;

			// The existing embeddable element is reused when there is one so the editor keeps its
			// state between layouts.
			EmbeddableUIElementBase txtElem = this.GetEmbeddableUIElement( childElements );

			// Determine the element's size and position.
			//
			Rectangle rectInsideBorders = this.RectInsideBorders;

			// How we position the element is different based on whether it's in edit mode or
			// its multi-line or not.
			//
			if ( ! txtElem.IsInEditMode && txtElem.Owner.IsMultiLine( txtElem.OwnerContext ) )
			{
				// The last argument is the extent.
				//
				Size preferredSize = txtElem.Editor.GetSize( txtElem.Owner, txtElem.OwnerContext, false, true, false
					, rectInsideBorders.Width );

				// A multi-line preferred size is used only when it fits within the inner
				// rectangle; otherwise the text fills the inner rectangle.
				Rectangle preferredRect = new Rectangle( rectInsideBorders.Location, preferredSize );
				txtElem.Rect = rectInsideBorders.Contains( preferredRect ) ? preferredRect : rectInsideBorders;
			}
			else
			{
				// In edit mode or single-line text the editor always fills the whole area inside
				// the borders.
				txtElem.Rect = rectInsideBorders;
			}

			// Add the element to child elements
			//
			this.ChildElements.Add( txtElem );
		}

		private EmbeddableUIElementBase GetEmbeddableUIElement( UIElementsCollection oldElements )
		{
			EmbeddableUIElementBase retVal = null;
			// Only the first embeddable child is passed on; when none exists, null is passed and
			// the editor creates a new element.
			foreach ( UIElement elem in oldElements )
			{
				if ( elem is EmbeddableUIElementBase )
				{
					retVal = elem as EmbeddableUIElementBase;
					break;
				}
			}

			// Pass in a reference to the old embeddable element so the embeddable
			// element can preserve the text horizontal alignment when the item's
			// settings are modified.
			//
			retVal  =  this.Item.SettingsResolved.Editor.GetEmbeddableElement( this, this.Item.ExplorerBar.EditorOwner,
				this.Item, true, false, false, false, retVal );

			return retVal;

		}

		#endregion //PositionChildElements

		#region DrawsFocusRect

		/// <summary>
		/// Overridden. Determines if focus rect should be drawn. This element is drawn if the
		/// item is active and the explorer bar control has focus. 
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraExplorerBar expBar = this.ExplorerBar;
				UltraExplorerBarItem item = this.Item;

				// Without an explorer bar there is no focus owner, so no focus rect is drawn.
				if( null == expBar )
					return false;
				// Don't draw the focus rect for state buttons in the Visual Studio 2005 toolbox style.
				if( expBar.IsVisualStudio2005ToolboxStyle && null != item && item.SettingsResolved.Style == ItemStyle.StateButton )
					return false;	
				
				// Only the active item shows the focus rect, and only while the control itself has
				// keyboard focus.
				if ( !Control.Focused )// is the underlying control focused?
					return false;

                return item.Active;
            }
		}

		#endregion //DrawsFocusRect
	}
}
