/*
 * Provides the explorer bar's public lookup, sizing, hit-testing, loading and action methods.
 * GetItemsByKey scans every group's items for a key. GetLogicalControlHeight derives a height from
 * scroll heights and margins, with different formulas for expandable-group styles and other
 * styles. The two FromPoint methods hit-test against the flyout container element while the
 * navigation pane flyout is visible, and against the control's UIElement otherwise, then walk up
 * the parent chain. The load methods all defer to LoadHelper, passing true for binary and false
 * for XML.
 */
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public partial class UltraExplorerBar : UltraControlBase, Infragistics.Shared.IUltraLicensedComponent, IImageListProvider, System.ComponentModel.ISupportInitialize, Infragistics.Shared.Serialization.ICodeDomSerializableEX, Infragistics.Shared.Serialization.ICodeDomSerializable, ISelectionManager, IItemContainer, IPersistComponentSettings, IValidatorClient
    {
        public UltraExplorerBarItem[] GetItemsByKey(string key)
        {
            // Groups.Count * 5 only sizes the list's starting capacity; the list still grows past
            // it.
            ArrayList items = new ArrayList(this.Groups.Count * 5);
            foreach (UltraExplorerBarGroup group in this.Groups)
            {
                foreach (UltraExplorerBarItem item in group.Items)
                {
                    // The string == comparison is ordinal and case-sensitive, and a null key
                    // matches items whose Key is null; matches from every group are collected.
                    if (item.Key == key)
                        items.Add(item);
                }
            }
            // No match returns null rather than an empty array, so callers must test for null.
            if (items.Count > 0)
            {
                items.TrimToSize();
                return items.ToArray(typeof(UltraExplorerBarItem)) as UltraExplorerBarItem[];
            }
            return null;
        }

        public int GetLogicalControlHeight()
        {
            int height = this.Height;
            if (this.CurrentStyleSupportsExpandableGroups)
            {
                if (this.HasPainted)
                {
                    height = this.VisibleGroupsManager.ScrollHeight + this.MarginsResolved.Top + this.MarginsResolved.Bottom;
                }
                else
                {
                    // hasPainted is true only around the ScrollHeight read and is reset afterward,
                    // so the control is not left marked as painted.
                    this.hasPainted = true;
                    height = this.VisibleGroupsManager.ScrollHeight + this.MarginsResolved.Top + this.MarginsResolved.Bottom;
                    this.hasPainted = false;
                }

                // For example, ScrollHeight 300 with top and bottom margins of 5 gives 310, and
                // the Office2003 style adds 4 to make 314; XP adds 2, and other styles add
                // nothing.
                if (this.IsViewStyleVisualStudio2005 || this.IsViewStyleOffice2000 || this.IsViewStyleOffice2003)
                    height += 4;
                else if (this.IsViewStyleXP)
                    height += 2;
            }
            else
            {
                // The selected group's visible item area is swapped for its full scroll height:
                // Height 400, ItemAreaHeight 200, ItemAreaScrollHeight 350 gives 550, and
                // SmallImages or LargeImages makes it 551.
                height = this.Height - this.SelectedGroup.ItemAreaHeight + this.SelectedGroup.ItemAreaScrollHeight;
                if (this.SelectedGroup.SettingsResolved.Style == GroupStyle.SmallImages || this.SelectedGroup.SettingsResolved.Style == GroupStyle.LargeImages)
                    height += 1;
            }
            return height;
        }

        public UltraExplorerBarGroup GroupFromPoint(int x, int y)
        {
            return this.GroupFromPoint(new Point(x, y));
        }

        public UltraExplorerBarGroup GroupFromPoint(System.Drawing.Point point)
        {
            UltraExplorerBarGroup group = null;
            UIElement root = this.IsNavigationPaneFlyoutVisible
                ? this.NavigationPaneExpansionManager.FlyoutContainerControlElement
                : this.UIElement;
            UIElement element = root == null ? null : root.ElementFromPoint(point);

            // The deepest element under the point is checked first, so the nearest group or
            // overflow-button ancestor wins; a null root or no match returns null.
            for (; element != null; element = element.Parent)
            {
                GroupUIElement groupElement = element as GroupUIElement;
                NavigationOverflowButtonUIElement overflowButtonElement = element as NavigationOverflowButtonUIElement;
                if (groupElement != null)
                    group = groupElement.Group;
                else if (overflowButtonElement != null)
                    group = overflowButtonElement.Group;

                if (group != null)
                    break;
            }
            return group;
        }

        public UltraExplorerBarItem ItemFromPoint(int x, int y)
        {
            return this.ItemFromPoint(new Point(x, y));
        }

        public UltraExplorerBarItem ItemFromPoint(System.Drawing.Point point)
        {
            // The method returns early if the control has no UIElement, even when the flyout might
            // supply a root.
            if (this.UIElement == null)
                return null;

            UltraExplorerBarItem item = null;
            UIElement root = this.IsNavigationPaneFlyoutVisible
                ? this.NavigationPaneExpansionManager.FlyoutContainerControlElement
                : this.UIElement;
            UIElement element = root == null ? null : root.ElementFromPoint(point);

            for (; element != null; element = element.Parent)
            {
                // Any element derived from ItemUIElementBase counts, and the nearest such ancestor
                // decides the item.
                ItemUIElementBase itemElement = element as ItemUIElementBase;
                if (itemElement != null)
                {
                    item = itemElement.Item;
                    break;
                }
            }
            return item;
        }

        public void LoadFromBinary(System.IO.Stream stream)
        {
            this.LoadHelper(stream, true);
        }

        public void LoadFromBinary(string filename)
        {
            // FileMode.Open throws if the file does not exist; the finally block closes the stream
            // even when loading throws.
            FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            try
            {
                this.LoadHelper(stream, true);
            }
            finally
            {
                stream.Close();
            }
        }

        public void LoadFromXml(System.IO.Stream stream)
        {
            this.LoadHelper(stream, false);
        }

        public void LoadFromXml(string filename)
        {
            FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            // Same pattern as the binary file overload, but the false flag reads the stream as
            // XML.
            try
            {
                this.LoadHelper(stream, false);
            }
            finally
            {
                stream.Close();
            }
        }

        public virtual bool PerformAction(UltraExplorerBarAction actionCode)
        {
            return this.PerformKeyAction(actionCode, false, false);
        }
    }
}
