/*
 * Support types for an explorer bar control, covering group dragging, focus tracking, group-hosted
 * panels and serialization. GroupDragDropInfo holds the dragged group, the target group, a
 * Previous or Next position and an allow flag. It treats a drop as invalid when either group is
 * missing, when both are the same group, or when the dragged group already sits on that side of
 * the target, such as visible index 3 dropped Previous of index 4. An ArrayList subclass finds its
 * first or last group or item entry, and ActiveControlInfo records a focused control with its
 * group.
 */
using System;using Infragistics.Win.UltraWinExplorerBar;namespace Infragistics.Win.UltraWinExplorerBar{using System.Windows.Forms;
using System.Drawing;using System.ComponentModel;internal class
GroupDragDropInfo{private UltraExplorerBarGroup dragGroup;private UltraExplorerBarGroup dropGroup
;private ItemPosition dropPosition=ItemPosition.Next;private bool allowDrop=true;internal
GroupDragDropInfo(){}internal UltraExplorerBarGroup DragGroup{get{return dragGroup;}set{dragGroup=value;}}internal
 UltraExplorerBarGroup DropGroup{get{return dropGroup;}set{dropGroup=value;}}internal bool AllowDrop{get{return allowDrop;}set{allowDrop=value;}}internal ItemPosition DropPosition{get{return dropPosition;}set{dropPosition=value;}
}internal bool IsCurrentDropPositionValid{get{if(DragGroup==null||DropGroup==null
)return false;if((object)DragGroup==(object)DropGroup)return false;if(DropPosition==ItemPosition.Previous&&
DragGroup.VisibleIndex==DropGroup.VisibleIndex-1)return false;if(DropPosition==ItemPosition.Next&&DragGroup.VisibleIndex==DropGroup.VisibleIndex+1)return false;return true;
}}internal void Reset(){dragGroup=null;dropGroup=null;dropPosition=ItemPosition.Next;allowDrop=true;}}internal
 class ActivateableGroupsAndItemsArrayList:System.Collections.ArrayList{private
 UltraExplorerBar explorerBar;public ActivateableGroupsAndItemsArrayList(UltraExplorerBar
 explorerBar,int capacity):base(capacity){this.explorerBar=explorerBar;}public object FirstActivateableGroupOrItem
{get{for(int i=0;i<Count;i++){UltraExplorerBarGroup group=this[i]as UltraExplorerBarGroup;
// Scans forward and returns the first entry that is either a group or an item. Entries of any
// other type, and null entries, are skipped because both as casts yield null for them. An empty
// list, or one holding neither kind, returns null. The result is typed object, so callers must
// test which of the two kinds they got.
if(group!=null)return group;UltraExplorerBarItem item=this[i]as UltraExplorerBarItem;if
(item!=null)return item;}return null;}}public object LastActivateableGroupOrItem
{get{for(int i=Count-1;i>=0;i--){UltraExplorerBarGroup group=this[i]as UltraExplorerBarGroup;
// Mirror of the forward scan, starting at Count-1 and stepping down to 0. For a list holding
// [group A, null, item B], the forward scan returns A and this one returns B. For a list with a
// single group or item, both scans return that entry.
if(group!=null)return group;UltraExplorerBarItem item=this[i]as UltraExplorerBarItem;if
(item!=null)return item;}return null;}}}}namespace Infragistics.Win.UltraWinExplorerBar{using System.Windows.Forms;
using System.Drawing;internal class ActiveControlInfo{private Control activeControl;private UltraExplorerBarGroup groupContainingActiveControl;
/// <summary>
/// SetData changes state for only two combinations. A non-null control with a non-null group stores
/// both, and two nulls clear both, which is what Reset relies on. A control without a group returns
/// early, and a group without a control fails the outer test, so in either case the previous pair
/// is kept. As a result the two fields never hold one value without the other.
/// </summary>
public Control ActiveControl{get{return activeControl;}}public UltraExplorerBarGroup GroupContainingActiveControl
{get{return groupContainingActiveControl;}}public void Reset(){SetData(null,null);}public void SetData(Control
 activeControl,UltraExplorerBarGroup groupContainingActiveControl){if((activeControl
!=null)||(groupContainingActiveControl==null)){if((activeControl!=null)&&(groupContainingActiveControl==null))
return;this.activeControl=activeControl;this.groupContainingActiveControl=groupContainingActiveControl;}}}}namespace
 Infragistics.Win.UltraWinExplorerBar{using System.Windows.Forms;using System.
Drawing;using System.Collections;[System.ComponentModel.Designer(
"Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControlDesigner, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb"
)][System.ComponentModel.Design.Serialization.DesignerSerializer("Infragistics.Shared.Serialization.UltraCodeDomSerializer, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb"
, "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"
)][System.ComponentModel.ToolboxItem(false)]public class UltraExplorerBarContainerControl
:Infragistics.Win.IGPanel,Infragistics.Shared.Serialization.ICodeDomSerializableEX
,Infragistics.Shared.Serialization.ICodeDomSerializable,Infragistics.Win.UltraWinDock.IDockableControl,IEmbeddedControl{UltraExplorerBar
 explorerBar; UltraExplorerBarGroup group;string lastGroupKey=string.Empty;int lastGroupIndex=-1;Rectangle lastDisplayRectPainted;
/// <summary>
/// AllPaintingInWmPaint makes the background pass run from the paint message rather than a separate
/// erase message, and UserPaint lets the control draw itself, so OnPaintBackground and OnPaint
/// below both run on each repaint. OnPaint raises the Paint event through RaisePaintEvent instead
/// of calling the base method. OnPaintBackground falls back to the base background only when
/// PaintBackground reports that it did not draw.
/// </summary>
public UltraExplorerBarContainerControl(){this.SetStyle(ControlStyles.AllPaintingInWmPaint
,true);this.SetStyle(ControlStyles.UserPaint,true);}private void DrawBackColorHelper(Graphics g
,ref AppearanceData appData,Control control,Rectangle rect,Rectangle clip,int leftOffset,int topOffset
){Point origin=g.RenderingOrigin;if(leftOffset!=0||topOffset!=0){g.TranslateTransform(-leftOffset,
-topOffset);g.RenderingOrigin=new Point(-leftOffset,-topOffset);clip.Offset(leftOffset,topOffset);}DrawUtility.DrawBackColor
(control,g,ref appData,rect,clip,group.EnabledResolved,ExplorerBar.AlphaBlendMode);g.RenderingOrigin=origin;
// Initialize is called with the owning bar and group. Passing a null group while one is attached
// first copies that group's Key and Index into the saved fields, then drops the reference. The
// copy has to happen before the assignment below, because afterwards the old group can no longer
// be reached. Switching straight from one group to another saves nothing.
g.TranslateTransform(leftOffset,topOffset);}internal void Initialize(UltraExplorerBar explorerBar,
UltraExplorerBarGroup group){if(group==null&&this.group!=null){lastGroupKey=this.group.Key;lastGroupIndex=this.group.Index;}
// While a group is attached, LastGroupIndex and LastGroupKey read it live. After a detach they
// return the saved values, so a group at Index 2 detached with Initialize(bar, null) still reports
// 2; before any detach the index is -1. PaintBackground, further down, skips drawing when there is
// no bar, group or parent collection. When CanSubclass is false, it invalidates the whole control,
// children excluded, if the DisplayRectangle changed since the last paint and differs from the
// client area. If the group element is missing, it rebuilds and updates the bar's element tree
// before painting the transparent background.
this.explorerBar=explorerBar;this.group=group;}internal UltraExplorerBar ExplorerBar{get{return explorerBar;
}}internal UltraExplorerBarGroup Group{get{return group;}}internal int LastGroupIndex
{get{if(group!=null)return group.Index;return lastGroupIndex;}}internal string LastGroupKey{get
{if(group!=null)return group.Key;return lastGroupKey;}}[System.ComponentModel.Browsable(false)
][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)
][System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden
)]public override Color BackColor{get{return base.BackColor;}set{base.BackColor
=value;}}protected override void OnPaint(PaintEventArgs e){RaisePaintEvent(this,
e);}private bool PaintBackground(PaintEventArgs e){if(ExplorerBar==null||group==null)return false;if(group==null
||group.ParentCollection==null)return false;if(!CanSubclass){if(!lastDisplayRectPainted.IsEmpty&&lastDisplayRectPainted!=
this.DisplayRectangle&&this.ClientRectangle!=this.DisplayRectangle)this.Invalidate
(false);lastDisplayRectPainted=this.DisplayRectangle;}UIElement groupElement=UltraExplorerBarUtility.GetGroupUIElement
(group);if(groupElement==null&&ExplorerBar!=null&&ExplorerBar.UIElement!=null){ExplorerBar.UIElement.DirtyChildElements
(false);ExplorerBar.UIElement.VerifyChildElements(true);ExplorerBar.Update();}PaintTransparentBackground
(e.Graphics,e.ClipRectangle);return true;}protected override void OnPaintBackground
(PaintEventArgs e){if(!PaintBackground(e))base.OnPaintBackground(e);}void Infragistics.Shared.Serialization.ICodeDomSerializable.AfterDeserialize
(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager
){}void Infragistics.Shared.Serialization.ICodeDomSerializable.BeforeSerialize(Infragistics.Shared.Serialization.CodeDomSerializationInfo
 serializationInfo){}void Infragistics.Shared.Serialization.ICodeDomSerializable.AfterSerialize
