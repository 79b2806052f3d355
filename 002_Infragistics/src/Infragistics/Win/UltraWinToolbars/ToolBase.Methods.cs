#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

#endregion Using Directives


namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolBase Class

	public abstract partial class ToolBase : KeyedSubObjectBase, System.IComparable, IKeyTipProvider, IProcessMnemonic
	{
		#region Methods

		#region VerifyCanBeModified

		/// <summary>
		/// Used by StateButton, CheckButton and RadioButton Tool to ensure they can be modified before the developer tries to set a property on them e.g. SharedProps.Checked etc.
		/// </summary>
		protected internal void VerifyCanBeModified()
		{
			// Throws NotSupportedException when the tool cannot be modified.
			if (!this.CanBeModified)
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_113"));
		}
		#endregion VerifyCanBeModified

		#region VerifyOwnerElements

		/// <summary>
		/// Used after certain ToolbarsManager level properties are changed to indicate that the metrics for the element are no longer up to date
		/// </summary>
		internal void VerifyOwnerElements()
		{
			// Reverifying the control element, not just the owner element, re-lays out all of the
			// control's children after a manager-level change.
			UIElement oe = this.GetOwnerElement();
			if (null != oe)
				oe = oe.ControlElement;

			if (null != oe)
				oe.VerifyChildElements();
		}
		#endregion //VerifyOwnerElements

		#region VerifyUnderlyingToolOnMerge

		/// <summary>
		/// Returns false when there is no manager or no active MDI child manager. Returns true for
		/// a tool that is not an MDI merge tool, since it has nothing to resolve. Otherwise returns
		/// true only once an underlying tool of the cached type is found and hooked.
		/// </summary>
		internal bool VerifyUnderlyingToolOnMerge()
		{
			UltraToolbarsManager mgr = this.ToolbarsManager;

			// no manager? 
			if (mgr == null)
				return false;

			if (mgr.ActiveMdiChildManager == null)
				return false;

			if (!this.IsMdiMergeTool)
				return true;

			// this is called when the tool's instance is accessed so before we get
			// the underlying tool we need to see if we are the mdimerge case when 
			// we are replacing ourselves.
            if (null == this.underlyingToolTypeID)
            {
                // A popup menu that an MDI child menu replaces has no cached type yet, so its own
                // type is recorded here. Without this, the type comparison below would fail for
                // that menu.
                PopupMenuTool menu = this as PopupMenuTool;
                if (null != menu && menu.IsReplacedByMdiChildMenu)
                {
                    this.underlyingToolTypeID = ToolTypeID.GetToolTypeIDFromType(this.GetType());
                    this.CacheInstanceIDInfo();
                }
            }

			// if we already have an underlying tool and it is on the ActiveMdiChildManager
			// then just return found
			if (this.underlyingTool != null && this.underlyingTool.ToolbarsManager == mgr.ActiveMdiChildManager)
				return true;

			// get the underlying tool
			ToolBase tool = this.GetUnderlyingTool();

			if (tool == null)
				return false;

			// The underlying tool must have exactly the cached type. A tool with the same key but
			// a different type is rejected, and nothing is hooked.
			ToolTypeID id = ToolTypeID.GetToolTypeIDFromType(tool.GetType());

			// Comparing the reference is vaid since the ToolTypeID instances are cached.
			if (id != underlyingToolTypeID)
				return false;

			// hook into the new underlyingtool
			this.OnBeforeSetUnderlyingTool( tool );
			// The reference is assigned before the instance props are copied and before hooking.
			// Both of those steps read this.underlyingTool.
			this.underlyingTool = tool;

			// don't copy the instance props if this instance is using the clone.
            // This has to be done prior to hooking in since hooking in sinks the subobject
            // which causes us to copy those changes into the new props object.
            //
			if (!this.underlyingTool.IsRootTool && this.underlyingTool.HasInstanceProps && !this.isClonedTool)
			{
				// This method will prevent an instance props from being created if the existing
				// tool doesn't have one.
				//
				this.InternalSetInstanceProps(this.underlyingTool.instanceProps);
			}

			// Hooking runs last. By then the instance props are already in place, so the changes
			// sunk during hooking land on the final props object.
			this.HookUnderlyingTool();

			return true;
		}
		#endregion //VerifyUnderlyingToolOnMerge

		#region AdjustMenuItemSize

		/// <summary>
		/// Used when creating the PopupMenuItemUIElement to give the ToolBase a chance to modify the size of the item
		/// </summary>
		/// <param name="size">The size of the PopupMenuItemUIElement</param>
		protected internal virtual void AdjustMenuItemSize( ref System.Drawing.Size size )
		{
		}
		#endregion //AdjustMenuItemSize

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates an accessibility instance to represent the tool to accessibility clients
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		protected internal virtual AccessibleObject CreateAccessibilityInstance()
		{
			ToolAccessibleObject rv = new ToolAccessibleObject(this);
			return rv.AccessibleObject;
		}
		#endregion //CreateAccessibilityInstance

		#region DoDefaultAction

		/// <summary>
		/// Performs the default action of the tool for accessibility clients.
		/// </summary>
		protected virtual void DoDefaultAction()
		{
		}

        internal void DoDefaultActionInternal()
        {
            this.DoDefaultAction();
        }
		#endregion //DoDefaultAction

		#region GetAccessibleChild

		/// <summary>
		/// When overriden in a derived class, retrieves the specified AccessibleObject object child of the current AccessibleObject.
		/// </summary>
		/// <param name="index">The child's index.</param>
		/// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		protected internal virtual AccessibleObject GetAccessibleChild( int index )
		{
			return null;
		}

		internal AccessibleObject GetAccessibleChildInternal( int index )
		{
			return this.GetAccessibleChild( index );
		}
		#endregion //GetAccessibleChild

		#region GetExtraSharedProps

		/// <summary>
		/// Returns the value of the specified entry in the ExtraSharedPropsIDs array
		/// </summary>
		/// <param name="extraSharedPropsIndex"></param>
		/// <returns></returns>
		protected object GetExtraSharedProps( int extraSharedPropsIndex ) 
		{
			return this.SharedProps.GetExtraSharedProps(extraSharedPropsIndex, this.ExtraSharedPropsCount);
		}
		#endregion //GetExtraSharedProps

		#region GetImageRect

		/// <summary>
		/// Used for an accessibility implementation to get the location of the image in screen coordinates.
		/// </summary>
		/// <returns>Returns the Rect in Screen coordinates for the image of the tool being displayed when it is shown in a menu, otherwise an empty Rect.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		protected internal virtual System.Drawing.Rectangle GetImageRect()
		{
			ToolBase tool = this.ToolBeingDisplayed;

			// Only menu items expose an image rect. Any other element gives Empty, and so does an
			// empty rect, which is never converted to screen coordinates.
			PopupMenuItemUIElement menuElem = tool.UIElement as PopupMenuItemUIElement;
			if (null == menuElem)
				return System.Drawing.Rectangle.Empty;

			System.Drawing.Rectangle rect = menuElem.GetImageRect();

			if ( rect.IsEmpty )
				return rect;

			// convert it to screen coordinates.
            rect = menuElem.Control.RectangleToScreen(rect);
			return rect;
		}
		#endregion //GetImageRect

		#region GetLargerToolSizeInfo

		/// <summary>
		/// Returns the ToolBase.ToolSizeInfo of the next larger tool size supported by the tool.
		/// </summary>
		/// <param name="toolSizeInfo">The instance that represents the current size of the tool.</param>
		/// <remarks>
		/// <para class="body">This method can be used to determine the size of a tool that should be displayed on the Ribbon when more space is available. The return value of this method can be passed back in to this method to determine the next larger tool size until it ultimately returns a null reference and the maximum size for the tool has been exceeded.</para>
		/// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		protected internal virtual ToolSizeInfo GetLargerToolSizeInfo( ToolSizeInfo toolSizeInfo )
		{
			RibbonToolSizeInfo ribbonSizeInfo = toolSizeInfo as RibbonToolSizeInfo;
			ToolSizeInfo result = null;

			// Steps up one size, from ImageOnly to Normal to Large. Returns null at the preferred
			// size, or when given Large or a non-ribbon size info.
			if ( null != ribbonSizeInfo && this.PreferredSizeOnRibbonResolved != ribbonSizeInfo.ToolSize)
			{
				switch( ribbonSizeInfo.ToolSize )
				{
					case RibbonToolSize.ImageOnly:
						result = RibbonToolSizeInfo.Normal;
						break;
					case RibbonToolSize.Normal:
						result = RibbonToolSizeInfo.Large;
						break;
				}
			}

			return result;
		}
		#endregion //GetLargerToolSizeInfo

		#region GetMenuUIElement

		/// <summary>
		/// Instantiates a UIElement for display in a Menu
		/// </summary>
		/// <param name="tool"></param>
		/// <param name="parentElement"></param>
		/// <param name="menuItemContext"></param>
		/// <returns>Returns a new PopupMenuItemUIElement.</returns>
		/// <remarks>
		/// You should override this in your implementation.  You should return the correct UIElement for your particular derived class.
		/// For example:
		/// <code>
		/// return new CustomPopupMenuItemUIElement( parentElement, menuItemContext );
		/// </code>
		/// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		protected internal virtual UIElement GetMenuUIElement( ToolBase tool, UIElement parentElement, object menuItemContext )
		{
			return new PopupMenuItemUIElement( parentElement, menuItemContext );
		}
		#endregion //GetMenuUIElement

		#region GetMenuUIElementType

		/// <summary>
		/// Returns the type of UIElement (if any) that is displayed for this Tool
		/// </summary>
		/// <returns>If the tool supports display in a menu, the appropriate type of UIElement should be returned from this method. The default return value for tools capable of menu display is typeof(PopupMenuItemUIElement), if the tool will never be displayed in a Menu then this method should return null.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		protected internal virtual Type GetMenuUIElementType()
		{
			return typeof(PopupMenuItemUIElement);
		}
		#endregion //GetMenuUIElementType

		#region GetSmallerToolSizeInfo

		/// <summary>
		/// Returns the ToolBase.ToolSizeInfo of the next smaller tool size supported by the tool.
		/// </summary>
		/// <param name="toolSizeInfo">The instance that represents the current size of the tool.</param>
		/// <remarks>
		/// <para class="body">This method can be used to determine the size of a tool that should be displayed on the Ribbon when space is limited. The return value of this method can be passed back in to this method to determine the next smaller tool size until it ultimately returns a null reference and the minimum size for the tool has been exceeded.</para>
		/// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		protected internal virtual ToolSizeInfo GetSmallerToolSizeInfo( ToolSizeInfo toolSizeInfo )
		{
			RibbonToolSizeInfo ribbonSizeInfo = toolSizeInfo as RibbonToolSizeInfo;
			ToolSizeInfo result = null;

			// Steps down one size, from Large to Normal to ImageOnly. Returns null at the resolved
			// minimum size, or when given ImageOnly or a non-ribbon size info.
			if ( null != ribbonSizeInfo && this.MinimumSizeOnRibbonResolved !=  ribbonSizeInfo.ToolSize)
			{
				switch( ribbonSizeInfo.ToolSize )
				{
					case RibbonToolSize.Large:
						result = RibbonToolSizeInfo.Normal;
						break;
					case RibbonToolSize.Normal:
						result = RibbonToolSizeInfo.ImageOnly;
						break;
				}
			}

			return result;
		}
		#endregion //GetSmallerToolSizeInfo

        #region GetRibbonToolUIElement

        /// <summary>
        /// Instantiates a UIElement for display on a Ribbon Group
        /// </summary>
        /// <param name="parentElement">The parent UIElement that will contain the new ToolRibbonUIElementBase</param>
        /// <param name="previousElement">The existing ToolRibbonUIElementBase associated with the tool and parentElement</param>
        /// <param name="drawAsActive">True to draw the tool as the Active tool as determined by the UltraToolbarManager.ActiveTool</param>
        /// <param name="drawAsPressed">True to draw the tool in the pressed state</param>
        /// <returns>Returns an instance of a ToolRibbonUIElementBase or derived class appropriate for this tool type to be displayed on a ribbon group</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        protected internal UIElement GetRibbonToolUIElement(UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            return this.GetRibbonToolUIElement(this, parentElement, previousElement, drawAsActive, drawAsPressed);
        }

        /// <summary>
        /// Instantiates a UIElement for display on a Ribbon Group
        /// </summary>
        /// <param name="tool">The tool to which the associated UIElement is displayed for</param>
        /// <param name="parentElement">The parent UIElement that will contain the new ToolRibbonUIElementBase</param>
        /// <param name="previousElement">The existing ToolRibbonUIElementBase associated with the tool and parentElement</param>
        /// <param name="drawAsActive">True to draw the tool as the Active tool as determined by the UltraToolbarManager.ActiveTool</param>
        /// <param name="drawAsPressed">True to draw the tool in the pressed state</param>
        /// <returns>Returns an instance of a ToolRibbonUIElementBase or derived class appropriate for this tool type to be displayed ona ribbon group</returns>
        /// <remarks>
        /// <para class="body">You should override this method in your implementation. You should return the correct UIElement for your particular derived class. For example: <code>return new CustomToolRibbonUIElement( parentElement );</code></para>        
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        protected internal virtual UIElement GetRibbonToolUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            return null;
        }

        /// <summary>
        /// Returns the type of UIElement (if any) that is displayed for this Tool
        /// </summary>
        /// <returns>If the tool should support display on RibbonGroups, the appropriate type of UIElement should be returned from this method otherwise, this method should return null.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        protected internal virtual Type GetRibbonToolUIElementType()
        {
            return null;
        }

        #endregion //GetRibbonToolUIElement

        #region GetToolbarUIElement

        /// <summary>
        /// Instantiates a UIElement for display on a Toolbar
        /// </summary>
        /// <param name="parentElement">The parent UIElement that will contain the new ToolbarUIElementBase</param>
        /// <param name="previousElement">The existing ToolbarUIElementBase associated with the tool and parentElement</param>
        /// <param name="drawAsActive">True to draw the tool as the Active tool as determined by the UltraToolbarManager.ActiveTool</param>
        /// <param name="drawAsPressed">True to draw the tool in the pressed state</param>
        /// <returns>Returns an instance of a ToolbarUIElementBase or derived class appropriate for this tool type to be displayed directly on a toolbar</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        protected internal UIElement GetToolbarUIElement(UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            return this.GetToolbarUIElement(this, parentElement, previousElement, drawAsActive, drawAsPressed);
        }

        /// <summary>
        /// Instantiates a UIElement for display on a Toolbar
        /// </summary>
        /// <param name="tool">The tool to which the associated UIElement is displayed for</param>
        /// <param name="parentElement">The parent UIElement that will contain the new ToolbarUIElementBase</param>
        /// <param name="previousElement">The existing ToolbarUIElementBase associated with the tool and parentElement</param>
        /// <param name="drawAsActive">True to draw the tool as the Active tool as determined by the UltraToolbarManager.ActiveTool</param>
        /// <param name="drawAsPressed">True to draw the tool in the pressed state</param>
        /// <returns>Returns an instance of a ToolbarUIElementBase or derived class appropriate for this tool type to be displayed directly on a toolbar</returns>
        /// <remarks>
        /// <para class="body">You should override this method in your implementation. You should return the correct UIElement for your particular derived class. For example: <code>return new CustomIndexableToolUIElement( parentElement );</code></para>        
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        protected internal virtual UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            return null;
        }
        #endregion //GetToolbarUIElement

        #region GetVerticalToolbarUIElement

        /// <summary>
        /// Instantiates a UIElement for display on a vertically arranged toolbar.
        /// </summary>
        /// <param name="parentElement">The parent UIElement that will contain the new ToolbarUIElementBase</param>
        /// <param name="previousElement">The existing ToolbarUIElementBase associated with the tool and parentElement</param>
        /// <param name="drawAsActive">True to draw the tool as the Active tool as determined by the UltraToolbarManager.ActiveTool</param>
        /// <param name="drawAsPressed">True to draw the tool in the pressed state</param>
        /// <returns>Returns an instance of a ToolbarUIElementBase or derived class appropriate for this tool type to be displayed directly on a vertical toolbar</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        protected internal UIElement GetVerticalToolbarUIElement(UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
            return this.GetVerticalToolbarUIElement(this, parentElement, previousElement, drawAsActive, drawAsPressed);
        }

		/// <summary>
		/// Instantiates a UIElement for display on a vertically arranged toolbar.
		/// </summary>
		/// <param name="tool">The tool to which the associated UIElement is displayed for</param>
		/// <param name="parentElement">The parent UIElement that will contain the new ToolbarUIElementBase</param>
		/// <param name="previousElement">The existing ToolbarUIElementBase associated with the tool and parentElement</param>
		/// <param name="drawAsActive">True to draw the tool as the Active tool as determined by the UltraToolbarManager.ActiveTool</param>
		/// <param name="drawAsPressed">True to draw the tool in the pressed state</param>
		/// <returns>Returns an instance of a ToolbarUIElementBase or derived class appropriate for this tool type to be displayed directly on a vertical toolbar</returns>
		/// <remarks>
		/// <para class="body">You can override this method in your implementation. You should return the correct UIElement for your particular derived class. For example: <code>return new CustomVerticalIndexableToolUIElement( parentElement );</code></para>        
		/// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        protected internal virtual UIElement GetVerticalToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
        {
			// By default a vertical toolbar uses the same element as a horizontal toolbar.
			return this.GetToolbarUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// Returns the type of UIElement (if any) that is displayed for this Tool on a vertically arranged toolbar.
		/// </summary>
		/// <returns>If the tool supports display in a vertical arrangement, the appropriate type of UIElement should be returned from this method. ToolBase by default returns the type from the call to <see cref="ToolBase.GetToolbarUIElementType()"/>.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        protected internal virtual Type GetVerticalToolbarUIElementType()
        {
            return this.GetToolbarUIElementType();
        }
        #endregion //GetVerticalToolbarUIElement

		#region Navigate

		/// <summary>
		/// Used to get the AccessibleObject that is relative to the current tool.
		/// </summary>
		/// <param name="navdir">The navigation direction</param>
		/// <returns>Returns the AccessibilityObject that is next in the direction indicated for a tool that is displayed in a menu, on a toolbar or in a ribbon group, or null</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		protected virtual AccessibleObject Navigate(AccessibleNavigation navdir )
		{
			ToolBase tool = this.ToolBeingDisplayed;

			#region When tool is owned by a ribbon group, handle navigation differently from when it's on a menu or a toolbar.
			RibbonGroup ribbonGroup = tool.Owner as RibbonGroup;
			if (ribbonGroup != null &&
				(navdir == AccessibleNavigation.Down || navdir == AccessibleNavigation.Up ||
				 navdir == AccessibleNavigation.Left || navdir == AccessibleNavigation.Right))
			{
				// This placeholder value is never used, because the enclosing if admits only the
				// four directions that the switch maps.
				RibbonLayoutItemDirection layoutItemDirection = (RibbonLayoutItemDirection)(-1);

				switch (navdir)
				{
					case AccessibleNavigation.Down:
						layoutItemDirection = RibbonLayoutItemDirection.Below;
						break;
					case AccessibleNavigation.Up:
						layoutItemDirection = RibbonLayoutItemDirection.Above;
						break;
					case AccessibleNavigation.Left:
						layoutItemDirection = RibbonLayoutItemDirection.Left;
						break;
					case AccessibleNavigation.Right:
						layoutItemDirection = RibbonLayoutItemDirection.Right;
						break;
				}

				// Get our layout positions information.
				RibbonGroupLayoutItem ribbonGrayoutItem = ribbonGroup.GetCurrentToolLayout(true);

				// Initialize a RibbonItem object that represents the current tool.
				RibbonItem currentRibbonItem = new RibbonItem( RibbonItemType.RibbonTool, tool);

				// Get the RibbonItem in the specified direction.
				RibbonItem otherRibbonItem = RibbonGroupMenuAgent.GetRelatedRibbonItem(ribbonGroup, ribbonGrayoutItem, currentRibbonItem, layoutItemDirection, false, false);

				if (otherRibbonItem == null)
					return null;

				// Any related item that is not a tool is taken to be the group's dialog box
				// launcher.
				if (otherRibbonItem.ItemType == RibbonItemType.RibbonTool)
				{
					ToolBase otherTool = otherRibbonItem.Context as ToolBase;
					return otherTool.AccessibilityObject;
				}
				else
				{
                    return ribbonGroup.DialogBoxLauncherAccessiblilityObject;
				}
			}
			#endregion //When tool is owned by a ribbon group

			#region Handle case when tool is owned by the Application Menu Area
			ApplicationMenuAreaBase area = tool.Owner as ApplicationMenuAreaBase;

			if (area != null)
			{

				// For the application menu area, Up and Previous step back one index, and Down and
				// Next step forward one. Left and Right return null at once. Any other direction,
				// or an index out of range, falls through to the general handling below.
				int otherToolIndex = -1;

				switch (navdir)
				{
					case AccessibleNavigation.Previous:
					case AccessibleNavigation.Up:
						otherToolIndex = this.Index - 1;
						break;
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Down:
						otherToolIndex = this.Index + 1;
						break;
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
						return null;
				}

				if (otherToolIndex >= 0 && otherToolIndex < area.Tools.Count)
				{
					return area.Tools[otherToolIndex].AccessibilityObject;
				}
			}
			#endregion //Handle case when tool is owned by the Application Menu Area

            #region NavigationToolbar

            NavigationToolbar navToolbar = tool.Owner as NavigationToolbar;
            if (navToolbar != null)
            {
                // Moving left or back from the first tool on a navigation toolbar lands on the
                // recent-history button.
                if ((navdir == AccessibleNavigation.Left || navdir == AccessibleNavigation.Previous)
                    && tool.Index == 0)
                {
                    return navToolbar.RecentHistoryButtonAccessibleObject;
                }
            }
            #endregion //NavigationToolbar

			#region Migrated Code

            // Arrow keys are mapped onto Previous and Next along the layout axis. Up and Down map
            // when the tool is vertical or in a menu. Left and Right map when it is horizontal.
            // Arrows across the axis stay unmapped and end up returning null.
            switch (navdir)
            {
                case AccessibleNavigation.Up:
                    if (tool.IsArrangedVertically || tool.OwnerIsMenuInternal || tool.OwnerIsApplicationMenuArea)
                        navdir = AccessibleNavigation.Previous;
                    break;
                case AccessibleNavigation.Down:
                    if (tool.IsArrangedVertically || tool.OwnerIsMenuInternal || tool.OwnerIsApplicationMenuArea)
                        navdir = AccessibleNavigation.Next;
                    break;
                case AccessibleNavigation.Left:
                    if (!tool.IsArrangedVertically && !tool.OwnerIsMenuInternal && !tool.OwnerIsApplicationMenuArea)
                        navdir = AccessibleNavigation.Previous;
                    break;
                case AccessibleNavigation.Right:
                    if (!tool.IsArrangedVertically && !tool.OwnerIsMenuInternal && !tool.OwnerIsApplicationMenuArea)
                        navdir = AccessibleNavigation.Next;
                    break;
                case AccessibleNavigation.FirstChild:
                    if (tool.AccessibleChildCount > 0)
                        return tool.GetAccessibleChild(0);
                    return null;
                case AccessibleNavigation.LastChild:
                    // Returns the last child. For example, with 3 children it returns the child at
                    // index 2.
                    int i = tool.AccessibleChildCount;
                    if (i > 0)
                        return tool.GetAccessibleChild(i - 1);
                    return null;
            }

            // The quick customize tool sits after every tool in the collection. So nothing follows
            // it, and Previous searches from Count, which makes it start at the last tool.
            bool isQuickCustomizeTool = this is QuickCustomizeToolBase;

            switch (navdir)
            {
                case AccessibleNavigation.Next:
                    {
                        if (isQuickCustomizeTool)
                            return null;

                        int toolIndex = tool.Index;
                        for (int i = toolIndex + 1; i < tool.parentCollection.Count; i++)
                        {
                            ToolBase child = tool.parentCollection[i];

							// Only tools on the same side of the bump boundary are visited. Tools
							// with no element or an empty rect are skipped, since they are not
							// displayed.
							if (child.bumpedFromToolbar == tool.bumpedFromToolbar && null != child.UIElement)
							{
								if (!child.UIElement.Rect.IsEmpty)
									return child.AccessibilityObject;
							}
                        }

						// The quick customize tool is reached only from tools still on the
						// toolbar, and only when the toolbar shows that tool and is not floating.
						if (!tool.bumpedFromToolbar)
						{
							// The toolbar should only return this tool if the toolbar supports the
							// quick customize tool and is not floating.
							//
							if ( tool.OwnerIsToolbarInternal && tool.OwningToolbarInternal.ShowQuickCustomizeTool && !tool.OwningToolbarInternal.IsFloating )
								return tool.OwningToolbarInternal.QuickCustomizeTool.AccessibilityObject;
						}
					
                        return null;
                    }
                case AccessibleNavigation.Previous:
                    {
                        int curIndex;

                        if (isQuickCustomizeTool)
                            curIndex = tool.parentCollection.Count;
                        else
                            curIndex = tool.Index;

                        for (int i = curIndex - 1; i >= 0; i--)
                        {
                            ToolBase child = tool.parentCollection[i];

							if (child.bumpedFromToolbar == tool.bumpedFromToolbar && null != child.UIElement)
							{
								if (!child.UIElement.Rect.IsEmpty)
									return child.AccessibilityObject;
							}
                        }
                        break;
                    }
            }

            return null;
			#endregion //Migrated Code
		}
		#endregion //Navigate	

		#region NavigateInternal

		/// <summary>
		/// Used to get the AccessibleObject that is relative to the current tool.
		/// </summary>
		/// <param name="navdir">The navigation direction</param>
		internal AccessibleObject NavigateInternal( AccessibleNavigation navdir )
		{
			return this.Navigate( navdir );
		}
		#endregion //NavigateInternal

        #region OnCreateSharedProps

        /// <summary>
        /// Called when the shared properties of the tool are created
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        protected internal virtual void OnCreateSharedProps()
        {
        }
        #endregion OnCreateSharedProps
        
		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a subobject of <see cref="ToolBase"/> instance notifies this <see cref="ToolBase"/> of some property change
		/// </summary>
		/// <param name="propChange">Class containing dynamic info regarding this property change, such as the id of the property and a reference to the original object that sent this notification (<see cref="PropChangeInfo.Source"/>)</param>
		/// <remarks>
        /// This method is called when a subobject of <see cref="ToolBase"/> instance (<see cref="InstanceProps"/> or <see cref="SharedProps"/>) notifies this <see cref="ToolBase"/> instance that one of its properties has changed.
		/// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Metrics are dirtied based on the original trigger of the change chain, so nested
			// sub-object changes still cause a re-measure.
			PropChangeInfo trigger = propChange.FindTrigger(null);

			if ( trigger.PropId is PropertyIds )
			{
				switch( (PropertyIds)trigger.PropId )
				{	
					case PropertyIds.Caption:
					case PropertyIds.DescriptionOnMenu:
					case PropertyIds.DisplayStyle:
					case PropertyIds.ButtonGroup:
					case PropertyIds.CustomizedCaption:
					case PropertyIds.CustomizedDisplayStyle:
					case PropertyIds.CustomizedImage:
					case PropertyIds.MaxWidth:
					case PropertyIds.MinWidth:
					case PropertyIds.TextMargin:
					case PropertyIds.TextHorizontalAlignment:
					case PropertyIds.TextVerticalAlignment:

						this.DirtyMetrics();
						break;
				}
			}

			UltraToolbarsManager mgr = this.ToolbarsManager;

			// A shared-props change affects every instance of the logical tool. So the active tool
			// is cleared whenever it is any instance of this root tool and has become disabled or
			// hidden.
			if ( propChange.Source == this.sharedProps )
			{
				if ( propChange.PropId is PropertyIds && null != mgr )
				{
					bool activeNotClickable = false;
					switch( (PropertyIds)propChange.PropId )
					{
						case PropertyIds.Enabled:
							if ( !this.sharedProps.Enabled)
								activeNotClickable = true;
							break;

						case PropertyIds.Visible:
							if ( !this.sharedProps.Visible )
								activeNotClickable = true;
							break;
					}

					if ( null != mgr && activeNotClickable )
					{
						ToolBase activeTool = mgr.ActiveTool;
						if ( null != activeTool && activeTool.UnderlyingTool != null && activeTool.UnderlyingTool.IsSameLogicalTool( this.sharedProps.RootTool ) )
						{
							mgr.ActiveTool = null;
						}
					}
				}
			
				// Since this change came from a sub object
				// notify its listeners
				//
				this.NotifyPropChange( PropertyIds.SharedProps, propChange );
			}
			else if ( propChange.Source == this.instanceProps )
			{
				// An instance-props change affects this instance only. So the active tool is
				// cleared only when it shares this underlying tool.
				if ( propChange.PropId is PropertyIds && null != mgr )
				{
					bool activeNotClickable = false;
					switch( (PropertyIds)propChange.PropId )
					{
						case PropertyIds.Visible:
							if ( !this.VisibleResolved )
								activeNotClickable = true;

							if (this.OwnerIsMenu)
							{
								PopupMenuTool menu;

								// Bumping the root menu's tools version makes the menu re-evaluate
								// its items after an instance's visibility changes. The menu comes
								// from the owning menu when there is no attached parent tool, and
								// otherwise from the parent's owning menu.
								if ( null == this.AttachedParentTool )
									menu = this.OwningMenu.AttachedParentTool as PopupMenuTool;
								else
									menu = this.AttachedParentTool.OwningMenu;

								if ( menu != null && menu.SharedProps != null && menu.SharedProps.RootTool is PopupMenuTool )
									((PopupMenuTool)menu.SharedProps.RootTool).Tools.BumpVersion();
							}
							break;
					}

					if ( null != mgr && activeNotClickable )
					{
						ToolBase activeTool = mgr.ActiveTool;
						if ( null != activeTool && activeTool.UnderlyingTool == this.UnderlyingTool )
						{
							mgr.ActiveTool = null;
						}
					}
				}
				// Since this change came from a sub object
				// notify its listeners
				//
				this.NotifyPropChange( PropertyIds.InstanceProps, propChange );
			}
		}
		#endregion //OnSubObjectPropChanged

		#region OnVisibleChanged

		/// <summary>
		/// This method is called when the visible state of the tool is changed
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		protected internal virtual void OnVisibleChanged()
		{
		}
		#endregion //OnVisibleChanged	
    
		#region PostProcessNavigationKey

        /// <summary>
        /// Used while the tool is part of an accessibility navigation during keyboard operations. This method is invoked for each potentially navigation key press so that the 
        /// tool can react to the key based on its state.
        /// </summary>
        /// <param name="keyCode">The <see cref="Keys"/> code of the key being processed.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        protected internal virtual void PostProcessNavigationKey(Keys keyCode )
        {
        }
        #endregion //PostProcessNavigationKey

        #region PreProcessNavigationKey

		/// <summary>
		/// Used while the tool is part of an accessibility navigation during keyboard operations. This method is invoked for each potentially navigation key press so that the 
		/// tool can capture the key based on its state.
		/// </summary>
		/// <param name="keyCode">The <see cref="Keys"/> code of the key being processed.</param>
		/// <returns>Returns true if the key being processed should have no effect on the accessibility navigation; in other words, causes the tool's control to "capture" the key and not allow the keystroke to allow navigation out.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		protected internal virtual bool PreProcessNavigationKey( Keys keyCode )
		{
			return false;
		}
		#endregion //PreProcessNavigationKey	

        #region ResolveAppearance
        #region ResolveAppearancePhase

        /// <summary>
        /// Called during the resolution of the appearance for a particular state/phase.
        /// </summary>
        /// <param name="phaseInfo">Structure containing the details about the tool being resolved.</param>
        /// <param name="appearance">Structure containing the resolved appearance information for the tool.</param>
        /// <param name="requestedProps">Indicates the properties that are being resolved</param>
        /// <remarks>
        /// <p class="body">The phases indicate the point at which app styling, tool, toolbar, ribbon group and toolbars manager appearances are considered.</p>
        /// </remarks>
        protected virtual void ResolveAppearancePhase(ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Both menu-like owners and menus with menu settings count as menus. A tool in a
            // ribbon group is treated as in the ribbon only when it is not also in a menu.
            bool isMenuOrAppMenuOrN2010Menu = phaseInfo.MenuSettings != null || this.OwnerIsApplicationMenuArea || this.OwnerIsApplicationMenu2010NavigationMenu;
            ResolutionOrderInfo resolutionOrder = phaseInfo.ResolutionOrder;
            UIRole uiRole = phaseInfo.UIRole;
            UltraToolbarsManager manager = phaseInfo.Manager;
            SettingsBase ownerSettings = phaseInfo.OwnerSettings;
            SettingsBase managerSettings = phaseInfo.ManagerSettings;
            SettingsBase ownerParentSettings = phaseInfo.OwnerParentSettings;
            SettingsBase ownerGrandparentSettings = phaseInfo.OwnerGrandparentSettings;
            bool isInRibbon = isMenuOrAppMenuOrN2010Menu == false && this.OwnerIsRibbonGroup;

            switch (phaseInfo.Phase)
            {
                #region Initial
                case AppearanceResolutionPhase.Initial:
                    // Image priority in this phase runs as follows. First comes the customized
                    // image. Next comes the ribbon customized image for the requested size. Within
                    // that size, a user image beats a stock image. Each match clears the Image
                    // flag, so later steps skip it.
                    if ((requestedProps & AppearancePropFlags.Image) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
                    {
                        // first apply the instance customized image
                        if (this.ShouldSerializeCustomizedImage(true))
                        {
                            appearance.Image = this.CustomizedImage;
                            requestedProps &= ~AppearancePropFlags.Image;
                        }
                    }

                    ToolBase tool = this.ToolBeingDisplayed;

                    // apply the customized ribbon image
                    if ((requestedProps & AppearancePropFlags.Image) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
                    {
                        if (phaseInfo.UseLargeImages)
                        {
                            if (tool.ShouldSerializeRibbonCustomizedLargeImage())
                            {
                                appearance.Image = tool.RibbonCustomizedLargeImage;
                                requestedProps &= ~AppearancePropFlags.Image;
                            }
                            else if (tool.ShouldSerializeRibbonCustomizedStockLargeImage())
                            {
                                appearance.Image = tool.RibbonCustomizedStockLargeImage;
                                requestedProps &= ~AppearancePropFlags.Image;
                            }
                        }
                        else
                        {
                            if (tool.ShouldSerializeRibbonCustomizedSmallImage())
                            {
                                appearance.Image = tool.RibbonCustomizedSmallImage;
                                requestedProps &= ~AppearancePropFlags.Image;
                            }
                            else if (tool.ShouldSerializeRibbonCustomizedStockSmallImage())
                            {
                                appearance.Image = tool.RibbonCustomizedStockSmallImage;
                                requestedProps &= ~AppearancePropFlags.Image;
                            }
                        }
                    }
                    // track the properties that we remove so we can put them back
                    //
                    AppearancePropFlags removedProps = 0;

                    // For editors, the tool needs to also use the edit area appearance for
                    // background drawing to ensure that it is the correct color.
                    //
                    // --------------------------------------------------------------------------------------------------
                    if (phaseInfo.EditArea)
                    {
                        // use the edit area appearances
                        // --------------------------------------------------------------------------------------------------
                        if (resolutionOrder.UseStyleBefore)
                            phaseInfo.UIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
                        this.InitializeEditAreaAppearance(ref phaseInfo, ref appearance, ref requestedProps);
                        if (resolutionOrder.UseStyleAfter)
                            phaseInfo.UIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

                        // For edit areas, BackColor and BackGradientAlignment are removed after
                        // the edit appearance is applied. This stops the tool-level helper and the
                        // defaults from overriding the edit background. They are restored at the
                        // end of this phase.
                        removedProps = (requestedProps & (AppearancePropFlags.BackColor | AppearancePropFlags.BackGradientAlignment));

                        requestedProps &= ~removedProps;
                        // --------------------------------------------------------------------------------------------------
                        if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
                        {
                            appearance.ImageHAlign = HAlign.Left;
                            requestedProps &= ~AppearancePropFlags.ImageHAlign;
                        }

                        if (resolutionOrder.UseControlInfo)
                            this.ResolveToolLevelAppearanceHelper(AppearanceResolutionPhase.Tool, ref appearance, ref requestedProps, phaseInfo.UseLargeImages, isMenuOrAppMenuOrN2010Menu, isInRibbon);
                    }

                    // --------------------------------------------------------------------------------------------------
                    this.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);

                    // --------------------------------------------------------------------------------------------------
                    requestedProps |= removedProps;
                    // --------------------------------------------------------------------------------------------------
                    break;
                #endregion //Initial
                #region HotTrack
                case AppearanceResolutionPhase.HotTrack:
                    // tool and control
                    if (resolutionOrder.UseControlInfo)
                        this.ResolveToolLevelAppearanceHelper(phaseInfo.Phase, ref appearance, ref requestedProps, phaseInfo.UseLargeImages, isMenuOrAppMenuOrN2010Menu, isInRibbon);

                    // UIRole
                    if (resolutionOrder.UseStyleBefore)
                        uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

                    // UltraToolbarsManager
                    if (resolutionOrder.UseControlInfo)
                    {
                        // settings
                        if (ownerSettings != null && ownerSettings.HasHotTrackAppearance)
                            ownerSettings.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);
                        if (ownerParentSettings != null && ownerParentSettings.HasHotTrackAppearance)
                            ownerParentSettings.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);
                        if (ownerGrandparentSettings != null && ownerGrandparentSettings.HasHotTrackAppearance)
                            ownerGrandparentSettings.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);
                        if (managerSettings != null && managerSettings.HasHotTrackAppearance)
                            managerSettings.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);
                    }

                    if (resolutionOrder.UseStyleAfter)
                        uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

                    // --------------------------------------------------------------------------------------------------
                    this.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
                    // --------------------------------------------------------------------------------------------------
                    break;
                #endregion //HotTrack
                #region Pressed
                case AppearanceResolutionPhase.Pressed:
                    // tool and control
                    if (resolutionOrder.UseControlInfo)
                        this.ResolveToolLevelAppearanceHelper(phaseInfo.Phase, ref appearance, ref requestedProps, phaseInfo.UseLargeImages, isMenuOrAppMenuOrN2010Menu, isInRibbon);

                    // UIRole
                    if (resolutionOrder.UseStyleBefore)
                        uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Pressed);

                    // UltraToolbarsManager
                    if (resolutionOrder.UseControlInfo)
                    {
                        // settings
                        if (ownerSettings != null && ownerSettings.HasPressedAppearance)
                            ownerSettings.PressedAppearance.MergeData(ref appearance, ref requestedProps);
                        if (ownerParentSettings != null && ownerParentSettings.HasPressedAppearance)
                            ownerParentSettings.PressedAppearance.MergeData(ref appearance, ref requestedProps);
                        if (ownerGrandparentSettings != null && ownerGrandparentSettings.HasPressedAppearance)
                            ownerGrandparentSettings.PressedAppearance.MergeData(ref appearance, ref requestedProps);
                        if (managerSettings != null && managerSettings.HasPressedAppearance)
                            managerSettings.PressedAppearance.MergeData(ref appearance, ref requestedProps);
                    }

                    if (resolutionOrder.UseStyleAfter)
                        uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Pressed);

                    // --------------------------------------------------------------------------------------------------
                    this.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
                    // --------------------------------------------------------------------------------------------------
                    break;
                #endregion //Pressed
                #region Tool
                case AppearanceResolutionPhase.Tool:
                    // The active role state is applied before the defaults and before the
                    // tool-level settings, so it takes precedence over both when drawing the
                    // active tool.
                    if (phaseInfo.DrawAsActive)
                    {
                        if (resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter)
                            uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Active);
                    }

                    // tool and control
                    if (resolutionOrder.UseControlInfo)
                        this.ResolveToolLevelAppearanceHelper(phaseInfo.Phase, ref appearance, ref requestedProps, phaseInfo.UseLargeImages, isMenuOrAppMenuOrN2010Menu, isInRibbon);

                    // UIRole
                    if (resolutionOrder.UseStyleBefore)
                        uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

                    // --------------------------------------------------------------------------------------------------
                    this.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
                    // --------------------------------------------------------------------------------------------------
                    break;
                #endregion //Tool
                #region ToolOwner
                case AppearanceResolutionPhase.ToolOwner:

					// Avoid using the font size of the RibbonGroup's owner settings. So first we
					// strip off the font size, then we check each of the tier appearances and
					// finally we put back the font size for the manager check.
					//
					// -----------------------------------------------------------------------------------
					AppearancePropFlags removedFontSizeRibbonProp = 0;

					if (resolutionOrder.UseControlInfo)
                    {
						if (this.OwnerIsRibbonGroup)
                        {
							// FontSize is held back only while the owner, parent and grandparent
							// tool appearances merge. It is put back before the manager settings,
							// so on a ribbon group the font size can come only from the manager
							// tier or later.
							removedFontSizeRibbonProp = requestedProps & AppearancePropFlags.FontSize;
							requestedProps &= ~AppearancePropFlags.FontSize;
                        }

                        // tool owner
                        if (ownerSettings != null && ownerSettings.HasToolAppearance)
                            ownerSettings.ToolAppearance.MergeData(ref appearance, ref requestedProps);
                        if (ownerParentSettings != null && ownerParentSettings.HasToolAppearance)
                            ownerParentSettings.ToolAppearance.MergeData(ref appearance, ref requestedProps);
                        if (ownerGrandparentSettings != null && ownerGrandparentSettings.HasToolAppearance)
                            ownerGrandparentSettings.ToolAppearance.MergeData(ref appearance, ref requestedProps);

						// -----------------------------------------------------------------------------------
						requestedProps |= removedFontSizeRibbonProp;
						// -----------------------------------------------------------------------------------

                        if (managerSettings != null && managerSettings.HasToolAppearance)
                            managerSettings.ToolAppearance.MergeData(ref appearance, ref requestedProps);

                    }

                    // UIRole
                    if (resolutionOrder.UseStyleAfter)
                        uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

                    // Apply the defaults for the given toolbar or ribbon group
                    // because the subsequent merging of the Appearance will overwrite these properties.
                    //
					if (phaseInfo.ToolbarSettingsBase != null || phaseInfo.OwnerSettings is RibbonGroupSettings)
						ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);

                    // Background properties are held back while the tier tool appearances are
                    // merged. This keeps them from being set here, so only the owner's role and
                    // Appearance below can supply them. They are restored afterwards so that later
                    // phases still resolve them.
                    AppearancePropFlags removedBackgroundProps = requestedProps & 
                        (AppearancePropFlags.BackColor | AppearancePropFlags.ImageBackgroundOrigin | AppearancePropFlags.ImageBackgroundStyle 
                         | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundAlpha | AppearancePropFlags.BackColorAlpha 
                         | AppearancePropFlags.BackColorDisabled | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackColorDisabled2
                         | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle | AppearancePropFlags.BackGradientAlignment
						 | AppearancePropFlags.ImageBackgroundStretchMargins | AppearancePropFlags.ImageBackgroundDisabled);

                    requestedProps &= ~removedBackgroundProps;

                    if (resolutionOrder.UseStyleBefore && phaseInfo.OwnerUIRole != null)
                        phaseInfo.OwnerUIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
                    if (resolutionOrder.UseControlInfo && ownerSettings != null && ownerSettings.HasAppearance)
                        ownerSettings.Appearance.MergeData(ref appearance, ref requestedProps);
                    if (resolutionOrder.UseStyleAfter && phaseInfo.OwnerUIRole != null)
                        phaseInfo.OwnerUIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

                    requestedProps |= removedBackgroundProps;

                    // Apply the defaults for the given menu so the colors are filled in when
                    // they are unset.
                    if (phaseInfo.MenuSettings != null || this.OwnerIsApplicationMenuArea)
                        this.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
                    break;
                #endregion //ToolOwner
                #region Final      
                case AppearanceResolutionPhase.Final:

                    if (resolutionOrder.UseControlInfo)
                    {
                        // owning toolbar settings
                        if (ownerParentSettings != null && ownerParentSettings.HasAppearance)
                            ownerParentSettings.Appearance.MergeData(ref appearance, ref requestedProps);

						// If this tool is on the backstage then we don't want the
						// following settings to overwrite certain color, background
						// and font properties.
						//
						AppearancePropFlags removedFontProps = 0;

						if (this.IsOnBackStage)
						{
							// On the backstage, the background and font properties are held back
							// from the grandparent and manager tiers. This means only the parent
							// settings, or phases that run later, can set them. They are restored
							// once this block ends.
							removedFontProps	= requestedProps & (AppearancePropFlags.BackColor | AppearancePropFlags.FontName | AppearancePropFlags.ImageBackgroundOrigin | AppearancePropFlags.ImageBackgroundStyle | AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundAlpha | AppearancePropFlags.BackColorAlpha | AppearancePropFlags.BackColorDisabled 
									| AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | AppearancePropFlags.FontUnderline | AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontSize
									| AppearancePropFlags.BackColor2 | AppearancePropFlags.BackColorDisabled2 | AppearancePropFlags.BackGradientStyle
									| AppearancePropFlags.BackHatchStyle | AppearancePropFlags.BackGradientAlignment | AppearancePropFlags.ImageBackgroundStretchMargins | AppearancePropFlags.ImageBackgroundDisabled);
							requestedProps &= ~removedFontProps;
						}

                        // owning toolbar tool owner appearance
                        if (ownerGrandparentSettings != null && ownerGrandparentSettings.HasAppearance)
                            ownerGrandparentSettings.Appearance.MergeData(ref appearance, ref requestedProps);

                        // UltraToolbarsManager
                        if (managerSettings != null && managerSettings.HasAppearance)
                            managerSettings.Appearance.MergeData(ref appearance, ref requestedProps);

                        // The manager's own Appearance merges after the manager settings, so it
                        // fills only what every earlier tier left unset.
                        if (manager.HasAppearance)
                            manager.Appearance.MergeData(ref appearance, ref requestedProps);

						requestedProps |= removedFontProps;
                    }

                    // --------------------------------------------------------------------------------------------------
                    this.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
                    // --------------------------------------------------------------------------------------------------
                    break;
                #endregion //Final
            }
        }
        #endregion //ResolveAppearancePhase
        #region InitializeEditAreaAppearance

        internal virtual void InitializeEditAreaAppearance(ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			ResolutionOrderInfo resolutionOrder = phaseInfo.ResolutionOrder;
			// Edit appearances merge from owner to parent to grandparent to manager, and only when
			// control info is used. The first tier that sets a property wins.
			if (resolutionOrder.UseControlInfo)
			{
				SettingsBase ownerSettings = phaseInfo.OwnerSettings;
				SettingsBase managerSettings = phaseInfo.ManagerSettings;
				SettingsBase ownerParentSettings = phaseInfo.OwnerParentSettings;
				SettingsBase ownerGrandparentSettings = phaseInfo.OwnerGrandparentSettings;

				if (ownerSettings != null && ownerSettings.HasEditAppearance)
					ownerSettings.EditAppearance.MergeData(ref appearance, ref requestedProps);

				if (ownerParentSettings != null && ownerParentSettings.HasEditAppearance)
					ownerParentSettings.EditAppearance.MergeData(ref appearance, ref requestedProps);

				if (ownerGrandparentSettings != null && ownerGrandparentSettings.HasEditAppearance)
					ownerGrandparentSettings.EditAppearance.MergeData(ref appearance, ref requestedProps);

				if (managerSettings != null && managerSettings.HasEditAppearance)
					managerSettings.EditAppearance.MergeData(ref appearance, ref requestedProps);
			}
		}
        #endregion //InitializeEditAreaAppearance

        #endregion //ResolveAppearance

		#endregion Methods
	}
	#endregion ToolBase Class
}
