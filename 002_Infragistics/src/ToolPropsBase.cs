/*
 * Holds the display settings shared by a toolbar tool: a small and a large appearance set,
 * caption, display style, key tip, width limits and a tag. It reports each change through
 * NotifyPropChange. The serialization constructor reads entries by name, and GetObjectData writes
 * only the values whose ShouldSerialize check passes, so the two must use the same entry names.
 * Each setter asks the owning tool through VerifyCanBeModified before it stores a changed value.
 * When the tool's ShouldSerializeWidthProperties is false, the width getters report the tool's
 * resolved width and the width setters throw. MergeAppearance picks an appearance set by image
 * size and a member by phase and location, then merges it into the caller's data.
 */
using System;using System.Globalization;using System.Diagnostics;using System.ComponentModel;using System.Drawing;using System.Windows.Forms;using System.Collections.Specialized;using System.Runtime.Serialization;using System.Security;using System.Security.Permissions;using System.ComponentModel.Design.Serialization;using System.Reflection;using Infragistics.Shared;using Infragistics.Shared.Serialization;namespace Infragistics.Win.UltraWinToolbars{public abstract class ToolPropsBase:SubObjectBase{
/// <summary>
/// Both appearance sets are created lazily, so null here means the set was never read or
/// deserialized.
/// </summary>
private ToolAppearances appearancesSmall;
private ToolAppearances appearancesLarge;
private ToolDisplayStyle displayStyle;
internal ToolPropsBase(){}
/// <summary>
/// Entries are matched by name, so their order does not matter, and unrecognized names are ignored.
/// Appearance fields stay null unless an entry supplies them, which keeps them lazy.
/// </summary>
protected ToolPropsBase(SerializationInfo info,StreamingContext context):base(){
SerializationInfoEnumerator e=info.GetEnumerator();
while(e.MoveNext()){SerializationEntry serEntry=e.Current;switch(serEntry.Name){
// A null default is passed because no appearance object exists yet.
case"AppearancesSmall":this.appearancesSmall=(ToolAppearances)Utils.DeserializeProperty(serEntry,typeof(ToolAppearances),null);break;
case"AppearancesLarge":this.appearancesLarge=(ToolAppearances)Utils.DeserializeProperty(serEntry,typeof(ToolAppearances),null);break;
case"Caption":this.caption=(string)Utils.DeserializeProperty(serEntry,typeof(string),this.caption);break;
case"DisplayStyle":
this.displayStyle=(ToolDisplayStyle)Utils.DeserializeProperty(serEntry,typeof(ToolDisplayStyle),this.displayStyle);break;
case"MaxWidth":
this.maxWidth=(int)Utils.DeserializeProperty(serEntry,typeof(int),this.maxWidth);break;
case"MinWidth":
this.minWidth=(int)Utils.DeserializeProperty(serEntry,typeof(int),this.minWidth);break;
// The tag entry name is a constant, so it can serve as a case label, and the tag is read by its
// own helper.
case TagSerializationName:
DeserializeTag(serEntry);break;
case"Width":
this.width=(int)Utils.DeserializeProperty(serEntry,typeof(int),this.width);break;
case"KeyTip":this.keyTip=(string)Utils.DeserializeProperty(serEntry,typeof(string),this.keyTip);break;
}}}
/// <summary>
/// Writes only non-default values, using the same names the serialization constructor matches, so a
/// round trip restores exactly what was written.
/// </summary>
protected virtual void GetObjectData(SerializationInfo info,StreamingContext context){
if(this.ShouldSerializeAppearancesSmall()){Utils.SerializeProperty(info,"AppearancesSmall",this.appearancesSmall);}
if(this.ShouldSerializeAppearancesLarge()){Utils.SerializeProperty(info,"AppearancesLarge",this.appearancesLarge);}
if(this.ShouldSerializeCaption()){Utils.SerializeProperty(info,"Caption",this.caption);}
if(this.ShouldSerializeDisplayStyle()){Utils.SerializeProperty(info,"DisplayStyle",this.displayStyle);}
if(this.ShouldSerializeMaxWidth()){Utils.SerializeProperty(info,"MaxWidth",this.maxWidth);}
if(this.ShouldSerializeMinWidth()){Utils.SerializeProperty(info,"MinWidth",this.minWidth);}
if(this.ShouldSerializeWidth()){Utils.SerializeProperty(info,"Width",this.width);}
SerializeTag(info);
if(this.ShouldSerializeKeyTip())Utils.SerializeProperty(info,"KeyTip",this.keyTip);}
/// <summary>
/// Concrete subclasses supply the owning tool. The code below treats a null Tool as having no owner
/// and imposing no width restrictions.
/// </summary>
protected internal abstract ToolBase Tool{get;}
protected internal abstract UltraToolbarsManager ToolbarsManager{get;}
/// <summary>
/// DirtyMetricsIfNeeded runs before the notification, so the metrics version is already bumped when
/// listeners hear of the change. Changes from any other source are not handled here.
/// </summary>
protected override void OnSubObjectPropChanged(PropChangeInfo propChange){
if(propChange.Source==this.appearancesSmall){this.DirtyMetricsIfNeeded(propChange);
this.NotifyPropChange(PropertyIds.AppearancesSmall,propChange);}
else if(propChange.Source==this.appearancesLarge){this.DirtyMetricsIfNeeded(propChange);this.NotifyPropChange(PropertyIds.AppearancesLarge,propChange);}
}
/// <summary>
/// Returns an empty string whatever the property values are.
/// </summary>
public override string ToString(){return string.Empty;}
/// <summary>
/// Reading this property creates the set and subscribes to its change event, so after the first
/// read HasAppearancesSmall is true. Callers that must not create it check HasAppearancesSmall
/// first.
/// </summary>
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
[LocalizedDescriptionAttribute2("LD_ToolPropsBase_P_AppearancesSmall")]
[LocalizedCategoryAttribute2("LC_Appearance")]
public ToolAppearances AppearancesSmall{get{if(this.appearancesSmall==null){this.appearancesSmall=new ToolAppearances(this);this.appearancesSmall.SubObjectPropChanged+=new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);}return this.appearancesSmall;}}
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public bool HasAppearancesSmall{get{return(null!=this.appearancesSmall);}}
/// <summary>
/// A set that was never created counts as default, and checking it does not create it.
/// </summary>
protected bool ShouldSerializeAppearancesSmall(){
return this.appearancesSmall==null?false:this.appearancesSmall.ShouldSerialize();
}
[EditorBrowsable(EditorBrowsableState.Advanced)]
public void ResetAppearancesSmall(){
// The existing object is cleared rather than discarded. No notification is raised when no set
// exists.
if(this.appearancesSmall!=null){this.appearancesSmall.Reset();
this.NotifyPropChange(PropertyIds.AppearancesSmall);}
}
[LocalizedDescriptionAttribute2("LD_ToolPropsBase_P_AppearancesLarge")]
[LocalizedCategoryAttribute2("LC_Appearance")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
public ToolAppearances AppearancesLarge{get{if(this.appearancesLarge==null){this.appearancesLarge=new ToolAppearances(this);this.appearancesLarge.SubObjectPropChanged+=new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);}return this.appearancesLarge;}}
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public bool HasAppearancesLarge{get{return(null!=this.appearancesLarge);}}
protected bool ShouldSerializeAppearancesLarge(){
return this.appearancesLarge==null?false:this.appearancesLarge.ShouldSerialize();}
[EditorBrowsable(EditorBrowsableState.Advanced)]
public void ResetAppearancesLarge(){
if(this.appearancesLarge!=null){this.appearancesLarge.Reset();
this.NotifyPropChange(PropertyIds.AppearancesLarge);}
}
/// <summary>
/// -1 marks a width value that was never set. The ShouldSerialize checks below rely on this.
/// </summary>
private int width=-1;
private int minWidth=-1;
private int maxWidth=-1;
private string caption=string.Empty;
[LocalizedDescriptionAttribute2("LD_ToolPropsBase_P_Caption")]
[LocalizedCategoryAttribute2("LC_Data")]
[Localizable(true)]
public string Caption{get{return this.caption;}set{if(this.caption!=value){
// The check runs before the assignment, so if it throws, the caption is left unchanged.
this.VerifyCanBeModified();
this.caption=value;
this.NotifyPropChange(PropertyIds.Caption);
}}}
[EditorBrowsable(EditorBrowsableState.Advanced)]
protected internal bool ShouldSerializeCaption(){return !ToolbarsManagerUtilities.IsNullOrEmpty(this.caption);}
[EditorBrowsable(EditorBrowsableState.Advanced)]
public void ResetCaption(){
this.Caption=string.Empty;
}
[LocalizedDescriptionAttribute2("LD_ToolPropsBase_P_DisplayStyle")]
[LocalizedCategoryAttribute2("LC_Appearance")]
public ToolDisplayStyle DisplayStyle{get{return this.displayStyle;}set{if(value!=this.displayStyle){
this.VerifyCanBeModified();
// IsDefined rejects integers cast to the enum that match no member. The check only runs when the
// value actually differs.
if(!System.Enum.IsDefined(typeof(ToolDisplayStyle),value))
throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_45"));
this.displayStyle=value;this.NotifyPropChange(PropertyIds.DisplayStyle);
}}}
protected internal bool ShouldSerializeDisplayStyle(){
return this.displayStyle!=ToolDisplayStyle.Default;
}
[EditorBrowsable(EditorBrowsableState.Advanced)]
public void ResetDisplayStyle(){
this.DisplayStyle=ToolDisplayStyle.Default;
}
private string keyTip;
[LocalizedCategoryAttribute2("LC_Data")]
[LocalizedDescriptionAttribute2("LD_ToolPropsBase_P_KeyTip")]
[Localizable(true)]
public string KeyTip{get{return this.keyTip;}set{ToolbarsManagerUtilities.ValidateKeyTip(ref value);if(value!=this.keyTip){
this.VerifyCanBeModified();
this.keyTip=value;
this.NotifyPropChange(PropertyIds.KeyTip);
}}}
[EditorBrowsable(EditorBrowsableState.Never)]
public bool ShouldSerializeKeyTip(){return this.keyTip!=null;}
[EditorBrowsable(EditorBrowsableState.Advanced)]
public void ResetKeyTip(){this.KeyTip=null;}
[LocalizedDescriptionAttribute2("LD_ToolPropsBase_P_MaxWidth")]
[LocalizedCategoryAttribute2("LC_Appearance")]
public int MaxWidth{get{
// When the tool does not keep its own width properties, all three width getters return the same
// WidthResolved value.
if(this.Tool!=null&&!this.Tool.ShouldSerializeWidthProperties)return this.Tool.WidthResolved;
return this.maxWidth;
}
set{
// This throws even when the new value equals the stored one, because the check comes before the
// comparison.
if(this.Tool!=null&&!this.Tool.ShouldSerializeWidthProperties)
throw new System.InvalidOperationException(
SR.GetString("LER_Exception_7",this.Tool.GetType().ToString()));
if(this.maxWidth!=value){
this.VerifyCanBeModified();
this.maxWidth=value;
this.NotifyPropChange(PropertyIds.MaxWidth);
}}}
protected internal bool ShouldSerializeMaxWidth(){
// Example: a maxWidth of -1 or a tool with width properties disabled produces no MaxWidth entry.
return this.Tool!=null&&this.Tool.ShouldSerializeWidthProperties&&this.maxWidth!=-1;
}
[EditorBrowsable(EditorBrowsableState.Advanced)]
public void ResetMaxWidth(){if(this.Tool.ShouldSerializeWidthProperties)this.MaxWidth=-1;}
[LocalizedDescriptionAttribute2("LD_ToolPropsBase_P_MinWidth")]
[LocalizedCategoryAttribute2("LC_Appearance")]
public int MinWidth{get{
if(this.Tool!=null&&!this.Tool.ShouldSerializeWidthProperties)return this.Tool.WidthResolved;
return this.minWidth;
}
set{
if(this.Tool!=null&&!this.Tool.ShouldSerializeWidthProperties)
throw new System.InvalidOperationException(
SR.GetString("LER_Exception_8",this.Tool.GetType().ToString()));
if(this.minWidth!=value){
this.VerifyCanBeModified();
this.minWidth=value;
this.NotifyPropChange(PropertyIds.MinWidth);
}}}
protected internal bool ShouldSerializeMinWidth(){
return this.Tool!=null&&this.minWidth!=-1;
}
[EditorBrowsable(EditorBrowsableState.Advanced)]
public void ResetMinWidth(){if(this.Tool.ShouldSerializeWidthProperties)this.MinWidth=-1;}
[LocalizedDescriptionAttribute2("LD_ToolPropsBase_P_Width")]
[LocalizedCategoryAttribute2("LC_Appearance")]
public int Width{get{
if(this.Tool!=null&&!this.Tool.ShouldSerializeWidthProperties)return this.Tool.WidthResolved;
return this.width;
}
set{
if(this.Tool!=null&&!this.Tool.ShouldSerializeWidthProperties)
throw new System.InvalidOperationException(
SR.GetString("LER_Exception_9",this.Tool.GetType().ToString()));
if(this.width!=value){
this.VerifyCanBeModified();
this.width=value;
this.NotifyPropChange(PropertyIds.Width);
}}}
protected internal bool ShouldSerializeWidth(){
// Any negative width is skipped here, not only -1. For example, -5 is not written.
return this.Tool!=null&&this.Tool.ShouldSerializeWidthProperties&&this.width>=0;
}
[EditorBrowsable(EditorBrowsableState.Advanced)]
public void ResetWidth(){if(this.Tool.ShouldSerializeWidthProperties)this.Width=-1;}
/// <summary>
/// Each reset raises its own notification when it changes something, so one Reset can raise
/// several.
/// </summary>
public virtual void Reset(){
this.ResetAppearancesSmall();this.ResetAppearancesLarge();
this.ResetCaption();
this.ResetDisplayStyle();
this.ResetMaxWidth();this.ResetMinWidth();
this.ResetTag();
this.ResetWidth();this.ResetKeyTip();}
/// <summary>
/// True as soon as any property is non-default, and the remaining checks are short-circuited.
/// </summary>
protected internal virtual bool ShouldSerialize(){return this.ShouldSerializeAppearancesSmall()||this.ShouldSerializeAppearancesLarge()||this.ShouldSerializeCaption()||this.ShouldSerializeDisplayStyle()||this.ShouldSerializeMaxWidth()||this.ShouldSerializeMinWidth()||this.ShouldSerializeTag()||this.ShouldSerializeWidth()||this.ShouldSerializeKeyTip();}
/// <summary>
/// A SharedProps instance bumps its own metrics version. Any other instance routes the bump through
/// its tool's SharedProps, and with no tool nothing is bumped.
/// </summary>
internal void BumpToolMetricsVersion(){
if(this is SharedProps){
((SharedProps)this).BumpMetricsVersion();
}else if(this.Tool!=null){
this.Tool.SharedProps.BumpMetricsVersion();}}
/// <summary>
/// Re-attaches only appearance sets that already exist, and sets that do not exist yet are not
/// created.
/// </summary>
internal virtual void Initialize(ToolBase tool){
if(this.appearancesSmall!=null)this.appearancesSmall.Initialize(this);
if(this.appearancesLarge!=null)this.appearancesLarge.Initialize(this);
}
/// <summary>
/// Fields are assigned directly, so the copy raises no notifications and skips VerifyCanBeModified.
/// </summary>
internal void InitializeFrom(ToolPropsBase sourceProps){
// The Has checks avoid creating empty sets on the source. Reading this.AppearancesSmall creates
// the target set when it is needed.
if(sourceProps.HasAppearancesSmall)this.AppearancesSmall.InitializeFrom(sourceProps.AppearancesSmall);
if(sourceProps.HasAppearancesLarge)this.AppearancesLarge.InitializeFrom(sourceProps.AppearancesLarge);
this.displayStyle=sourceProps.DisplayStyle;
// Width values are copied only when the source's getters return its stored fields and not the
// tool's WidthResolved.
if(sourceProps.Tool==null||sourceProps.Tool.ShouldSerializeWidthProperties){
this.maxWidth=sourceProps.MaxWidth;
this.minWidth=sourceProps.MinWidth;
this.width=sourceProps.Width;}
this.caption=sourceProps.Caption;
this.InitializeTag(sourceProps.Tag);}
internal void MergeAppearance(ToolBase.AppearanceResolutionPhase phase,ref AppearanceData appearance,ref AppearancePropFlags requestedProps,bool largeImages,bool onMenu,bool onToolbar,bool onRibbonGroup){
// Chooses the large or small set by the largeImages flag. If that set was never created,
// toolAppearances is null and nothing is merged.
ToolAppearances toolAppearances=(largeImages)?(this.HasAppearancesLarge?this.AppearancesLarge:null):(this.HasAppearancesSmall?this.AppearancesSmall:null);
switch(phase){
case ToolBase.AppearanceResolutionPhase.Hot:
// Location flags are checked in priority order: menu, then toolbar, then ribbon group, then the
// general appearance. For example, onMenu and onToolbar both true merges only the menu appearance.
if(onMenu){
if(toolAppearances!=null&&toolAppearances.HasHotTrackAppearanceOnMenu)
toolAppearances.HotTrackAppearanceOnMenu.MergeData(ref appearance,ref requestedProps);}
else if(onToolbar){
if(toolAppearances!=null&&toolAppearances.HasHotTrackAppearanceOnToolbar)
toolAppearances.HotTrackAppearanceOnToolbar.MergeData(ref appearance,ref requestedProps);}
else if(onRibbonGroup){
if(toolAppearances!=null&&toolAppearances.HasHotTrackAppearanceOnRibbonGroup)
toolAppearances.HotTrackAppearanceOnRibbonGroup.MergeData(ref appearance,ref requestedProps);}
else{
if(toolAppearances!=null&&toolAppearances.HasHotTrackAppearance)
toolAppearances.HotTrackAppearance.MergeData(ref appearance,ref requestedProps);}
break;
case ToolBase.AppearanceResolutionPhase.Pressed:
if(onMenu){
if(toolAppearances!=null&&toolAppearances.HasPressedAppearanceOnMenu)
toolAppearances.PressedAppearanceOnMenu.MergeData(ref appearance,ref requestedProps);}
else if(onToolbar){
if(toolAppearances!=null&&toolAppearances.HasPressedAppearanceOnToolbar)
toolAppearances.PressedAppearanceOnToolbar.MergeData(ref appearance,ref requestedProps);}
else if(onRibbonGroup){
if(toolAppearances!=null&&toolAppearances.HasPressedAppearanceOnRibbonGroup)
toolAppearances.PressedAppearanceOnRibbonGroup.MergeData(ref appearance,ref requestedProps);}
else{
if(toolAppearances!=null&&toolAppearances.HasPressedAppearance)
toolAppearances.PressedAppearance.MergeData(ref appearance,ref requestedProps);}
break;
case ToolBase.AppearanceResolutionPhase.Resolved:
if(onMenu){
if(toolAppearances!=null&&toolAppearances.HasAppearanceOnMenu)
toolAppearances.AppearanceOnMenu.MergeData(ref appearance,ref requestedProps);}
else if(onToolbar){
if(toolAppearances!=null&&toolAppearances.HasAppearanceOnToolbar)
toolAppearances.AppearanceOnToolbar.MergeData(ref appearance,ref requestedProps);}
else if(onRibbonGroup){
if(toolAppearances!=null&&toolAppearances.HasAppearanceOnRibbonGroup)
toolAppearances.AppearanceOnRibbonGroup.MergeData(ref appearance,ref requestedProps);}
else{
if(toolAppearances!=null&&toolAppearances.HasAppearance)
toolAppearances.Appearance.MergeData(ref appearance,ref requestedProps);}
break;
// Any other phase merges nothing and leaves the appearance and requested flags untouched.
default:
break;
}
}
/// <summary>
/// Without an owning tool there is nothing to consult, so every change is allowed.
/// </summary>
internal void VerifyCanBeModified(){
if(this.Tool!=null)this.Tool.VerifyCanBeModified();
}
/// <summary>
/// FindTrigger(null) finds the change that started the chain. Only Image or Appearance changes bump
/// the metrics version, so a plain color change does not.
/// </summary>
private void DirtyMetricsIfNeeded(PropChangeInfo change){PropChangeInfo trigger=change.FindTrigger(null);if(trigger.PropId is AppearancePropIds){
AppearancePropIds appProp=(AppearancePropIds)trigger.PropId;
if(appProp==AppearancePropIds.Image||appProp==AppearancePropIds.Appearance){this.BumpToolMetricsVersion();}}
}
}
}