(Infragistics.Shared.Serialization.CodeDomSerializationInfo serializationInfo){}
/// <summary>
/// The serialization callbacks here and just above have empty bodies, so serializing this panel
/// runs no extra logic through them. AllowDocking always returns false. OwningElement returns null
/// when there is no group, or when the bar is missing, disposed, disposing or has no UI element.
/// Otherwise it first verifies the bar's child elements so the group's element is current, then
/// returns that element's ItemAreaInnerUIElement descendant, which may still be null.
/// </summary>
void Infragistics.Shared.Serialization.ICodeDomSerializableEX.AfterDeserializationCompleted
(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager
){}void Infragistics.Shared.Serialization.ICodeDomSerializableEX.AfterSerializationCompleted
(System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager
){}bool Infragistics.Win.UltraWinDock.IDockableControl.AllowDocking{get{return false
;}}UIElement IEmbeddedControl.OwningElement
{get{UIElement owningElement=null;if(group!=null&&explorerBar!=
null&&!explorerBar.IsDisposed&&!explorerBar.Disposing&&explorerBar.UIElement!=null){explorerBar.UIElement.VerifyChildElements
(true);UIElement groupElement=UltraExplorerBarUtility.GetGroupUIElement
(group);if(groupElement!=null)owningElement=groupElement.GetDescendant(typeof(ItemAreaInnerUIElement
));}return owningElement;}}}[System.Serializable
][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced
)]public sealed class UltraExplorerBarStreamer:System.Runtime.Serialization.ISerializable
{private UltraExplorerBar explorerBar;internal AppearanceHolder appearanceHolder;internal
 AppearancesCollection appearances;internal UIElementBorderStyle
 borderStyle;internal UltraExplorerBarGroupsCollection groups;internal UltraExplorerBarGroupSettings
 groupSettings;internal UltraExplorerBarItemSettings itemSettings;internal Margins
 margins;internal ScrollbarStyle scrollbars;internal StateButtonCheckStyle stateButtonCheckStyle;
/// <summary>
/// Each field holds the value of one serialized property of the bar. Fields without an initializer
/// start at their type's default: null for the collection, settings and appearance fields, and zero
/// for enums. They keep that value when the stream lacks the matching entry.
/// </summary>
internal UltraExplorerBarStyle style;internal DefaultableBoolean useLargeGroupHeaderImages
;internal UltraExplorerBarViewStyle viewStyle;internal AppearanceHolder navigationSplitterAppearanceHolder
;internal AppearanceHolder navigationOverflowButtonAreaAppearanceHolder;internal
 DefaultableBoolean acceptsFocus;internal Infragistics.Win.UltraWinScrollBar.ScrollBarLook
 scrollBarLook;internal bool useLargeNavigationOverflowButtonImages;internal AutoScrollStyle
 autoScrollStyle;internal SelectedGroupSerializer selectedGroup;internal bool animationEnabled=true;internal AnimationSpeed animationSpeed
=AnimationSpeed.Medium;internal int columnCount=1;internal int columnSpacing=5;
/// <summary>
/// Field initializers run before the body of either constructor, so the deserialization
/// constructor's own assignments of these defaults repeat them. If a default is changed in one
/// place but not the other, deserialized instances end up with the constructor body's value. The
/// flyout sizes start as Size.Empty, and the navigation pane defaults are read from static members
/// of UltraExplorerBar.
/// </summary>
internal int groupSpacing=15;internal System.Drawing.Size imageSizeLarge=new System.Drawing.Size(32
,32);internal System.Drawing.Size imageSizeSmall=new System.Drawing.Size(16,16);internal
 System.Drawing.Color imageTransparentColor=System.Drawing.Color.Transparent;internal
 bool showDefaultContextMenu=true;internal int maxNavigationGroupHeaders=-1;internal
 int navigationCurrentGroupAreaMinHeight=UltraExplorerBar.DEFAULT_NAVIGATION_CURRENT_GROUP_AREA_MIN_HEIGHT
;internal bool navigationCurrentGroupAreaHeaderVisible=true;internal bool navigationAllowGroupReorder
=true;internal Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState navigationPaneExpandedState
=UltraExplorerBar.defaultNavigationPaneExpandedState;internal Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpansionMode
 navigationPaneExpansionMode=UltraExplorerBar.defaultNavigationPaneExpansionMode
;internal int navigationPaneExpansionThreshold=UltraExplorerBar.defaultNavigationPaneExpansionThreshold
;internal System.Drawing.Size navigationPaneFlyoutMinimumSize=System.Drawing.Size.Empty;internal
 System.Drawing.Size navigationPaneFlyoutMaximumSize=System.Drawing.Size.Empty;internal
 System.Drawing.Size navigationPaneFlyoutSize=System.Drawing.Size.Empty;internal
 bool navigationOverflowButtonAreaVisible=true;internal UltraExplorerBarStreamer(
UltraExplorerBar explorerBar){this.explorerBar=explorerBar;}private UltraExplorerBarStreamer(System.Runtime.Serialization.SerializationInfo
 info,System.Runtime.Serialization.StreamingContext context){animationEnabled=true
;animationSpeed=AnimationSpeed.Medium;columnCount=1;columnSpacing=5;groupSpacing
=15;imageSizeLarge=new System.Drawing.Size(32,32);imageSizeSmall=new System.Drawing.Size
(16,16);imageTransparentColor=System.Drawing.Color.Transparent;showDefaultContextMenu
=true;maxNavigationGroupHeaders=-1;navigationCurrentGroupAreaMinHeight=UltraExplorerBar.DEFAULT_NAVIGATION_CURRENT_GROUP_AREA_MIN_HEIGHT
;navigationCurrentGroupAreaHeaderVisible=true;navigationAllowGroupReorder=true;
navigationPaneExpandedState=UltraExplorerBar.defaultNavigationPaneExpandedState;
navigationPaneExpansionMode=UltraExplorerBar.defaultNavigationPaneExpansionMode;
// Entries are walked with the info's enumerator instead of being requested by name, because
// SerializationInfo.GetValue throws when a name is absent. This way, a stream missing any property
// keeps the default set above, and an entry whose name matches no case is ignored.
navigationPaneExpansionThreshold=UltraExplorerBar.defaultNavigationPaneExpansionThreshold
;navigationPaneFlyoutMinimumSize=System.Drawing.Size.Empty;navigationPaneFlyoutMaximumSize
=System.Drawing.Size.Empty;navigationPaneFlyoutSize=System.Drawing.Size.Empty;navigationOverflowButtonAreaVisible
=true;System.Runtime.Serialization.SerializationInfoEnumerator enumerator=info.GetEnumerator
();while(enumerator.MoveNext()){System.Runtime.Serialization.SerializationEntry entry=enumerator.Current;
// The switch compares entry names ordinally and case-sensitively. The names are the property names
// rather than the field names: for example, NavigationMaxGroupHeaders fills
// maxNavigationGroupHeaders and Appearance fills appearanceHolder. Each case passes its field's
// current value as the third argument to DeserializeProperty and casts the result back. For value
// types, that unboxing cast throws if the returned object is of another type.
string entryName=entry.Name;string key=entryName;switch(key){case"AcceptsFocus":acceptsFocus=(DefaultableBoolean
)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry,typeof(DefaultableBoolean
),acceptsFocus);break;case"AnimationEnabled":animationEnabled=(bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(bool),animationEnabled);break;case"AnimationSpeed":animationSpeed=(AnimationSpeed
)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry,typeof(AnimationSpeed
),animationSpeed);break;case"Appearance":appearanceHolder=(AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(AppearanceHolder),appearanceHolder);break;case"Appearances":appearances
=(AppearancesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(AppearancesCollection),appearances);break;case"AutoScrollStyle":autoScrollStyle
=(AutoScrollStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry
,typeof(AutoScrollStyle),autoScrollStyle);break;case"BorderStyle":borderStyle=(
UIElementBorderStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(UIElementBorderStyle),borderStyle
);break;case"ColumnCount":columnCount=(int)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(int),columnCount);break;case"ColumnSpacing":columnSpacing=(int)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(int),columnSpacing);break;case"Groups":groups=(UltraExplorerBarGroupsCollection
)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry,typeof(UltraExplorerBarGroupsCollection
),groups);break;case"GroupSettings":groupSettings=(UltraExplorerBarGroupSettings
)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry,typeof(UltraExplorerBarGroupSettings
),groupSettings);break;case"GroupSpacing":groupSpacing=(int)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(int),groupSpacing);break;case"ImageSizeLarge":imageSizeLarge=(System.Drawing.Size
)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry,typeof(System.Drawing.Size
),imageSizeLarge);break;case"ImageSizeSmall":imageSizeSmall=(System.Drawing.Size
)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry,typeof(System.Drawing.Size
),imageSizeSmall);break;case"ImageTransparentColor":imageTransparentColor=(System.Drawing.Color
)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry,typeof(System.Drawing.Color
),imageTransparentColor);break;case"ItemSettings":itemSettings=(UltraExplorerBarItemSettings
)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry,typeof(UltraExplorerBarItemSettings
),itemSettings);break;case"Margins":margins=(Margins
)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry,typeof(Margins
),margins);break;case"NavigationAllowGroupReorder":navigationAllowGroupReorder=(bool
)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry,typeof(bool),navigationAllowGroupReorder
);break;case"NavigationMaxGroupHeaders":maxNavigationGroupHeaders=(int)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(int),maxNavigationGroupHeaders);break;case"NavigationCurrentGroupAreaHeaderVisible"
:navigationCurrentGroupAreaHeaderVisible=(bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(bool),navigationCurrentGroupAreaHeaderVisible);break;case"NavigationCurrentGroupAreaMinHeight"
:navigationCurrentGroupAreaMinHeight=(int)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(int),navigationCurrentGroupAreaMinHeight);break;case"NavigationSplitterAppearance"
:navigationSplitterAppearanceHolder=(AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(AppearanceHolder),navigationSplitterAppearanceHolder);break;case"NavigationOverflowButtonAreaAppearance"
:navigationOverflowButtonAreaAppearanceHolder=(AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(AppearanceHolder),navigationOverflowButtonAreaAppearanceHolder);break;
// SelectedGroup differs from the other cases: it passes null rather than the field and converts
// with as, so a result of another type leaves the field null instead of throwing. GetObjectData
// writes nothing when explorerBar is null, as it is for every instance built by the
// deserialization constructor, since only the internal constructor sets it. Otherwise the bar
// writes the entries through SerializationHelper. SelectedGroupSerializer copies a group's Index
// and Key at construction and dereferences the group, so it needs a non-null one.
case"ScrollBarLook":scrollBarLook=(Infragistics.Win.UltraWinScrollBar.ScrollBarLook
)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry,typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarLook
),scrollBarLook);break;case"Scrollbars":scrollbars=(ScrollbarStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(ScrollbarStyle),scrollbars);break;case"ShowDefaultContextMenu":showDefaultContextMenu
=(bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry,typeof(bool
),showDefaultContextMenu);break;case"StateButtonCheckStyle":stateButtonCheckStyle
=(StateButtonCheckStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(StateButtonCheckStyle),stateButtonCheckStyle);break;case"Style":style
=(UltraExplorerBarStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(UltraExplorerBarStyle),style);break;case"UseLargeGroupHeaderImages":
useLargeGroupHeaderImages=(DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(DefaultableBoolean),useLargeGroupHeaderImages);break;case"UseLargeNavigationOverflowButtonImages"
:useLargeNavigationOverflowButtonImages=(bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(bool),useLargeNavigationOverflowButtonImages);break;case"ViewStyle":
viewStyle=(UltraExplorerBarViewStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(UltraExplorerBarViewStyle),viewStyle);break;case"NavigationPaneExpandedState"
:navigationPaneExpandedState=(Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState
)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry,typeof(Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState
),navigationPaneExpandedState);break;case"NavigationPaneExpansionMode":navigationPaneExpansionMode
=(Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpansionMode)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpansionMode),navigationPaneExpansionMode
);break;case"NavigationPaneExpansionThreshold":navigationPaneExpansionThreshold=
(int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry,typeof(int
),navigationPaneExpansionThreshold);break;case"NavigationPaneFlyoutMaximumSize"
:navigationPaneFlyoutMaximumSize=(System.Drawing.Size)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(System.Drawing.Size),navigationPaneFlyoutMaximumSize);break;case"NavigationPaneFlyoutMinimumSize"
:navigationPaneFlyoutMinimumSize=(System.Drawing.Size)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(System.Drawing.Size),navigationPaneFlyoutMinimumSize);break;case"NavigationOverflowButtonAreaVisible"
:navigationOverflowButtonAreaVisible=(bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(bool),navigationOverflowButtonAreaVisible);break;case"SelectedGroup"
:selectedGroup=Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry,
typeof(SelectedGroupSerializer),null) as SelectedGroupSerializer;break;case"NavigationPaneFlyoutSize"
:navigationPaneFlyoutSize=(System.Drawing.Size)Infragistics.Shared.Serialization.Utils.DeserializeProperty
(entry,typeof(System.Drawing.Size),navigationPaneFlyoutSize);break;}}}[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand
,Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter
)]void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo
 info,System.Runtime.Serialization.StreamingContext context){if(explorerBar==null)return
;explorerBar.SerializationHelper(info,context);}[System.Serializable]internal class SelectedGroupSerializer
{internal string key;internal int index=-1;internal SelectedGroupSerializer(UltraExplorerBarGroup
 group){index=group.Index;key=group.Key;}}}}
