/*
 * Models one ribbon tab. It owns a lazily created group collection and tab and group settings
 * objects, and it reaches its ribbon and toolbars manager only through the tab collection it was
 * added to. It may join a contextual tab group, looked up by key once the tab sits on a ribbon.
 * Public setters call VerifyCanBeModified and then raise NotifyPropChange, and changes in child
 * sub-objects bubble up through OnSubObjectPropChanged. For MDI merging, InternalSetUnderlyingTab
 * binds a parent tab to a child tab and borrows the child's settings, while MergeMdiChildTab folds
 * the child's groups in by key. Appearance is resolved in ordered phases across tab, contextual
 * group and ribbon settings, and per-style defaults fill whatever is left.
 */
#region Using directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;


using ComponentModel = System.ComponentModel;
using Design = System.ComponentModel.Design;
using Reflection = System.Reflection;
using Runtime = System.Runtime;
using Serialization = System.Runtime.Serialization;


using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.AppStyling;
#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region RibbonTab Class

	/// <summary>
	/// <see cref="Ribbon"/> tabs contain <see cref="RibbonGroup"/> objects which each contain a set of <see cref="ToolBase"/> objects.  
	/// </summary>
	[Serializable()]
    [TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.RibbonTab.RibbonTabConverter))]
	public class RibbonTab : KeyedSubObjectBase, Win.UltraWinTabs.ITabItem, ISerializable, IDeserializationCallback, IKeyTipProvider, IKeyTipContainer
	{

        #region RibbonTabConverter class

        /// <summary>
        /// Used to convert instances of RibbonTab to code statements in the design-time environment.
        /// </summary>
        public class RibbonTabConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Overridden. Returns whether this converter can convert the object to the specified type, using the specified context.
            /// </summary>
            /// <param name="context">An System.ComponentModel.ITypeDescriptorContext that provides a format context.</param>
            /// <param name="destinationType">A Type that represents the type you want to convert to. </param>
            /// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // check destination type to see if we can convert it
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    return true;

                // return the base's return value if we can't convert
                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Overridden. Converts the given value object to the specified type, using the specified context and culture information.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
            /// <param name="culture">A CultureInfo.</param>
            /// <param name="value">The Object to convert.</param>
            /// <param name="destinationType">The type to convert the value parameter to</param>
            /// <returns>An Object that represents the converted value.</returns>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                // check to see if the destination was InstanceDescriptor
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                {
                    // the type of the RibbonTab
                    Type type = value.GetType();

                    // get a constructor that takes a string
                    System.Reflection.ConstructorInfo ci = type.GetConstructor(new Type[] { typeof(string) });

                    // create a constructor
                    RibbonTab tab = (RibbonTab)value;
                    
                    // return the constructor
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { tab.Key }, false);
                }
                
                // let the baseclass do its processing
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }

        #endregion // RibbonTabConverter class

		#region Constants

        /// <summary>
        /// A null caption is the default, so ShouldSerialize treats any non-null caption as a
        /// change worth saving, including an empty string.
        /// </summary>
        private const string            DefaultCaption      = null;
		/// <summary>
		/// Visible defaults to true, which is why GetObjectData writes the Visible entry only when
		/// it is false and the serialization constructor sets true before reading entries.
		/// </summary>
		private const bool				DefaultVisible		= true;
        /// <summary>
        /// A null key tip is the default; GetObjectData and ShouldSerialize both compare against
        /// null, so an empty key tip string would still be saved.
        /// </summary>
        private const string            DefaultKeyTip = null;
        /// <summary>
        /// Merge order 0 is the default; GetObjectData skips MergeOrder when it equals this value
        /// and Reset restores it.
        /// </summary>
        private const int               DEFAULT_MERGEORDER = 0;
		#endregion // Constants

        /// <summary>
        /// Returns true if the object should be serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerialize()
        {
			// Returns true as soon as any one property differs from its default or any owned
			// sub-object (groups, tag, group settings, tab settings) reports it needs saving; a
			// tab with every value at its default returns false.
			return
                this.caption != DefaultCaption ||			
                this.visible != DefaultVisible ||
                this.contextualTabGroup != null ||
                this.ShouldSerializeGroups() ||
                this.ShouldSerializeTag() ||
                this.ShouldSerializeGroupSettings() ||
                this.ShouldSerializeSettings() ||
                this.keyTip != DefaultKeyTip ||
                this.MergeOrder != DEFAULT_MERGEORDER;
        }

        /// <summary>
        /// Resets all properties to default values.
        /// </summary>
        public void Reset()
        {
			// Reset goes through the public setters, so each step runs VerifyCanBeModified and
			// raises its own change notification when the value actually changes; on an inherited
			// tab at design time the first setter that changes a value throws
			// NotSupportedException before later steps run.
			this.Caption                = DefaultCaption;
			this.Visible				= DefaultVisible;
            this.ContextualTabGroup     = null;
            this.ResetTag();
            this.ResetGroupSettings();
            // In design mode with inherited groups, ResetGroups removes only the groups this tab
            // added and keeps the inherited ones; otherwise every group is cleared.
            this.ResetGroups();
			this.ResetSettings();
            this.KeyTip = DefaultKeyTip;
            this.MergeOrder = DEFAULT_MERGEORDER;
		}

		#region Data Members

        /// <summary>
        /// Holds the caption read and written directly by construction, deserialization, MDI merge
        /// initialization and cloning, all of which bypass the Caption setter and its notification.
        /// </summary>
        internal string			caption;
        private ContextualTabGroup contextualTabGroup;
        private RibbonGroupCollection groups;
        private RibbonGroupSettings groupSettings;
        /// <summary>
        /// Normally owned by this tab, but while an underlying tab is attached it refers to that
        /// tab's settings object, and after detaching it is null until the Settings getter creates
        /// a new one.
        /// </summary>
        internal RibbonTabSettings settings;
        /// <summary>
        /// Cached position in the parent collection; -1 means unknown, and the Index getter
        /// re-checks it on every read before trusting it.
        /// </summary>
        private int index = -1;
        /// <summary>
        /// Cached position in the parent collection's VisibleTabs list, revalidated by the
        /// VisibleIndex getter on each read.
        /// </summary>
        private int visibleIndex = -1;
        /// <summary>
        /// Storage for the value the tab manager keeps through ITabItem.Tag; it is separate from
        /// the public Tag that is serialized.
        /// </summary>
        private object tabItemTag = null;
        /// <summary>
        /// Cached position of this tab within its contextual group's Tabs list, revalidated by
        /// ContextualTabGroupIndex.
        /// </summary>
        private int tabGroupIndex = -1;
        /// <summary>
        /// Layout item for the tab page, created on first access to Layout.
        /// </summary>
        private RibbonTabPageLayoutItem layout;
        /// <summary>
        /// Key of the contextual tab group, kept so the group can be looked up after
        /// deserialization or once the tab reaches a ribbon.
        /// </summary>
        private string contextualTabGroupKey;
		/// <summary>
		/// Scroll offset stored for the tab; only read and written through ScrollPosition here.
		/// </summary>
		private int scrollPosition;
        private string keyTip;
        /// <summary>
        /// When true, CanBeModified refuses edits at design time so VerifyCanBeModified throws.
        /// </summary>
        private bool inherited = false;
		/// <summary>
		/// Set once the tab is marked inherited while it already has groups; ResetGroups relies on
		/// it to keep inherited groups in design mode.
		/// </summary>
		private bool hasInheritedGroups = false;
        private RibbonTabItemAccessibleObject tabItemAccessibleObject;
        /// <summary>
        /// Recomputed by every appearance resolution; true only when the Office2007 non-selected
        /// hot-tracked default gradient supplied all three back color properties.
        /// </summary>
        private bool isDefaultNonSelectedHotTrackedAppearance = false;
        private int mergeOrder = DEFAULT_MERGEORDER;
        private bool visible = DefaultVisible;

        /// <summary>
        /// Marks a tab that exists to receive a child tab during MDI merge; such a tab is hidden
        /// while it has no underlying tab.
        /// </summary>
        private bool isMdiMergeTab = false;
        
        /// <summary>
        /// The child tab currently merged into this one; assigned only through
        /// InternalSetUnderlyingTab (and copied by CloneForRibbonCustomization).
        /// </summary>
        private RibbonTab underlyingTab = null;

        /// <summary>
        /// Set by OnAddedToCollection and cleared by OnRemovedFromCollection; Ribbon,
        /// ToolbarsManager and every lookup that needs them return null while it is null.
        /// </summary>
        private RibbonTabCollection parentCollection;

        /// <summary>
        /// Result of the AttachedParentTab search; only a found tab is cached, and
        /// ClearCachedMdiInfo drops it when the MDI parent manager detaches.
        /// </summary>
        private RibbonTab cachedAttachedParentTab;

        internal const string MDI_MERGE_RIBBONTAB_PREFIX_KEY = "_mdichild.merge.ribbontab.key_";
        /// <summary>
        /// Delegate created once by UnderlyingRibbonTabPropChangedHandler and reused when
        /// subscribing to and unsubscribing from the underlying tab.
        /// </summary>
        private SubObjectPropChangeEventHandler underlyingRibbonTabPropChangedHandler;

        /// <summary>
        /// This tab's own stock flag; the IsStockItem property reads and writes the underlying
        /// tab's flag instead while one is attached.
        /// </summary>
        private bool isStockItem = false;
        private object ribbonCustomizedImage;
        private object ribbonCustomizedStockImage;

        /// <summary>
        /// Lowercase key of the child tab this tab was merged with when
        /// SynchronizeRibbonCustomizationMergedTabKey last ran during a ribbon customization.
        /// </summary>
        private string ribbonCustomizationMergedTabKey;
        /// <summary>
        /// Created on first access through NonAutogenerateMergeGroupKeys; GetParentGroupToMergeWith
        /// refuses to create merge groups for the keys it lists.
        /// </summary>
        private List<string> nonAutogenerateMergeGroupKeys;
		#endregion Data Members

		#region Constructors

        /// <summary>
        /// Initializes a new <see cref="RibbonTab"/>
        /// </summary>
        /// <param name="key"><see cref="RibbonTab.Key"/></param>
        public RibbonTab(string key) 
			: this(key, key)
        {
		}

        /// <summary>
        /// Initializes a new <see cref="RibbonTab"/>
        /// </summary>
        /// <param name="key"><see cref="RibbonTab.Key"/></param>
        /// <param name="caption"><see cref="RibbonTab.Caption"/></param>
        public RibbonTab(string key, string caption)
			: base(key)
        {
            // The caption is assigned to the field, so construction raises no notification and
            // runs no modification check.
            this.caption = caption;
        }

        /// <summary>
        /// Constructor for serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected RibbonTab(SerializationInfo info, StreamingContext context)
        {
            // Visible must start as true because GetObjectData omits the entry when the value is
            // true; with no Visible entry present the tab stays visible.
            visible = true; // default value

            // Entries are read in whatever order they were stored, and names the switch does not
            // list are skipped without error.
            SerializationInfoEnumerator e = info.GetEnumerator();

			while (e.MoveNext())
			{
				SerializationEntry entry = e.Current;

				switch (entry.Name)
				{
					case "Caption":
                        this.caption = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.caption);
						break;
					case "ContextualTabGroup":
                        this.contextualTabGroup = (ContextualTabGroup)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(ContextualTabGroup), this.contextualTabGroup);
						break;
					case "ContextualTabGroupKey":
                        // Only the key is read here; the group object is looked up later by
                        // InitializeSerializedObjectsFromKey once the tab reaches a ribbon.
                        this.contextualTabGroupKey = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.contextualTabGroupKey);
						break;
					case "GroupSettings":
                        this.groupSettings = (RibbonGroupSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(RibbonGroupSettings), this.groupSettings);
						break;
					case "Settings":
                        this.settings = (RibbonTabSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(RibbonTabSettings), this.settings);
						break;
					case "Groups":
                        this.groups = (RibbonGroupCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(RibbonGroupCollection), this.groups);
						break;
					case "Visible":
                        this.visible = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.visible);
						break;
					case "Key":
                        // Uses the Key setter rather than a field, so when the value changes each
                        // group in the collection is told of the new key; the getter of Groups
                        // creates an empty collection if no Groups entry has been read yet.
                        this.Key = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.Key);
						break;                        
					case RibbonTab.TagSerializationName:
						this.DeserializeTag(entry);
						break;
                    case "KeyTip":
                        this.keyTip = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.keyTip);
                        break;
                    case "MergeOrder":
                        this.mergeOrder = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.mergeOrder);
                        break;

                    case "IsMdiMergeTab":
                        this.isMdiMergeTab = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.isMdiMergeTab);
                        break;

                    case "IsStockItem":
                        // Goes through the IsStockItem setter, so when the value is true and a
                        // RibbonCustomizedImage entry was read earlier, that image is moved into
                        // the stock image slot; if the image entry comes later it stays a
                        // customized image.
                        this.IsStockItem = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), false);
                        break;

                    case "RibbonCustomizedImage":
                        // Read as an untyped object because the stored value may be a string or an
                        // Image, the two cases CloneForRibbonCustomization copies.
                        this.ribbonCustomizedImage = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
                        break;

                    case "RibbonCustomizedStockImage":
                        this.ribbonCustomizedStockImage = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
                        break;

                    case "RibbonCustomizationMergedTabKey":
                        this.ribbonCustomizationMergedTabKey = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.ribbonCustomizationMergedTabKey);
                        break;

                    case "NonAutogenerateMergeGroupKeys":
                        // The stored object is cast straight to List of string; GetObjectData only
                        // writes it when the list has at least one key.
                        this.nonAutogenerateMergeGroupKeys = (List<string>)Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(entry);
                        break;
				}
			}
        }

        /// <summary>
        /// Builds a tab with the MDI merge flag set; such a tab reports IsHiddenByMdiMerge as true
        /// until InternalSetUnderlyingTab attaches a child tab.
        /// </summary>
        internal RibbonTab( string key, string caption, bool isMdiMergeTab )
            : this(key,caption)
        {
            this.isMdiMergeTab = isMdiMergeTab;
        }
		#endregion // Constructors

		#region ITabItem Members

        bool ITabItem.AllowMoving
        {
            get
            {
                // Moving is allowed only for a tab that is on a ribbon whose tab provider allows
                // moving; a tab outside any ribbon cannot be moved.
                if (null != this.Ribbon &&
                    this.Ribbon.TabProvider.AllowTabMoving)
                    return true;

                return false;
            }
        }

        bool ITabItem.Enabled
        {
            get 
            {
                return true;
            }
        }

        int ITabItem.FixedWidth
        {
            get
            {
                return 0;
            }
        }

        bool ITabItem.HotTrack
        {
            get
            {
                return true;
            }
        }

        System.Drawing.Size ITabItem.ImageSize
        {
            get
            {
                // Image space is reported only when HasTabImage finds an image set in some tab
                // settings or style role; otherwise Size.Empty is returned, even when a ribbon
                // exists.
                if (this.Ribbon != null && 
                    this.HasTabImage())
                    return this.Ribbon.ImageSize;
                return Size.Empty;
            }
        }

        int ITabItem.Index
        {
            get
            {
                // The tab manager sees the position among visible tabs, not the index in the full
                // Tabs collection; a hidden tab reports -1.
                return this.VisibleIndex;
            }
        }

        object ITabItem.Tag
        {
            get
            {
                // Returns the tab manager's private value, not the tab's public Tag.
                return this.tabItemTag;
            }

            set
            {
                this.tabItemTag = value;
            }
        }

        string ITabItem.Text
        {
            get
            {
                return this.Caption;
            }
        }

        string ITabItem.ToolTipText
        {
            get
            {
                return null;
            }
        }

        bool ITabItem.Visible
        {
            get
            {
                // Uses the resolved visibility that counts customize mode, MDI merge hiding and
                // the contextual group's visibility.
                return this.VisibleResolved;
            }
        }

        AccessibleObject ITabItem.AccessibilityObject
        {
            get
            {
                // The accessible object is created once, tied to the ribbon the tab is on at the
                // first request; the tab must already be on a ribbon, since the constructor reads
                // ribbon.TabManager.
                if (null == this.tabItemAccessibleObject)
                    this.tabItemAccessibleObject = new RibbonTabItemAccessibleObject(Ribbon, this);
                return this.tabItemAccessibleObject.AccessibleObject;
            }
        }

        void ITabItem.ResolveAppearance(TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Passes along the state the tab manager supplies instead of asking the tab provider,
            // as the public overloads do.
            this.ResolveTabItemAppearance(ref appearance, ref requestedProps, state);
        }
        #endregion // ITabItem Members

		#region Properties

        /// <summary>
        /// Returns the <see cref="RibbonTab"/> in the <see cref="Ribbon"/> that the current <see cref="RibbonTab"/> is merged with. Returns <b>Null</b> (<b>Nothing</b> in VB) if the <see cref="RibbonTab"/> is not an mdi merge tab or hasn't been merged in the <see cref="Ribbon"/>.
        /// </summary>
        /// <value>Returns the <see cref="RibbonTab"/> in the <see cref="Ribbon"/> that the current <see cref="RibbonTab"/> is merged with.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonTab AttachedParentTab
        {
            get
            {
                // Only a successful search is cached, so while no parent tab is found the search
                // runs again on every read.
                if ( null == this.cachedAttachedParentTab )
                {
                    // Without a ribbon, and therefore without a manager, there is nothing to
                    // attach to.
                    UltraToolbarsManager myToolbarsManager = this.ToolbarsManager;
                    if ( null == myToolbarsManager )
                        return null;

                    UltraToolbarsManager parentMgr = myToolbarsManager.MdiParentManager;
                    // The tab counts as attached only while its manager is the active MDI child of
                    // a parent manager.
                    if ( parentMgr == null || parentMgr.ActiveMdiChildManager != myToolbarsManager )
                        return null;

                    // The first pass looks for the parent tab that has this tab as its
                    // UnderlyingTab, which is the tab MDI merging bound to it.
                    foreach ( RibbonTab tab in parentMgr.Ribbon.Tabs )
                    {
                        if ( tab.UnderlyingTab == this )
                        {
                            this.cachedAttachedParentTab = tab;
                            break;
                        }
                    }

                    // When no parent tab is bound to this tab, a second pass matches by lowercase
                    // interned key, so keys differing only in case match.
                    if (this.cachedAttachedParentTab == null)
                    {
                        string key = this.KeyLowercaseInterned;

                        foreach ( RibbonTab tab in parentMgr.Ribbon.Tabs )
                        {
                            if (tab.KeyLowercaseInterned == key)
                            {
                                this.cachedAttachedParentTab = tab;
                                break;
                            }
                        }
                    }
                }

                return this.cachedAttachedParentTab;
            }
        }

        /// <summary>
        /// Phases in which the appearance of a tab item is resolved.
        /// </summary>
        internal enum AppearanceResolutionPhase
        {
            /// <summary>
            /// The order of these members does not set resolution order; ResolveTabItemAppearance
            /// calls the phases as HotTrackSelected, HotTrack, Active, Selected, Tab, then Final.
            /// </summary>
            Active,
            Selected,
            HotTrack,
            HotTrackSelected,
            Tab,
            Final,
        }

        /// <summary>
        /// Returns or sets the text on the tab item for a <see cref="RibbonTab"/>.
        /// </summary>
        /// <seealso cref="RibbonTab.Key"/>
        [LocalizedDescriptionAttribute2("LD_RibbonTab_P_Caption")]
        [LocalizedCategoryAttribute2("LC_Appearance")]
        [Localizable(true)]
        [DefaultValue(DefaultCaption)]
        public string Caption
        {
            get
            {
                return this.caption;
            }

            set
            {
                // Assigning the current value is a no-op, so no dirtying or notification occurs.
                if (value == this.caption)
                    return;

                // The check runs before the field changes, so a refused edit leaves the caption
                // unchanged.
                this.VerifyCanBeModified();
                this.caption = value;
                // Asks the ribbon to dirty this tab item with invalidation and a text change flag,
                // so its size is reconsidered for the new text; nothing happens off a ribbon.
                this.DirtyTabItem(true, true, false);

                this.NotifyPropChange(PropertyIds.Caption);
            }
        }

        /// <summary>
        /// Called when a RibbonTab is added to a collection.
        /// </summary>
        /// <param name="primaryCollection"></param>
        protected override void OnAddedToCollection(KeyedSubObjectsCollectionBase primaryCollection)
        {
            // Collections other than a RibbonTabCollection are ignored completely, without calling
            // the base method.
            RibbonTabCollection tabs = primaryCollection as RibbonTabCollection;
            if (tabs == null)
                return;

			base.OnAddedToCollection(primaryCollection);

            // The parent collection must be set before Initialize, because Initialize finds the
            // toolbars manager through Ribbon, which is read from this field.
            this.parentCollection = tabs;

            // initialize...
            this.Initialize();

            
			// Initialize skips key lookup when there is no manager, so the stored contextual group
			// key is resolved here whenever the ribbon is reachable.
			if (null != this.contextualTabGroupKey)
				this.InitializeSerializedObjectsFromKey();

			// A group assigned before the tab was in a collection was not given the tab, because
			// the setter adds only when PrimaryCollection is set; this adds it now if the group's
			// list lacks it.
			if (null != this.contextualTabGroup && this.ContextualTabGroupIndex < 0)
				this.contextualTabGroup.Tabs.Add(this);
		}

        /// <summary>
        /// Called when the object is disposed
        /// </summary>
        protected override void OnDispose()
        {
			// Detaches through the setter so the group's Tabs list loses this tab; a group already
			// disposed is left alone.
			if (null != this.contextualTabGroup && !this.contextualTabGroup.Disposed)
				this.ContextualTabGroup = null;

			// Disposes the owned sub-objects; when an underlying tab is attached, the settings
			// references point to that tab's objects and those are disposed as well.
			if (null != this.groups)
				this.groups.Dispose();

			if (null != this.settings)
				this.Settings.Dispose();

			if (null != this.groupSettings)
				this.GroupSettings.Dispose();

			base.OnDispose();
		}

        /// <summary>
        /// Called when a RibbonTab is removed from a collection
        /// <seealso cref="RibbonTab.OnAddedToCollection"/>
        /// </summary>
        /// <param name="primaryCollection"></param>
        protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase primaryCollection)
        {
            // reset the parent collection
            if (primaryCollection == this.parentCollection)
                this.parentCollection = null;

            // After this call Ribbon and ToolbarsManager return null, so every lookup that goes
            // through them stops working until the tab is added again.
            base.OnRemovedFromCollection(primaryCollection);
        }



        /// <summary>
        /// Called when a SubObject of this instance is already marked dirty but is changing again.
        /// </summary>
        /// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Translates a change from a child sub-object into a change of this tab, tagged with
			// the matching property id.
			PropertyIds propId;

			if (propChange.Source == this.groups)
				propId = PropertyIds.Groups;
			else if (propChange.Source == this.groupSettings)
			{
				// A group settings change is inspected first so that a CanCollapse change
				// invalidates every group layout before listeners are told.
				this.ProcessGroupSettingsChange(propChange.Trigger);
				propId = PropertyIds.GroupSettings;
			}
			else if (propChange.Source == this.settings)
				propId = PropertyIds.Settings;
			else
				propId = (PropertyIds)(-1);

			// Sources that are not groups, group settings or tab settings are still forwarded,
			// with a property id of -1.
			this.NotifyPropChange(propId, propChange);
		}

		/// <summary>
		/// Gets or sets if the object is considered inherited from the base collection of tabs. If inherited, certain actions are not allowed.
		/// </summary>
		internal bool Inherited
		{
			get { return this.inherited; }
			set 
			{ 
				// Only the true case touches the groups: every existing group is marked inherited
				// and hasInheritedGroups is set; setting false leaves groups and that flag
				// unchanged.
				this.inherited = value;

				// Groups added after the tab was marked inherited are not marked here.
				if (value && null != this.groups && this.groups.Count > 0)
				{
					this.hasInheritedGroups = true;

					for (int i = 0; i < this.Groups.Count; ++i)
						this.Groups[i].Inherited = true;
				}
			}
		}

        internal bool IsDefaultNonSelectedHotTrackedAppearance
        {
            get
            {
                return this.isDefaultNonSelectedHotTrackedAppearance;
            }
        }

        /// <summary>
        /// Returns whether the tab is <b>hidden</b> as a result of an MDI merge operation.
        /// </summary>
        /// <seealso cref="RibbonGroup.IsHiddenByMdiMerge"/>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public bool IsHiddenByMdiMerge
        {
            get
            {
                // A merge tab with no child tab attached is hidden; every other tab, and a merge
                // tab with a child attached, reports false.
                if (this.isMdiMergeTab && this.underlyingTab == null)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Returns whether this tab is a MDI merge tab, i.e. whether it gets merged when attached to a MDI manager. If not then the child's tab is always shown when the child forms becomes active.
        /// </summary>
        internal bool IsMdiMergeTab
        {
            get 
            {
                return this.isMdiMergeTab;
            }
        }

        internal RibbonTabPageLayoutItem Layout
        {
            get
            {
                // The layout item is created on first use and kept for the life of the tab.
                if (null == this.layout)
                	this.layout = new RibbonTabPageLayoutItem(this);

                return this.layout;
            }
        }

        internal int MergeOrderResolved
        {
            get
            {
                // While a child tab is merged in, the child's merge order wins; for example a
                // merge tab with MergeOrder 0 bound to a child with MergeOrder 5 resolves to 5.
                if (this.UnderlyingTab != null)
                    return this.UnderlyingTab.MergeOrder;
                
                return this.MergeOrder;
            }
        }

        internal MicrosoftColorTable MSColors
        {
            get
            {
                // Valid only for a tab on a ribbon with a manager, since ToolbarsManager is null
                // otherwise and the member access fails.
                return this.ToolbarsManager.MSColors;
            }
        }

        internal List<string> NonAutogenerateMergeGroupKeys
        {
            get
            {
                // Reading the property creates the list; code that only needs to test for keys
                // uses HasNonAutogenerateMergeGroupKeys to avoid creating an empty list.
                if ( null == this.nonAutogenerateMergeGroupKeys )
                    this.nonAutogenerateMergeGroupKeys = new List<string>();

                return this.nonAutogenerateMergeGroupKeys;
            }
        }
        internal bool HasNonAutogenerateMergeGroupKeys
        {
            get
            {
                // False when the list was never created or is empty, which also keeps an empty
                // list out of serialization.
                return null != this.nonAutogenerateMergeGroupKeys
                    && this.nonAutogenerateMergeGroupKeys.Count > 0;
            }
        }

        /// <summary>
        /// Returns the key for the group in the user's MDI child customizations that this 
        /// tool was merged with when the parent form was activated.
        /// </summary>
        internal string RibbonCustomizationMergedTabKey
        {
            get
            {
                return this.ribbonCustomizationMergedTabKey;
            }
        }

        internal bool ShouldSerializeRibbonCustomizationMergedTabKey()
        {
            // An empty string counts the same as null, so neither is written out.
            return !string.IsNullOrEmpty( this.RibbonCustomizationMergedTabKey );
        }

        /// <summary>
        /// Stores the key of the tab this tab is merged with while a ribbon customization is in progress.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SynchronizeRibbonCustomizationMergedTabKey()
        {
            // With a manager present, the key is left untouched unless a ribbon customization is
            // in progress; with no manager the update still runs.
            if (this.ToolbarsManager != null && !this.ToolbarsManager.RibbonCustomizationInProgress)
                return;

            // A merge tab that has a child attached records the child's lowercase key, which is
            // the form AttachedParentTab compares against.
            if (this.IsMdiMergeTab && this.UnderlyingTab != null)
            {
                this.ribbonCustomizationMergedTabKey = this.UnderlyingTab.KeyLowercaseInterned;
                return;
            }

            // Any other tab, or a merge tab with nothing attached, clears the recorded key.
            this.ribbonCustomizationMergedTabKey = null;
        }

        /// <summary>
        /// Returns or sets the image chosen for the tab through the ribbon customization user interface.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object RibbonCustomizedImage
        {
            get
            {
                return this.ribbonCustomizedImage;
            }
            set
            {
                // The image is stored without notification, dirtying or modification checks.
                if (value != this.ribbonCustomizedImage)
                    this.ribbonCustomizedImage = value;
            }
        }

        internal bool ShouldSerializeRibbonCustomizedImage()
        {
            // A non-null image is both saved and, during appearance resolution, placed ahead of
            // every settings image.
            return this.RibbonCustomizedImage != null;
        }

        internal object RibbonCustomizedStockImage
        {
            get
            {
                return this.ribbonCustomizedStockImage;
            }
        }

        internal bool ShouldSerializeRibbonCustomizedStockImage()
        {
            return this.RibbonCustomizedStockImage != null;
        }

        internal int ScrollPosition
        {
            get 
            { 
                return this.scrollPosition; 
            }

            set 
            { 
                this.scrollPosition = value; 
            }
        }

        internal UltraToolbarsManager ToolbarsManager
        {
            get
            {
                Ribbon ribbon = this.Ribbon;
                // Returns null when the tab is on no ribbon.
                return ribbon == null ? null : ribbon.ToolbarsManager;
            }
        }

        internal UIRole UIRole
        {
            get
            {
                UltraToolbarsManager tlbrMgr = this.ToolbarsManager;

                // The style role for ribbon tab items is available only through a manager; without
                // one, appearance resolution skips style lookups.
                return null == tlbrMgr ? null : StyleUtils.GetRole(tlbrMgr, StyleUtils.Role.RibbonTabItem);
            }
        }

        internal bool VisibleResolved
        {
            get
            {
                // Passing true lets design-time customize mode show tabs that would otherwise be
                // hidden.
                return this.IsVisible(true);
            }
        }

        /// <summary>
        /// Gets the tab that this tab is <b>merged</b> with.
        /// </summary>
        /// <remarks>
        /// <p class="body">Notes on MDI merge:</p>
        /// <ul class="body">
        /// <li>Only <b>MDI merge tabs</b> can have an <b>UnderlyingTab</b>. You can check the <see cref="IsMdiMergeTab"/> property to determine whether a tab is an <b>MDI merge tab</b></li>
        /// <li>This property is not intended for use in validating whether a specific child tab is <b>merged</b> with the parent implementation</li>
        /// <li>Child<b>Merge</b> collections are determined at runtime. On each activation of an MDI child container, one or more tabs from the parent implementation can be <b>merged</b> with tabs from the child's implementation</li>
        /// <li>When a tab gets <b>merged</b> into an <b>MDI merge tab</b>, the <b>MDI merge tab's <b>UnderlyingTab</b> property is set to the tab that is being considered its <b>UnderlyingTab</b>.</b></li>
        /// </ul>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonTab UnderlyingTab
        {
            // Set only while a child tab is merged into this merge tab; see
            // InternalSetUnderlyingTab.
            get { return this.underlyingTab; }
        }

        /// <summary>Returns the collection in which this instance resides (null if it doesn't reside in any).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RibbonTabCollection ParentCollection
        {
            get { return this.parentCollection; }
        }

        /// <summary>
        /// Gets a <see cref="Ribbon"/> in which this <see cref="RibbonTab"/> resides.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Ribbon Ribbon
        {
            get
            {
                // The ribbon is reached only through the parent collection, so a tab not yet
                // added, or already removed, has no ribbon.
                return this.parentCollection == null ? null : this.parentCollection.Ribbon;
            }
        }

        #region IsStockItem

        /// <summary>
        /// Sets a value indicating whether the image stored in <see cref="Infragistics.Win.UltraWinToolbars.ToolBase.Image"/> 
        /// should be presented to the ribbon customization user interface as a stock Image or a user-customized Image.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsStockItem
        {
            get
            {
                // While a child tab is merged in, the flag is read from the child, so the merge
                // tab shows the child's value.
                RibbonTab underlyingTab = this.UnderlyingTab;
                if (underlyingTab != null)
                    return underlyingTab.IsStockItem;

                return this.isStockItem;
            }
            set
            {
                // Marking the tab as stock moves a customized image into the stock image slot on
                // this tab, even when the flag itself is forwarded to the child; for example image
                // X plus value true leaves ribbonCustomizedImage null and
                // ribbonCustomizedStockImage X.
                if (value && this.ribbonCustomizedImage != null)
                {
                    this.ribbonCustomizedStockImage = this.ribbonCustomizedImage;
                    this.ribbonCustomizedImage = null;
                }

                RibbonTab underlyingTab = this.UnderlyingTab;
                if (underlyingTab != null)
                {
                    // The flag is written to the child and this tab's own field is left unchanged.
                    underlyingTab.IsStockItem = value;
                    return;
                }

                this.isStockItem = value;
            }
        }
        #endregion //IsStockItem

        /// <summary>
        /// Returns or sets the keytip for a <see cref="RibbonTab"/>.
        /// </summary>
        [LocalizedDescriptionAttribute2("LD_RibbonTab_P_KeyTip")]
        [LocalizedCategoryAttribute2("LC_Data")]
        [Localizable(true)]
        [DefaultValue(DefaultKeyTip)]
        public string KeyTip
        {
            get { return this.keyTip; }
            set
            {
                // The value may be altered by validation before the comparison, so the test
                // compares the normalized key tip.
                ToolbarsManagerUtilities.ValidateKeyTip(ref value);

                if (value != this.keyTip)
                {
                    // The check runs only for a real change, so assigning the same key tip to an
                    // inherited design-time tab does not throw.
                    this.VerifyCanBeModified();

                    this.keyTip = value;

                    this.NotifyPropChange(PropertyIds.KeyTip);
                }
            }
        }

        /// <summary>
        /// Returns or sets the value that is used to determine the order of merging when tabs/qat items from the main tab is combined with a tab from 
        /// another form contained within an MDI parent implementation that uses the Ribbon.
        /// </summary>
        [LocalizedDescriptionAttribute2("LD_RibbonTab_P_MergeOrder")]
        [LocalizedCategoryAttribute2("LC_Behavior")]
        [DefaultValue(DEFAULT_MERGEORDER)]
        public int MergeOrder
        {
            get { return this.mergeOrder; }
            set
            {
                // Same pattern as Visible: equal values do nothing, otherwise check, store and
                // notify.
                if (value != this.mergeOrder)
                {
                    VerifyCanBeModified();
                    this.mergeOrder = value;

                    NotifyPropChange(PropertyIds.MergeOrder);
                }
            }
        }


        /// <summary>
        /// Returns or sets whether the tab is <b>visible</b> 
        /// </summary>
        [LocalizedDescriptionAttribute2("LD_RibbonTab_P_Visible")]
        [LocalizedCategoryAttribute2("LC_Behavior")]
        [DefaultValue(DefaultVisible)]
		public bool Visible 
		{
			get { return this.visible; }
			set
			{
				if (value != this.visible)
				{
					this.VerifyCanBeModified();
					// Only the raw flag is stored; VisibleResolved still hides the tab while a
					// merge tab has no child or its contextual group is hidden.
					this.visible = value;

                    this.NotifyPropChange(PropertyIds.Visible);
				}
			}
		}

        /// <summary>
        /// Gets the index of the tab in the <see cref="RibbonTabCollection"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Index
        {
            get
            {
                // The cached index is reused only when it is in range and its slot still holds
                // this tab; otherwise IndexOf searches again, so after a tab is inserted before
                // this one at position 0 a cached 2 fails the check and the search returns 3.
                if (null != this.parentCollection)
                {
                    if (this.index < 0 ||
                        this.index >= this.parentCollection.Count ||
                        this.parentCollection[this.index] != this)
                    {
                        this.index = this.parentCollection.IndexOf(this);
                    }
                }
                else
                    this.index = -1;

                return this.index;
            }
        }

        /// <summary>
        ///  <p class="body">Returns or sets the key used to identify the tab.</p> 
        /// <p class="body"><b>Remarks:</b> The <see cref="RibbonTab.Key"/> property is used to provide a unique string that will identify a tab within a <see cref="Ribbon"/>. This property is intended primarily for persistence, so it must not be dependent on runtime state.</p> 
        /// <seealso cref="RibbonTab.Caption"/></summary> 
        [LocalizedDescriptionAttribute2("LD_RibbonTab_P_Key")]
        [LocalizedCategoryAttribute2("LC_Data")]
        [MergableProperty(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Key
        {
            get { return base.Key; }
            set
            {
            	if (value != this.Key)
            	{
					// The base class stores the new key; a change that equals the current key
					// skips the group notification.
					base.Key = value;

					// Each group is told of the key change; the Groups getter creates an empty
					// collection if none exists yet.
					for (int i = 0; i < this.Groups.Count; ++i)
						this.Groups[i].OnTabKeyChanged();
            	}
            }
        }

        #region ContextualTabGroup

        /// <summary>
        /// Gets or sets the <see cref="ContextualTabGroup"/> with which this tab is associated.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(null)]
        [LocalizedDescriptionAttribute2("LD_RibbonTab_P_ContextualTabGroup")]
        [Editor(typeof(RibbonTab.ContextualTabGroupUITypeEditor), typeof(UITypeEditor))]
		public ContextualTabGroup ContextualTabGroup
		{
			get { return this.contextualTabGroup; }
			set
			{
				// Assigning the current group returns before any check, notification or key
				// update.
				if (value == this.contextualTabGroup)
					return;

				// The group must belong to the same ribbon; a tab on no ribbon only accepts a
				// group whose Ribbon is also null.
				if (value != null && value.Ribbon != this.Ribbon)
					throw new ArgumentException(Infragistics.Shared.SR.GetString("RibbonTab_TabAndGroupMustBelongToSameInstance"));

				// The check comes after the argument test, so a mismatched group throws
				// ArgumentException even on an inherited tab.
				this.VerifyCanBeModified();

				// Removes this tab from the old group's list using the cached index, so the old
				// group stops listing it.
				if (this.ContextualTabGroupIndex >= 0)
					this.contextualTabGroup.Tabs.RemoveAt(this.ContextualTabGroupIndex);

				this.contextualTabGroup = value;

				// The tab is added to the new group only once it is in a collection; otherwise
				// OnAddedToCollection adds it later.
				if (this.contextualTabGroup != null && null != this.PrimaryCollection && this.ContextualTabGroupIndex < 0)
					this.contextualTabGroup.Tabs.Add(this);

				// The stored key follows the assignment, so assigning null also clears the key.
				this.contextualTabGroupKey = value != null ? value.Key : null;

				// While disposed the tab raises no notification, which keeps OnDispose quiet when
				// it detaches the group.
				if (!this.Disposed)
					this.NotifyPropChange(PropertyIds.ContextualTabGroup);
			}
		}
        #endregion // ContextualTabGroup

        #region ContextualTabGroupKey

        /// <summary>
        /// Gets or sets the key of the <see cref="ContextualTabGroup"/> with which this tab is associated.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(null)]
        [Browsable(false)]
        public string ContextualTabGroupKey
		{
			get 
			{
				// Reading the property rewrites the stored key from the current group, so a key
				// still waiting to be looked up is cleared if the group is null when this runs;
				// GetObjectData reads it this way too.
				if (null != this.contextualTabGroup)
					this.contextualTabGroupKey = this.contextualTabGroup.Key;
				else
					this.contextualTabGroupKey = null;

				return this.contextualTabGroupKey; 
			}
			set
			{
				// The key is stored first so that the lookup below can use it.
				this.contextualTabGroupKey = value;
				// Looks the key up at once; a tab not yet on a ribbon keeps the key for a later
				// lookup.
				this.InitializeSerializedObjectsFromKey();
			}
		}
        #endregion // ContextualTabGroupKey

        #region Groups

        /// <summary>
        /// Gets a collection of <see cref="RibbonGroup"/> objects contained by the <see cref="RibbonTab"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescriptionAttribute2("LD_RibbonTab_P_Groups")]
        [LocalizedCategoryAttribute2("LC_Behavior")]
		public RibbonGroupCollection Groups
		{
			get 
			{
				// Created on first access with this tab as owner, so even reading Groups allocates
				// an empty collection.
				if (this.groups == null)
				{
					this.groups = new RibbonGroupCollection(this);
					// Group changes are routed through the base handler into
					// OnSubObjectPropChanged, where they are reported as a Groups change.
					this.groups.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				return this.groups;
			}
		}

        internal bool HasGroups
        {
            get
            {
                // Tests for groups without creating the collection.
                return null == this.groups ? false : this.groups.Count > 0;
            }
        }

        /// <summary>
        /// Returns true if the Groups object should be serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeGroups()
        {
            // An empty or never created collection is not saved.
            return this.groups == null ? false : this.groups.Count > 0;
        }

        /// <summary>
        /// Resets the Groups object to its default settings.
        /// </summary>
        public void ResetGroups()
        {
            // Only in design mode on a tab whose groups were inherited does a reset keep the
            // inherited groups.
            if (this.Ribbon != null &&
                this.Ribbon.IsDesignMode &&
                this.hasInheritedGroups)
            {
                // Walks backwards so RemoveAt does not shift groups that have not been checked
                // yet.
                for (int i = this.groups.Count - 1; i >= 0; --i)
                {
                    if (!this.groups[i].Inherited)
                        this.groups.RemoveAt(i);
                }
                return;
            }

            // In every other case all groups are removed.
            if (null != this.groups)
                this.groups.Clear();
        }
        #endregion // Groups

        #region GroupSettings
        /// <summary>
        /// Gets the default settings appearance for <see cref="RibbonGroup"/> objects contained by this <see cref="RibbonTab"/>
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescriptionAttribute2("LD_RibbonTab_P_GroupSettings")]
        [LocalizedCategoryAttribute2("LC_Appearance")]
		public RibbonGroupSettings GroupSettings
		{
			get 
			{
				if (this.groupSettings == null)
				{
					// Created on first access with this tab as owner and hooked to the base
					// handler, so its changes arrive in OnSubObjectPropChanged as a GroupSettings
					// change.
					this.groupSettings = new RibbonGroupSettings(this);
					this.groupSettings.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				return this.groupSettings;
			}
		}

        /// <summary>
        /// Returns true if the group settings object has been instantiated.
        /// </summary>
        /// <returns></returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasGroupSettings
        {
            get
            {
                return this.groupSettings != null;
            }
        }

        /// <summary>
        /// Determines whether the appearance should be serialized
        /// </summary>
        /// <returns>True if at least one appearance property has been set; otherwise, false.</returns>
        public bool ShouldSerializeGroupSettings()
        {
			// Saved only when it exists, its Owner is this tab and it has a non-default value, so
			// a settings object owned by another tab is not written here.
			return null != this.groupSettings && this.groupSettings.Owner == this && this.groupSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets all properties on the appearance object.  Note: this method does not reset the SubObjectHost property.
		/// </summary>
		public void ResetGroupSettings()
		{
            // Resets only an existing object; nothing is created when none exists.
            if (null != this.groupSettings)
			    this.GroupSettings.Reset();
		}
        #endregion // GroupSettings

        #region Settings
        /// <summary>
        /// Gets the default settings appearance for <see cref="RibbonTab"/> objects within a <see cref="Ribbon"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescriptionAttribute2("LD_RibbonTab_P_Settings")]
        [LocalizedCategoryAttribute2("LC_Appearance")]
		public RibbonTabSettings Settings
		{
			get 
			{
				if (this.settings == null)
				{
					// Same lazy pattern as GroupSettings; changes arrive in OnSubObjectPropChanged
					// as a Settings change.
					this.settings = new RibbonTabSettings(this);
					this.settings.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

        /// <summary>
        /// Returns true if the settings object has been instantiated.
        /// </summary>
        /// <returns></returns>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasSettings
		{
			get
			{
				return null != this.settings;
			}
		}		

        /// <summary>
        /// Determines whether the appearance should be serialized
        /// </summary>
        /// <returns>True if at least one appearance property has been set; otherwise, false.</returns>
        public bool ShouldSerializeSettings()
        {
			// Saved only when it exists, is owned by this tab and has a non-default value.
			return null != this.settings && this.settings.Owner == this && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Resets all properties on the appearance object.  Note: this method does not reset the SubObjectHost property.
		/// </summary>
		public void ResetSettings()
		{
            // Resets only an existing settings object.
            if (null != this.settings)
			    this.Settings.Reset();
		}
        #endregion // Settings

        #region UIElement

        /// <summary>
        /// Returns the <see cref="UIElement"/> that represents this tab in the user interface.  This property is intended for advanced scenarios.  Must use care when performing hit testing otherwise there are no restrictions on how it can be used.  In general, it will be referenced when working with the VerifyElements event which is used to provide custom behaviors for determining element visual appearance.
        /// </summary>
        /// <value>The <b>UIElement</b> for this instance of a <see cref="RibbonTab"/>.</value>
        /// <remarks>
        /// <ul class="body">
        /// <li>If the <see cref="RibbonStyle"/> is not <b>RibbonStyle.Office2007</b> an object will not be returned as the ribbon user interface restricted to this particular style.</li>
        /// <li>In addition, the ribbon itself must be visible and the tab area must also be visible for a valid UIElement to be returned.</li>
        /// <p class="note"><b>Tip:</b> The RibbonTab.UIElement property provides the UIElement for the tab only - without any adjustments to the <see cref="ToolBase.Width"/> or <see cref="ToolBase.Height"/> of items within its <see cref="Groups"/> - which will be based on the <see cref="RibbonGroup.LayoutResolved"/> of each group and the <see cref="ToolBase.Size"/> of its tools.</p>
        /// </ul>
        /// </remarks>
        /// <seealso cref="UIElement"/>
        /// <seealso cref="Ribbon.TabAreaVisible"/>
        /// <seealso cref="Ribbon.Visible"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UIElement UIElement
        {
            get
            {
                Ribbon ribbon = this.Ribbon;
                // No element is returned when the tab is on no ribbon or the ribbon's tab area is
                // hidden.
                if (ribbon == null || !ribbon.IsTabAreaVisible)
                    return null;

                // The tab manager finds the element for this tab item.
                return ribbon.TabManager.GetUIElement(this);
            }
        }
		#endregion // UIElement

        #region VisibleIndex

        /// <summary>
        /// Gets the index of the tab in Ribbon.VisibleTabs or -1 if the tab is not in that collection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int VisibleIndex
        {
            get
            {
                // Uses the same validate-then-search cache as Index, but against the VisibleTabs
                // list; a tab that is not visible gets -1.
                if (null != this.parentCollection)
                {
                    if (this.visibleIndex < 0 ||
                        this.visibleIndex >= this.parentCollection.VisibleTabs.Count ||
                        this.parentCollection.VisibleTabs[this.visibleIndex] != this)
                    {
                        this.visibleIndex = this.parentCollection.VisibleTabs.IndexOf(this);
                    }
                }
                else
                    this.visibleIndex = -1;

                return this.visibleIndex;
            }
        }
        #endregion // VisibleIndex

		#endregion // Properties

		#region Extended UI

		#region BringIntoView

		/// <summary>
		/// Scrolls the tab into view within its <see cref="Ribbon"/>.
		/// </summary>
		public void BringIntoView()
		{
			// A tab not on a ribbon throws InvalidOperationException instead of doing nothing.
			if (this.Ribbon == null)
				throw new InvalidOperationException(Infragistics.Shared.SR.GetString("RibbonTab_TabHasNotBeenAddedToRibbon"));

			this.Ribbon.BringIntoView(this);
		}
		#endregion //BringIntoView

		#region Reposition

		/// <summary>
		/// Moves the tab to a position relative to another tab.
		/// </summary>
		/// <param name="relativeTab">The tab the new position is relative to.</param>
		/// <param name="relativePosition">Whether the tab goes before or after <paramref name="relativeTab"/>.</param>
		public void Reposition(RibbonTab relativeTab, RelativePosition relativePosition)
		{
			// Requires a ribbon; the move itself is performed by the ribbon's tab collection.
			if (this.Ribbon == null)
				throw new InvalidOperationException(Infragistics.Shared.SR.GetString("RibbonTab_TabHasNotBeenAddedToRibbon"));

			this.Ribbon.Tabs.RepositionTab(this, relativeTab, relativePosition);
		}
		#endregion //Reposition

		#region CanBeModified
		internal bool CanBeModified
		{
			// Only an inherited tab with a manager in design mode is read-only; at run time,
			// without a manager, or for tabs that are not inherited, edits are allowed.
			get 
			{ 
				// Are we an inherited item in a Mdi merge scenario?
				if (this.inherited && this.ToolbarsManager != null)
					return !this.ToolbarsManager.IsDesignMode;

				// Return true because this is not a merged tab
				return true;
			} 
		}
		#endregion //CanBeModified

		#region VerifyCanBeModified
		internal void VerifyCanBeModified()
		{
			// Throws NotSupportedException when edits are not allowed; setters call this before
			// changing any field.
			if (!this.CanBeModified)
				throw new NotSupportedException(Infragistics.Shared.SR.GetString("LE_V2_Exception_113"));
		}
		#endregion //VerifyCanBeModified

		#region ContextualTabGroupIndex
		internal int ContextualTabGroupIndex
		{
			get
			{
				if (null != this.contextualTabGroup )
				{
					// Keeps the cached index when its slot still holds this tab, otherwise
					// searches again; with no group it is reset to -1.
					if (this.tabGroupIndex < 0 ||
						this.tabGroupIndex >= this.contextualTabGroup.Tabs.Count ||
                        this.contextualTabGroup.Tabs[this.tabGroupIndex] != this)
					{
						this.tabGroupIndex = this.contextualTabGroup.Tabs.IndexOf(this);
					}
				}
				else
					this.tabGroupIndex = -1;

				return this.tabGroupIndex;
			}
		}
		#endregion //ContextualTabGroupIndex

		#region DirtyTabItem

        internal void DirtyTabItem(bool invalidate, bool textChanged, bool imageChanged)
        {
            Ribbon ribbon = this.Ribbon;
            // Does nothing for a tab that is not on a ribbon.
            if ( ribbon != null )
                ribbon.DirtyTabItem(this, invalidate, textChanged, imageChanged);
        }

        #endregion //DirtyTabItem	

        #region InternalSetUnderlyingTab

        /// <summary>
        /// Hooks and unhooks the MDI merge of the tab and the tools
        /// </summary>
        internal void InternalSetUnderlyingTab(RibbonTab underlyingMdiChildTab)
        {
            // Binding the tab that is already bound, or null when nothing is bound, does nothing.
            if (underlyingMdiChildTab == this.underlyingTab)
                return;

            // We cannot set the UnderlyingTab from an inactive form.
            if (underlyingMdiChildTab != null && 
                underlyingMdiChildTab.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager)
                return;

            // Releases the old child first: the settings references are cleared, the change
            // handler is removed and underlyingTab becomes null.
            this.UnhookUnderlyingTab();

            // Passing null only unbinds; the tab then counts as hidden by MDI merge if it is a
            // merge tab.
            this.underlyingTab = underlyingMdiChildTab;

            // For a non-null child, borrows its settings objects and subscribes to its property
            // changes.
            this.HookUnderlyingTab();

            // Binding or unbinding changes IsHiddenByMdiMerge, so the visible tab list must be
            // rebuilt.
            if (null != this.ParentCollection)
                this.ParentCollection.DirtyVisibleTabs();
        }
        #endregion //InternalSetUnderlyingTab

        #region InvalidateGroupLayouts

        internal void InvalidateGroupLayouts(bool invalidateItems)
        {
            // Reading Groups first creates the collection, so the loop can use the field directly.
            int groupCount = this.Groups.Count;
            for (int i = 0; i < groupCount; ++i)
            {
				// True calls InvalidateLayoutItems on each group and false calls InvalidateLayout;
				// ProcessGroupSettingsChange passes true for a CanCollapse change.
				if (invalidateItems)
					this.groups[i].InvalidateLayoutItems();
				else
	                this.groups[i].InvalidateLayout();
            }
        }
        #endregion InvalidateGroupLayouts	
	
        #region InvalidateLayout

        internal void DirtyAllMetrics()
        {
            // Each group drops its metrics before the tab page layout is invalidated.
            for (int i = 0; i < this.Groups.Count; ++i)
            {
                this.Groups[i].DirtyAllMetrics();
            }

            this.Layout.InvalidateLayout();
        }
        #endregion // InvalidateLayout

        #region InvalidateTabItem
        internal void InvalidateTabItem()
        {
            // Only a tab on a ribbon has a tab item to invalidate.
            Ribbon ribbon = this.Ribbon;

            if (ribbon != null)
                ribbon.TabManager.InvalidateTabItem(this);
        }

        #endregion //InvalidateTabItem

        #region MergeMdiChildTab

        /// <summary>
        /// Takes the groups from the tab and merges them into this tab
        /// </summary>
        /// <param name="childTab"></param>
        internal void MergeMdiChildTab( RibbonTab childTab )
        {
            // Merges only a child tab whose manager is the parent's active MDI child manager; a
            // tab from any other form is ignored.
            if (childTab.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager)
                return;

            // Snapshot of this tab's groups; each group matched by a child group is removed from
            // it, so afterwards it holds only the groups the child did not match.
            ArrayList groupsInMerge = new ArrayList(this.Groups);

            // A merge tab also binds itself to the child tab, borrowing its settings and following
            // its caption, visibility and key tip.
            if (this.IsMdiMergeTab)
                this.InternalSetUnderlyingTab(childTab);

            // Child groups are merged into existing groups of the same key or into groups created
            // for them.
            if (childTab.HasGroups)
            {
                foreach (RibbonGroup tab in childTab.Groups)
                {
                    // May return a newly created group, which was not in the snapshot, or null
                    // when the key is excluded from merging.
                    RibbonGroup mergedGroup = this.GetParentGroupToMergeWith(tab);
                    
                    if (mergedGroup != null)
                    {
                        mergedGroup.MergeMdiChildGroup(tab);
                        groupsInMerge.Remove(mergedGroup);
                    }
                }
            }

            // With no manager the ribbon is treated as customized.
            bool hasBeenRibbonCustomized = null == this.ToolbarsManager ? true : this.ToolbarsManager.HasBeenRibbonCustomized;

            // Loops over the parent groups the child tab did not match.
            foreach (RibbonGroup group in groupsInMerge)
            {
                // If the ribbon has been customized and the main form's tab has a 
                // group with a non-null RibbonCustomizationMergedGroupKey, then merge 
                // it with the serialized child form's group instead of the default
                // action of taking a clone of the tab and replacing it in the Tabs collection.
                if ((hasBeenRibbonCustomized) &&
                    group.ShouldSerializeRibbonCustomizationMergedGroupKey() &&
                    group.ShouldSerializeRibbonCustomizationMergedTabKey())
                {
                    // The recorded tab key is searched in the child ribbon, so a customized group
                    // can merge with a group from a different child tab than the one being merged.
                    int index = childTab.Ribbon.Tabs.IndexOf(group.RibbonCustomizationMergedTabKey);
                    if (index >= 0)
                    {
                        RibbonTab candidateMergedTab = childTab.Ribbon.Tabs[index];
                        // The recorded group key must also exist in that tab; if either lookup
                        // fails, the default tool merge below runs.
                        int groupIndex = candidateMergedTab.Groups.IndexOf(group.RibbonCustomizationMergedGroupKey);

                        if (groupIndex >= 0)
                        {
                            // On a match the group merges with that child group and skips the
                            // default handling.
                            group.MergeMdiChildGroup(candidateMergedTab.Groups[groupIndex]);
                            continue;
                        }
                    }
                }

                // Unmatched groups with tools call MergeMdiChildTools with no child group. After
                // this loop, when more than one group exists, the groups are sorted by
                // MergeOrderResolved, so resolved orders 2, 0, 1 end up as 0, 1, 2.
                if (group.HasTools)
                    group.Tools.MergeMdiChildTools(null);
            }

			// Merged items are no longer in order
			if (this.HasGroups && this.Groups.Count > 1)
				this.Groups.Sort( new RibbonGroupMergeOrderComparer() );
        }
        #endregion //MergeMdiChildTab

        #region OnCustomizeModeBegin

        internal void OnCustomizeModeBegin()
        {
            // Each group switches into customize mode before the tab page layout items are
            // invalidated.
            for (int x = 0; x < this.Groups.Count; ++x)
            {
                RibbonGroup group = this.Groups[x];
                group.OnCustomizeModeBegin();
            }

            // Invalidated after the groups change, so the layout is rebuilt from their new state.
            this.Layout.InvalidateLayoutItems();
        }
        #endregion //OnCustomizeModeBegin	

        #region OnCustomizeModeEnd

        internal void OnCustomizeModeEnd()
        {
            // Mirrors OnCustomizeModeBegin: groups first, then the tab page layout items.
            for (int x = 0; x < this.Groups.Count; ++x)
            {
                RibbonGroup group = this.Groups[x];
                group.OnCustomizeModeEnd();
            }

            this.Layout.InvalidateLayoutItems();
        }

        #endregion //OnCustomizeModeEnd	

        #region OnMdiParentManagerDetached
        internal void OnMdiParentManagerDetached()
        {
            // Drops the cached AttachedParentTab, because the parent it points to belongs to the
            // detached manager.
            this.ClearCachedMdiInfo();

            // Groups are visited only if the collection already exists.
            if (null != this.groups)
            {
                foreach (RibbonGroup group in this.groups)
                {
                    group.OnMdiParentManagerDetached();
                }
            }
        }
        #endregion //OnMdiParentManagerDetached

        #region CloseAllOpenSubmenus

        internal void CloseAllOpenSubmenus(RibbonGroup groupToIgnore)
        {
            // Every group except the one passed in closes its popups; passing null closes them
            // all.
            for (int i = 0; i < this.Groups.Count; ++i)
            {
                if (groupToIgnore != this.Groups[i])
                    this.Groups[i].CloseAllPopups();
            }
        }

        internal void CloseAllOpenSubmenus()
        {
            // Same as the overload with no group to keep open.
            this.CloseAllOpenSubmenus(null);
        }
        #endregion // CloseAllOpenSubmenus
	
        #region DisconnectMergedGroups

        // DisconnectMergedGroups
        // If this tab's managers keeps getting changed, since its a
        // pseudo merged tab, we need to unhook it so it doesn't attempt
        // to merge
        internal void DisconnectMergedGroups()
        {
            // A merge tab unbinds from its child first, which clears its borrowed settings.
            if (this.IsMdiMergeTab)
                this.InternalSetUnderlyingTab(null);

            // Every group then disconnects its merged tools.
            foreach (RibbonGroup group in this.Groups)
            {
                group.DisconnectMergedTools();
            }
        }
        #endregion //DisconnectMergedGroups

		#region GetFirstActivatableItem

		internal RibbonItem GetFirstActivatableItem(bool includeDialogBoxLauncher)
		{
			RibbonItem primaryCandidateItem = null;

			// Scans groups front to back and stops at the first visible group that yields an item;
			// returns null when none does.
			for (int i = 0; i < this.Groups.Count; ++i)
			{
				RibbonGroup group = this.Groups[i];

				if (group.VisibleResolved)
				{
					// The group's layout decides which item counts, including whether its dialog
					// box launcher may be chosen.
					primaryCandidateItem = group.Layout.GetFirstActivatableItem(includeDialogBoxLauncher);

					if (null != primaryCandidateItem)
						break;
				}
			}

			return primaryCandidateItem;
		}
		#endregion //GetFirstActivatableItem

		#region GetGroupsThatMatchMnemonic
		internal void GetGroupsThatMatchMnemonic(char charCode, System.Collections.Generic.List<RibbonGroup> groupsForThisMnemonic)
		{
			// Only visible, collapsed groups whose caption matches are appended to the caller's
			// list; expanded groups are handled by GetToolsThatMatchMnemonic.
			foreach (RibbonGroup group in this.Groups)
			{
				// collapsed, visible groups
				if (group.IsVisibleResolved && group.Layout.IsCollapsed && group.IsMnemonic(charCode))
					groupsForThisMnemonic.Add(group);
			}
		}
		#endregion //GetGroupsThatMatchMnemonic	
	
        #region GetLastActivatableItem

        internal RibbonItem GetLastActivatableItem(bool includeDialogBoxLauncher)
        {
            RibbonItem primaryCandidateItem = null;

            // Same as GetFirstActivatableItem, but scans from the last group backwards.
            for (int i = this.Groups.Count - 1; i >= 0;  --i)
            {
                RibbonGroup group = this.Groups[i];

                if (group.VisibleResolved)
                {
                    primaryCandidateItem = group.Layout.GetLastActivatableItem(includeDialogBoxLauncher);

                    if (null != primaryCandidateItem)
                        break;
                }
            }
            return primaryCandidateItem;
        }
        #endregion //GetLastActivatableItem	
	
        #region GetNextRibbonGroup

        internal RibbonGroup GetNextRibbonGroup(RibbonGroup startingGroup, bool visibleOnly)
        {
            // Starts after the given group, or at the first group when it is null; the starting
            // group's Index must refer to this tab's collection.
            for (int i = (null != startingGroup ? startingGroup.Index + 1 : 0), count = this.Groups.Count; i < count; ++i)
            {
                RibbonGroup nextGroup = this.groups[i];

                // With visibleOnly false the next group is returned whatever its visibility; for
                // example starting at index 2 of 5 with group 3 hidden and group 4 visible,
                // visibleOnly true returns group 4 and false returns group 3.
                if (!visibleOnly || nextGroup.VisibleResolved)
                    return nextGroup;
            }

            return null;
        }
        #endregion //GetNextRibbonGroup	

        #region GetPreviousRibbonGroup

        internal RibbonGroup GetPreviousRibbonGroup(RibbonGroup startingGroup, bool visibleOnly)
        {
            // Mirror of GetNextRibbonGroup: starts before the given group, or at the last group
            // when it is null, and returns null when none qualifies.
            for (int i = null != startingGroup ? startingGroup.Index - 1 : this.Groups.Count - 1; i >= 0; --i)
            {
                RibbonGroup previousGroup = this.groups[i];

                if (!visibleOnly || previousGroup.VisibleResolved)
                    return previousGroup;
            }

            return null;
        }
        #endregion // GetPreviousRibbonGroup

		#region GetToolsThatMatchMnemonic
		internal void GetToolsThatMatchMnemonic(char charCode, System.Collections.Generic.List<IProcessMnemonic> toolsForThisMnemonic)
		{
			// Only visible, expanded groups contribute their matching tools; collapsed groups
			// match as a whole through GetGroupsThatMatchMnemonic.
			foreach (RibbonGroup group in this.Groups)
			{
				// visible, expanded groups are added to the list
				if (group.IsVisibleResolved && group.Layout.IsCollapsed == false)
					group.GetToolsThatMatchMnemonic(charCode, toolsForThisMnemonic);
			}
		}
		#endregion //GetToolsThatMatchMnemonic	

        #region HideContainedControls

        internal void HideContainedControls()
        {
            // Asks every group to hide the controls it contains.
            for (int i = 0; i < this.Groups.Count; ++i)
            {
                this.Groups[i].HideContainedControls();
            }
        }

		#endregion // HideContainedControls

		#region HookupAllSubObjects

		internal void HookupAllSubObjects()
		{
            // Groups hook their own sub-objects first; the contextual group key is looked up
            // afterwards.
            for (int i = 0; i < this.Groups.Count; ++i)
				this.Groups[i].HookupAllSubObjects();

			// Runs only when a key is stored.
			if (null != this.contextualTabGroupKey)
				this.InitializeSerializedObjectsFromKey();
		}
		#endregion // HookupAllSubObjects	

		#region Initialize

		internal void Initialize()
		{
			// Without a manager nothing is initialized; OnAddedToCollection still looks up the
			// contextual group key in that case.
			if (null == this.ToolbarsManager)
				return;

			// Each existing sub-object is told its owner is this tab; objects never created are
			// not created here.
			if (null != this.groupSettings)
			    this.groupSettings.Initialize(this);

			if (null != this.groups)
				this.groups.Initialize(this);

			if (null != this.settings)
				this.settings.Initialize(this);

			// Looks up the contextual group from the stored key now that the ribbon is reachable.
			this.InitializeSerializedObjectsFromKey();	
		}
		#endregion //Initialize	
	
        #region InitializeMdiMergeTabFromChild

        /// <summary>
        /// Merges properties that are not serialized
        /// </summary>
        /// <param name="tab"></param>
        internal void InitializeMdiMergeTabFromChild( RibbonTab tab )
        {
            // Copies values straight into fields, so no notification or modification check runs;
            // only non-default values of the child are taken.
            if (null != tab.caption)
				this.caption = tab.caption;

            // The tag is copied only when the child's tag would be saved.
            if (tab.ShouldSerializeTag())
                this.Tag = tab.Tag;

			if (tab.keyTip != null)
				this.keyTip = tab.keyTip;

			// Only a hidden child hides this tab; a visible child never makes a hidden merge tab
			// visible here.
			if (!tab.visible)
				this.visible = tab.visible;
        }
        #endregion //InitializeMdiMergeTabFromChild

        #region IsMnemonic

        internal bool IsMnemonic(char charCode)
        {
            // A tab that is not visible never matches a mnemonic.
            if (!this.VisibleResolved)
                return false;

            // Matches when the character is the mnemonic marked in the caption.
            return System.Windows.Forms.Control.IsMnemonic(charCode, this.Caption);
        }
        #endregion // IsMnemonic

        #region IsVisible
        
        internal bool IsVisible(bool considerCustomizeMode)
        {
            // In design-time customize mode every tab counts as visible, which lets hidden tabs be
            // shown and edited.
            if (considerCustomizeMode)
            {
                Ribbon ribbon = this.Ribbon;
                if (null != ribbon && ribbon.Customizing && ribbon.IsDesignMode)
                    return true;
            }

            // The raw flag is checked first, then MDI merge hiding, then the contextual group's
            // resolved visibility.
            if (!this.visible)
                return false;

            if ( this.IsHiddenByMdiMerge )
                return false;
            
            if ( null != this.ContextualTabGroup && ! this.ContextualTabGroup.VisibleResolved )
				return false;

            return true;			
        }
        #endregion // IsVisible

        #region ProcessArrowKey

        /// <summary>
        /// Computes which ribbon item should take focus when an arrow key is pressed; returns null
        /// when nothing qualifies.
        /// </summary>
        internal static RibbonItem ProcessArrowKey(Keys keyCode, RibbonItem itemWithFocus)
        {
            // No focused item means nothing to move from.
            if (null == itemWithFocus)
                return null;

            RibbonItem itemToFocus = null;

            // Only tools, group drop-down buttons and dialog box launchers are handled; other item
            // types return null.
            switch (itemWithFocus.ItemType)
            {
                case RibbonItemType.RibbonTool:
                case RibbonItemType.RibbonGroupDropDownButton:
                    {
                        // The context is either a tool or, for a collapsed group's drop-down
                        // button, the group itself.
                        ToolBase tool = itemWithFocus.Context as ToolBase;
                        RibbonGroup parentGroup = tool != null ? tool.OwningRibbonGroup : itemWithFocus.Context as RibbonGroup;

                        if (null != parentGroup)
                        {
                            // A drop-down button has no tool layout item, so the search within the
                            // group is skipped for it.
                            RibbonToolLayoutItem layoutItemWithFocus = null != tool 
                                ? parentGroup.Layout.FindToolLayoutItem(tool) 
                                : null;

                            // Keys that map to no direction leave the result null.
                            RibbonLayoutItemDirection direction = Infragistics.Win.UltraWinToolbars.Ribbon.GetDirection(keyCode);

                            if (direction != RibbonLayoutItemDirection.None)
                            {
                                if (null != layoutItemWithFocus)
                                {
                                    // First tries the closest tool in the arrow's direction inside
                                    // the same group.
                                    RibbonToolLayoutItem item = parentGroup.Layout.FindClosestToolLayoutItem(layoutItemWithFocus, direction, true, false);

                                    if (null != item)
                                        itemToFocus = new RibbonItem(RibbonItemType.RibbonTool, item.Tool);
                                }

                                // When nothing was found in the group, Left and Right move to
                                // another group and Down may reach the dialog box launcher.
                                if (null == itemToFocus)
                                {
                                    switch (keyCode)
                                    {
                                        case Keys.Left:
                                        case Keys.Right:
                                            {
                                                // The probe rectangle starts at the focused tool, or
                                                // at the whole group for a drop-down button.
                                                Rectangle position = null != layoutItemWithFocus
                                                    ? layoutItemWithFocus.LastPosition
                                                    : parentGroup.Layout.LastPosition;

                                                // Narrowed to one pixel wide, so only its vertical
                                                // extent and the X set below matter.
                                                position.Width = 1;

                                                // Finds the nearest group layout item in the arrow's
                                                // direction within the tab page layout.
                                                RibbonGroupLayoutItem adjacentGroupLayoutItem = 
                                                    parentGroup.Tab.Layout.FindClosestLayoutItem(
                                                    parentGroup.Layout, typeof(RibbonGroupLayoutItem), direction, false, true) as RibbonGroupLayoutItem;

                                                // Walks outward group by group until a target is
                                                // found; the walk also stops when the search comes
                                                // back to the starting group.
                                                while (null != adjacentGroupLayoutItem && adjacentGroupLayoutItem.Group != parentGroup)
                                                {
                                                    // A collapsed group is entered through its drop-down
                                                    // button.
                                                    if (adjacentGroupLayoutItem.IsCollapsed)
                                                    {
                                                        itemToFocus = new RibbonItem(RibbonItemType.RibbonGroupDropDownButton, adjacentGroupLayoutItem.Group);
                                                    }
                                                    else
                                                    {
                                                        // The probe is placed at the edge of the adjacent
                                                        // group that faces the current group: one pixel left
                                                        // of its left edge when moving right, at its right
                                                        // edge when moving left.
                                                        position.X = keyCode == Keys.Right
                                                            ? adjacentGroupLayoutItem.LastPosition.Left - 1
                                                            : adjacentGroupLayoutItem.LastPosition.Right;

                                                        // Picks the tool in the adjacent group closest to
                                                        // the probe, keeping the vertical position of the
                                                        // focused item.
                                                        RibbonToolLayoutItem item = adjacentGroupLayoutItem.FindClosestToolLayoutItem(null, position, direction, true);

                                                        // An expanded group with no suitable tool offers its
                                                        // dialog box launcher, but only when focus is coming
                                                        // from a drop-down button.
                                                        if (null != item)
                                                            itemToFocus = new RibbonItem(RibbonItemType.RibbonTool, item.Tool);
                                                        else if (itemWithFocus.ItemType == RibbonItemType.RibbonGroupDropDownButton && adjacentGroupLayoutItem.Group.IsDialogBoxLauncherActivatable)
                                                            itemToFocus = new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, adjacentGroupLayoutItem.Group);
                                                    }

                                                    // Stops at the first group that produced a target.
                                                    if (null != itemToFocus)
                                                        break;

                                                    // Moves on to the next group in the same direction.
                                                    adjacentGroupLayoutItem = parentGroup.Tab.Layout.FindClosestLayoutItem(adjacentGroupLayoutItem, typeof(RibbonGroupLayoutItem), direction, false, true) as RibbonGroupLayoutItem;
                                                }

                                                // When no other group gave a target, the search
                                                // within the own group is retried with its last
                                                // argument set to true.
                                                if (null == itemToFocus && null != layoutItemWithFocus)
                                                {
                                                   RibbonToolLayoutItem item = parentGroup.Layout.FindClosestToolLayoutItem(layoutItemWithFocus, direction, true, true);

                                                    if (null != item)
                                                        itemToFocus = new RibbonItem(RibbonItemType.RibbonTool, item.Tool);
                                                }
                                            }
                                            break;
                                        case Keys.Down:
                                            {
                                                // Down from a tool reaches its group's dialog box
                                                // launcher, but only when the group is expanded and
                                                // the launcher can be activated.
                                                if (!parentGroup.Layout.IsCollapsed && parentGroup.IsDialogBoxLauncherActivatable)
                                                    itemToFocus = new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, parentGroup);
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case RibbonItemType.RibbonGroupDialogBoxLauncher:
                    {
                        // For a launcher the context is its group.
                        RibbonGroup group = itemWithFocus.Context as RibbonGroup;

                        switch (keyCode)
                        {
                            case Keys.Left:
                            case Keys.Right:
                                {
                                    // Left and Right walk round the groups circularly from the
                                    // launcher's group, never revisiting it.
                                    bool leftArrowPressed = keyCode == Keys.Left;
                                    RibbonGroupCollection groups = group.ParentCollection;
                                    // Offsetting by Count keeps the index non-negative for the
                                    // modulo; for Index 1 of 4 groups, Left visits 4, 3, 2 (groups
                                    // 0, 3, 2) and stops at 1, while Right visits 2, 3, 4 (groups
                                    // 2, 3, 0) and stops at 5.
                                    int i = leftArrowPressed ? group.Index + groups.Count : group.Index;
                                    int end = leftArrowPressed ? i - groups.Count : i + groups.Count;
                                    int delta = leftArrowPressed ? -1 : 1;
                                    i += delta;

                                    while (i != end)
                                    {
                                        // The modulo wraps the running index into the collection.
                                        RibbonGroup candidateGroup = groups[i % groups.Count];

                                        if (candidateGroup.VisibleResolved)
                                        {
											// The first visible group wins: its drop-down button
											// if collapsed, else its launcher if activatable;
											// groups offering neither are skipped.
											if (candidateGroup.Layout.IsCollapsed)
											{
												itemToFocus = new RibbonItem( RibbonItemType.RibbonGroupDropDownButton, candidateGroup );
												break;
											}
											else if (candidateGroup.IsDialogBoxLauncherActivatable)
											{
												itemToFocus = new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, candidateGroup);
												break;
											}
                                        }

                                        i += delta;
                                    }
                                }
                                break;
                            case Keys.Up:
                                {
                                    // Up from a launcher goes to the closest tool above it within
                                    // the same group.
                                    RibbonToolLayoutItem item = group.Layout.FindClosestToolLayoutItem(null, RibbonLayoutItemDirection.Above, true, false);

                                    if (null != item)
                                        itemToFocus = new RibbonItem(RibbonItemType.RibbonTool, item.Tool);
                                }
                                break;
                        }
                    }
                    break;
            }

            return itemToFocus;
        }
        #endregion //ProcessArrowKey

        #region SetNestedItemWithFocus

        internal void SetNestedItemWithFocus(RibbonItem newItemWithFocus, bool bringIntoView)
        {
            // The ribbon must exist; a minimized ribbon shows groups in a popup, so focus goes
            // through the tab item and the popup.
            if (this.Ribbon.IsMinimized)
            {
                // When asked to bring the item into view and the popup is closed, the tab is
                // selected first, but only when some tab is already selected.
                if (bringIntoView && !this.Ribbon.IsTabPopupOpen)
                {
                    if (this.Ribbon.SelectedTab != null)
                        this.Ribbon.SetSelectedTab(this, true);

                    // If selecting did not open the popup, only the tab item gets focus and the
                    // nested item is not set.
                    if (!this.Ribbon.IsTabPopupOpen)
                    {
                        this.Ribbon.SetNestedItemWithFocus(new RibbonItem(RibbonItemType.TabItem, this), bringIntoView);
                        return;
                    }
                }

                // With the popup open, the popup's menu agent receives the nested item.
                if (this.Ribbon.IsTabPopupOpen)
                    this.Ribbon.TabMenuAgent.ItemWithFocus = newItemWithFocus;

                // The ribbon's nested focus is set on this tab's item in either case.
                this.Ribbon.SetNestedItemWithFocus(new RibbonItem(RibbonItemType.TabItem, this), bringIntoView);
                return;
            }

            // A ribbon that is not minimized focuses the item directly.
            this.Ribbon.SetItemWithFocus(newItemWithFocus);
        }
        #endregion //SetNestedItemWithFocus

        #region OnDeserialization

        void IDeserializationCallback.OnDeserialization(object sender)
        {
            // The serialization constructor stores sub-objects without subscribing to their
            // changes, so the handlers are attached here before derived classes run.
            if (null != this.groupSettings)
                this.groupSettings.SubObjectPropChanged += base.SubObjectPropChangeHandler;

            if (null != this.groups)
                this.groups.SubObjectPropChanged += base.SubObjectPropChangeHandler;

            if (null != this.settings)
                this.settings.SubObjectPropChanged += base.SubObjectPropChangeHandler;
            
            // Derived classes run after the handlers are attached.
            this.OnDeserialization(sender);
        }

        /// <summary>
        /// Designed for subclasses so that they can process the deserialization on their own.
        /// </summary>
        /// <param name="sender"></param>
        protected virtual void OnDeserialization(object sender)
        {
        }
        #endregion // OnDeserialization

        #region ResolveSettings

        #region ResolveTabAppearance

        /// <summary>
        /// Resolves all render and cursor properties of the current appearance for this <see cref="Ribbon"/> tab based on the current <see cref="TabState"/> and the appearance hierarchy of the <see cref="ToolbarsManager"/>, <see cref="Ribbon"/>, <see cref="ContextualTabGroup"/> (if applicable) and this <see cref="RibbonTab"/>.
        /// </summary>
        /// <param name="appearance">An <see cref="AppearanceData"/> structure containing <see cref="UIElement.Appearance"/> information.</param>
        public void ResolveTabItemAppearance(ref AppearanceData appearance)
        {
            // Requests every render and cursor property, then uses the overload that reads the
            // current tab state.
            AppearancePropFlags requestedPropsLocal = AppearancePropFlags.AllRenderAndCursor;
            this.ResolveTabItemAppearance(ref appearance, ref requestedPropsLocal);
        }

        /// <summary>
        /// Resolves the current appearance for this <see cref="Ribbon"/> tab based on the current <see cref="TabState"/> and the appearance hierarchy of the <see cref="ToolbarsManager"/>, <see cref="Ribbon"/>, <see cref="ContextualTabGroup"/> (if applicable) and this <see cref="RibbonTab"/>.
        /// </summary>
        /// <param name="appearance">An <see cref="AppearanceData"/> structure containing <see cref="UIElement.Appearance"/> information.</param>
        /// <param name="requestedProps">An <see cref="AppearancePropFlags"/> flag that governs which properties to resolve.</param>
        public void ResolveTabItemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // The tab provider supplies the current state; a tab off any ribbon resolves as
            // Normal.
            TabState tabState = this.Ribbon != null ? this.Ribbon.TabProvider.GetTabItemState(this) : TabState.Normal;

            this.ResolveTabItemAppearance(ref appearance, ref requestedProps, tabState);
		}

        /// <summary>
        /// Resolves the appearance of this tab for the specified <see cref="TabState"/>.
        /// </summary>
        protected void ResolveTabItemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, TabState tabState)
        {
            // Reset the default appearance member.
            this.isDefaultNonSelectedHotTrackedAppearance = false;

            // Check to see whether we need to consider our contextualTabGroup's TabSettings.
            ContextualTabGroup contextualGroup = this.ContextualTabGroup;

            // Check to see whether we need to consider our tab's settings.
            bool considerTabSettings = this.HasSettings;

            // Check to see whether we need to consider our contextual tab group's settings.
            bool considerContextualTabGroupSettings = contextualGroup != null && contextualGroup.HasTabSettings;

            // Check to see whether we need to consider our parent ribbon's settings.
            bool considerRibbonSettings = this.Ribbon != null;

            // Is this tab in the designer with no other RibbonTabs in its RibbonTabCollection.
            bool isDesignAddMode = this.Ribbon != null && this.Ribbon.DesignerAddTab == this;

            // Determine the appropriate ToolbarsManager settings.
            UltraToolbarsManager manager = this.ToolbarsManager;

            // Determine the appropriate RibbonTabSettings.
            RibbonTabSettings settings = considerTabSettings ? this.Settings : null;

            // Determine the appropriate ContextualTabGroup RibbonTabSettings.
            RibbonTabSettings contextualSettings = considerContextualTabGroupSettings ? contextualGroup.TabSettings : null;

            // Determine the appropriate Ribbon RibbonTabSettings.
            RibbonTabSettings ribbonSettings = considerRibbonSettings ? this.Ribbon.TabSettings : null;

            // Determine the appropriate UIRole
            UIRole role = this.UIRole; 

            // Determine the correct ResolutionOrderInfo for this scenario and objects.  
            ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(manager);

            // Starts by clearing isDefaultNonSelectedHotTrackedAppearance and collecting the tab,
            // contextual group and ribbon settings, the style role and the resolution order. A
            // placeholder tab used in the designer to add tabs gets a hand cursor, a centered
            // image and the manager's new-tab image before any settings are read.
            if (isDesignAddMode && null != manager)
            {
                if ((requestedProps & AppearancePropFlags.Cursor) != 0)
                {
                    // Each value assigned here clears its flag, so later phases cannot override
                    // it.
                    appearance.Cursor = Cursors.Hand;
                    requestedProps &= ~AppearancePropFlags.Cursor;
                }

                if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0)
                {
                    appearance.ImageHAlign = HAlign.Center;
                    requestedProps &= ~AppearancePropFlags.ImageHAlign;
                }

                if ((requestedProps & AppearancePropFlags.Image) != 0 && null != manager)
                {
                    // The manager null test repeats the outer condition, so it always holds here.
                    appearance.Image = manager.GetNewRibbonTabImage();
                    requestedProps &= ~AppearancePropFlags.Image;
                }
            }

            // When the manager enforces this resolution, text is centered horizontally and
            // vertically regardless of any settings.
            if ( null != manager && manager.EnforceOffice2007Resolution )
            {
                if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 )
                {
                    appearance.TextHAlign = HAlign.Center;
                    requestedProps &= ~AppearancePropFlags.TextHAlign;
                }
                
                if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 )
                {
                    appearance.TextVAlign = VAlign.Middle;
                    requestedProps &= ~AppearancePropFlags.TextVAlign;
                }
            }

            // Determine the tabItem state.
            bool active = (tabState & TabState.Active) != 0;
            // The three flags are read from the tab state bits and decide which phases run.
            bool hotTrack = (tabState & TabState.Hot) != 0;
            bool selected = (tabState & TabState.Selected) != 0;

            // The RibbonTab's customized image overrides the ContextualTabGroup, 
            // regardless of Resolution Order.
            if ((requestedProps & AppearancePropFlags.Image) != 0 &&
                false == appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
            {
                // A customized image wins over every settings and style image, unless the incoming
                // appearance already has an image set.
                if (this.ShouldSerializeRibbonCustomizedImage())
                {
                    appearance.Image = this.RibbonCustomizedImage;
                    requestedProps &= ~AppearancePropFlags.Image;
                }
                else if (this.ShouldSerializeRibbonCustomizedStockImage())
                {
                    appearance.Image = this.RibbonCustomizedStockImage;
                    requestedProps &= ~AppearancePropFlags.Image;
                }
            }

            // Phases run from most specific to least; each receives requestedProps by reference,
            // and the checks on requestedProps skip phases once nothing is left to resolve.
            if (requestedProps != 0 && hotTrack && selected)
                ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.HotTrackSelected,
                    settings, contextualSettings, ribbonSettings, tabState, role, order);

            // A hot-tracked tab also gets the plain hot-track phase after the combined hot-track
            // selected phase.
            if (requestedProps != 0 && hotTrack)
                ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.HotTrack,
                    settings, contextualSettings, ribbonSettings, tabState, role, order);

            // The active phase runs after both hot-track phases, so hot-track values take
            // precedence over active ones.
            if (requestedProps != 0 && active)
                ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.Active,
                    settings, contextualSettings, ribbonSettings, tabState, role, order);

            // For example a selected, hot-tracked, inactive tab runs HotTrackSelected, HotTrack,
            // Selected, then Tab and Final.
            if (requestedProps != 0 && selected)
                ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.Selected,
                    settings, contextualSettings, ribbonSettings, tabState, role, order);

			//Resolve the tab specific settings as it must go last
            if (requestedProps != 0)
            {
                // The Tab phase supplies the base tab item and tab page appearances that apply in
                // every state.
                ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.Tab,
                    settings, contextualSettings, ribbonSettings, tabState, role, order);

                // In Scenic and Office 2010 styles, a contextual tab uses the tab group border color.
                if ( null != contextualGroup && this.Ribbon != null 
                    && ( this.Ribbon.Style == RibbonStyle.Scenic || this.Ribbon.Style == RibbonStyle.Office2010 )
                )
                {
                    if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
                    {
                        // The contextual group's border color is used only if no earlier phase
                        // resolved the border, and only for a ribbon in the Scenic or Office2010
                        // style.
                        appearance.BorderColor = contextualGroup.GetScenicTabPageBorderColor();
                        requestedProps -= AppearancePropFlags.BorderColor;
                    }
                }

                // Style defaults then fill only the properties still requested; the ribbon must
                // exist here.
                this.ResolveDefaultTabItemAppearance(ref appearance, ref requestedProps, this.Ribbon.TabManager.TabOrientationResolved, tabState);
            }
            
            //Resolve the manager specific settings as it must go FINAL
            if (requestedProps != 0)
            {
                // Style role lookups are turned off so the Final phase adds only the manager's own
                // Appearance.
                order.UseStyleBefore = false;
                order.UseStyleAfter = false;

                ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.Final,
                    settings, contextualSettings, ribbonSettings, tabState, role, order);
            }

            // If the HAlign and VAlign are still unresolved, use the default values.
            if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 )
            {
                // Text that is still unaligned defaults to centered horizontally and middle
                // vertically.
                appearance.TextHAlign = HAlign.Center;
                requestedProps -= AppearancePropFlags.TextHAlign;
            }

            if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 )
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps -= AppearancePropFlags.TextVAlign;
            }

            // Unresolved trimming defaults to an ellipsis at a character boundary.
            if ( 0 != ( requestedProps & AppearancePropFlags.TextTrimming ) )
            {
                appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                requestedProps -= AppearancePropFlags.TextTrimming;
            }

            if (0 != ( requestedProps & AppearancePropFlags.ThemedElementAlpha ) )
            {
                // Unresolved themed element alpha defaults to transparent.
                appearance.ThemedElementAlpha = Alpha.Transparent;
                requestedProps -= AppearancePropFlags.ThemedElementAlpha;
            }

            // Tabs that are only visible because of customize mode are drawn translucent.
            if ((requestedProps & AppearancePropFlags.AlphaLevel) != 0 &&
                !this.IsVisible(false) && this.IsVisible(true))
            {
                // A tab that is visible only because of customize mode (hidden by
                // IsVisible(false), shown by IsVisible(true)) gets alpha level 125 out of 255, so
                // it draws translucent.
                appearance.AlphaLevel = 125;
                requestedProps -= AppearancePropFlags.AlphaLevel;
            }
        }

        #endregion // ResolveTabItemAppearance

        #region ResolveTabItemAppearanceHelper

        static private void ResolveTabItemAppearanceHelper(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			AppearanceResolutionPhase phase, RibbonTabSettings tabSettings, RibbonTabSettings groupSettings, RibbonTabSettings managerSettings, 
            TabState tabState, UIRole role, ResolutionOrderInfo order)
        {
            // Converts the phase into the matching style role state.
            RoleState roleState = StyleUtils.GetRoleState(phase);

            // Merge the providers appearance first.
            if (order.UseStyleBefore && null != role)
                role.ResolveAppearance(ref appearance, ref requestedProps, roleState);

            // Merge the appearance of the passed in objects.
            if (order.UseControlInfo)
            {
                // The first pass merges tab item appearances in priority order: tab, contextual
                // group, then ribbon settings.
                if (null != tabSettings)
                    RibbonTab.ResolveTabItemAppearancePhase(ref appearance, ref requestedProps, phase, tabSettings, true, false);
                
                if (null != groupSettings)
                    RibbonTab.ResolveTabItemAppearancePhase(ref appearance, ref requestedProps, phase, groupSettings, true, false);

                if (null != managerSettings)
                    RibbonTab.ResolveTabItemAppearancePhase(ref appearance, ref requestedProps, phase, managerSettings, true, false);


                // The second pass does the same for tab page appearances, so any tab item value,
                // even from ribbon settings, wins over a tab page value from the tab's own
                // settings.
                if (null != tabSettings)
                    RibbonTab.ResolveTabItemAppearancePhase(ref appearance, ref requestedProps, phase, tabSettings, false, true);

                if (null != groupSettings)
                    RibbonTab.ResolveTabItemAppearancePhase(ref appearance, ref requestedProps, phase, groupSettings, false, true);

                if (null != managerSettings)
                    RibbonTab.ResolveTabItemAppearancePhase(ref appearance, ref requestedProps, phase, managerSettings, false, true);
            }

            // Merge the providers appearance last.
            if (order.UseStyleAfter && null != role)
                role.ResolveAppearance(ref appearance, ref requestedProps, roleState);
        }

        internal static AppearanceData ResolveTabFontAppearance(TabState tabState, RibbonTabSettings managerSettings, UIRole role, ResolutionOrderInfo order)
        {
            // Resolves font data only, using the ribbon level settings and style role, with no
            // tab, contextual group or default style values.
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

            bool active = (tabState & TabState.Active) != 0;
            bool hotTrack = (tabState & TabState.Hot) != 0;
            bool selected = (tabState & TabState.Selected) != 0;

            // Phases run in the same order as in ResolveTabItemAppearance, without early stops
            // once all flags are resolved.
            if (hotTrack && selected)
                ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.HotTrackSelected,
                    null, null, managerSettings, tabState, role, order);

            if (hotTrack)
                ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.HotTrack,
                    null, null, managerSettings, tabState, role, order);

            if (active)
                ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.Active,
                    null, null, managerSettings, tabState, role, order);

            if (selected)
                ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.Selected,
                    null, null, managerSettings, tabState, role, order);

            ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.Tab,
                null, null, managerSettings, tabState, role, order);

            // As in the full resolution, the Final phase skips style lookups.
            order.UseStyleBefore = false;
            order.UseStyleAfter = false;

            ResolveTabItemAppearanceHelper(ref appearance, ref requestedProps, AppearanceResolutionPhase.Final,
                null, null, managerSettings, tabState, role, order);

            return appearance;
        }

        static private void ResolveTabItemAppearancePhase(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearanceResolutionPhase phase, RibbonTabSettings settings, bool tabItem, bool tab)
        {
            // Maps each phase to the appearances it reads; tabItem selects tab item appearances
            // and tab selects tab page appearances, and only appearances that exist are merged.
            switch (phase)
            {
                case RibbonTab.AppearanceResolutionPhase.Active:
                    {
                        // Active has only a tab item appearance.
                        if (tabItem && null != settings && settings.HasActiveTabItemAppearance)
                            settings.ActiveTabItemAppearance.MergeData(ref appearance, ref requestedProps);

                        break;
                    }
                case RibbonTab.AppearanceResolutionPhase.Selected:
                    {
                        // Selected has both a tab item and a tab page appearance.
                        if (tabItem && null != settings && settings.HasSelectedTabItemAppearance)
                            settings.SelectedTabItemAppearance.MergeData(ref appearance, ref requestedProps);

                        if (tab && null != settings && settings.HasSelectedAppearance)
                            settings.SelectedAppearance.MergeData(ref appearance, ref requestedProps);

                        break;
                    }
                case RibbonTab.AppearanceResolutionPhase.HotTrack:
                    {
                        if (tabItem && null != settings && settings.HasHotTrackTabItemAppearance)
                            settings.HotTrackTabItemAppearance.MergeData(ref appearance, ref requestedProps);

                        break;
                    }
                case RibbonTab.AppearanceResolutionPhase.HotTrackSelected:
                    {
                        if (tabItem && null != settings && settings.HasHotTrackSelectedTabItemAppearance)
                            settings.HotTrackSelectedTabItemAppearance.MergeData(ref appearance, ref requestedProps);

                        break;
                    }
                case RibbonTab.AppearanceResolutionPhase.Tab:
                    {
                        // Tab reads the general tab item appearance and the tab page appearance.
                        if (tabItem && null != settings && settings.HasTabItemAppearance)
                            settings.TabItemAppearance.MergeData(ref appearance, ref requestedProps);

                        if (tab && null != settings && settings.HasAppearance)
                            settings.Appearance.MergeData(ref appearance, ref requestedProps);

                        break;
                    }
                case RibbonTab.AppearanceResolutionPhase.Final:
					{
						// Final finds the manager through the settings' ribbon, so with no
						// settings nothing is merged.
						UltraToolbarsManager manager = settings == null ? null : settings.Ribbon.ToolbarsManager;
						
						// The manager's Appearance is merged only in the tab page pass.
						if (tab && manager != null && manager.HasAppearance)
							manager.Appearance.MergeData(ref appearance, ref requestedProps);

                        break;
                    }
            }
        }

        #region ResolveDefaultTabItemAppearance

        private void ResolveDefaultTabItemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, TabOrientation orientation, TabState tabState)
        {
            // Determine the tabItem state.
            bool active = (tabState & TabState.Active) != 0;
            bool hotTrack = (tabState & TabState.Hot) != 0;
            bool selected = (tabState & TabState.Selected) != 0;
            // True when the ribbon's focused item is this tab.
            bool containsFocus = null != this.Ribbon && this.Ribbon.ItemWithFocus != null && this.Ribbon.ItemWithFocus.Context == this;
            // Requires a manager; the style chosen here selects which defaults apply.
            ToolbarStyle renderingStyle = this.ToolbarsManager.StyleResolved;

            // Each style fills only flags that are still requested and not already set in the
            // appearance; WindowsVista and unlisted styles add nothing.
            switch (renderingStyle)
            {
                case ToolbarStyle.Office2000:
                case ToolbarStyle.OfficeXP:
                    {
                        // Office2000 and OfficeXP only provide a default 3D border base color.
                        if ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0 && 
							false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
			            {
				            appearance.BorderColor3DBase = SystemColors.Control;
				            requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			            }
                    }
                    break;
                case ToolbarStyle.Office2003:
                    {
                        Color topColor;
                        Color bottomColor;

                        // Hot-tracked tabs use the mouse-down highlight gradient when selected and
                        // the not-pressed highlight gradient otherwise; other tabs use the toolbar
                        // gradient.
                        if (hotTrack)
                        {
                            topColor = selected ? this.MSColors.HighlightMouseDownGradientDark : this.MSColors.HighlightNotPressedGradientLight;
                            bottomColor = selected ? this.MSColors.HighlightMouseDownGradientLight : this.MSColors.HighlightNotPressedGradientDark;
                        }
                        else
                        {
                            topColor = this.MSColors.ToolbarGradientLight;
                            bottomColor = this.MSColors.ToolbarGradientDark;
                        }

                        // The orientation step fills BackColor, BackColor2 and the gradient style
                        // if they are still requested.
                        this.AdjustAppearancePropertiesForTabOrientation(topColor, bottomColor, ref appearance, ref requestedProps);

                        if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                        {
                            appearance.BorderColor = this.MSColors.ToolBorder;
                            requestedProps &= ~AppearancePropFlags.BorderColor;
                        }
                    }
                    break;
                case ToolbarStyle.VisualStudio2005:
                    {
                        // VisualStudio2005 gives a selected tab a white background and other tabs
                        // a transparent one.
                        if((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                        {
                            if (selected)
                                appearance.BackColor = Color.White;
                            else
                                appearance.BackColor = Color.Transparent;

                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }

                        if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                        {
                            appearance.BorderColor = this.MSColors.PopupMenuBorder;
                            requestedProps &= ~AppearancePropFlags.BorderColor;
                        }

                        // Only a selected tab defaults to bold text.
                        if ((requestedProps & AppearancePropFlags.FontBold) == AppearancePropFlags.FontBold && false == appearance.HasPropertyBeenSet(AppearancePropFlags.FontBold) &&
                            selected
                            )
                        {
                            appearance.FontData.Bold = DefaultableBoolean.True;
                            requestedProps &= ~AppearancePropFlags.FontBold;
                        }
                    }
                    break;
                case ToolbarStyle.Office2007:
                    {
                        // If this contextual tab's group is not active, draw it as if it's not
                        // selected or active.
                        //
                        if ( active || ( null != this.contextualTabGroup && selected && hotTrack ) )
                        {
                            Color topColor;
                            Color bottomColor;

                            // An active tab, or a selected and hot-tracked contextual tab, gets
                            // the glow gradient; high contrast uses the hot-tracked back colors
                            // from the color table.
                            if (Utilities.IsHighContrast)
                            {
                                topColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBackColor;
                                bottomColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBackColor2;
                            }
                            else
                            {
                                // The top color is lightened from the first contextual group back
                                // color.
                                topColor = DrawUtility.LightLight(Office2007ColorTable.Colors.ContextualTabGroupBackColorFirstDefault);
                                // Each channel moves two thirds of the way to 255; for example a
                                // red channel of 90 becomes (90 + 510) / 3 = 200, and 255 stays
                                // 255.
                                bottomColor = Color.FromArgb(topColor.A,
                                    (topColor.R + 510) / 3,
                                    (topColor.G + 510) / 3,
                                    (topColor.B + 510) / 3);
                            }

                            this.AdjustAppearancePropertiesForTabOrientation(topColor, bottomColor, ref appearance, ref requestedProps);

							// A contextual tab uses its top color as the border; other tabs use
							// the glow border color.
							if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
							{
								if (this.contextualTabGroup != null)
									appearance.BorderColor = topColor;
								else
									appearance.BorderColor = Office2007ColorTable.Colors.TabGlowBorderColor;

								requestedProps &= ~AppearancePropFlags.BorderColor;
							}
                        }
                        else if ( selected )
                        {
                            // A selected tab starts from the selected gradient of the color table.
                            Color topColor = Office2007ColorTable.Colors.TabSelectedGradientLight;
                            Color bottomColor = Office2007ColorTable.Colors.TabSelectedGradientDark;

                            // A contextual tab outside high contrast instead lightens its group's
                            // caption back color and uses the same two-thirds blend for the bottom
                            // color.
                            if ( null != this.ContextualTabGroup && ! Utilities.IsHighContrast )
                            {
                                AppearanceData groupAppData = new AppearanceData( );
                                AppearancePropFlags tempFlags = AppearancePropFlags.BackColor;
                                this.ContextualTabGroup.ResolveCaptionAppearance(ref groupAppData, ref tempFlags);
                                // The result is made fully opaque whatever alpha the caption color
                                // had.
                                topColor = Color.FromArgb(255, DrawUtility.LightLight(groupAppData.BackColor));
                                bottomColor = Color.FromArgb(topColor.A,
                                    (topColor.R + 510) / 3,
                                    (topColor.G + 510) / 3,
                                    (topColor.B + 510) / 3);

                                if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                                    false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                                {
                                    if (this.contextualTabGroup != null)
                                        appearance.BorderColor = topColor;
                                    else
                                        appearance.BorderColor = Office2007ColorTable.Colors.RibbonGroupBorderColor;

                                    requestedProps &= ~AppearancePropFlags.BorderColor;
                                }
                            }
                            else if (Utilities.IsHighContrast && hotTrack && (requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                            {
                                appearance.BorderColor = Office2007ColorTable.Colors.TabSelectedGradientDark;
                                requestedProps &= ~AppearancePropFlags.BorderColor;
                            }

                            this.AdjustAppearancePropertiesForTabOrientation(topColor, bottomColor, ref appearance, ref requestedProps);
                        }
                        else if (hotTrack && false == selected)
                        {
                            // A hot-tracked tab that is not selected starts from the table's
                            // hot-tracked back colors.
                            Color topColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBackColor;
                            Color bottomColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBackColor2;

                            // Records whether the border is still open before any branch below
                            // fills it.
                            bool hasBorderColor = (requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor &&
                                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor);

                            if ( null != this.ContextualTabGroup && ! Utilities.IsHighContrast )
                            {
                                AppearanceData groupAppData = new AppearanceData( );
                                AppearancePropFlags tempFlags = AppearancePropFlags.BackColor;
                                this.ContextualTabGroup.ResolveCaptionAppearance(ref groupAppData, ref tempFlags);

                                // With the Black color scheme the top color is made partly
                                // transparent, the bottom color uses the group color at alpha 175,
                                // and an opaque copy of the top color becomes the border.
                                if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
                                {
                                    topColor = Color.FromArgb(150, topColor);
                                    bottomColor = Color.FromArgb(175, groupAppData.BackColor);
                                    if (hasBorderColor)
                                    {
                                        appearance.BorderColor = Color.FromArgb(255, topColor);
                                        requestedProps &= ~AppearancePropFlags.BorderColor;
                                        hasBorderColor = false;
                                    }
                                }
                                else
                                {
                                    bottomColor = Color.FromArgb(150, groupAppData.BackColor);
                                }
                            }

                            // Captured before the orientation step fills the colors, so the flag
                            // is true only when these default colors will supply BackColor,
                            // BackColor2 and the gradient style together.
                            this.isDefaultNonSelectedHotTrackedAppearance = !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
                                (requestedProps & AppearancePropFlags.BackColor) != 0 &&
                                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
                                (requestedProps & AppearancePropFlags.BackColor2) != 0 &&
                                !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
                                (requestedProps & AppearancePropFlags.BackGradientStyle) != 0;

                            // Fills the gradient, which now holds the contextual group tints when
                            // they applied.
                            this.AdjustAppearancePropertiesForTabOrientation(topColor, bottomColor, ref appearance, ref requestedProps);

                            // The default hot-track border is used only if the Black scheme branch
                            // did not already set one.
                            if ( hasBorderColor )                                                                                
							{
								appearance.BorderColor = Office2007ColorTable.Colors.TabNonSelectedHotTrackedBorderColor;
								requestedProps &= ~AppearancePropFlags.BorderColor;
							}

							if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor && false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor)
								&& Utilities.IsHighContrast)
							{
								appearance.ForeColor = SystemColors.HighlightText;
								requestedProps &= ~AppearancePropFlags.ForeColor;
							}
                        }

                        // Any Office2007 tab whose border is still open gets the plain tab border,
                        // or the highlight text color in high contrast.
                        if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                        {
                            if (Utilities.IsHighContrast)
                                appearance.BorderColor = SystemColors.HighlightText;
                            else
                                appearance.BorderColor = Office2007ColorTable.Colors.TabBorderColor;

                            requestedProps &= ~AppearancePropFlags.BorderColor;
                        }

                        // The inner border is the glow color when hot-tracked and the selected
                        // inner border color otherwise.
                        if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2 && false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                        {
							if (hotTrack)
								appearance.BorderColor2 = Office2007ColorTable.Colors.TabGlowBorderColor;
							else
								appearance.BorderColor2 = Office2007ColorTable.Colors.TabSelectedInnerBorderColor;

                            requestedProps &= ~AppearancePropFlags.BorderColor2;
                        }

                        // Selected and non-selected tabs use different default text colors.
                        if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor && false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                        {
                            if (selected)
                                appearance.ForeColor = Office2007ColorTable.Colors.TabSelectedForeColor;
                            else
                                appearance.ForeColor = Office2007ColorTable.Colors.TabNonSelectedForeColor;

                            requestedProps &= ~AppearancePropFlags.ForeColor;
                        }
                    }
                    break;
                // WindowsVista adds no defaults, so later fallbacks decide the remaining
                // properties.
                case ToolbarStyle.WindowsVista:
                    break;
                case ToolbarStyle.Scenic:
                    {
                        // Scenic hot-tracked tabs get both border colors from the hot-track
                        // entries.
                        if (hotTrack)
                        {
                            if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && 
                                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                            {
                                appearance.BorderColor = ScenicRibbonColorTable.Colors.TabHotTrackedBorderColor;
                                requestedProps &= ~AppearancePropFlags.BorderColor;
                            }
                            if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2 && 
                                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
                            {
                                appearance.BorderColor2 = ScenicRibbonColorTable.Colors.TabHotTrackedBorderColorLight;
                                requestedProps &= ~AppearancePropFlags.BorderColor2;
                            }
                        }

                        // Selected tabs get the selected back, border and text colors; a
                        // hot-tracked tab that is not selected only gets the hot-track back color.
                        if (selected)
                        {
                            if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
                                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                            {
                                appearance.BackColor = ScenicRibbonColorTable.Colors.TabSelectedBackColor;
                                requestedProps &= ~AppearancePropFlags.BackColor;
                            }
                            if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && 
                                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                            {
                                appearance.BorderColor = ScenicRibbonColorTable.Colors.TabSelectedBorderColor;
                                requestedProps &= ~AppearancePropFlags.BorderColor;
                            }
                            if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor && 
                                false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                            {
                                appearance.ForeColor = ScenicRibbonColorTable.Colors.SelectedTabForeColor;
                                requestedProps &= ~AppearancePropFlags.ForeColor;
                            }
                        }
                        else if (hotTrack)
                        {
                            if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
                                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                            {
                                appearance.BackColor = ScenicRibbonColorTable.Colors.TabNonSelectedHotTrackedBackColor;
                                requestedProps &= ~AppearancePropFlags.BackColor;
                            }
                        }

                        // Scenic tabs default to a flat background without a gradient.
                        if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle && 
                            false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
                        {
                            appearance.BackGradientStyle = GradientStyle.None;
                            requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                        }

						// In high contrast the border becomes transparent whenever its flag is
						// still requested, even if the appearance already holds a border color;
						// the XOR clears the flag because it is known to be set.
						if (Utilities.IsHighContrast && (requestedProps & AppearancePropFlags.BorderColor) != 0)
						{
							appearance.BorderColor = Color.Transparent;
							requestedProps ^= AppearancePropFlags.BorderColor;
						}
						
						if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor && false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                        {
                            appearance.ForeColor = ScenicRibbonColorTable.Colors.TabForeColor;
                            requestedProps &= ~AppearancePropFlags.ForeColor;
                        }
                    }
                    break;
				case ToolbarStyle.Office2010:
				{
					// Office2010 gives hot-track borders to a hot-tracked tab and also whenever
					// the tab popup is open.
					if (hotTrack || this.Ribbon.IsTabPopupOpen)
					{
						if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && 
							false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
						{
							appearance.BorderColor = Office2010ColorTable.Colors.TabHotTrackedBorderColor1;
							requestedProps &= ~AppearancePropFlags.BorderColor;
						}
						
						if ((requestedProps & AppearancePropFlags.BorderColor2) == AppearancePropFlags.BorderColor2 && 
							false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
						{
							appearance.BorderColor2 = Office2010ColorTable.Colors.TabHotTrackedBorderColor2;
							requestedProps &= ~AppearancePropFlags.BorderColor2;
						}
					}

					// Selected styling applies only while the tab popup is closed; the background
					// is the button highlight color when the tab has focus.
					if (selected && false == this.Ribbon.IsTabPopupOpen)
					{
						if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
							false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
						{
							// The border follows the same focus choice as the background.
							appearance.BackColor = containsFocus ? Office2010ColorTable.Colors.ButtonHighlightGradientLight : 
									Office2010ColorTable.Colors.RibbonTabAreaBackColorGradientLight;

							requestedProps &= ~AppearancePropFlags.BackColor;
						}
						
						if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor && 
							false == appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
						{
							appearance.BorderColor = containsFocus ? Office2010ColorTable.Colors.ButtonHighlightBorderColor: 
								Office2010ColorTable.Colors.TabSelectedBorderColor;

							requestedProps &= ~AppearancePropFlags.BorderColor;
						}

						//only set the gradient on the selectedtab has focus
						if (containsFocus)
						{
							// Only a focused selected tab gets a vertical gradient; other tabs
							// fall through to the flat style set below.
							if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 && 
								false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
							{
								appearance.BackColor2 = Office2010ColorTable.Colors.ButtonHighlightGradientDark;
								requestedProps &= ~AppearancePropFlags.BackColor2;
							}

							if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle && 
								false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
							{
								appearance.BackGradientStyle = GradientStyle.Vertical;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}
						}

						if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor && 
							false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
						{
							appearance.ForeColor = Office2010ColorTable.Colors.SelectedTabForeColor;
							requestedProps &= ~AppearancePropFlags.ForeColor;
						}
					}

					// Any gradient style still open is set to none.
					if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle && 
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.None;
						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					// As with Scenic, high contrast forces a transparent border whenever its flag
					// is still requested.
					if (Utilities.IsHighContrast && (requestedProps & AppearancePropFlags.BorderColor) != 0)
					{
						appearance.BorderColor = Color.Transparent;
						requestedProps ^= AppearancePropFlags.BorderColor;
					}

					if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor && 
						false == appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					{
						appearance.ForeColor = Office2010ColorTable.Colors.TabForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
				}
				break;
                default:
                    break;
            }
            
        }
        #endregion // ResolveDefaultTabItemAppearance
        #endregion // ResolveTabItemAppearanceHelper
        #endregion // ResolveSettings

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // For an inherited tab with key home and caption Home this gives "*[ home ] - Home";
            // other tabs have no leading asterisk.
            return string.Format("{0}[ {1} ] - {2}", this.Inherited ? "*" : string.Empty, this.Key, this.Caption);
        }
    
        /// <summary>
        /// Called when serializing this instance
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
		[ SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter) ]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{		
		}

        /// <summary>
        /// Called while serializing this instance.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only values that differ from their defaults are written, under the same names the
            // serialization constructor reads.
            if (this.caption != null)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Caption", this.caption);

            // The contextual group is stored by key, read through the property so the key reflects
            // the current group.
            if (this.ContextualTabGroupKey != null)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ContextualTabGroupKey", this.ContextualTabGroupKey);

            if (this.ShouldSerializeGroupSettings())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "GroupSettings", this.groupSettings);

            if (this.ShouldSerializeGroups())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Groups", this.groups);

            if (this.ShouldSerializeSettings())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Settings", this.settings);

            // Visible is written only when false, matching the true default set by the
            // constructor.
            if (this.visible != true)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Visible", this.visible);

            // The key is written only when the base class says it should be.
            if (this.ShouldSerializeKey())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Key", this.Key);                        

			this.SerializeTag(info);

            if ( this.keyTip != null )
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "KeyTip", this.keyTip );

            if (this.MergeOrder != DEFAULT_MERGEORDER)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "MergeOrder", this.MergeOrder);

            // The merge flag is kept so a deserialized tab is still treated as an MDI merge tab.
            if (this.isMdiMergeTab)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "IsMdiMergeTab", this.isMdiMergeTab);

            if (this.isStockItem)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "IsStockItem", this.isStockItem);

            // Images are written as untyped objects because they may be strings or Image
            // instances.
            if (this.ShouldSerializeRibbonCustomizedImage())
                Infragistics.Shared.Serialization.Utils.SerializeObjectProperty(info, "RibbonCustomizedImage", this.RibbonCustomizedImage);

            if (this.ShouldSerializeRibbonCustomizedStockImage())
                Infragistics.Shared.Serialization.Utils.SerializeObjectProperty(info, "RibbonCustomizedStockImage", this.RibbonCustomizedStockImage);

            if (this.ShouldSerializeRibbonCustomizationMergedTabKey())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "RibbonCustomizationMergedTabKey", this.ribbonCustomizationMergedTabKey);

            // Written only when the list has entries. The virtual GetObjectData runs last so
            // derived classes can add their own entries.
            if ( this.HasNonAutogenerateMergeGroupKeys )
                Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "NonAutogenerateMergeGroupKeys", this.nonAutogenerateMergeGroupKeys );

            // Derived class portion of code.
            this.GetObjectData(info, context);
        }

        private void ClearCachedMdiInfo()
        {
            // Only the cached attached parent tab is cleared; the next read of AttachedParentTab
            // searches again.
            this.cachedAttachedParentTab = null;
        }
        #endregion //Extended UI

		#region Activate

		bool IKeyTipProvider.Activate()
		{
			// Throws when the tab is not on a ribbon, before any focus change.
			this.BringIntoView();

			// Remembers whether the tab was already selected, so elements are refreshed only on an
			// actual switch.
			bool tabChanged = this.Ribbon.SelectedTab != this;

			// Focus moves to the tab item before the tab is selected.
			this.Ribbon.SetItemWithFocus(new RibbonItem(RibbonItemType.TabItem, this));

            this.Ribbon.SetSelectedTab(this, true);

			// Calling SetSelectedTab will not necessarily change the selected tab (eg. if the tab
			// was merged and the selected tab didn't contain a reference to that tab), so the 
			// elements are only verified when the tab actually changed to this one.
			if (tabChanged && this.Ribbon.SelectedTab == this)
			{
				UIElement uiElement = this.Ribbon.UIElement;
				if (uiElement != null)
					uiElement.VerifyChildElements();
			}

			// Reports success only if the tab ended up selected.
			return this.Ribbon.SelectedTab == this;
		}

		ContentAlignment IKeyTipProvider.Alignment 
		{ 
			// Key tips are anchored at their top center, matching the point computed by Location.
			get { return ContentAlignment.TopCenter; }
		}

		string IKeyTipProvider.AutoGeneratePrefix
		{
			get { return null; }
		}

		string IKeyTipProvider.Caption 
		{ 
			get { return this.Caption; }
		}
		
		bool IKeyTipProvider.DeactivateParentContainersOnActivate 
		{ 
			get { return true; }
		}

		bool IKeyTipProvider.Equals(IKeyTipProvider provider)
		{
			// Providers are equal only when they are the same object.
			return this == provider;
		}

		IKeyTipContainer IKeyTipProvider.GetContainer()
		{
			// The tab is its own container, so activating its key tip leads to the key tips listed
			// by GetKeyTipProviders.
			return this;
		}

		bool IKeyTipProvider.IsEnabled
		{
			get { return true; }
		}

		bool IKeyTipProvider.IsVisible
		{
			get
			{
				// No element means the tab is not shown, so it gets no key tip.
				UIElement uiElement = this.UIElement;
				
				if (uiElement == null)
					return false;

				Rectangle clipRect = uiElement.ClipRect;
				Size clipSize = clipRect.Size;

				// A tab whose clip rectangle has zero size is treated as hidden.
				return false == clipSize.IsEmpty;
			}
		}

		string IKeyTipProvider.KeyTipValue 
		{ 
			get { return this.KeyTip; }
		}

		Point IKeyTipProvider.Location 
		{ 
			get
			{
				// A tab without an element reports Point.Empty.
				UIElement uiElement = this.UIElement;

				if (uiElement == null)
					return Point.Empty;

				// The text element, when present, lets the badge sit at the text baseline.
				ImageAndTextUIElement itUIElement = uiElement as ImageAndTextUIElement;
				TextUIElementBase textUIElement = null;

				if ( null != itUIElement )
					textUIElement = itUIElement.TextElement;

				if ( null == textUIElement )
				{
					// Without a text element the badge sits at the horizontal center of the tab's
					// bottom edge in screen coordinates.
					Rectangle screenRect = uiElement.Control.RectangleToScreen( uiElement.Rect );
					// Position the KeyTipBadge in the center of the Tab over the KeyTip's mnemonic.
					return new Point( ( screenRect.Left + screenRect.Right ) / 2, screenRect.Bottom );
				}
				else
				{
					// The graphics and font are created for this measurement and disposed when it
					// ends.
					using ( Graphics graphics = uiElement.Control.CreateGraphics( ) )
					{
						using ( Font font = 
							this.Ribbon.TabProvider.CreateMetricsFont() )
						{
							FontFamily fontFamily = font.FontFamily;
							int cellDescent = fontFamily.GetCellDescent( font.Style );
							int emHeight = fontFamily.GetEmHeight( font.Style );
							float height = font.GetHeight( graphics );
							// Converts the font's descent from design units to pixels, rounding
							// up; for example a 15 pixel line height with descent 450 and em
							// height 2048 gives 15 * 450 / 2048 = 3.3, rounded up to 4.
							int cellDescentInPixels = (int)Math.Ceiling( height * cellDescent / emHeight );

							// The badge goes at the text's horizontal center, raised by the
							// descent so it lines up with the baseline.
							Rectangle screenRect = textUIElement.Control.RectangleToScreen( textUIElement.Rect );

							// Position the KeyTipBadge in the center of the Tab over the KeyTip's mnemonic.
							return new Point( ( screenRect.Left + screenRect.Right ) / 2, screenRect.Bottom - cellDescentInPixels );
						}
					}
				}
			}
		}

		char IKeyTipProvider.Mnemonic 
		{ 
			// The mnemonic is the first one marked in the caption.
			get { return Utilities.GetFirstMnemonicChar(this.Caption); }
		}

		Control IKeyTipProvider.OwningControl 
		{ 
			get 
			{ 
				Ribbon ribbon = this.Ribbon;

				if (ribbon == null)
					return null;

				// Returns null when the tab is on no ribbon.
				return ribbon.RibbonContainer; 
			}
		}
		#endregion // Activate

		#region Deactivate

		void IKeyTipContainer.Deactivate()
		{
			// Closes the tab popup of a minimized ribbon if it is open; the tab must be on a
			// ribbon.
			if (this.Ribbon.IsTabPopupOpen)
				this.Ribbon.TabMenuAgent.CloseDropDown(false, false);
		}

		#endregion // Deactivate

		#region GetKeyTipProviders

		IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
		{
			// Tool providers and collapsed groups are collected separately so all group entries
			// follow all tool entries in the result.
			List<IKeyTipProvider> tools = new List<IKeyTipProvider>();
			List<IKeyTipProvider> collapsedGroups = new List<IKeyTipProvider>();

			foreach (RibbonGroup group in this.Groups)
			{
				// Tools are added for every group, collapsed or not.
				tools.AddRange(group.Tools.GetKeyTipProviders());

				ButtonTool dialogBoxLauncherTool = group.DialogBoxLauncherTool;

				// Each group with a dialog box launcher tool adds a provider wrapping that tool
				// and its group.
				if (dialogBoxLauncherTool != null)
					tools.Add(new DialogBoxLauncherKeyTipProvider(dialogBoxLauncherTool, group));

				// A collapsed group supplies its own key tip; activating it then
				// provides the key tips of the tools within the group.
				if (group.Layout.IsCollapsed)
					collapsedGroups.Add(group);				
			}

			// The result holds all tool providers first, then collapsed groups in the order met.
			IKeyTipProvider[] rt = new IKeyTipProvider[tools.Count + collapsedGroups.Count];

			tools.CopyTo(rt, 0);
			collapsedGroups.CopyTo(rt, tools.Count);
			
			return rt;
		}

		#endregion // GetKeyTipProviders

		#region ReuseParentKeyTips

		bool IKeyTipContainer.ReuseParentKeyTips
		{
			// The tab's key tips are not reused from its parent container.
			get { return false; }
		}

		#endregion // ReuseParentKeyTips

		#region PopupUIContext
		/// <summary>
		/// Implementation class for the ContextualTabGroup UITypeEditor
		/// </summary>
		public sealed class ContextualTabGroupUITypeEditor : System.Drawing.Design.UITypeEditor
		{
			/// <summary>
			/// Stored so the click handler can close the drop-down that EditValue opened.
			/// </summary>
			IWindowsFormsEditorService edSvc;
            /// <summary>
            /// Gets the editor style used by <see cref="EditValue"/>. Overridden to return UITypeEditorEditStyle.DropDown
            /// </summary>
            /// <param name="context">An <see cref="ITypeDescriptorContext"/> that can be used to gain additional context information.</param>
            /// <returns>A <see cref="UITypeEditorEditStyle"/> value that indicates the style of editor used by <see cref="EditValue"/>. If the UITypeEditor does not support this method, then GetEditStyle will return <see cref="UITypeEditorEditStyle.None"/>.</returns>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
			{
				return UITypeEditorEditStyle.DropDown;
			}

			/// <summary>
			/// Edits the specified value.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
			/// <param name="provider"> An IServiceProvider that this editor can use to obtain services.</param>
			/// <param name="value">The object to edit.</param>
			/// <returns>The new value of the object. If the value of the object has not changed, this should return the same object it was passed.</returns>
			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				if (context != null && context.Instance != null && provider != null)
				{
					// Without the editor service the incoming value is returned unchanged.
					edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
					if (edSvc != null)
					{
						ArrayList list = new ArrayList();
						
						// Returns the incoming value when the edited instance is not a tab or the
						// tab is on no ribbon.
						RibbonTab tab = context.Instance as RibbonTab;

						if (tab == null)
							return value;

						Ribbon ribbon = tab.Ribbon;

						if (ribbon == null)
							return value;

						// The first entry is the localized None string; choosing it yields null
						// from the cast below, which clears the group.
						list.Add(Infragistics.Shared.SR.GetString("NoneLiteral"));
						foreach (ContextualTabGroup group in ribbon.ContextualTabGroups)
						{
							list.Add(group);
						}

						object[] arInput = list.ToArray();
						// The current group is preselected in the list.
						object selectedObject = tab.ContextualTabGroup;

						DropDownListBox listBox = new DropDownListBox(arInput, selectedObject);

						// A click closes the drop-down at once.
						listBox.Click += new System.EventHandler(OnListClick);

						// The list only shrinks to its preferred height and never grows.
						if (listBox.PreferredHeight < listBox.Height)
							listBox.Height = listBox.PreferredHeight;

						// Blocks until the drop-down closes.
						edSvc.DropDownControl(listBox);

						// Only a clicked item changes the value; closing the drop-down without a
						// click keeps the original value.
						if (listBox.SelectedItem != null && listBox.WasItemClicked)
							value = listBox.SelectedItem as ContextualTabGroup;
					}
				}
				return value;
			}

			private void OnListClick(object sender, EventArgs e)
			{
				// Only closes a drop-down that EditValue opened.
				if (edSvc != null)
				{
					edSvc.CloseDropDown();
				}
			}
		}
		#endregion //PopupUIContext

		#region RibbonTabItemAccessibleObject

        /// <summary>
        /// Class which represents the ribbon-active-style tab for <see cref="Ribbon"/>. Handles system-level accessibility events for the <see cref="RibbonTab"/>.
        /// </summary>
        public class RibbonTabItemAccessibleObject : Win.UltraWinTabs.TabManager.TabItemAccessibleObject
        {
        	private Ribbon ribbon;

            /// <summary>
            /// Initializes a new instance of <see cref="RibbonTabItemAccessibleObject"/>.
            /// </summary>
            /// <param name="ribbon">Ribbon instance</param>
            /// <param name="tabItem">Tab item which corresponds to this tab</param>
            public RibbonTabItemAccessibleObject(Ribbon ribbon, Win.UltraWinTabs.ITabItem tabItem)
				: base(tabItem, ribbon.TabManager)
			{
				// Kept so children and navigation can be computed from the ribbon's current state.
				this.ribbon = ribbon;
			}

            /// <summary>
            /// Returns the specified child accessible object.
            /// </summary>
            /// <param name="index">Index of child object</param>
            /// <returns>Child accessible object</returns>
            public override AccessibleObject GetChild(int index)
            {
				// The tab has one child, the group area, only while the ribbon is minimized and
				// the tab page is shown.
				if (ribbon.IsMinimized && ribbon.IsTabPageInView)
					return ribbon.RibbonGroupAreaAccessibilityObject;

				return null;
            }

            /// <summary>
            /// Returns the number of child objects.
            /// </summary>
            /// <returns>Number of children</returns>
            public override int GetChildCount()
            {
				// Agrees with GetChild: one child in that state and none otherwise.
				if (ribbon.IsMinimized && ribbon.IsTabPageInView)
					return 1;

				return 0;
            }

            /// <summary>
            /// Returns the accessible object in the specified direction.
            /// </summary>
            /// <param name="navdir">Direction</param>
            /// <returns>Accessible object</returns>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                // Provide navigation in and out of the RibbonTabItemAccessibleObjects
                switch (navdir)
				{
					case AccessibleNavigation.Next:
					{
						// If we are on the last visible tab, navigate to the ribbon's Pager Button Left
                        int count = this.ribbon.Tabs.VisibleTabs.Count;

                        if (count > 0)
                        {
                            // Next from the last visible tab goes to the ribbon's left pager
                            // button instead of the default.
                            ITabItem lastTab = this.ribbon.Tabs.VisibleTabs[ count - 1] as ITabItem;
                            
                            if (lastTab == this.TabItem)
								return this.ribbon.RibbonTabPagerButtonLeftAccessibilityObject;
                        }
					}
						break;
					// First and last child both lead to the single child, which is null when the
					// tab page is not shown.
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
					{
						// If this option is navigated, reroute it to the RibbonToolArea
						return this.GetChild(0);
					}
                }

				// All other directions, and Next from any tab but the last, use the base behavior.
				return base.Navigate(navdir);
            }
        }
		#endregion // RibbonTabItemAccessibleObject

		#region RibbonGroupMergeOrderComparer

		private class RibbonGroupMergeOrderComparer : System.Collections.IComparer
		{
			int System.Collections.IComparer.Compare(object x, object y)
			{
				RibbonGroup left = x as RibbonGroup;
				RibbonGroup right = y as RibbonGroup;

				// Orders groups by ascending MergeOrderResolved; both arguments must be
				// RibbonGroup instances.
				return left.MergeOrderResolved.CompareTo( right.MergeOrderResolved );
			}
		}
		#endregion //RibbonGroupMergeOrderComparer

        #region CloneForRibbonCustomization

        /// <summary>
        /// Creates a copy of this tab and its groups for use in ribbon customization.
        /// </summary>
        /// <param name="excludedToolKeys">Keys of tools that are not copied.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RibbonTab CloneForRibbonCustomization(List<string> excludedToolKeys)
        {
            // The key-only constructor uses the key as caption, which the clone keeps only when
            // this tab's caption is null.
            RibbonTab clone = new RibbonTab(this.Key);

            // Fields are copied directly, so no notifications or modification checks run on the
            // clone.
            if (this.caption != null)
                clone.caption = this.caption;

            if (this.ShouldSerializeTag())
                clone.Tag = this.Tag;

            if (this.ShouldSerializeGroupSettings())
            {
                // The settings copy is hooked to the clone's handler so its changes reach the
                // clone.
                clone.groupSettings = (RibbonGroupSettings)this.groupSettings.Clone(this);
                clone.groupSettings.SubObjectPropChanged += clone.SubObjectPropChangeHandler;
            }

            if (this.keyTip != null)
                clone.keyTip = this.keyTip;

            // Visibility is copied only when hidden, since the clone already starts visible.
            if (!this.visible)
                clone.visible = this.visible;

            if (this.ShouldSerializeSettings())
            {
                clone.settings = (RibbonTabSettings)this.settings.Clone(this);
                clone.settings.SubObjectPropChanged += clone.SubObjectPropChangeHandler;
            }

            if (this.ShouldSerializeRibbonCustomizedImage())
            {
                // Strings and Image instances are copied; an image value of any other type is not
                // carried over.
                if (this.ribbonCustomizedImage is string)
                    clone.ribbonCustomizedImage = this.ribbonCustomizedImage.ToString().Clone();
                else if (this.ribbonCustomizedImage is Image)
                    clone.ribbonCustomizedImage = ((Image)this.ribbonCustomizedImage).Clone();
            }

            if (this.ShouldSerializeRibbonCustomizedStockImage())
            {
                if (this.ribbonCustomizedStockImage is string)
                    clone.ribbonCustomizedStockImage = this.ribbonCustomizedStockImage.ToString().Clone();
                else if (this.ribbonCustomizedStockImage is Image)
                    clone.ribbonCustomizedStockImage = ((Image)this.ribbonCustomizedStockImage).Clone();
            }

            // The merge state is copied, but the clone does not subscribe to the underlying tab's
            // changes.
            clone.isMdiMergeTab = this.isMdiMergeTab;
            clone.underlyingTab = this.underlyingTab;

            if (this.HasGroups)
            {
                foreach (RibbonGroup group in this.groups)
                {
                    // Each group is cloned without the excluded tools, added to the clone, then
                    // has its merged keys synchronized.
                    int newGroupIndex = clone.Groups.Add(group.CloneForRibbonCustomization(excludedToolKeys));

                    clone.Groups[newGroupIndex].SynchronizeRibbonCustomizationMergedKeys();
                }
            }

            return clone;
        }
        #endregion //CloneForRibbonCustomization

        #region GetParentGroupToMergeWith
        private RibbonGroup GetParentGroupToMergeWith(RibbonGroup childGroup)
        {
            // Child groups are matched to parent groups by key.
            int index = this.Groups.IndexOf(childGroup.Key);
            if (index < 0)
            {
                // If the ribbon has been customized, the parent form's customizations take 
                // over and groups that were excluded from the merge are not added. 
                if ( this.ToolbarsManager == null || this.ToolbarsManager.HasBeenRibbonCustomized )
                {
                    // When the ribbon was customized, or there is no manager, listed keys return
                    // null so the child group is not merged.
                    if ( this.HasNonAutogenerateMergeGroupKeys
                        && this.NonAutogenerateMergeGroupKeys.Contains( childGroup.Key ) )
                        return null;
                }

                // Otherwise a new group with the child's key and caption is created and
                // initialized from the child.
                RibbonGroup result = new RibbonGroup(childGroup.Key, childGroup.Caption, true);
                result.InitializeMdiMergeGroupFromChild(childGroup);

                // The new group is appended; MergeMdiChildTab later sorts the groups by merge
                // order.
                this.Groups.Add(result);

                return result;
            }

            // A parent group with the same key receives the merge.
            return this.Groups[index];
        }
        #endregion // GetParentGroupToMergeWith

        #region HasTabImage

        private bool HasTabImage()
        {
            // Mirrors the resolution order used for appearances, so only sources that resolution
            // would read are checked.
            ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

            // Checks settings images in the tab, contextual group and ribbon settings.
            if (order.UseControlInfo)
            {
                if (this.HasSettings && HasTabImage(this.settings))
                    return true;

                if (this.ContextualTabGroup != null && this.ContextualTabGroup.HasTabSettings && HasTabImage(this.ContextualTabGroup.TabSettings))
                    return true;

                if (this.Ribbon != null && this.Ribbon.HasTabSettings && HasTabImage(this.Ribbon.TabSettings))
                    return true;
            }

            // Style roles are checked for an image in any of five role states.
            if (order.UseStyleBefore || order.UseStyleAfter)
            {
                UIRole role = this.UIRole;

                if (role != null)
                {
                    if (role.HasAppearancePropertyBeenSet(RoleState.Normal, AppearancePropFlags.Image) ||
                        role.HasAppearancePropertyBeenSet(RoleState.Active, AppearancePropFlags.Image) ||
                        role.HasAppearancePropertyBeenSet(RoleState.HotTracked, AppearancePropFlags.Image) ||
                        role.HasAppearancePropertyBeenSet(RoleState.HotTrackSelected, AppearancePropFlags.Image) ||
                        role.HasAppearancePropertyBeenSet(RoleState.Selected, AppearancePropFlags.Image))
                        return true;
                }
            }

            return false;
        }

        private static bool HasTabImage(RibbonTabSettings tabSettings)
        {
            // Returns true when any of the seven tab appearances exists and sets an image; null
            // settings return false.
            if (tabSettings != null)
            {
                AppearancePropFlags flags = AppearancePropFlags.Image;

                if (tabSettings.HasAppearance && tabSettings.Appearance.HasPropertyBeenSet(flags))
                    return true;

                if (tabSettings.HasHotTrackSelectedTabItemAppearance && tabSettings.HotTrackSelectedTabItemAppearance.HasPropertyBeenSet(flags))
                    return true;

                if (tabSettings.HasHotTrackTabItemAppearance && tabSettings.HotTrackTabItemAppearance.HasPropertyBeenSet(flags))
                    return true;

                if (tabSettings.HasSelectedAppearance && tabSettings.SelectedAppearance.HasPropertyBeenSet(flags))
                    return true;

                if (tabSettings.HasSelectedTabItemAppearance && tabSettings.SelectedTabItemAppearance.HasPropertyBeenSet(flags))
                    return true;

                if (tabSettings.HasTabItemAppearance && tabSettings.TabItemAppearance.HasPropertyBeenSet(flags))
                    return true;

                if (tabSettings.HasActiveTabItemAppearance && tabSettings.ActiveTabItemAppearance.HasPropertyBeenSet(flags))
                    return true;
            }

            return false;
        }
        #endregion // HasTabImage

        #region AdjustAppearancePropertiesForTabOrientation

        internal void AdjustAppearancePropertiesForTabOrientation(Color topColor, Color bottomColor, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            Ribbon ribbon = this.Ribbon;
            // A tab on no ribbon uses the TopLeft orientation.
            AdjustAppearancePropertiesForTabOrientation(ribbon == null ? TabOrientation.TopLeft : ribbon.TabManager.TabOrientationResolved, topColor, bottomColor, ref appearance, ref requestedProps);
        }

        internal static void AdjustAppearancePropertiesForTabOrientation(TabOrientation tabOrientation, Color topColor, Color bottomColor, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // An orientation not listed below leaves no gradient and the colors unswapped.
            GradientStyle style = GradientStyle.None;

            Color c1 = topColor;
            Color c2 = bottomColor;
            
            // Top tabs use a vertical gradient from the top color to the bottom color.
            switch (tabOrientation)
            {
                case TabOrientation.TopLeft:
                case TabOrientation.TopRight:
                    style = GradientStyle.Vertical;
                    c1 = topColor;
                    c2 = bottomColor;
                    break;
                // Bottom tabs swap the colors, mirroring the top gradient.
                case TabOrientation.BottomLeft:
                case TabOrientation.BottomRight:
                    style = GradientStyle.Vertical;
                    c1 = bottomColor;
                    c2 = topColor;
                    break;
                // Side tabs use a horizontal gradient; right-hand tabs swap the colors.
                case TabOrientation.LeftTop:
                case TabOrientation.LeftBottom:
                    style = GradientStyle.Horizontal;
                    c1 = topColor;
                    c2 = bottomColor;
                    break;
                case TabOrientation.RightTop:
                case TabOrientation.RightBottom:
                    style = GradientStyle.Horizontal;
                    c1 = bottomColor;
                    c2 = topColor;
                    break;
            }

            // Each property is filled only if still requested and not already set, clearing its
            // flag when filled.
            if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && 
                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = c1;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.BackColor2) == AppearancePropFlags.BackColor2 && 
                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
            {
                appearance.BackColor2 = c2;
                requestedProps &= ~AppearancePropFlags.BackColor2;
            }

            if ((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle && 
                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
            {
                appearance.BackGradientStyle = style;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }
        }
        #endregion // AdjustAppearancePropertiesForTabOrientation

        #region HookUnderlyingTab
        private void HookUnderlyingTab()
        {
            // Nothing to bind when no child is set.
            if (null == this.underlyingTab)
                return;

            // The child's settings objects replace this tab's own, after this tab's handler is
            // detached from its old objects; the handler is not attached to the child's objects.
            this.InternalSetSettings(this.underlyingTab.Settings, ref this.settings);
            this.InternalSetSettings(this.underlyingTab.GroupSettings, ref this.groupSettings);

            // Subscribes to the child's own changes so Visible, Caption and KeyTip can be
            // mirrored.
            this.underlyingTab.SubObjectPropChanged += this.UnderlyingRibbonTabPropChangedHandler;
        }
        #endregion //HookUnderlyingTab

        #region UnhookUnderlyingTab
        private void UnhookUnderlyingTab()
        {
            if (null == this.underlyingTab)
                return;

            // Clears both references; the type argument is given because null alone does not fix
            // the type.
            this.InternalSetSettings<RibbonTabSettings>(null, ref this.settings);
            this.InternalSetSettings<RibbonGroupSettings>(null, ref this.groupSettings);

            // Uses the same cached delegate that HookUnderlyingTab subscribed.
            this.underlyingTab.SubObjectPropChanged -= this.UnderlyingRibbonTabPropChangedHandler;
            // Clearing it here means InternalSetUnderlyingTab always starts from an unbound tab.
            this.underlyingTab = null;
        }
        #endregion //UnhookUnderlyingTab

        #region InitializeSerializedObjectsFromKey
        private void InitializeSerializedObjectsFromKey()
        {
            if (this.Ribbon != null)
            {
                // A null key skips the lookup and counts as not found; nothing happens off a
                // ribbon.
                int index = this.contextualTabGroupKey == null ? -1 : this.Ribbon.ContextualTabGroups.IndexOf(this.contextualTabGroupKey);

                // Goes through the setter; when the key is not found and no group was set, the
                // setter returns early and the stored key survives, but a previously set group is
                // cleared together with the key.
                if (index >= 0)
                    this.ContextualTabGroup = this.Ribbon.ContextualTabGroups[index];
                else
                    this.ContextualTabGroup = null;
            }
        }
        #endregion //InitializeSerializedObjectsFromKey

        #region InternalSetSettings
        private void InternalSetSettings<T>(T newSettings, ref T settingsMember) where T : SubObjectBase
        {
            // Detaches this tab's handler from the old object; the new object is not hooked here.
            if (null != settingsMember)
                settingsMember.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            // The old object is only released, not disposed.
            settingsMember = newSettings;
        }
        #endregion //InternalSetSettings

        #region OnUnderlyingRibbonTabPropChanged

        internal protected SubObjectPropChangeEventHandler UnderlyingRibbonTabPropChangedHandler
        {
            get
            {
                // Created once and reused for every subscribe and unsubscribe.
                if (null == this.underlyingRibbonTabPropChangedHandler)
                    this.underlyingRibbonTabPropChangedHandler = new SubObjectPropChangeEventHandler(this.OnUnderlyingRibbonTabPropChanged);

                return this.underlyingRibbonTabPropChangedHandler;
            }
        }

        private void OnUnderlyingRibbonTabPropChanged(PropChangeInfo propChangeInfo)
        {
            // Changes are ignored until the manager exists and has been initialized.
            if (this.ToolbarsManager == null || !this.ToolbarsManager.Initialized)
                return;

            // Only changes raised by a tab itself are mirrored; the source's property id must be a
            // PropertyIds value.
            RibbonTab tab = propChangeInfo.Source as RibbonTab;
            if (tab == null)
                return;

            PropertyIds propId = (PropertyIds)propChangeInfo.PropId;

            // Mirrors the child's Visible, Caption and KeyTip through this tab's setters, so its
            // listeners are notified and modification checks run.
            switch (propId)
            {
                case PropertyIds.Visible:
                    this.Visible = tab.Visible;
                    break;

                case PropertyIds.Caption:
                    this.Caption = tab.Caption;
                    break;

                case PropertyIds.KeyTip:
                    this.KeyTip = tab.KeyTip;
                    break;
            }
        }


        #endregion //OnUnderlyingRibbonTabPropChanged

		#region ProcessGroupSettingsChange
		private void ProcessGroupSettingsChange(PropChangeInfo propChange)
		{
			// Changes with no trigger, or with an id that is not a PropertyIds value, are ignored.
			if (null == propChange || false == propChange.PropId is PropertyIds)
				return;

			PropertyIds propId = (PropertyIds)(propChange.PropId);

			switch (propId)
			{
                // A CanCollapse change invalidates every group's layout items, since collapsing
                // alters the group layout.
                case PropertyIds.CanCollapse:
					this.InvalidateGroupLayouts(true);
					break;
				default:
					break;
			}
		}
		#endregion //ProcessGroupSettingsChange

	}
	#endregion // RibbonTab Class
}
