/*
 * Holds twenty optional appearance slots that style the parts and states of an explorer bar group,
 * plus a tag. Each slot is an AppearanceHolder that is created lazily the first time its property
 * is read or written. Each holder is subscribed to SubObjectPropChangeHandler, so a change inside
 * an appearance comes back through OnSubObjectPropChanged and is re-raised under the property id
 * for that slot. While an owning group settings object leads to an ExplorerBar, each holder's
 * Collection is pointed at that bar's Appearances. GetObjectData writes only the slots that report
 * something to save, and the protected constructor reads them back by name with no owner attached,
 * so Initialize has to supply one. InitializeFrom copies cloned appearances while isInitializing
 * suppresses the setters' notifications.
 */
namespace Infragistics.Win.UltraWinExplorerBar
{
    #region Using directives

    using System;
    using System.ComponentModel;
    using Infragistics.Shared;
    using Infragistics.Win.Design;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win;

    using System.Security;
    using System.Security.Permissions;
    using System.Runtime.Serialization;
    using Infragistics.Shared.Serialization;

    #endregion // Using directives

	/// <summary>
	/// A collection of instances of <see cref="AppearanceBase"/> class that can define the 
	/// appearance of elements in an <see cref="UltraExplorerBar"/> group
	/// </summary>
    [Serializable]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class UltraExplorerBarGroupAppearances : SubObjectBase, ISerializable
    {
        #region Member Variables

        /// <summary>
        /// Owner reference. It stays null after the parameterless constructor, the deserialization
        /// constructor and Clone until Initialize assigns it. While it is null, ExplorerBar returns
        /// null and no holder gets a Collection.
        /// </summary>
        private UltraExplorerBarGroupSettings groupSettings;

        /// <summary>
        /// One holder per appearance slot, each null until a getter, a setter or the
        /// deserialization constructor creates it. A null holder and a holder whose HasAppearance
        /// is false both count as unset for the Has properties, the ShouldSerialize methods and the
        /// Reset methods.
        /// </summary>
        private AppearanceHolder			activeAppearanceHolder;
        private AppearanceHolder			activeHeaderAppearanceHolder;
        private AppearanceHolder			appearanceHolder;
        private AppearanceHolder			editAppearanceHolder;
        private AppearanceHolder			headerAppearanceHolder;
        private AppearanceHolder			headerHotTrackAppearanceHolder;
        private AppearanceHolder			hotTrackAppearanceHolder;
        private AppearanceHolder			selectedAppearanceHolder;
        private AppearanceHolder			selectedHeaderAppearanceHolder;
        private AppearanceHolder			scrollButtonAppearanceHolder;
        private AppearanceHolder			scrollButtonHotTrackAppearanceHolder;
        private AppearanceHolder			itemAreaAppearanceHolder;
        /// <summary>
        /// True only while InitializeFrom runs. During that time the property setters store values
        /// but skip NotifyPropChange. The Reset methods and OnSubObjectPropChanged do not look at
        /// this flag.
        /// </summary>
        private bool						isInitializing;
        /// <summary>
        /// The eight navigation-pane holders from here on follow the same lazy pattern as the
        /// others. They take part in serialization, Reset, ShouldSerialize, Initialize and
        /// InitializeFrom in the same way.
        /// </summary>
        private AppearanceHolder			navigationPaneHeaderAppearanceHolder;
        private AppearanceHolder			navigationOverflowButtonAppearanceHolder;
        private AppearanceHolder			navigationOverflowButtonHotTrackAppearanceHolder;
        private AppearanceHolder			navigationOverflowButtonSelectedAppearanceHolder;
        private AppearanceHolder			navigationPaneExpansionButtonAppearanceHolder;
        private AppearanceHolder			navigationPaneExpansionButtonHotTrackAppearanceHolder;
        private AppearanceHolder			navigationPaneCollapsedGroupAreaAppearanceHolder;
        private AppearanceHolder			navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder;

        #endregion //Member Variables

		#region Constructor

        /// <summary>
        /// Leaves groupSettings null. Clone uses this constructor, so a copy has no ExplorerBar and
        /// its holders get no Collection until Initialize is called on it.
        /// </summary>
        internal UltraExplorerBarGroupAppearances( )
        {
        }

        /// <summary>
        /// Stores the owner only. No holder is created here; each one appears on the first access
        /// to its property.
        /// </summary>
        internal UltraExplorerBarGroupAppearances( UltraExplorerBarGroupSettings groupSettings )
        {
            // Later getters and setters reach the bar through this reference via ExplorerBar, each
            // time they run, rather than caching the bar.
            this.groupSettings = groupSettings;
        }

        #endregion // Constructor

        #region Ctor/Method/Enum For Implementing ISerializable

        /// <summary>
        /// Deserialization constructor used through ISerializable. It rebuilds only the holders
        /// whose names are present in info, so any slot missing from the stream stays null and
        /// behaves as unset. It neither subscribes SubObjectPropChangeHandler nor sets Collection,
        /// and groupSettings stays null. Initialize later does both for each non-null holder, once
        /// an owner with an ExplorerBar is known.
        /// </summary>
        protected UltraExplorerBarGroupAppearances( System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context )
        {
            // Walking the entries, instead of asking info for each name, means a slot that was
            // never written costs nothing and cannot make a lookup fail.
            System.Runtime.Serialization.SerializationInfoEnumerator enumerator = 
                info.GetEnumerator( );

            // Visits each stored entry once, in whatever order the formatter kept them. No case
            // depends on another, so the order has no effect.
            while ( enumerator.MoveNext( ) )
            {
                System.Runtime.Serialization.SerializationEntry entry =
                    enumerator.Current;

                // Names are matched exactly against the strings written in GetObjectData. An entry
                // with any other name falls through the switch and is ignored, so renaming only
                // one side would silently drop that appearance on load.
                switch ( entry.Name )
                {
                    // Each case assigns the field directly instead of going through the property
                    // setter. No notification is raised and no handler is attached at this point.
                    case "ActiveAppearance":
                        this.activeAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    case "ActiveHeaderAppearance":
                        this.activeHeaderAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    // The Appearance slot uses the plain name "Appearance". GetObjectData writes
                    // it under the same string.
                    case "Appearance":
                        this.appearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    case "EditAppearance":
                        this.editAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    case "HeaderAppearance":
                        this.headerAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    case "HeaderHotTrackAppearance":
                        this.headerHotTrackAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    case "HotTrackAppearance":
                        this.hotTrackAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    // The three overflow button entries are read here in a different order from
                    // the one GetObjectData writes them in. That is harmless because every entry
                    // is dispatched by its name.
                    case "NavigationOverflowButtonAppearance":
                        this.navigationOverflowButtonAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    case "NavigationOverflowButtonHotTrackAppearance":
                        this.navigationOverflowButtonHotTrackAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    case "NavigationOverflowButtonSelectedAppearance":
                        this.navigationOverflowButtonSelectedAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    // The navigation pane header entry is the one navigation-pane slot whose name
                    // has no button or area part. It pairs with the
                    // "NavigationPaneHeaderAppearance" string in GetObjectData.
                    case "NavigationPaneHeaderAppearance":
                        this.navigationPaneHeaderAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    case "NavigationPaneExpansionButtonAppearance":
                        this.navigationPaneExpansionButtonAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    case "NavigationPaneExpansionButtonHotTrackAppearance":
                        this.navigationPaneExpansionButtonHotTrackAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    // The collapsed group area slots come in a normal and a hot-track pair, like
                    // the expansion button pair just above.
                    case "NavigationPaneCollapsedGroupAreaAppearance":
                        this.navigationPaneCollapsedGroupAreaAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    case "NavigationPaneCollapsedGroupAreaHotTrackAppearance":
                        this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    case "SelectedAppearance":
                        this.selectedAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    case "SelectedHeaderAppearance":
                        this.selectedHeaderAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    case "ScrollButtonAppearance":
                        this.scrollButtonAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    case "ScrollButtonHotTrackAppearance":
                        this.scrollButtonHotTrackAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    // "ItemAreaAppearance" is the last appearance case. GetObjectData also writes
                    // it last among the appearance slots.
                    case "ItemAreaAppearance":
                        this.itemAreaAppearanceHolder = (AppearanceHolder)
                            Infragistics.Shared.Serialization.Utils.DeserializeProperty(
                            entry, typeof(AppearanceHolder), null );
                        break;
                    // The tag entry goes to DeserializeTag, the counterpart of the SerializeTag
                    // call at the end of GetObjectData.
                    case TagSerializationName:
                        this.DeserializeTag( entry );
                        break;
                }
            }
        }


        /// <summary>
        /// Explicit interface implementation, so it can only be called through an ISerializable
        /// reference. The LinkDemand requires the immediate caller to hold the serialization
        /// formatter permission.
        /// </summary>
        [SecurityPermissionAttribute( SecurityAction.LinkDemand, SerializationFormatter = true )]
        void System.Runtime.Serialization.ISerializable.GetObjectData( 
            System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context )
        {
            // Each slot is written only when its ShouldSerialize method returns true, meaning the
            // holder exists, has an appearance and reports something to save. Skipped slots are
            // absent from info and come back null from the deserialization constructor.
            if ( this.ShouldSerializeActiveAppearance( ) )
            {   
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "ActiveAppearance", this.activeAppearanceHolder );
            }

            if ( this.ShouldSerializeActiveHeaderAppearance( ) )
            {   
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "ActiveHeaderAppearance", this.activeHeaderAppearanceHolder );
            }

