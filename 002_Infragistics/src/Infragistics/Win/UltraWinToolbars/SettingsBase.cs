/*
 * Holds the display settings shared by toolbars, menus and ribbon parts: five lazily created
 * appearance holders plus three enum settings (tool display style, large images, tool tips). Each
 * appearance property creates its holder on first use, binds it to the owning manager's appearance
 * collection and subscribes to its change events, which OnSubObjectPropChanged turns into
 * property-change notifications under the matching PropertyIds value. Binary serialization writes
 * only non-default entries in GetObjectData and reads them back by name in the protected
 * constructor. A deserialized instance has no owner until Initialize is called, which then binds
 * any holders already read. ToolbarsManager is resolved from the current owner on every access, so
 * the owner set by the constructor or by Initialize drives collection binding and the modification
 * checks in VerifyCanBeModified.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Security.Permissions;
    using Infragistics.Shared;
    using Infragistics.Win;

    using Infragistics.Shared.Serialization;
    using System.Runtime.Serialization;


    /// <summary>
    /// Abstract base for the settings objects. Setters of the enum properties call
    /// VerifyCanBeModified before storing, and every effective change raises NotifyPropChange with
    /// its own PropertyIds value.
    /// </summary>
    public abstract class SettingsBase : SubObjectBase
    {
        /// <summary>
        /// Object that owns these settings. ToolbarsManager and VerifyCanBeModified read its
        /// runtime type. It is null after deserialization until Initialize supplies one.
        /// </summary>
        private object owner;
        /// <summary>
        /// Each of the five holders stays null until its property is read or written, or until
        /// deserialization fills it. Has* and ShouldSerialize* check for null first, so they never
        /// create a holder.
        /// </summary>
        private AppearanceHolder appearanceHolder;
        private AppearanceHolder editAppearanceHolder;
        private AppearanceHolder hotTrackAppearanceHolder;
        private AppearanceHolder pressedAppearanceHolder;
        private AppearanceHolder toolAppearanceHolder;
        /// <summary>
        /// Plain enum settings. Unlike the holders they need no event wiring, and InitializeFrom
        /// copies them field to field.
        /// </summary>
        private ToolDisplayStyle toolDisplayStyle;
        private DefaultableBoolean useLargeImages;
        private DefaultableBoolean showToolTips;
        /// <summary>
        /// Stores the owner only. Holders are created on demand later, so no manager is needed at
        /// construction time.
        /// </summary>
        internal SettingsBase(object owner)
        {
            this.owner = owner;
        }
        /// <summary>
        /// Rebuilds settings from binary serialization data. The owner is left null, and holders
        /// read here are not subscribed to change events; Initialize must be called afterwards to
        /// bind them to a manager and hook their events.
        /// </summary>
        protected SettingsBase(SerializationInfo info, StreamingContext context)
        {
            {
                // Entries are matched by the same names GetObjectData writes. Any name that is
                // absent leaves its field at its initial value, since the writer omits default
                // settings.
                foreach (SerializationEntry e in info)
                {
                    string entryName = e.Name;

                    switch ( entryName )
                    {
                        case "Appearance":
                            this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(e, typeof(AppearanceHolder), this.appearanceHolder);
                            break;
                        case "EditAppearance":
                            this.editAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(e, typeof(AppearanceHolder), this.editAppearanceHolder);
                            break;
                        case "HotTrackAppearance":
                            this.hotTrackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(e, typeof(AppearanceHolder), this.hotTrackAppearanceHolder);
                            break;
                        case "PressedAppearance":
                            this.pressedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(e, typeof(AppearanceHolder), this.pressedAppearanceHolder);
                            break;
                        case "ToolAppearance":
                            this.toolAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(e, typeof(AppearanceHolder), this.toolAppearanceHolder);
                            break;
                        // The tag entry uses the base class's shared name constant and is handled
                        // by its DeserializeTag helper.
                        case TagSerializationName:
                            this.DeserializeTag(e);
                            break;
                        case "ToolDisplayStyle":
                            this.toolDisplayStyle = (ToolDisplayStyle)Utils.DeserializeProperty(e, typeof(ToolDisplayStyle), this.toolDisplayStyle);
                            break;
                        case "UseLargeImages":
                            this.useLargeImages = (DefaultableBoolean)Utils.DeserializeProperty(e, typeof(DefaultableBoolean), this.useLargeImages);
                            break;
                        case "ShowToolTips":
                            this.showToolTips = (DefaultableBoolean)Utils.DeserializeProperty(e, typeof(DefaultableBoolean), this.showToolTips);
                            break;
                        // An unknown entry name only fails the assertion in debug builds. In
                        // release builds it is silently skipped, so extra entries do not stop
                        // loading.
                        default:
                            {
                                Debug.Assert(false, "Unexpected entry name" + e.Name + " in SettingsBase.SettingsBase(SerializationInfo info, StreamingContext context)");
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Writes only the settings whose ShouldSerialize* method reports a non-default value, so
        /// default settings produce an empty entry set apart from whatever SerializeTag adds. The
        /// LinkDemand requires callers to hold the serialization formatter permission.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (this.ShouldSerializeAppearance())
            {
                Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);
            }
            if (this.ShouldSerializeEditAppearance())
            {
                Utils.SerializeProperty(info, "EditAppearance", this.editAppearanceHolder);
            }
            if (this.ShouldSerializeHotTrackAppearance())
            {
                Utils.SerializeProperty(info, "HotTrackAppearance", this.hotTrackAppearanceHolder);
            }
            if (this.ShouldSerializePressedAppearance())
            {
                Utils.SerializeProperty(info, "PressedAppearance", this.pressedAppearanceHolder);
            }
            
            
            if (this.ShouldSerializeToolAppearance())
            {
                Utils.SerializeProperty(info, "ToolAppearance", this.toolAppearanceHolder);
            }
            if (this.ShouldSerializeToolDisplayStyle())
            {
                Utils.SerializeProperty(info, "ToolDisplayStyle", this.toolDisplayStyle);
            }
            if (this.ShouldSerializeUseLargeImages())
            {
                Utils.SerializeProperty(info, "UseLargeImages", this.useLargeImages);
            }
            if (this.ShouldSerializeShowToolTips())
            {
                Utils.SerializeProperty(info, "ShowToolTips", this.showToolTips);
            }
            // Tag is written last through the base class helper, under the name the constructor's
            // TagSerializationName case expects.
            this.SerializeTag(info);
        }
        /// <summary>
        /// Releases all five holders through DisposeAppearanceHolder, which unsubscribes, resets
        /// and clears each field. Only then does base disposal run.
        /// </summary>
        protected override void OnDispose()
        {
            this.DisposeAppearanceHolder(ref this.appearanceHolder);
            this.DisposeAppearanceHolder(ref this.editAppearanceHolder);
            this.DisposeAppearanceHolder(ref this.hotTrackAppearanceHolder);
            this.DisposeAppearanceHolder(ref this.pressedAppearanceHolder);
            this.DisposeAppearanceHolder(ref this.toolAppearanceHolder);
            base.OnDispose();
        }
        /// <summary>
        /// Maps a change raised by one of the holders to the property it belongs to. The source is
        /// compared with each holder's RootAppearance in a fixed order, and only the first match is
        /// reported. A change from any other source is dropped here without notification.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // HasAppearance guards the dereference: a null holder, or one without an appearance,
            // cannot be the source.
            if (this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source)
            {
                this.NotifyPropChange((Enum) PropertyIds.Appearance, propChange);
            }
            else
            {
                if (this.HasEditAppearance && this.editAppearanceHolder.RootAppearance == propChange.Source)
                {
                    this.NotifyPropChange((Enum) PropertyIds.EditAppearance, propChange);
                    return;
                }
                if (this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.RootAppearance == propChange.Source)
                {
                    this.NotifyPropChange((Enum) PropertyIds.HotTrackAppearance, propChange);
                    return;
                }
                if (this.HasPressedAppearance && this.pressedAppearanceHolder.RootAppearance == propChange.Source)
                {
                    this.NotifyPropChange((Enum) PropertyIds.PressedAppearance, propChange);
                    return;
                }
                if (this.HasToolAppearance && this.toolAppearanceHolder.RootAppearance == propChange.Source)
                {
                    this.NotifyPropChange((Enum) PropertyIds.ToolAppearance, propChange);
                }
            }
        }
        /// <summary>
        /// Returns an empty string, so designers and debuggers show no text for these settings.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }
        /// <summary>
        /// The getter never returns a holder-less result. It creates and subscribes the holder on
        /// first read, which means that merely reading this property allocates state. Callers that
        /// only need to test for an appearance should use HasAppearance.
        /// </summary>
        [LocalizedDescriptionAttribute2("LD_SettingsBase_P_Appearance"), LocalizedCategoryAttribute2("LC_Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase Appearance
        {
            get
            {
                // Lazy creation and subscription happen together. A holder that exists is always
                // wired to SubObjectPropChangeHandler, except one filled in by deserialization
                // before Initialize runs.
                if (this.appearanceHolder == null)
                {
                    this.appearanceHolder = new AppearanceHolder();
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                // Called on every access rather than once at creation. ToolbarsManager depends on
                // the current owner, which can change through Initialize after the holder was
                // made.
                ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceHolder, this.ToolbarsManager);
                return this.appearanceHolder.Appearance;
            }
            set
            {
                // Skips the assignment only when a holder exists, already has an appearance, and
                // that appearance equals the new value. For example, assigning the same appearance
                // twice leaves the second call without a notification. The first assignment to an
                // empty holder always goes through, even if the value is null.
                if (((this.appearanceHolder == null) || !this.appearanceHolder.HasAppearance) || (value != this.appearanceHolder.Appearance))
                {
                    if (this.appearanceHolder == null)
                    {
                        this.appearanceHolder = new AppearanceHolder();
                        this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceHolder, this.ToolbarsManager);
                    this.appearanceHolder.Appearance = value;
                    // Raised after the holder has been updated, so listeners that read Appearance
                    // see the new value.
                    this.NotifyPropChange((Enum) PropertyIds.Appearance);
                }
            }
        }
        /// <summary>
        /// Reports whether an appearance has been assigned without creating the holder. It returns
        /// false when the holder is null.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance
        {
            get
            {
                if (this.appearanceHolder != null)
                {
                    return this.appearanceHolder.HasAppearance;
                }
                return false;
            }
        }
        /// <summary>
        /// Returns true only when a holder exists, has an appearance, and the holder itself says it
        /// needs serializing. GetObjectData and ShouldSerialize both rely on this.
        /// </summary>
        protected bool ShouldSerializeAppearance()
        {
            if (this.HasAppearance)
            {
                return this.appearanceHolder.ShouldSerialize();
            }
            return false;
        }
        /// <summary>
        /// Does nothing and raises no notification when there is no appearance. Otherwise it resets
        /// the holder in place, keeping the holder object and its event subscription.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
        {
            if (this.HasAppearance)
            {
                this.appearanceHolder.Reset();
                this.NotifyPropChange((Enum) PropertyIds.Appearance);
            }
        }
        /// <summary>
        /// Same lazy-holder pattern as Appearance, backed by editAppearanceHolder and reported as
        /// PropertyIds.EditAppearance.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), LocalizedCategoryAttribute2("LC_Appearance"), LocalizedDescriptionAttribute2("LD_SettingsBase_P_EditAppearance")]
        public Infragistics.Win.AppearanceBase EditAppearance
        {
            get
            {
                if (this.editAppearanceHolder == null)
                {
                    this.editAppearanceHolder = new AppearanceHolder();
                    this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.editAppearanceHolder, this.ToolbarsManager);
                return this.editAppearanceHolder.Appearance;
            }
            set
            {
                if (((this.editAppearanceHolder == null) || !this.editAppearanceHolder.HasAppearance) || (value != this.editAppearanceHolder.Appearance))
                {
                    if (this.editAppearanceHolder == null)
                    {
                        this.editAppearanceHolder = new AppearanceHolder();
                        this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.editAppearanceHolder, this.ToolbarsManager);
                    this.editAppearanceHolder.Appearance = value;
                    this.NotifyPropChange((Enum) PropertyIds.EditAppearance);
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool HasEditAppearance
        {
            get
            {
                if (this.editAppearanceHolder != null)
                {
                    return this.editAppearanceHolder.HasAppearance;
                }
                return false;
            }
        }
        protected bool ShouldSerializeEditAppearance()
        {
            if (this.HasEditAppearance)
            {
                return this.editAppearanceHolder.ShouldSerialize();
            }
            return false;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetEditAppearance()
        {
            if (this.HasEditAppearance)
            {
                this.editAppearanceHolder.Reset();
                this.NotifyPropChange((Enum) PropertyIds.EditAppearance);
            }
        }
        /// <summary>
        /// Computed flag for the designer. Because of DefaultValue(false), it is written only when
        /// it returns true. That happens only for the manager's MenuSettings or ToolbarSettings on
        /// an inherited manager in design mode when no other setting would be serialized, so an
        /// entry for these settings still appears in designer output.
        /// </summary>
        [DefaultValue(false), Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ForceSerialization
        {
            get
            {
                // All three conditions must hold: a manager is reachable, it is in design mode,
                // and this object is one of its two top-level settings objects. Reference
                // comparison through object avoids any user-defined equality.
                if (this.ToolbarsManager != null && this.ToolbarsManager.IsDesignMode && ((object)this == (object)this.ToolbarsManager.MenuSettings || (object)this == (object)this.ToolbarsManager.ToolbarSettings))
                {
                    InheritanceAttribute inheritanceAttribute = Utilities.GetInheritanceAttribute(this.ToolbarsManager);
                    if ((inheritanceAttribute != null) && (inheritanceAttribute.InheritanceLevel == InheritanceLevel.Inherited))
                    {
                        // For an inherited manager the flag is the inverse of ShouldSerialize. For
                        // example, with every setting at its default, ShouldSerialize is false and
                        // this returns true.
                        return !this.ShouldSerialize();
                    }
                }
                return false;
            }
            // The setter ignores the incoming value, so reading designer-generated code back does
            // not change the computed result.
            set
            {
            }
        }
        /// <summary>
        /// Same lazy-holder pattern as Appearance, backed by hotTrackAppearanceHolder and reported
        /// as PropertyIds.HotTrackAppearance.
        /// </summary>
        [LocalizedDescriptionAttribute2("LD_SettingsBase_P_HotTrackAppearance"), LocalizedCategoryAttribute2("LC_Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase HotTrackAppearance
        {
            get
            {
                if (this.hotTrackAppearanceHolder == null)
                {
                    this.hotTrackAppearanceHolder = new AppearanceHolder();
                    this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackAppearanceHolder, this.ToolbarsManager);
                return this.hotTrackAppearanceHolder.Appearance;
            }
            set
            {
                if (((this.hotTrackAppearanceHolder == null) || !this.hotTrackAppearanceHolder.HasAppearance) || (value != this.hotTrackAppearanceHolder.Appearance))
                {
                    if (this.hotTrackAppearanceHolder == null)
                    {
                        this.hotTrackAppearanceHolder = new AppearanceHolder();
                        this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.hotTrackAppearanceHolder, this.ToolbarsManager);
                    this.hotTrackAppearanceHolder.Appearance = value;
                    this.NotifyPropChange((Enum) PropertyIds.HotTrackAppearance);
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool HasHotTrackAppearance
        {
            get
            {
                if (this.hotTrackAppearanceHolder != null)
                {
                    return this.hotTrackAppearanceHolder.HasAppearance;
                }
                return false;
            }
        }
        protected bool ShouldSerializeHotTrackAppearance()
        {
            if (this.HasHotTrackAppearance)
            {
                return this.hotTrackAppearanceHolder.ShouldSerialize();
            }
            return false;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHotTrackAppearance()
        {
            if (this.HasHotTrackAppearance)
            {
                this.hotTrackAppearanceHolder.Reset();
                this.NotifyPropChange((Enum) PropertyIds.HotTrackAppearance);
            }
        }
        /// <summary>
        /// Same lazy-holder pattern as Appearance, backed by pressedAppearanceHolder and reported
        /// as PropertyIds.PressedAppearance.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), LocalizedDescriptionAttribute2("LD_SettingsBase_P_PressedAppearance"), LocalizedCategoryAttribute2("LC_Appearance")]
        public Infragistics.Win.AppearanceBase PressedAppearance
        {
            get
            {
                if (this.pressedAppearanceHolder == null)
                {
                    this.pressedAppearanceHolder = new AppearanceHolder();
                    this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.pressedAppearanceHolder, this.ToolbarsManager);
                return this.pressedAppearanceHolder.Appearance;
            }
            set
            {
                if (((this.pressedAppearanceHolder == null) || !this.pressedAppearanceHolder.HasAppearance) || (value != this.pressedAppearanceHolder.Appearance))
                {
                    if (this.pressedAppearanceHolder == null)
                    {
                        this.pressedAppearanceHolder = new AppearanceHolder();
                        this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.pressedAppearanceHolder, this.ToolbarsManager);
                    this.pressedAppearanceHolder.Appearance = value;
                    this.NotifyPropChange((Enum) PropertyIds.PressedAppearance);
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool HasPressedAppearance
        {
            get
            {
                if (this.pressedAppearanceHolder != null)
                {
                    return this.pressedAppearanceHolder.HasAppearance;
                }
                return false;
            }
        }
        protected bool ShouldSerializePressedAppearance()
        {
            if (this.HasPressedAppearance)
            {
                return this.pressedAppearanceHolder.ShouldSerialize();
            }
            return false;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPressedAppearance()
        {
            if (this.HasPressedAppearance)
            {
                this.pressedAppearanceHolder.Reset();
                this.NotifyPropChange((Enum) PropertyIds.PressedAppearance);
            }
        }
        /// <summary>
        /// Three-state setting in which DefaultableBoolean.Default counts as unset for
        /// serialization.
        /// </summary>
        [LocalizedDescriptionAttribute2("LD_SettingsBase_P_ShowToolTips"), LocalizedCategoryAttribute2("LC_Behavior")]
        public DefaultableBoolean ShowToolTips
        {
            get
            {
                return this.showToolTips;
            }
            set
            {
                // Assigning the current value returns early, so neither the modification check nor
                // the notification runs.
                if (value != this.showToolTips)
                {
                    // The modification check runs before the enum range check. A locked owner
                    // therefore rejects even an out-of-range value in its own way first.
                    this.VerifyCanBeModified();
                    // Rejects numeric casts that name no member. For example,
                    // (DefaultableBoolean)99 throws InvalidEnumArgumentException and leaves the
                    // field unchanged.
                    if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
                    {
                        throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_45"));
                    }
                    this.showToolTips = value;
                    this.NotifyPropChange((Enum) PropertyIds.ShowToolTips);
                }
            }
        }
        /// <summary>
        /// Any value other than Default is serialized.
        /// </summary>
        protected bool ShouldSerializeShowToolTips()
        {
            return (this.ShowToolTips != DefaultableBoolean.Default);
        }
        /// <summary>
        /// Goes through the setter, so it is subject to VerifyCanBeModified and notifies only when
        /// the value was not already Default.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetShowToolTips()
        {
            this.ShowToolTips = DefaultableBoolean.Default;
        }
        /// <summary>
        /// Same lazy-holder pattern as Appearance, backed by toolAppearanceHolder and reported as
        /// PropertyIds.ToolAppearance.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), LocalizedDescriptionAttribute2("LD_SettingsBase_P_ToolAppearance"), LocalizedCategoryAttribute2("LC_Appearance")]
        public Infragistics.Win.AppearanceBase ToolAppearance
        {
            get
            {
                if (this.toolAppearanceHolder == null)
                {
                    this.toolAppearanceHolder = new AppearanceHolder();
                    this.toolAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.toolAppearanceHolder, this.ToolbarsManager);
                return this.toolAppearanceHolder.Appearance;
            }
            set
            {
                if (((this.toolAppearanceHolder == null) || !this.toolAppearanceHolder.HasAppearance) || (value != this.toolAppearanceHolder.Appearance))
                {
                    if (this.toolAppearanceHolder == null)
                    {
                        this.toolAppearanceHolder = new AppearanceHolder();
                        this.toolAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }
                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.toolAppearanceHolder, this.ToolbarsManager);
                    this.toolAppearanceHolder.Appearance = value;
                    this.NotifyPropChange((Enum) PropertyIds.ToolAppearance);
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool HasToolAppearance
        {
            get
            {
                if (this.toolAppearanceHolder != null)
                {
                    return this.toolAppearanceHolder.HasAppearance;
                }
                return false;
            }
        }
        protected bool ShouldSerializeToolAppearance()
        {
            if (this.HasToolAppearance)
            {
                return this.toolAppearanceHolder.ShouldSerialize();
            }
            return false;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolAppearance()
        {
            if (this.HasToolAppearance)
            {
                this.toolAppearanceHolder.Reset();
                this.NotifyPropChange((Enum) PropertyIds.ToolAppearance);
            }
        }
        /// <summary>
        /// Resolves the manager from the current owner by testing its type in a fixed order, and
        /// the first matching branch decides the result. A direct manager owner is returned as is;
        /// other recognised owners are asked for their ToolbarsManager. A null or unrecognised
        /// owner gives null.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager
        {
            get 
            {
                if (this.owner is UltraToolbarsManager)
                {
                    return (UltraToolbarsManager)this.owner;
                }
                else if (this.owner is UltraToolbarBase)
                {
                    return ((UltraToolbarBase)this.owner).ToolbarsManager;
                }
                else if (this.owner is ToolBase)
                {
                    // For a tool owner, a manager is returned only when its UnderlyingTool is a
                    // PopupMenuTool. Any other tool falls through to the final null.
                    ToolBase tool = this.owner as ToolBase;

                    if (tool != null && tool.UnderlyingTool is PopupMenuTool)
                        return ((PopupMenuTool)tool).ToolbarsManager;
                }
                else if (this.owner is IToolsCollectionOwner)
                {
                    return ((IToolsCollectionOwner)this.owner).ToolbarsManager;
                }
                else if (this.owner is ContextualTabGroup)
                {
                    return ((ContextualTabGroup)this.owner).ToolbarsManager;
                }
                else if (this.owner is Ribbon)
                {
                    return ((Ribbon)this.owner).ToolbarsManager;
                }
                else if (this.owner is RibbonTab)
                {
                    return ((RibbonTab)this.owner).ToolbarsManager;
                }
                else if (this.owner is ApplicationMenuAreaSettings)
                {
                    return ((ApplicationMenuAreaSettings)this.owner).ToolbarsManager;
                }
                else if (this.owner is ContentArea)
                {
                    return ((ContentArea)this.owner).ToolbarsManager;
                }
                
                // Reached for a null owner, an unrecognised owner type, or a tool whose underlying
                // tool is not a popup menu. Callers such as Initialize and ForceSerialization
                // check for null.
                return null; 
            }
        }
        /// <summary>
        /// Follows the same setter rules as ShowToolTips: it skips an unchanged value, checks
        /// modifiability, validates the enum, then stores and notifies.
        /// </summary>
        [LocalizedDescriptionAttribute2("LD_SettingsBase_P_ToolDisplayStyle"), LocalizedCategoryAttribute2("LC_Appearance")]
        public ToolDisplayStyle ToolDisplayStyle
        {
            get
            {
                return this.toolDisplayStyle;
            }
            set
            {
                if (value != this.toolDisplayStyle)
                {
                    this.VerifyCanBeModified();
                    if (!Enum.IsDefined(typeof(ToolDisplayStyle), value))
                    {
                        throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_45"));
                    }
                    this.toolDisplayStyle = value;
                    this.NotifyPropChange((Enum) PropertyIds.ToolDisplayStyle);
                }
            }
        }
        /// <summary>
        /// Reads the field directly and is true for any style other than ToolDisplayStyle.Default.
        /// </summary>
        protected bool ShouldSerializeToolDisplayStyle()
        {
            return (this.toolDisplayStyle != Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.Default);
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetToolDisplayStyle()
        {
            this.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.Default;
        }
        /// <summary>
        /// Follows the same setter rules as ShowToolTips, reported as PropertyIds.UseLargeImages.
        /// </summary>
        [LocalizedDescriptionAttribute2("LD_SettingsBase_P_UseLargeImages"), LocalizedCategoryAttribute2("LC_Appearance")]
        public DefaultableBoolean UseLargeImages
        {
            get
            {
                return this.useLargeImages;
            }
            set
            {
                if (value != this.useLargeImages)
                {
                    this.VerifyCanBeModified();
                    if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
                    {
                        throw new InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_45"));
                    }
                    this.useLargeImages = value;
                    this.NotifyPropChange((Enum) PropertyIds.UseLargeImages);
                }
            }
        }
        protected bool ShouldSerializeUseLargeImages()
        {
            return (this.UseLargeImages != DefaultableBoolean.Default);
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetUseLargeImages()
        {
            this.UseLargeImages = DefaultableBoolean.Default;
        }
        /// <summary>
        /// Exposes the raw owner to the assembly. It is null after deserialization until Initialize
        /// runs.
        /// </summary>
        internal object Owner
        {
            get
            {
                return this.owner;
            }
        }
        /// <summary>
        /// Returns every setting, including the base class tag, to its default. Each Reset* call
        /// raises its own notification only if that setting actually changed, so one call may
        /// produce several notifications.
        /// </summary>
        public virtual void Reset()
        {
            this.ResetAppearance();
            this.ResetEditAppearance();
            this.ResetHotTrackAppearance();
            this.ResetPressedAppearance();
            this.ResetTag();
            this.ResetToolAppearance();
            this.ResetToolDisplayStyle();
            this.ResetUseLargeImages();
            this.ResetShowToolTips();
        }
        internal virtual SettingsBase Clone(object newOwner)
        {
            SettingsBase base2 = null;
            return base2;
        }
        /// <summary>
        /// Takes the field by reference so the field itself is set to null. A later property read
        /// then creates a fresh, newly subscribed holder instead of reusing the reset one.
        /// </summary>
        private void DisposeAppearanceHolder(ref AppearanceHolder appearanceHolder)
        {
            if (appearanceHolder != null)
            {
                appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                appearanceHolder.Reset();
                // Clearing the reference makes HasAppearance-style checks report false for this
                // slot after disposal.
                appearanceHolder = null;
            }
        }
        /// <summary>
        /// Sets the owner and, only when that change makes a manager reachable for the first time,
        /// binds every existing holder to the manager's Appearances collection and subscribes to
        /// its events. For example, a deserialized instance has a null owner, so the check before
        /// the assignment is false. Initialize with a manager-backed owner then wires all holders
        /// read from the stream. Re-initializing from one manager-backed owner to another skips
        /// this block.
        /// </summary>
        protected internal virtual void Initialize(object owner)
        {
            // Captured before the owner is replaced, because ToolbarsManager is recomputed from
            // whatever owner is current.
            bool flag = this.ToolbarsManager != null;
            this.owner = owner;
            // Holders that are still null are left alone; they are created, bound and subscribed
            // lazily by their properties.
            if (!flag && (this.ToolbarsManager != null))
            {
                if (this.appearanceHolder != null)
                {
                    this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                if (this.editAppearanceHolder != null)
                {
                    this.editAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
                    this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                if (this.hotTrackAppearanceHolder != null)
                {
                    this.hotTrackAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
                    this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                if (this.pressedAppearanceHolder != null)
                {
                    this.pressedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
                    this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                if (this.toolAppearanceHolder != null)
                {
                    this.toolAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
                    this.toolAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
            }
        }
        /// <summary>
        /// Copies another settings object's values into this one and does nothing for null.
        /// Appearances are copied only when the source has one, and each is assigned as a clone
        /// through the property setter, which notifies. Appearances the source lacks are left as
        /// they are here. Tag is not copied.
        /// </summary>
        internal virtual void InitializeFrom(SettingsBase settings)
        {
            if (settings != null)
            {
                if (settings.HasAppearance)
                {
                    // Cloning keeps the two settings objects from sharing one appearance instance,
                    // so later edits to either do not show up in the other.
                    this.Appearance = (AppearanceBase) settings.Appearance.Clone();
                }
                if (settings.HasEditAppearance)
                {
                    this.EditAppearance = (AppearanceBase) settings.EditAppearance.Clone();
                }
                if (settings.HasHotTrackAppearance)
                {
                    this.HotTrackAppearance = (AppearanceBase) settings.HotTrackAppearance.Clone();
                }
                if (settings.HasPressedAppearance)
                {
                    this.PressedAppearance = (AppearanceBase) settings.PressedAppearance.Clone();
                }
                
                // Enum settings are written straight to the fields. This bypasses
                // VerifyCanBeModified, the enum range check and change notification.
                this.showToolTips = settings.showToolTips;
                if (settings.HasToolAppearance)
                {
                    this.ToolAppearance = (AppearanceBase) settings.ToolAppearance.Clone();
                }
                this.toolDisplayStyle = settings.toolDisplayStyle;
                this.useLargeImages = settings.useLargeImages;
            }
        }
        /// <summary>
        /// True if any single setting, including the base class tag, differs from its default.
        /// Designers and ForceSerialization use it to decide whether these settings need writing at
        /// all.
        /// </summary>
        protected internal virtual bool ShouldSerialize()
        {
            return (((this.ShouldSerializeAppearance() || this.ShouldSerializeEditAppearance()) || (this.ShouldSerializeHotTrackAppearance() || this.ShouldSerializePressedAppearance())) || ((this.ShouldSerializeTag() || this.ShouldSerializeToolAppearance()) || (this.ShouldSerializeUseLargeImages() || this.ShouldSerializeShowToolTips()) || this.ShouldSerializeToolDisplayStyle()));
        }
        /// <summary>
        /// Delegates the modification check to the owner when it is a toolbar, ribbon group, ribbon
        /// tab or contextual tab group. Each test is independent, and any other owner, or a null
        /// one, passes with no check.
        /// </summary>
        internal void VerifyCanBeModified()
        {
            UltraToolbarBase owner = this.owner as UltraToolbarBase;
            if (owner != null)
            {
                owner.VerifyCanBeModified();
            }
            // Separate if statements rather than else-if, so an owner matching several types would
            // be checked by each matching branch.
            if (this.owner is RibbonGroup)
            {
                ((RibbonGroup)this.owner).VerifyCanBeModified();
            }
            if (this.owner is RibbonTab)
            {
                ((RibbonTab)this.owner).VerifyCanBeModified();
            }
            if (this.owner is ContextualTabGroup)
            {
                ((ContextualTabGroup)this.owner).VerifyCanBeModified();
            }
        }
    }
}