            // Writes the base Appearance slot under "Appearance", matching its case label in the
            // constructor.
            if ( this.ShouldSerializeAppearance( ) )
            {   
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "Appearance", this.appearanceHolder );
            }

            if ( this.ShouldSerializeEditAppearance( ) )
            {   
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "EditAppearance", this.editAppearanceHolder );
            }

            if ( this.ShouldSerializeHeaderAppearance( ) )
            {   
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "HeaderAppearance", this.headerAppearanceHolder );
            }

            if ( this.ShouldSerializeHeaderHotTrackAppearance( ) )
            {   
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info,
                    "HeaderHotTrackAppearance", this.headerHotTrackAppearanceHolder );
            }

            if ( this.ShouldSerializeHotTrackAppearance( ) )
            {
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info,
                    "HotTrackAppearance", this.hotTrackAppearanceHolder );
            }

            // The navigation-pane names written from here on must keep matching the case labels in
            // the deserialization constructor character for character. Otherwise they are ignored
            // on load.
            if ( this.ShouldSerializeNavigationOverflowButtonAppearance( ) )
            {
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "NavigationOverflowButtonAppearance", this.navigationOverflowButtonAppearanceHolder );
            }

            // This writes the selected overflow button before the hot-track one, while the
            // constructor's switch lists them the other way round. Because reading is by name, the
            // order of writes does not matter.
            if ( this.ShouldSerializeNavigationOverflowButtonSelectedAppearance( ) )
            {
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "NavigationOverflowButtonSelectedAppearance", this.navigationOverflowButtonSelectedAppearanceHolder );
            }

            if ( this.ShouldSerializeNavigationOverflowButtonHotTrackAppearance( ) )
            {
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "NavigationOverflowButtonHotTrackAppearance", this.navigationOverflowButtonHotTrackAppearanceHolder );
            }

            // The navigation pane header sits between the overflow buttons and the selected-state
            // slots in the write order. It is read back by name like every other entry.
            if ( this.ShouldSerializeNavigationPaneHeaderAppearance( ) )
            {   
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "NavigationPaneHeaderAppearance", this.navigationPaneHeaderAppearanceHolder );
            }

            // The selected-state slots are written after the navigation pane header and before the
            // scroll buttons.
            if ( this.ShouldSerializeSelectedAppearance( ) )
            {   
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "SelectedAppearance", this.selectedAppearanceHolder );
            }

            if ( this.ShouldSerializeSelectedHeaderAppearance( ) )
            {   
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "SelectedHeaderAppearance", this.selectedHeaderAppearanceHolder );
            }

            if ( this.ShouldSerializeScrollButtonAppearance( ) )
            {   
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "ScrollButtonAppearance", this.scrollButtonAppearanceHolder );
            }

            if ( this.ShouldSerializeScrollButtonHotTrackAppearance( ) )
            {   
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "ScrollButtonHotTrackAppearance", this.scrollButtonHotTrackAppearanceHolder );
            }

            // The expansion button pair is written after the scroll buttons, even though its
            // fields are declared among the navigation-pane holders.
            if ( this.ShouldSerializeNavigationPaneExpansionButtonAppearance( ) )
            {   
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "NavigationPaneExpansionButtonAppearance", this.navigationPaneExpansionButtonAppearanceHolder );
            }

            if ( this.ShouldSerializeNavigationPaneExpansionButtonHotTrackAppearance( ) )
            {   
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "NavigationPaneExpansionButtonHotTrackAppearance", this.navigationPaneExpansionButtonHotTrackAppearanceHolder );
            }

            // The collapsed group area pair comes next. Only holders that report something to save
            // add an entry.
            if ( this.ShouldSerializeNavigationPaneCollapsedGroupAreaAppearance( ) )
            {   
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "NavigationPaneCollapsedGroupAreaAppearance", this.navigationPaneCollapsedGroupAreaAppearanceHolder );
            }

            if ( this.ShouldSerializeNavigationPaneCollapsedGroupAreaHotTrackAppearance( ) )
            {   
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "NavigationPaneCollapsedGroupAreaHotTrackAppearance", this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder );
            }

            // ItemAreaAppearance is written last among the appearance slots. With nothing set
            // anywhere, none of the twenty conditions pass and info holds at most the tag.
            if ( this.ShouldSerializeItemAreaAppearance( ) )
            {   
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, 
                    "ItemAreaAppearance", this.itemAreaAppearanceHolder );
            }

            // SerializeTag is called no matter which appearance slots were written. It pairs with
            // the TagSerializationName case in the constructor.
            this.SerializeTag( info );
        }

        #endregion // Ctor/Method/Enum For Implementing ISerializable


		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when one of the subobjects that this object is holding changes. Subclasses should override this and fire event notifications
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// if we're holding the object give notification from down here
			if (this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
			{
				// Re-raises the inner change under the id for that slot and passes propChange
				// along, so listeners learn both which slot changed and what changed inside it.
				// The Has check before the comparison keeps a null or empty holder from being
				// dereferenced.
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
				// Returning here makes the first matching holder the only one notified. Later
				// checks never run for this change.
				return;
			}
			
			// Each block repeats the same reference comparison, between a holder's RootAppearance
			// and the change's Source, for one slot. Order matters only if two holders share a
			// root appearance; the earlier slot in this chain then gets the notification.
			if ( this.HasActiveAppearance && this.activeAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.ActiveAppearance, propChange );
				return;
			}
			
			// The active header slot is checked after the active slot, so a source matching both
			// would be reported as ActiveAppearance.
			if ( this.HasActiveHeaderAppearance && this.activeHeaderAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.ActiveHeaderAppearance, propChange );
				return;
			}
			
			// EditAppearance changes are re-raised with PropertyIds.EditAppearance, the same id
			// its setter and ResetEditAppearance use.
			if ( this.HasEditAppearance && this.editAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.EditAppearance, propChange );
				return;
			}
			
			// Header slots are checked after the active and edit slots. Unset holders are skipped
			// by the Has test before RootAppearance is read.
			if ( this.HasHeaderAppearance && this.headerAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.HeaderAppearance, propChange );
				return;
			}
			
			if ( this.HasHeaderHotTrackAppearance && this.headerHotTrackAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.HeaderHotTrackAppearance, propChange );
				return;
			}
			
			// HotTrackAppearance is the last of the general state slots before the navigation-pane
			// checks.
			if ( this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.HotTrackAppearance, propChange );
				return;
			}

			// The navigation-pane checks start here, in an order that differs from the field
			// declarations. Only the first match matters.
			if ( this.HasNavigationPaneHeaderAppearance && this.navigationPaneHeaderAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigationPaneHeaderAppearance, propChange );
				return;
			}

			// The overflow button slots are tested as a group: normal, then hot-track, then
			// selected.
			if ( this.HasNavigationOverflowButtonAppearance && this.navigationOverflowButtonAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigationOverflowButtonAppearance, propChange );
				return;
			}

			if ( this.HasNavigationOverflowButtonHotTrackAppearance && this.navigationOverflowButtonHotTrackAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigationOverflowButtonHotTrackAppearance, propChange );
				return;
			}

			if ( this.HasNavigationOverflowButtonSelectedAppearance && this.navigationOverflowButtonSelectedAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigationOverflowButtonSelectedAppearance, propChange );
				return;
			}
	
			// The expansion button pair is compared next, with the normal slot ahead of its
			// hot-track slot.
			if ( this.HasNavigationPaneExpansionButtonAppearance && this.navigationPaneExpansionButtonAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigationPaneExpansionButtonAppearance, propChange );
				return;
			}
			
			if ( this.HasNavigationPaneExpansionButtonHotTrackAppearance && this.navigationPaneExpansionButtonHotTrackAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigationPaneExpansionButtonHotTrackAppearance, propChange );
				return;
			}

			// The collapsed group area pair follows. As elsewhere, the match is by reference to
			// the holder's root appearance, not by value.
			if ( this.HasNavigationPaneCollapsedGroupAreaAppearance && this.navigationPaneCollapsedGroupAreaAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigationPaneCollapsedGroupAreaAppearance, propChange );
				return;
			}

			if ( this.HasNavigationPaneCollapsedGroupAreaHotTrackAppearance && this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.NavigationPaneCollapsedGroupAreaHotTrackAppearance, propChange );
				return;
			}

			// Selected slots are checked after all navigation-pane slots, so they win only when no
			// earlier holder shares the source.
			if ( this.HasSelectedAppearance && this.selectedAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.SelectedAppearance, propChange );
				return;
			}
			
			if ( this.HasSelectedHeaderAppearance && this.selectedHeaderAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.SelectedHeaderAppearance, propChange );
				return;
			}
			
			// Scroll button slots come next, normal before hot-track.
			if ( this.HasScrollButtonAppearance && this.scrollButtonAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.ScrollButtonAppearance, propChange );
				return;
			}

			if ( this.HasScrollButtonHotTrackAppearance && this.scrollButtonHotTrackAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.ScrollButtonHotTrackAppearance, propChange );
				return;
			}

			// The last check needs no return. A change whose Source matches no holder falls
			// through and is dropped without any notification.
			if ( this.HasItemAreaAppearance && this.itemAreaAppearanceHolder.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.ItemAreaAppearance, propChange );
		}
		#endregion //OnSubObjectPropChanged

		#region ToString
		/// <summary>
		/// Returns an empty string.
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString()
		{
			// An empty result means any display that relies on ToString, including the default
			// string conversion of the expandable type converter on this class, shows no text for
			// the object itself.
			return string.Empty;
		}
		#endregion //ToString

		#region Appearance

		/// <summary>
        /// Returns or sets a value representing the appearance for the normal state.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			// Reading the property has a side effect: a missing holder is created and subscribed,
			// so even a read-only access allocates the holder. HasAppearance still reports
			// whatever the holder itself reports.
			get
			{
				// The handler is attached only when the holder is created here or in the setter.
				// That subscription is how later changes reach OnSubObjectPropChanged.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Collection is reassigned on every read while an ExplorerBar is reachable. A
				// holder created before the owner was known therefore gets linked to the bar's
				// Appearances on its next read. With no ExplorerBar, the holder keeps whatever
				// Collection it already had.
				if ( this.ExplorerBar != null )
					this.appearanceHolder.Collection = this.ExplorerBar.Appearances;

				// The result comes from the holder's own Appearance property, so how an unset slot
				// is presented is decided by AppearanceHolder.
				return this.appearanceHolder.Appearance;
			}
			
			set
			{
				// Work is skipped only when a holder exists, already has an appearance, and value
				// equals the current appearance under !=. For example, assigning Appearance =
				// Appearance is a no-op with no notification. Assigning a different instance, or
				// assigning anything while no appearance is set, replaces the value and notifies.
				if ( null == this.appearanceHolder || 
					false == this.appearanceHolder.HasAppearance || 
					value != this.appearanceHolder.Appearance )
				{
					// Same lazy creation as the getter, so setting before ever reading still
					// subscribes the handler.
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();

						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					// Collection is set before the appearance is assigned, so the holder already
					// knows the bar's Appearances when it receives value.
					if ( this.ExplorerBar != null )
						this.appearanceHolder.Collection = this.ExplorerBar.Appearances;

					// Assigning null while an appearance is set also reaches this line, because
					// null != current passes the guard. The holder decides what null means.
					this.appearanceHolder.Appearance = value;

					// Skipped while InitializeFrom is copying. Otherwise every assignment that
					// gets past the guard raises PropertyIds.Appearance.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			// A null holder means the slot was never touched and never deserialized. An existing
			// holder can still report no appearance, so this delegates to the holder instead of
			// testing for null alone.
			get
			{
				if ( this.appearanceHolder != null )
					return this.appearanceHolder.HasAppearance;
				else
					return false;
			}
		}

		/// <summary>
		/// Follows the WinForms designer's ShouldSerialize naming convention for the Appearance
		/// property. It is also called by GetObjectData and by ShouldSerialize. It returns false
		/// for a null or empty holder and otherwise defers to the holder.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			if ( this.HasAppearance )
				return this.appearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the Appearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAppearance()
		{
			// Does nothing when there is no appearance, so resetting an unset slot raises no
			// notification.
			if (this.HasAppearance)
			{

				// The holder is reset but kept, together with its handler subscription, so the
				// next access to Appearance reuses it.
				this.appearanceHolder.Reset();

				// Unlike the setter, this notifies even while isInitializing is true.
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}
        
        #endregion //Appearance

		#region ActiveAppearance

		/// <summary>
        /// Returns or sets a value representing the appearance for the active state.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_ActiveAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase ActiveAppearance
		{
			// Same lazy creation and Collection linking as Appearance, but for the active slot.
			// The holder made here is the one OnSubObjectPropChanged compares against for
			// PropertyIds.ActiveAppearance.
			get
			{
				if ( null == this.activeAppearanceHolder )
				{
					this.activeAppearanceHolder = new AppearanceHolder();
					this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.ExplorerBar != null )
					this.activeAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.activeAppearanceHolder.Appearance;
			}
			
			set
			{
				// Suppose ActiveAppearance currently holds appearance A: setting A again does
				// nothing, while setting B stores B and raises PropertyIds.ActiveAppearance,
				// unless InitializeFrom is running.
				if ( null == this.activeAppearanceHolder || 
					false == this.activeAppearanceHolder.HasAppearance || 
					value != this.activeAppearanceHolder.Appearance )
				{
					if ( null == this.activeAppearanceHolder )
					{
						this.activeAppearanceHolder = new AppearanceHolder();

						this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.activeAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.activeAppearanceHolder.Appearance = value;

					// The id raised here, PropertyIds.ActiveAppearance, is the same id
					// ResetActiveAppearance and the matching OnSubObjectPropChanged branch use.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.ActiveAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasActiveAppearance
		{
			// False for a null holder, so checks on this slot elsewhere never dereference a
			// missing holder.
			get
			{
				if ( this.activeAppearanceHolder != null )
					return this.activeAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

        /// <summary>
        /// Gates the "ActiveAppearance" entry in GetObjectData and is one of the twenty checks in
        /// ShouldSerialize.
        /// </summary>
        protected bool ShouldSerializeActiveAppearance()
		{
			if ( this.HasActiveAppearance )
				return this.activeAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the ActiveAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetActiveAppearance()
		{
			if (this.HasActiveAppearance)
			{

				// Resets the holder in place. The field stays non-null, so HasActiveAppearance now
				// depends only on the holder's own state.
				this.activeAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.ActiveAppearance );
			}
		}
        
        #endregion //ActiveAppearance

		#region ActiveHeaderAppearance

		/// <summary>
        /// Returns or sets a value representing the appearance for the header in the active state.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_ActiveHeaderAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase ActiveHeaderAppearance
		{
			get
			{
				// A read creates the holder if needed. That alone does not make
				// HasActiveHeaderAppearance true; that is up to the holder.
				if ( null == this.activeHeaderAppearanceHolder )
				{
					this.activeHeaderAppearanceHolder = new AppearanceHolder();
					this.activeHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Linking to the bar's Appearances happens on every read, not only on creation, so
				// the link follows the current owner.
				if ( this.ExplorerBar != null )
					this.activeHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.activeHeaderAppearanceHolder.Appearance;
			}
			
			set
			{
				// If a holder exists but has no appearance, the guard passes even when value is
				// the same object the getter returned. That write is stored and raises
				// PropertyIds.ActiveHeaderAppearance.
				if ( null == this.activeHeaderAppearanceHolder || 
					false == this.activeHeaderAppearanceHolder.HasAppearance || 
					value != this.activeHeaderAppearanceHolder.Appearance )
				{
					if ( null == this.activeHeaderAppearanceHolder )
					{
						this.activeHeaderAppearanceHolder = new AppearanceHolder();

						this.activeHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.activeHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.activeHeaderAppearanceHolder.Appearance = value;

					// Suppressed during InitializeFrom, which sets this slot third among the
					// copied slots.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.ActiveHeaderAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public bool HasActiveHeaderAppearance
		{
			get
			{
				if ( this.activeHeaderAppearanceHolder != null )
					return this.activeHeaderAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

        /// <summary>
        /// Returns false immediately for a slot that was never set, without asking the holder.
        /// </summary>
        protected bool ShouldSerializeActiveHeaderAppearance()
		{
			if ( this.HasActiveHeaderAppearance )
				return this.activeHeaderAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the ActiveHeaderAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetActiveHeaderAppearance()
		{
			// Only an existing appearance is reset and reported. A second call in a row finds no
			// appearance, assuming the holder clears it, and does nothing.
			if (this.HasActiveHeaderAppearance)
			{

				this.activeHeaderAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.ActiveHeaderAppearance );
			}
		}
        
        #endregion //ActiveHeaderAppearance

		#region EditAppearance

		/// <summary>
        /// Returns or sets a value representing the appearance for the edit state.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_EditAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase EditAppearance
		{
			get
			{
				// The edit slot follows the same lazy pattern. Until this runs or deserialization
				// creates it, editAppearanceHolder is null and HasEditAppearance is false.
				if ( null == this.editAppearanceHolder )
				{
					this.editAppearanceHolder = new AppearanceHolder();
					this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.ExplorerBar != null )
					this.editAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.editAppearanceHolder.Appearance;
			}
			
			set
			{
				// The same three-way guard as the other setters: a missing holder, an empty
				// holder, or a different value each lead to assignment.
				if ( null == this.editAppearanceHolder || 
					false == this.editAppearanceHolder.HasAppearance || 
					value != this.editAppearanceHolder.Appearance )
				{
					if ( null == this.editAppearanceHolder )
					{
						this.editAppearanceHolder = new AppearanceHolder();

						this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.editAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					// The holder receives value after its Collection has been set from the
					// ExplorerBar, if there is one.
					this.editAppearanceHolder.Appearance = value;

					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.EditAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasEditAppearance
		{
			get
			{
				if ( this.editAppearanceHolder != null )
					return this.editAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

        /// <summary>
        /// A false result here keeps "EditAppearance" out of the serialized data.
        /// </summary>
        protected bool ShouldSerializeEditAppearance()
		{
			if ( this.HasEditAppearance )
				return this.editAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the EditAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetEditAppearance()
		{
			if (this.HasEditAppearance)
			{

				// Reset goes through the holder rather than replacing it, so the
				// SubObjectPropChanged subscription made at creation stays in place.
				this.editAppearanceHolder.Reset();

				// Raised even when the reset happens inside Reset for the whole object, once for
				// this slot.
				this.NotifyPropChange( PropertyIds.EditAppearance );
			}
		}
        
        #endregion //EditAppearance

		#region HeaderAppearance

		/// <summary>
        /// Returns or sets a value representing the appearance for the header.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_HeaderAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase HeaderAppearance
		{
			get
			{
				// The header slot's holder is created here on first use and subscribed so that
				// changes inside the header appearance reach OnSubObjectPropChanged.
				if ( null == this.headerAppearanceHolder )
				{
					this.headerAppearanceHolder = new AppearanceHolder();
					this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Without an ExplorerBar, as on a Clone result before Initialize, no Collection is
				// assigned here.
				if ( this.ExplorerBar != null )
					this.headerAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.headerAppearanceHolder.Appearance;
			}
			
			set
			{
				// Assigning the header appearance that is already set is the only case that skips
				// both the store and the notification.
				if ( null == this.headerAppearanceHolder || 
					false == this.headerAppearanceHolder.HasAppearance || 
					value != this.headerAppearanceHolder.Appearance )
				{
					if ( null == this.headerAppearanceHolder )
					{
						this.headerAppearanceHolder = new AppearanceHolder();

						this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.headerAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					// The stored value is what OnSubObjectPropChanged later compares, through
					// RootAppearance, against change sources for PropertyIds.HeaderAppearance.
					this.headerAppearanceHolder.Appearance = value;

					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.HeaderAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderAppearance
		{
			// Pure query with no side effects; unlike the HeaderAppearance getter, it never
			// creates a holder.
			get
			{
				if ( this.headerAppearanceHolder != null )
					return this.headerAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

        protected bool ShouldSerializeHeaderAppearance()
		{
			if ( this.HasHeaderAppearance )
				return this.headerAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the HeaderAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetHeaderAppearance()
		{
			// The guard means ResetHeaderAppearance on a fresh object, where
			// headerAppearanceHolder is null, is a silent no-op.
			if (this.HasHeaderAppearance)
			{

				this.headerAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.HeaderAppearance );
			}
		}
        
        #endregion //HeaderAppearance

		#region HeaderHotTrackAppearance

		/// <summary>
        /// Returns or sets a value representing the appearance for the header in the hot-tracked state.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_HeaderHotTrackAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase HeaderHotTrackAppearance
		{
			get
			{
				// Hot-track header holder, created and subscribed on demand like the others.
				if ( null == this.headerHotTrackAppearanceHolder )
				{
					this.headerHotTrackAppearanceHolder = new AppearanceHolder();
					this.headerHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.ExplorerBar != null )
					this.headerHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.headerHotTrackAppearanceHolder.Appearance;
			}
			
			set
			{
				// For example, with no holder yet, setting any value, even null, creates the
				// holder, stores the value and notifies.
				if ( null == this.headerHotTrackAppearanceHolder || 
					false == this.headerHotTrackAppearanceHolder.HasAppearance || 
					value != this.headerHotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.headerHotTrackAppearanceHolder )
					{
						this.headerHotTrackAppearanceHolder = new AppearanceHolder();

						this.headerHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.headerHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.headerHotTrackAppearanceHolder.Appearance = value;

					// PropertyIds.HeaderHotTrackAppearance is raised only outside InitializeFrom.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.HeaderHotTrackAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderHotTrackAppearance
		{
			get
			{
				if ( this.headerHotTrackAppearanceHolder != null )
					return this.headerHotTrackAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

        /// <summary>
        /// Part of the ShouldSerialize chain, between the header and hot-track checks.
        /// </summary>
        protected bool ShouldSerializeHeaderHotTrackAppearance()
		{
			if ( this.HasHeaderHotTrackAppearance )
				return this.headerHotTrackAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the HeaderHotTrackAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetHeaderHotTrackAppearance()
		{
			if (this.HasHeaderHotTrackAppearance)
			{

				// The holder is reset, then the change is announced. The order means listeners see
				// the slot already cleared when notified.
				this.headerHotTrackAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.HeaderHotTrackAppearance );
			}
		}
        
        #endregion //HeaderHotTrackAppearance

		#region HotTrackAppearance

		/// <summary>
        /// Returns or sets a value representing the appearance for the hot-tracked state.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_HotTrackAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase HotTrackAppearance
		{
			get
			{
				// The general hot-track slot. Creation here also covers the case where the
				// deserialization constructor did not supply "HotTrackAppearance".
				if ( null == this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder();
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The link to the bar's Appearances is refreshed on each read while an owner with
				// an ExplorerBar is reachable.
				if ( this.ExplorerBar != null )
					this.hotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.hotTrackAppearanceHolder.Appearance;
			}
			
			set
			{
				// When the same value is assigned again and an appearance is already present,
				// nothing is stored or raised.
				if ( null == this.hotTrackAppearanceHolder || 
					false == this.hotTrackAppearanceHolder.HasAppearance || 
					value != this.hotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.hotTrackAppearanceHolder )
					{
						this.hotTrackAppearanceHolder = new AppearanceHolder();

						this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.hotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.hotTrackAppearanceHolder.Appearance = value;

					// Notifies with PropertyIds.HotTrackAppearance after the holder already holds
					// the new value.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.HotTrackAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackAppearance
		{
			get
			{
				if ( this.hotTrackAppearanceHolder != null )
					return this.hotTrackAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

        /// <summary>
        /// Consulted by GetObjectData before writing "HotTrackAppearance".
        /// </summary>
        protected bool ShouldSerializeHotTrackAppearance()
		{
			if ( this.HasHotTrackAppearance )
				return this.hotTrackAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the HotTrackAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetHotTrackAppearance()
		{
			if (this.HasHotTrackAppearance)
			{

				this.hotTrackAppearanceHolder.Reset();

				// Resetting raises the same id as setting, so listeners cannot tell a reset from
				// an assignment by id alone.
				this.NotifyPropChange( PropertyIds.HotTrackAppearance );
			}
		}
        
        #endregion //HotTrackAppearance

		#region NavigationOverflowButtonAppearance

		/// <summary>
		/// Represents the appearance of the Overflow button in the nav pane.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationOverflowButtonAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase NavigationOverflowButtonAppearance
		{
			get
			{
				// Overflow button slot for the navigation pane. Created and subscribed on first
				// access like the general-purpose slots.
				if ( null == this.navigationOverflowButtonAppearanceHolder )
				{
					this.navigationOverflowButtonAppearanceHolder = new AppearanceHolder();
					this.navigationOverflowButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.ExplorerBar != null )
					this.navigationOverflowButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.navigationOverflowButtonAppearanceHolder.Appearance;
			}
			
			set
			{
				// As with every setter here, an empty holder never blocks an assignment, so the
				// first write after a reset always notifies.
				if ( null == this.navigationOverflowButtonAppearanceHolder || 
					false == this.navigationOverflowButtonAppearanceHolder.HasAppearance || 
					value != this.navigationOverflowButtonAppearanceHolder.Appearance )
				{
					if ( null == this.navigationOverflowButtonAppearanceHolder )
					{
						this.navigationOverflowButtonAppearanceHolder = new AppearanceHolder();

						this.navigationOverflowButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					// Collection is set in the setter as well as in the getter, because a write
					// can come before any read.
					if ( this.ExplorerBar != null )
						this.navigationOverflowButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.navigationOverflowButtonAppearanceHolder.Appearance = value;

					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.NavigationOverflowButtonAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigationOverflowButtonAppearance
		{
			get
			{
				if ( this.navigationOverflowButtonAppearanceHolder != null )
					return this.navigationOverflowButtonAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

		/// <summary>
		/// Controls the "NavigationOverflowButtonAppearance" entry in GetObjectData.
		/// </summary>
		protected bool ShouldSerializeNavigationOverflowButtonAppearance()
		{
			if ( this.HasNavigationOverflowButtonAppearance )
				return this.navigationOverflowButtonAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the NavigationOverflowButtonAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetNavigationOverflowButtonAppearance()
		{
			// No holder or no appearance means no reset and no
			// PropertyIds.NavigationOverflowButtonAppearance notification.
			if (this.HasNavigationOverflowButtonAppearance)
			{

				this.navigationOverflowButtonAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.NavigationOverflowButtonAppearance );
			}
		}
        
        #endregion //NavigationOverflowButtonAppearance

		#region NavigationOverflowButtonHotTrackAppearance

		/// <summary>
		/// Represents the appearance of the overflow button in the nav pane when the button is in a 'hottracked' state.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationOverflowButtonHotTrackAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase NavigationOverflowButtonHotTrackAppearance
		{
			get
			{
				// Hot-track variant of the overflow button, with its own holder and its own
				// property id.
				if ( null == this.navigationOverflowButtonHotTrackAppearanceHolder )
				{
					this.navigationOverflowButtonHotTrackAppearanceHolder = new AppearanceHolder();
					this.navigationOverflowButtonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.ExplorerBar != null )
					this.navigationOverflowButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.navigationOverflowButtonHotTrackAppearanceHolder.Appearance;
			}
			
			set
			{
				// A repeated assignment of the current instance is filtered out; anything else
				// reaches the holder.
				if ( null == this.navigationOverflowButtonHotTrackAppearanceHolder || 
					false == this.navigationOverflowButtonHotTrackAppearanceHolder.HasAppearance || 
					value != this.navigationOverflowButtonHotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.navigationOverflowButtonHotTrackAppearanceHolder )
					{
						this.navigationOverflowButtonHotTrackAppearanceHolder = new AppearanceHolder();

						this.navigationOverflowButtonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.navigationOverflowButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.navigationOverflowButtonHotTrackAppearanceHolder.Appearance = value;

					// This id is also what OnSubObjectPropChanged raises when the stored
					// appearance changes internally, so listeners see one id for both kinds of
					// change.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.NavigationOverflowButtonHotTrackAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigationOverflowButtonHotTrackAppearance
		{
			get
			{
				if ( this.navigationOverflowButtonHotTrackAppearanceHolder != null )
					return this.navigationOverflowButtonHotTrackAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

		/// <summary>
		/// False for a never-used slot, keeping "NavigationOverflowButtonHotTrackAppearance" out of
		/// the stream.
		/// </summary>
		protected bool ShouldSerializeNavigationOverflowButtonHotTrackAppearance()
		{
			if ( this.HasNavigationOverflowButtonHotTrackAppearance )
				return this.navigationOverflowButtonHotTrackAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the NavigationOverflowButtonHotTrackAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetNavigationOverflowButtonHotTrackAppearance()
		{
			if (this.HasNavigationOverflowButtonHotTrackAppearance)
			{

				// Resets in place and then raises
				// PropertyIds.NavigationOverflowButtonHotTrackAppearance.
				this.navigationOverflowButtonHotTrackAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.NavigationOverflowButtonHotTrackAppearance );
			}
		}
        
        #endregion //NavigationOverflowButtonHotTrackAppearance

		#region NavigationOverflowButtonSelectedAppearance

		/// <summary>
		/// Represents the appearance of the overflow button in the nav pane when the window associated with the button is visible.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationOverflowButtonSelectedAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase NavigationOverflowButtonSelectedAppearance
		{
			get
			{
				// Selected-state overflow button holder, created and subscribed here when first
				// read.
				if ( null == this.navigationOverflowButtonSelectedAppearanceHolder )
				{
					this.navigationOverflowButtonSelectedAppearanceHolder = new AppearanceHolder();
					this.navigationOverflowButtonSelectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Links to the bar's Appearances whenever the owner chain reaches an ExplorerBar
				// at read time.
				if ( this.ExplorerBar != null )
					this.navigationOverflowButtonSelectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.navigationOverflowButtonSelectedAppearanceHolder.Appearance;
			}
			
			set
			{
				// The guard compares only with the appearance currently held by this holder. It
				// does not look at any other slot, so two slots may hold the same appearance.
				if ( null == this.navigationOverflowButtonSelectedAppearanceHolder || 
					false == this.navigationOverflowButtonSelectedAppearanceHolder.HasAppearance || 
					value != this.navigationOverflowButtonSelectedAppearanceHolder.Appearance )
				{
					if ( null == this.navigationOverflowButtonSelectedAppearanceHolder )
					{
						this.navigationOverflowButtonSelectedAppearanceHolder = new AppearanceHolder();

						this.navigationOverflowButtonSelectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.navigationOverflowButtonSelectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.navigationOverflowButtonSelectedAppearanceHolder.Appearance = value;

					// Suppressed while InitializeFrom copies a clone into this slot.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.NavigationOverflowButtonSelectedAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigationOverflowButtonSelectedAppearance
		{
			get
			{
				if ( this.navigationOverflowButtonSelectedAppearanceHolder != null )
					return this.navigationOverflowButtonSelectedAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

		/// <summary>
		/// One of three overflow button checks in ShouldSerialize.
		/// </summary>
		protected bool ShouldSerializeNavigationOverflowButtonSelectedAppearance()
		{
			if ( this.HasNavigationOverflowButtonSelectedAppearance )
				return this.navigationOverflowButtonSelectedAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the NavigationOverflowButtonSelectedAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetNavigationOverflowButtonSelectedAppearance()
		{
			if (this.HasNavigationOverflowButtonSelectedAppearance)
			{

				this.navigationOverflowButtonSelectedAppearanceHolder.Reset();

				// Reported with the same id the setter uses.
				this.NotifyPropChange( PropertyIds.NavigationOverflowButtonSelectedAppearance );
			}
		}
        
        #endregion //NavigationOverflowButtonSelectedAppearance

		#region NavigationPaneHeaderAppearance

		/// <summary>
		/// Represents the appearance for the header of the navigation pane.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationPaneHeaderAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase NavigationPaneHeaderAppearance
		{
			get
			{
				// Navigation pane header holder. Declared next to isInitializing among the fields
				// but handled the same way as every other slot.
				if ( null == this.navigationPaneHeaderAppearanceHolder )
				{
					this.navigationPaneHeaderAppearanceHolder = new AppearanceHolder();
					this.navigationPaneHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.ExplorerBar != null )
					this.navigationPaneHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.navigationPaneHeaderAppearanceHolder.Appearance;
			}
			
			set
			{
				// As elsewhere, a setter call that passes the guard both stores and, outside
				// InitializeFrom, notifies. There is no path that stores without the guard.
				if ( null == this.navigationPaneHeaderAppearanceHolder || 
					false == this.navigationPaneHeaderAppearanceHolder.HasAppearance || 
					value != this.navigationPaneHeaderAppearanceHolder.Appearance )
				{
					if ( null == this.navigationPaneHeaderAppearanceHolder )
					{
						this.navigationPaneHeaderAppearanceHolder = new AppearanceHolder();

						this.navigationPaneHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.navigationPaneHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					// The new value is stored before notification, so a handler reading
					// NavigationPaneHeaderAppearance sees it.
					this.navigationPaneHeaderAppearanceHolder.Appearance = value;

					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.NavigationPaneHeaderAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigationPaneHeaderAppearance
		{
			get
			{
				if ( this.navigationPaneHeaderAppearanceHolder != null )
					return this.navigationPaneHeaderAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

		/// <summary>
		/// Gates the "NavigationPaneHeaderAppearance" entry and contributes to ShouldSerialize.
		/// </summary>
		protected bool ShouldSerializeNavigationPaneHeaderAppearance()
		{
			if ( this.HasNavigationPaneHeaderAppearance )
				return this.navigationPaneHeaderAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the NavigationPaneHeaderAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetNavigationPaneHeaderAppearance()
		{
			// Silent when nothing is set. Otherwise it resets and raises
			// PropertyIds.NavigationPaneHeaderAppearance.
			if (this.HasNavigationPaneHeaderAppearance)
			{

				this.navigationPaneHeaderAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.NavigationPaneHeaderAppearance );
			}
		}
        
        #endregion //NavigationPaneHeaderAppearance

		#region NavigationPaneExpansionButtonAppearance

		/// <summary>
		/// Represents the appearance of the Collapsed button.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationPaneExpansionButtonAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase NavigationPaneExpansionButtonAppearance
		{
			get
			{
				// Expansion button slot, created on demand with the change handler attached.
				if ( null == this.navigationPaneExpansionButtonAppearanceHolder )
				{
					this.navigationPaneExpansionButtonAppearanceHolder = new AppearanceHolder();
					this.navigationPaneExpansionButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Collection comes from the ExplorerBar reached through groupSettings. With no
				// owner it is left as it was.
				if ( this.ExplorerBar != null )
					this.navigationPaneExpansionButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.navigationPaneExpansionButtonAppearanceHolder.Appearance;
			}
			
			set
			{
				// Example: with no appearance yet set, assigning X creates or reuses the holder,
				// stores X and notifies. Assigning X again afterwards does nothing.
				if ( null == this.navigationPaneExpansionButtonAppearanceHolder || 
					false == this.navigationPaneExpansionButtonAppearanceHolder.HasAppearance || 
					value != this.navigationPaneExpansionButtonAppearanceHolder.Appearance )
				{
					if ( null == this.navigationPaneExpansionButtonAppearanceHolder )
					{
						this.navigationPaneExpansionButtonAppearanceHolder = new AppearanceHolder();

						this.navigationPaneExpansionButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.navigationPaneExpansionButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.navigationPaneExpansionButtonAppearanceHolder.Appearance = value;

					// Raised only when not inside InitializeFrom.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.NavigationPaneExpansionButtonAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigationPaneExpansionButtonAppearance
		{
			get
			{
				if ( this.navigationPaneExpansionButtonAppearanceHolder != null )
					return this.navigationPaneExpansionButtonAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

		/// <summary>
		/// Consulted by both GetObjectData and ShouldSerialize; false whenever the slot is unset.
		/// </summary>
		protected bool ShouldSerializeNavigationPaneExpansionButtonAppearance()
		{
			if ( this.HasNavigationPaneExpansionButtonAppearance )
				return this.navigationPaneExpansionButtonAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the NavigationPaneExpansionButtonAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetNavigationPaneExpansionButtonAppearance()
		{
			if (this.HasNavigationPaneExpansionButtonAppearance)
			{

				// The holder survives the reset, so a later assignment reuses it without
				// subscribing again.
				this.navigationPaneExpansionButtonAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.NavigationPaneExpansionButtonAppearance );
			}
		}
        
        #endregion //NavigationPaneExpansionButtonAppearance

		#region NavigationPaneExpansionButtonHotTrackAppearance

		/// <summary>
		/// Represents the appearance of the Collapsed button when the button is in a 'hottracked' state.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationPaneExpansionButtonHotTrackAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase NavigationPaneExpansionButtonHotTrackAppearance
		{
			get
			{
				// Hot-track expansion button holder. Lazy creation keeps unused slots at null,
				// which costs nothing in serialization or change routing.
				if ( null == this.navigationPaneExpansionButtonHotTrackAppearanceHolder )
				{
					this.navigationPaneExpansionButtonHotTrackAppearanceHolder = new AppearanceHolder();
					this.navigationPaneExpansionButtonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.ExplorerBar != null )
					this.navigationPaneExpansionButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.navigationPaneExpansionButtonHotTrackAppearanceHolder.Appearance;
			}
			
			set
			{
				// The usual three-condition guard applies. Any one condition is enough to assign.
				if ( null == this.navigationPaneExpansionButtonHotTrackAppearanceHolder || 
					false == this.navigationPaneExpansionButtonHotTrackAppearanceHolder.HasAppearance || 
					value != this.navigationPaneExpansionButtonHotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.navigationPaneExpansionButtonHotTrackAppearanceHolder )
					{
						this.navigationPaneExpansionButtonHotTrackAppearanceHolder = new AppearanceHolder();

						this.navigationPaneExpansionButtonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.navigationPaneExpansionButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.navigationPaneExpansionButtonHotTrackAppearanceHolder.Appearance = value;

					// PropertyIds.NavigationPaneExpansionButtonHotTrackAppearance is the id both
					// this setter and ResetNavigationPaneExpansionButtonHotTrackAppearance raise.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.NavigationPaneExpansionButtonHotTrackAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigationPaneExpansionButtonHotTrackAppearance
		{
			get
			{
				if ( this.navigationPaneExpansionButtonHotTrackAppearanceHolder != null )
					return this.navigationPaneExpansionButtonHotTrackAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

		/// <summary>
		/// A false result leaves "NavigationPaneExpansionButtonHotTrackAppearance" unwritten, so
		/// after deserialization this holder is null.
		/// </summary>
		protected bool ShouldSerializeNavigationPaneExpansionButtonHotTrackAppearance()
		{
			if ( this.HasNavigationPaneExpansionButtonHotTrackAppearance )
				return this.navigationPaneExpansionButtonHotTrackAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the NavigationPaneExpansionButtonHotTrackAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetNavigationPaneExpansionButtonHotTrackAppearance()
		{
			// Only an existing appearance is reset and announced.
			if (this.HasNavigationPaneExpansionButtonHotTrackAppearance)
			{

				this.navigationPaneExpansionButtonHotTrackAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.NavigationPaneExpansionButtonHotTrackAppearance );
			}
		}
        
        #endregion //NavigationPaneExpansionButtonHotTrackAppearance

		#region NavigationPaneCollapsedGroupAreaAppearance

		/// <summary>
		/// Represents the appearance of the collapsed group area.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationPaneCollapsedGroupAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase NavigationPaneCollapsedGroupAreaAppearance
		{
			get
			{
				// Collapsed group area slot, created and subscribed like the rest on first use.
				if ( null == this.navigationPaneCollapsedGroupAreaAppearanceHolder )
				{
					this.navigationPaneCollapsedGroupAreaAppearanceHolder = new AppearanceHolder();
					this.navigationPaneCollapsedGroupAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Like every getter, this refreshes Collection on each call while an ExplorerBar
				// is reachable.
				if ( this.ExplorerBar != null )
					this.navigationPaneCollapsedGroupAreaAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.navigationPaneCollapsedGroupAreaAppearanceHolder.Appearance;
			}
			
			set
			{
				// Only re-assigning the appearance already held is filtered out. A null value
				// while an appearance is set passes, because null != current.
				if ( null == this.navigationPaneCollapsedGroupAreaAppearanceHolder || 
					false == this.navigationPaneCollapsedGroupAreaAppearanceHolder.HasAppearance || 
					value != this.navigationPaneCollapsedGroupAreaAppearanceHolder.Appearance )
				{
					if ( null == this.navigationPaneCollapsedGroupAreaAppearanceHolder )
					{
						this.navigationPaneCollapsedGroupAreaAppearanceHolder = new AppearanceHolder();

						this.navigationPaneCollapsedGroupAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.navigationPaneCollapsedGroupAreaAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.navigationPaneCollapsedGroupAreaAppearanceHolder.Appearance = value;

					// Notification is skipped during InitializeFrom and raised otherwise.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.NavigationPaneCollapsedGroupAreaAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigationPaneCollapsedGroupAreaAppearance
		{
			get
			{
				if ( this.navigationPaneCollapsedGroupAreaAppearanceHolder != null )
					return this.navigationPaneCollapsedGroupAreaAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

		/// <summary>
		/// False when the slot is unset; otherwise it defers to the holder.
		/// </summary>
		protected bool ShouldSerializeNavigationPaneCollapsedGroupAreaAppearance()
		{
			if ( this.HasNavigationPaneCollapsedGroupAreaAppearance )
				return this.navigationPaneCollapsedGroupAreaAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the NavigationPaneCollapsedGroupAreaAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetNavigationPaneCollapsedGroupAreaAppearance()
		{
			if (this.HasNavigationPaneCollapsedGroupAreaAppearance)
			{

				// Reset keeps the holder object and its subscription.
				this.navigationPaneCollapsedGroupAreaAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.NavigationPaneCollapsedGroupAreaAppearance );
			}
		}
        
        #endregion //NavigationPaneCollapsedGroupAreaAppearance

		#region NavigationPaneCollapsedGroupAreaHotTrackAppearance

		/// <summary>
		/// Represents the appearance of the collapsed group area when it is in a 'hottracked' state.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_NavigationPaneCollapsedGroupAreaHotTrackAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase NavigationPaneCollapsedGroupAreaHotTrackAppearance
		{
			get
			{
				// Hot-track collapsed group area holder. It is the last of the navigation-pane
				// slots in OnSubObjectPropChanged's order.
				if ( null == this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder )
				{
					this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder = new AppearanceHolder();
					this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.ExplorerBar != null )
					this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.Appearance;
			}
			
			set
			{
				// Same guard as the other setters, applied to this slot's holder only.
				if ( null == this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder || 
					false == this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.HasAppearance || 
					value != this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder )
					{
						this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder = new AppearanceHolder();

						this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.Appearance = value;

					// Outside InitializeFrom, each effective assignment raises
					// PropertyIds.NavigationPaneCollapsedGroupAreaHotTrackAppearance.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.NavigationPaneCollapsedGroupAreaHotTrackAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigationPaneCollapsedGroupAreaHotTrackAppearance
		{
			get
			{
				if ( this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder != null )
					return this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

		/// <summary>
		/// The last check in ShouldSerialize's chain before the tag is consulted.
		/// </summary>
		protected bool ShouldSerializeNavigationPaneCollapsedGroupAreaHotTrackAppearance()
		{
			if ( this.HasNavigationPaneCollapsedGroupAreaHotTrackAppearance )
				return this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
     
		/// <summary>
		/// Resets the NavigationPaneCollapsedGroupAreaHotTrackAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetNavigationPaneCollapsedGroupAreaHotTrackAppearance()
		{
			if (this.HasNavigationPaneCollapsedGroupAreaHotTrackAppearance)
			{

				this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.Reset();

				// Announced after the holder has been reset.
				this.NotifyPropChange( PropertyIds.NavigationPaneCollapsedGroupAreaHotTrackAppearance );
			}
		}
        
        #endregion //NavigationPaneCollapsedGroupAreaHotTrackAppearance

		#region SelectedAppearance

		/// <summary>
        /// Returns or sets a value representing the appearance for the selected state.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_SelectedAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase SelectedAppearance
		{
			get
			{
				// Selected-state slot, created and subscribed on first access.
				if ( null == this.selectedAppearanceHolder )
				{
					this.selectedAppearanceHolder = new AppearanceHolder();
					this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The link to the bar's Appearances is refreshed on every read while a bar is
				// reachable.
				if ( this.ExplorerBar != null )
					this.selectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.selectedAppearanceHolder.Appearance;
			}
			
			set
			{
				// With appearance S already set, assigning S does nothing. Assigning T stores T
				// and raises PropertyIds.SelectedAppearance.
				if ( null == this.selectedAppearanceHolder || 
					false == this.selectedAppearanceHolder.HasAppearance || 
					value != this.selectedAppearanceHolder.Appearance )
				{
					if ( null == this.selectedAppearanceHolder )
					{
						this.selectedAppearanceHolder = new AppearanceHolder();

						this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.selectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.selectedAppearanceHolder.Appearance = value;

					// Suppressed while InitializeFrom runs.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.SelectedAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedAppearance
		{
			get
			{
				if ( this.selectedAppearanceHolder != null )
					return this.selectedAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

        /// <summary>
        /// Controls the "SelectedAppearance" entry in GetObjectData.
        /// </summary>
        protected bool ShouldSerializeSelectedAppearance()
		{
			if ( this.HasSelectedAppearance )
				return this.selectedAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the SelectedAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetSelectedAppearance()
		{
			// Guarded by HasSelectedAppearance, so an unset slot is neither touched nor reported.
			if (this.HasSelectedAppearance)
			{

				this.selectedAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.SelectedAppearance );
			}
		}
        
        #endregion //SelectedAppearance

		#region SelectedHeaderAppearance

		/// <summary>
        /// Returns or sets a value representing the appearance for the header in the selected state.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_SelectedHeaderAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase SelectedHeaderAppearance
		{
			get
			{
				// Selected header holder, created and subscribed when first needed.
				if ( null == this.selectedHeaderAppearanceHolder )
				{
					this.selectedHeaderAppearanceHolder = new AppearanceHolder();
					this.selectedHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.ExplorerBar != null )
					this.selectedHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.selectedHeaderAppearanceHolder.Appearance;
			}
			
			set
			{
				// The guard compares against this slot's own current appearance only.
				if ( null == this.selectedHeaderAppearanceHolder || 
					false == this.selectedHeaderAppearanceHolder.HasAppearance || 
					value != this.selectedHeaderAppearanceHolder.Appearance )
				{
					if ( null == this.selectedHeaderAppearanceHolder )
					{
						this.selectedHeaderAppearanceHolder = new AppearanceHolder();

						this.selectedHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.selectedHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.selectedHeaderAppearanceHolder.Appearance = value;

					// PropertyIds.SelectedHeaderAppearance is raised only outside InitializeFrom.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.SelectedHeaderAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedHeaderAppearance
		{
			get
			{
				if ( this.selectedHeaderAppearanceHolder != null )
					return this.selectedHeaderAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

        /// <summary>
        /// Returns false immediately for a null holder.
        /// </summary>
        protected bool ShouldSerializeSelectedHeaderAppearance()
		{
			if ( this.HasSelectedHeaderAppearance )
				return this.selectedHeaderAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the SelectedHeaderAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetSelectedHeaderAppearance()
		{
			if (this.HasSelectedHeaderAppearance)
			{

				this.selectedHeaderAppearanceHolder.Reset();

				// Raised after the holder has been reset.
				this.NotifyPropChange( PropertyIds.SelectedHeaderAppearance );
			}
		}
        
        #endregion //SelectedHeaderAppearance

		#region ScrollButtonAppearance

		/// <summary>
		/// Represents the appearance of the item scrolling buttons.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_ScrollButtonAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase ScrollButtonAppearance
		{
			get
			{
				// Scroll button holder, created and subscribed on demand.
				if ( null == this.scrollButtonAppearanceHolder )
				{
					this.scrollButtonAppearanceHolder = new AppearanceHolder();
					this.scrollButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Links to the bar's Appearances whenever an ExplorerBar is reachable at read
				// time.
				if ( this.ExplorerBar != null )
					this.scrollButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.scrollButtonAppearanceHolder.Appearance;
			}
			
			set
			{
				// A missing holder, an empty holder or a new value leads to assignment;
				// re-assigning the same value does not.
				if ( null == this.scrollButtonAppearanceHolder || 
					false == this.scrollButtonAppearanceHolder.HasAppearance || 
					value != this.scrollButtonAppearanceHolder.Appearance )
				{
					if ( null == this.scrollButtonAppearanceHolder )
					{
						this.scrollButtonAppearanceHolder = new AppearanceHolder();

						this.scrollButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.scrollButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.scrollButtonAppearanceHolder.Appearance = value;

					// Outside InitializeFrom, raises PropertyIds.ScrollButtonAppearance.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.ScrollButtonAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasScrollButtonAppearance
		{
			get
			{
				if ( this.scrollButtonAppearanceHolder != null )
					return this.scrollButtonAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

        /// <summary>
        /// Gates the "ScrollButtonAppearance" entry and contributes to ShouldSerialize.
        /// </summary>
        protected bool ShouldSerializeScrollButtonAppearance()
		{
			if ( this.HasScrollButtonAppearance )
				return this.scrollButtonAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the ScrollButtonAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetScrollButtonAppearance()
		{
			// Silent when there is no appearance to reset.
			if (this.HasScrollButtonAppearance)
			{

				this.scrollButtonAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.ScrollButtonAppearance );
			}
		}
        
        #endregion //ScrollButtonAppearance

		#region ScrollButtonHotTrackAppearance

		/// <summary>
		/// Hot-track scroll button slot. It is built and handled exactly like
		/// ScrollButtonAppearance, with its own holder, serialization name and property id.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_ScrollButtonHotTrackAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase ScrollButtonHotTrackAppearance
		{
			get
			{
				// Created and subscribed on first access, like the plain scroll button holder.
				if ( null == this.scrollButtonHotTrackAppearanceHolder )
				{
					this.scrollButtonHotTrackAppearanceHolder = new AppearanceHolder();
					this.scrollButtonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.ExplorerBar != null )
					this.scrollButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.scrollButtonHotTrackAppearanceHolder.Appearance;
			}
			
			set
			{
				// Same guard as the other setters, for this slot's holder.
				if ( null == this.scrollButtonHotTrackAppearanceHolder || 
					false == this.scrollButtonHotTrackAppearanceHolder.HasAppearance || 
					value != this.scrollButtonHotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.scrollButtonHotTrackAppearanceHolder )
					{
						this.scrollButtonHotTrackAppearanceHolder = new AppearanceHolder();

						this.scrollButtonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.scrollButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.scrollButtonHotTrackAppearanceHolder.Appearance = value;

					// Raises PropertyIds.ScrollButtonHotTrackAppearance except during
					// InitializeFrom.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.ScrollButtonHotTrackAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasScrollButtonHotTrackAppearance
		{
			get
			{
				if ( this.scrollButtonHotTrackAppearanceHolder != null )
					return this.scrollButtonHotTrackAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

        /// <summary>
        /// False for an unset slot, which keeps "ScrollButtonHotTrackAppearance" out of
        /// GetObjectData.
        /// </summary>
        protected bool ShouldSerializeScrollButtonHotTrackAppearance()
		{
			if ( this.HasScrollButtonHotTrackAppearance )
				return this.scrollButtonHotTrackAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the ScrollButtonHotTrackAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetScrollButtonHotTrackAppearance()
		{
			if (this.HasScrollButtonHotTrackAppearance)
			{

				// The holder stays allocated after reset, together with its subscription.
				this.scrollButtonHotTrackAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.ScrollButtonHotTrackAppearance );
			}
		}
        
        #endregion //ScrollButtonHotTrackAppearance

		#region ItemAreaAppearance

        /// <summary>
        /// Item area slot. It follows the same lazy holder pattern, and its entry is written last
        /// among the appearances in GetObjectData.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraExplorerBarGroupAppearances_P_ItemAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase ItemAreaAppearance
		{
			get
			{
				// The holder is created here or in the setter, with the change handler attached.
				if ( null == this.itemAreaAppearanceHolder )
				{
					this.itemAreaAppearanceHolder = new AppearanceHolder();
					this.itemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Collection is refreshed from the ExplorerBar on every read while one is
				// reachable.
				if ( this.ExplorerBar != null )
					this.itemAreaAppearanceHolder.Collection = this.ExplorerBar.Appearances;

				return this.itemAreaAppearanceHolder.Appearance;
			}
			
			set
			{
				// Re-assigning the current appearance is the only write that is ignored.
				if ( null == this.itemAreaAppearanceHolder || 
					false == this.itemAreaAppearanceHolder.HasAppearance || 
					value != this.itemAreaAppearanceHolder.Appearance )
				{
					if ( null == this.itemAreaAppearanceHolder )
					{
						this.itemAreaAppearanceHolder = new AppearanceHolder();

						this.itemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.ExplorerBar != null )
						this.itemAreaAppearanceHolder.Collection = this.ExplorerBar.Appearances;

					this.itemAreaAppearanceHolder.Appearance = value;

					// PropertyIds.ItemAreaAppearance is raised only outside InitializeFrom.
					if ( !this.isInitializing )
						this.NotifyPropChange( PropertyIds.ItemAreaAppearance );
				}
			}
		}
		
		/// <summary>
		/// Returns true if an appearance has been allocated for this instance.
		/// </summary>
		[Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasItemAreaAppearance
		{
			get
			{
				if ( this.itemAreaAppearanceHolder != null )
					return this.itemAreaAppearanceHolder.HasAppearance;
				else
					return false;
			}
		}

        /// <summary>
        /// The last appearance check GetObjectData makes before writing the tag.
        /// </summary>
        protected bool ShouldSerializeItemAreaAppearance()
		{
			if ( this.HasItemAreaAppearance )
				return this.itemAreaAppearanceHolder.ShouldSerialize( );
			else
				return false;
		}
    
		/// <summary>
		/// Resets the ItemAreaAppearance.ResetValue back to a null reference
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetItemAreaAppearance()
		{
			if (this.HasItemAreaAppearance)
			{

				// Reset and announce only when an appearance exists.
				this.itemAreaAppearanceHolder.Reset();

				this.NotifyPropChange( PropertyIds.ItemAreaAppearance );
			}
		}
        
        #endregion //ItemAreaAppearance

		#region GroupSettings
	 
		/// <summary>
		/// Returns whatever the constructor or Initialize stored. It is null for clones and freshly
		/// deserialized instances until Initialize runs.
		/// </summary>
		internal UltraExplorerBarGroupSettings GroupSettings{ get{ return this.groupSettings;} }
		#endregion //GroupSettings

		#region Group

		/// <summary>
		/// Dereferences GroupSettings with no null check, so it may only be used after an owner has
		/// been assigned.
		/// </summary>
		internal UltraExplorerBarGroup Group{ get{ return this.GroupSettings.Group; } }
		#endregion //Group

		#region ExplorerBar
		/// <summary>
		/// Resolves the bar through the owner on each access instead of caching it, so reassigning
		/// groupSettings through Initialize redirects every later getter and setter.
		/// </summary>
		internal UltraExplorerBar ExplorerBar
		{
			get
			{
				// Null when there is no owner. Every getter, every setter and Initialize test for
				// that before touching Appearances.
				if ( null != this.groupSettings )
					return this.groupSettings.ExplorerBar;

				return null;
			}
		}
		#endregion	//ExplorerBar
 
		#region Reset
		/// <summary>
		/// Resets all of the properties on this object.
		/// </summary>
		public virtual void Reset() 
		{
			// Calls each per-slot reset plus ResetTag. Each per-slot call notifies on its own, so
			// resetting an object with three appearances set raises three separate notifications,
			// and slots that are already empty raise none.
			this.ResetAppearance();
			
			this.ResetActiveAppearance();
			this.ResetActiveHeaderAppearance();
			this.ResetEditAppearance();
			this.ResetHeaderAppearance();
			this.ResetHeaderHotTrackAppearance();
			this.ResetHotTrackAppearance();
			this.ResetNavigationPaneHeaderAppearance();
			this.ResetNavigationOverflowButtonAppearance();
			this.ResetNavigationOverflowButtonHotTrackAppearance();
			this.ResetNavigationOverflowButtonSelectedAppearance();
			this.ResetSelectedAppearance();
			this.ResetSelectedHeaderAppearance();
			this.ResetScrollButtonAppearance();
			this.ResetScrollButtonHotTrackAppearance();
			this.ResetItemAreaAppearance();
			// ResetTag sits among the appearance resets. Its position has no effect on them, since
			// each reset touches only its own holder.
			this.ResetTag();
			this.ResetNavigationPaneExpansionButtonAppearance();
			this.ResetNavigationPaneExpansionButtonHotTrackAppearance();
			this.ResetNavigationPaneCollapsedGroupAreaAppearance();
			this.ResetNavigationPaneCollapsedGroupAreaHotTrackAppearance();

		}
		#endregion //Reset

		#region ShouldSerialize

		/// <summary>
		/// The &amp;&amp; chain stops at the first slot that wants serializing, and the method then
		/// returns true. The tag decides only when all twenty slots report false. For example, an
		/// object with only a tag returns ShouldSerializeTag(), and one with just
		/// HotTrackAppearance set returns true without consulting the tag.
		/// </summary>
		internal protected virtual bool ShouldSerialize( ) 
		{ 
			if ( false == this.ShouldSerializeAppearance() && 
				false == this.ShouldSerializeActiveAppearance() && 
				false == this.ShouldSerializeActiveHeaderAppearance() && 
				false == this.ShouldSerializeEditAppearance() && 
				false == this.ShouldSerializeHeaderAppearance() && 
				false == this.ShouldSerializeHeaderHotTrackAppearance() && 
				false == this.ShouldSerializeHotTrackAppearance() && 
				false == this.ShouldSerializeNavigationPaneHeaderAppearance() && 
				false == this.ShouldSerializeNavigationOverflowButtonAppearance() && 
				false == this.ShouldSerializeNavigationOverflowButtonHotTrackAppearance() && 
				false == this.ShouldSerializeNavigationOverflowButtonSelectedAppearance() &&
				false == this.ShouldSerializeSelectedAppearance() && 
				false == this.ShouldSerializeSelectedHeaderAppearance() && 
				false == this.ShouldSerializeScrollButtonAppearance() && 
				false == this.ShouldSerializeScrollButtonHotTrackAppearance() && 
				false == this.ShouldSerializeItemAreaAppearance() && 
				false == this.ShouldSerializeNavigationPaneExpansionButtonAppearance() && 
				false == this.ShouldSerializeNavigationPaneExpansionButtonHotTrackAppearance() && 
				false == this.ShouldSerializeNavigationPaneCollapsedGroupAreaAppearance() && 
				false == this.ShouldSerializeNavigationPaneCollapsedGroupAreaHotTrackAppearance() )
				return this.ShouldSerializeTag();
			
			// Reached as soon as any appearance slot reports something to save.
			return true;
		}
		#endregion //ShouldSerialize

		#region Clone

		/// <summary>
		/// Produces a copy with no owner. The caller must call Initialize on it before its holders
		/// are linked to a bar's Appearances.
		/// </summary>
		internal UltraExplorerBarGroupAppearances Clone()
		{
			// Because the parameterless constructor is used, ExplorerBar is null during the copy,
			// so the setters called by InitializeFrom assign no Collection.
			UltraExplorerBarGroupAppearances appearance = new UltraExplorerBarGroupAppearances();
			// Copies cloned appearances with notifications suppressed, so building a clone raises
			// no property change events.
			appearance.InitializeFrom(this);

			return appearance;
		}
		#endregion //Clone

		#region Initialize

		/// <summary>
		/// Attaches an owner after construction, deserialization or cloning. If the new owner gives
		/// no ExplorerBar, only groupSettings is stored and the existing holders stay unlinked and,
		/// when deserialized, unsubscribed.
		/// </summary>
		internal void Initialize( UltraExplorerBarGroupSettings groupSettings)
		{
			// Stored first, so the ExplorerBar check below already goes through the new owner.
			this.groupSettings = groupSettings;

			if ( this.ExplorerBar != null )
			{
				// Each existing holder is linked to the bar's Appearances and given
				// SubObjectPropChangeHandler, so its changes start flowing through
				// OnSubObjectPropChanged. Null holders are skipped and stay lazy.
				if ( null != this.appearanceHolder )
				{
					this.appearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.activeAppearanceHolder )
				{
					this.activeAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.activeAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.activeHeaderAppearanceHolder )
				{
					this.activeHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.activeHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.editAppearanceHolder )
				{
					this.editAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.headerAppearanceHolder )
				{
					this.headerAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.headerHotTrackAppearanceHolder )
				{
					this.headerHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.headerHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The navigation-pane holders are handled in the same way, in declaration order
				// rather than serialization order, which does not matter since each block touches
				// one holder.
				if ( null != this.navigationOverflowButtonAppearanceHolder )
				{
					this.navigationOverflowButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationOverflowButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.navigationOverflowButtonHotTrackAppearanceHolder )
				{
					this.navigationOverflowButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationOverflowButtonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				if ( null != this.navigationOverflowButtonSelectedAppearanceHolder )
				{
					this.navigationOverflowButtonSelectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationOverflowButtonSelectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.navigationPaneHeaderAppearanceHolder )
				{
					this.navigationPaneHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationPaneHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.navigationPaneExpansionButtonAppearanceHolder )
				{
					this.navigationPaneExpansionButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationPaneExpansionButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.navigationPaneExpansionButtonHotTrackAppearanceHolder )
				{
					this.navigationPaneExpansionButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationPaneExpansionButtonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				if ( null != this.navigationPaneCollapsedGroupAreaAppearanceHolder )
				{
					this.navigationPaneCollapsedGroupAreaAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationPaneCollapsedGroupAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder )
				{
					this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.navigationPaneCollapsedGroupAreaHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.selectedAppearanceHolder )
				{
					this.selectedAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.selectedHeaderAppearanceHolder )
				{
					this.selectedHeaderAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.selectedHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.scrollButtonAppearanceHolder )
				{
					this.scrollButtonAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.scrollButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.scrollButtonHotTrackAppearanceHolder )
				{
					this.scrollButtonHotTrackAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.scrollButtonHotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The item area holder is the last handled. After this, every non-null holder
				// points at the same bar collection.
				if ( null != this.itemAreaAppearanceHolder )
				{
					this.itemAreaAppearanceHolder.Collection = this.ExplorerBar.Appearances;
					this.itemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}
		#endregion //Initialize

		#region InitializeFrom

		/// <summary>
		/// Copies appearances from source into this instance. It only assigns slots that source has
		/// set; slots source lacks keep whatever this instance already holds, and the tag is not
		/// part of the copy.
		/// </summary>
		internal void InitializeFrom(UltraExplorerBarGroupAppearances source)
		{
			// Set before any assignment and cleared in finally, so later setter calls notify
			// normally again even if a Clone or setter throws part-way. Slots copied before such a
			// failure stay copied.
			this.isInitializing = true;
			try
			{
				// Each assignment gets the result of the source appearance's Clone, not the source
				// object itself. Reading source.Appearance also refreshes the source holder's
				// Collection when the source has an ExplorerBar.
				if ( source.HasAppearance )
					this.Appearance = (AppearanceBase)source.Appearance.Clone();

				if ( source.HasActiveAppearance )
					this.ActiveAppearance = (AppearanceBase)source.ActiveAppearance.Clone() ;

				if ( source.HasActiveHeaderAppearance )
					this.ActiveHeaderAppearance = (AppearanceBase)source.ActiveHeaderAppearance.Clone() ;

				if ( source.HasEditAppearance )
					this.EditAppearance = (AppearanceBase)source.EditAppearance.Clone() ;

				if ( source.HasHeaderAppearance )
					this.HeaderAppearance = (AppearanceBase)source.HeaderAppearance.Clone() ;

				if ( source.HasHeaderHotTrackAppearance )
					this.HeaderHotTrackAppearance = (AppearanceBase)source.HeaderHotTrackAppearance.Clone() ;

				if ( source.HasHotTrackAppearance )
					this.HotTrackAppearance = (AppearanceBase)source.HotTrackAppearance.Clone() ;

				// ItemAreaAppearance is copied out of its serialization position. Order has no
				// effect because each setter affects only its own holder.
				if ( source.HasItemAreaAppearance )
					this.ItemAreaAppearance = (AppearanceBase)source.ItemAreaAppearance.Clone() ;

				// The navigation-pane and remaining slots are copied the same way, through the
				// public setters, so each lazily creates and subscribes its holder on this
				// instance.
				if ( source.HasNavigationOverflowButtonAppearance )
					this.NavigationOverflowButtonAppearance = (AppearanceBase)source.NavigationOverflowButtonAppearance.Clone() ;

				if ( source.HasNavigationOverflowButtonHotTrackAppearance )
					this.NavigationOverflowButtonHotTrackAppearance = (AppearanceBase)source.NavigationOverflowButtonHotTrackAppearance.Clone() ;

				if ( source.HasNavigationOverflowButtonSelectedAppearance )
					this.NavigationOverflowButtonSelectedAppearance = (AppearanceBase)source.NavigationOverflowButtonSelectedAppearance.Clone() ;

				if ( source.HasNavigationPaneHeaderAppearance )
					this.NavigationPaneHeaderAppearance = (AppearanceBase)source.NavigationPaneHeaderAppearance.Clone() ;

				if ( source.HasSelectedAppearance )
					this.SelectedAppearance = (AppearanceBase)source.SelectedAppearance.Clone() ;

				if ( source.HasSelectedHeaderAppearance )
					this.SelectedHeaderAppearance = (AppearanceBase)source.SelectedHeaderAppearance.Clone() ;

				if ( source.HasScrollButtonAppearance )
					this.ScrollButtonAppearance = (AppearanceBase)source.ScrollButtonAppearance.Clone() ;

				if ( source.HasScrollButtonHotTrackAppearance )
					this.ScrollButtonHotTrackAppearance = (AppearanceBase)source.ScrollButtonHotTrackAppearance.Clone() ;

				if ( source.HasNavigationPaneExpansionButtonAppearance )
					this.NavigationPaneExpansionButtonAppearance = (AppearanceBase)source.NavigationPaneExpansionButtonAppearance.Clone() ;

				if ( source.HasNavigationPaneExpansionButtonHotTrackAppearance )
					this.NavigationPaneExpansionButtonHotTrackAppearance = (AppearanceBase)source.NavigationPaneExpansionButtonHotTrackAppearance.Clone() ;

				if ( source.HasNavigationPaneCollapsedGroupAreaAppearance )
					this.NavigationPaneCollapsedGroupAreaAppearance = (AppearanceBase)source.NavigationPaneCollapsedGroupAreaAppearance.Clone() ;

				if ( source.HasNavigationPaneCollapsedGroupAreaHotTrackAppearance )
					this.NavigationPaneCollapsedGroupAreaHotTrackAppearance = (AppearanceBase)source.NavigationPaneCollapsedGroupAreaHotTrackAppearance.Clone() ;

			}
			finally
			{
				// Restores normal notification for every later setter call on this instance.
				this.isInitializing = false;
			}
		}
		#endregion //InitializeFrom
        }
}
