/*
 * Defines the shared base for a ribbon's application menu, holding the tooltip texts and key tip
 * that are serialized, reset and raised as property changes. Each derived menu reports which
 * FileMenuStyle it serves and builds its own ApplicationMenuAgentBase; the agent is made lazily on
 * first use of MenuAgent and then does the actual opening, closing and menu-item activation.
 * DropDown and CloseUp act only when the ribbon's resolved file menu style matches this menu's
 * style. Through IKeyTipProvider and IKeyTipContainer the menu takes part in key tip navigation,
 * opening itself on activation and handing out the key tip providers a subclass supplies.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using System;
	using System.Xml.Serialization;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Soap;
	using System.Drawing;
	using Infragistics.Win;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;
	using Infragistics.Win.UltraWinToolbars;
    using System.Collections.Generic;
    using System.Security.Permissions;
    using System.Windows.Forms;

    /// <summary>
	/// ApplicationMenuBase class
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
    
    public abstract class ApplicationMenuBase : SubObjectBase, ISerializable, IKeyTipProvider, IKeyTipContainer
    {
        #region Private Members

        /// <summary>
        /// Null is the default, so a menu with no key tip set is seen as unmodified by
        /// ShouldSerialize and Reset restores it.
        /// </summary>
        private const string DefaultKeyTip = null;
        /// <summary>
        /// Set by Initialize; the deserialization constructor does not set it.
        /// </summary>
        internal Ribbon ribbon;
        /// <summary>
        /// Only returned for the Scenic and Office2010 ribbon styles; other styles read a fixed
        /// offset instead.
        /// </summary>
        private Point offsetFromButton;
        /// <summary>
        /// Stays null until MenuAgent is first read, and HasMenuAgent, IsOpen and CloseDropDown
        /// check it so they never force its creation.
        /// </summary>
        private ApplicationMenuAgentBase menuAgent;

        /// <summary>
        /// The three tooltip fields start empty, and their setters turn null into an empty string,
        /// so through the properties they are never null.
        /// </summary>
        private string toolTipText = string.Empty;
        private string toolTipTextFormatted = string.Empty;
        private string toolTipTitle = string.Empty;
        private string keyTip;

        #endregion

        #region Constructors

        internal ApplicationMenuBase(Ribbon ribbon)
        {
            // Initialize is virtual, so a derived override runs from here before the derived
            // constructor's own body.
            this.Initialize(ribbon);
        }

        protected ApplicationMenuBase( SerializationInfo info, StreamingContext context )
        {
            // Entries are matched by name; unknown names are ignored and any property missing from
            // the stream keeps its field initializer value, such as an empty tooltip or a null key
            // tip.
            SerializationInfoEnumerator e = info.GetEnumerator();

            while ( e.MoveNext( ) )
            {
                SerializationEntry entry = e.Current;

                switch ( entry.Name )
                {
                    case "ToolTipText":
                        this.toolTipText = (String)Utils.DeserializeProperty( entry, typeof( String ), this.toolTipText );
                        break;
                    case "ToolTipTextFormatted":
                        this.toolTipTextFormatted = (String)Utils.DeserializeProperty( entry, typeof( String ), this.toolTipTextFormatted );
                        break;
                    case "ToolTipTitle":
                        this.toolTipTitle = (String)Utils.DeserializeProperty( entry, typeof( String ), this.toolTipTitle );
                        break;
                    case "KeyTip":
                        this.keyTip = (String)Utils.DeserializeProperty( entry, typeof( String ), this.keyTip );
                        break;
                    case TagSerializationName:
                        this.DeserializeTag( entry );
                        break;
                }
            }            
        }

        #endregion // Constructors

        #region Properties

        #region FileMenuStyle

        internal abstract FileMenuStyle FileMenuStyle
        {
            get;
        }

        #endregion //FileMenuStyle

        #region KeyTip

        /// <summary>Returns or sets the key tip of the application menu.</summary>
        /// <seealso cref="ToolTipText"/>
        /// <seealso cref="ToolTipTextFormatted"/>
        [LocalizedDescriptionAttribute2("LD_ApplicationMenu_P_KeyTip")]
        [LocalizedCategoryAttribute2("LC_Data")]
        [Localizable(true)]
        [DefaultValue(DefaultKeyTip)]
        public string KeyTip
        {
            get
            {
                return this.keyTip;
            }
            set
            {
                // The value is passed by reference, so the validator may change it before it is
                // compared and stored.
                ToolbarsManagerUtilities.ValidateKeyTip(ref value);

                // A change notification is raised only when the value really differs, so setting
                // the same key tip twice notifies once.
                if (value != this.keyTip)
                {
                    this.keyTip = value;
                    this.NotifyPropChange(PropertyIds.KeyTip);
                }
            }
        }

        #endregion //KeyTip

        #region Ribbon

        /// <summary>
        /// Returns the <see cref="Ribbon"/> control this menu is associated with.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Ribbon Ribbon
		{
			get
			{
				return this.ribbon;
			}
		}

        #endregion //Ribbon

        #region ToolTipTitle

        /// <summary>Returns or sets the title that is displayed in the tooltip.</summary>
        /// <seealso cref="ToolTipText"/>
        /// <seealso cref="ToolTipTextFormatted"/>
        [LocalizedCategoryAttribute2("LC_Data")]
        [LocalizedDescriptionAttribute2("LD_ApplicationMenu_P_ToolTipTitle")]
        [Localizable(true)]
        [DefaultValue("")]
        public string ToolTipTitle
        {
            get
            {
                return this.toolTipTitle;
            }
            set
            {
                // Null is stored as an empty string, matching the empty default that
                // ShouldSerialize and GetObjectData test for.
                if (null == value)
                    value = string.Empty;

                if (value != this.toolTipTitle)
                {
                    this.toolTipTitle = value;
                    this.NotifyPropChange(PropertyIds.ToolTipTitle);
                }
            }
        }
       
        #endregion //ToolTipTitle

        #region ToolTipTextFormatted

        /// <summary>Returns or sets a formatted string that is used to show the tool's tooltip.</summary>
        /// <seealso cref="ToolTipText"/>
        /// <seealso cref="ToolTipTitle"/>
        [LocalizedCategoryAttribute2("LC_Data")]
        [LocalizedDescriptionAttribute2("LD_ApplicationMenu_P_ToolTipTextFormatted")]
        [Localizable(true)]
        [DefaultValue("")]
		[Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolTipTextFormatted
        {
            get
            {
                return this.toolTipTextFormatted;
            }
            set
            {
                // Same null-to-empty rule as ToolTipTitle, so a null assignment equals the default
                // and is not serialized.
                if (null == value)
                    value = string.Empty;

                if (value != this.toolTipTextFormatted)
                {
                    this.toolTipTextFormatted = value;
                    this.NotifyPropChange(PropertyIds.ToolTipTextFormatted);
                }
            }
        }

        #endregion //ToolTipTextFormatted

        #region ToolTipText

        /// <summary>Returns or sets the text that is displayed in the tooltip.</summary>
        /// <seealso cref="ToolTipTitle"/>
        /// <seealso cref="ToolTipTextFormatted"/>
        [LocalizedCategoryAttribute2("LC_Data")]
        [LocalizedDescriptionAttribute2("LD_ApplicationMenu_P_ToolTipText")]
        [Localizable(true)]
        [DefaultValue("")]
        public string ToolTipText
        {
            get
            {
                return this.toolTipText;
            }
            set
            {
                // Null is normalized to empty, and NotifyPropChange fires only when the text
                // actually changes.
                if (null == value)
                    value = string.Empty;

                if (value != this.toolTipText)
                {
                    this.toolTipText = value;
                    this.NotifyPropChange(PropertyIds.ToolTipText);
                }
            }
        }

        #endregion // ToolTipText

        #region MenuAgent

        /// <summary>
        /// Unlike MenuAgent, this only checks the field and never creates the agent.
        /// </summary>
        internal bool HasMenuAgent
        {
            get { return null != this.menuAgent; }
        }

        #endregion //MenuAgent

        #region HeaderHeight

        internal int HeaderHeight
        {
            get
            {
                // Scenic and Office2010 take the header height from the ribbon's tab item area
                // metrics; every other style uses a fixed height of 14.
                switch (this.Ribbon.Style)
                {
                    case RibbonStyle.Scenic:
                    case RibbonStyle.Office2010:
                    {
                        return null != this.Ribbon ? this.Ribbon.Metrics.TabItemAreaElementHeight : 24;
                    }
                }

                return 14;
            }
        }

        #endregion //HeaderHeight

        #region IsMenuAgentCreated

        internal bool IsMenuAgentCreated
        {
            get { return this.menuAgent != null; }
        }

        #endregion //IsMenuAgentCreated

        #region IsOpen

        /// <summary>
        /// Returns true if this tool is open; otherwise false.
        /// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsOpen
        {
            get
            {
                if (this.menuAgent == null)
                    return false;

                return this.menuAgent.IsOpen;
            }
        }

        #endregion //IsOpen

        #region IsOpening

        internal bool IsOpening
        {
            get
            {
                if ( this.menuAgent == null )
                    return false;

                return this.menuAgent.IsOpening;
            }
        }

        #endregion // IsOpening

        #region MenuAgent

        internal ApplicationMenuAgentBase MenuAgent
        {
            get
            {
                // Creating the agent is followed at once by RefreshDropDownContents, so a new
                // agent is filled before the caller gets it; any reader of this property,
                // including IsEnabled and IsToolActive, can trigger this.
                if ( null == this.menuAgent )
                {
                    this.menuAgent = this.CreateMenuAgent( );
                    this.RefreshDropDownContents( );
                }

                return this.menuAgent;
            }
        }

        #endregion // MenuAgent

        #region OffsetFromButton

        internal Point OffsetFromButton
        {
            get 
            {
                // For Scenic and Office2010 the stored offset is returned; for other styles the
                // setter still stores the value but the getter returns the fixed Fluent offset.
                switch (this.Ribbon.Style)
                {
                    case RibbonStyle.Scenic:
                    case RibbonStyle.Office2010:
                        return this.offsetFromButton;
                }

                return ApplicationMenu.FluentOffsetFromButton; 
            }
            set { offsetFromButton = value; }
        }

		#endregion // OffsetFromButton

        #region ShouldShowToolTipOnFileMenuButton

        internal virtual bool ShouldShowToolTipOnFileMenuButton
        {
            get { return true; }
        }

        #endregion //ShouldShowToolTipOnFileMenuButton

        #endregion // Properties

        #region Methods

        #region Public Methods

        #region Reset

        /// <summary>
        /// Resets all properties to their default settings.
        /// </summary>
        /// <seealso cref="ShouldSerialize()"/>
        /// <seealso cref="ToolTipText"/>
        public virtual void Reset()
        {
            // Each property is reset through its setter, so a change notification is raised for
            // each value that was not already at its default.
            this.ResetTag();

            this.ToolTipText = this.ToolTipTextFormatted = this.ToolTipTitle = string.Empty;
			this.KeyTip = DefaultKeyTip;
        }

        #endregion //Reset

        #region ShouldSerialize

        /// <summary>
        /// Indicates whether one or more properties on this object have been modified.
        /// </summary>
        /// <seealso cref="Reset()"/>
        public virtual bool ShouldSerialize()
        {
            // Returns true as soon as one value differs from its default: a non-empty tooltip
            // string or any non-null key tip, even an empty one.
            if (this.ShouldSerializeTag())
                return true;

            if (this.toolTipText != null && this.toolTipText.Length > 0)
                return true;

            if (this.toolTipTextFormatted != null && this.toolTipTextFormatted.Length > 0)
                return true;

            if (this.toolTipTitle != null && this.toolTipTitle.Length > 0)
                return true;

            return this.keyTip != DefaultKeyTip;

        }

        #endregion //ShouldSerialize

        #region DropDown

        /// <summary>
        /// Shows the menu if it is not already shown.
        /// </summary>
        public virtual void DropDown( )
        {
            // A ribbon resolves to one file menu style, and only the menu subclass serving that
            // style may open; for any other menu this call does nothing.
            FileMenuStyle fmsResolved = this.Ribbon.FileMenuStyleResolved;

            if ( fmsResolved != this.FileMenuStyle )
                return;

            // Skipping when already open avoids dropping down a second time; MenuAgent is read
            // only after this check and may be created here.
            if ( this.IsOpen )
                return;

            this.MenuAgent.DropDown( );
        }

        #endregion // DropDown

        #region CloseUp

        /// <summary>
        /// Hides this menu if it's not already not shown.
        /// </summary>
        public virtual void CloseUp( )
        {
            FileMenuStyle fmsResolved = this.Ribbon.FileMenuStyleResolved;

            // Same style gate as DropDown, so calling CloseUp on the menu for an inactive style
            // has no effect.
            if ( fmsResolved != this.FileMenuStyle )
                return;

            if ( ! this.IsOpen )
                return;

            // The false argument is passed through to the agent's close routine unchanged.
            this.MenuAgent.CloseDropDown( false );
        }

        #endregion // CloseUp

        #region AddMenuItemsToCollection

        internal void AddMenuItemsToCollection( MenuItemsCollection menuItems, ToolsCollection tools, MenuItemBase[] oldMenuItems )
        {
            // Until the agent exists there is no dropdown to fill, so the collection is left
            // untouched.
            if ( null == this.menuAgent )
                return;

            // The collection is cleared first and then rebuilt from the tools, with the old menu
            // items passed along to the helper.
            menuItems.Clear( );
            
            ToolbarsManagerUtilities.PopulateMenuItemsCollection( menuItems, tools, oldMenuItems );
        }

        #endregion // AddMenuItemsToCollection

        #region BringIntoView

        internal void BringIntoView( ToolBase tool )
        {
            // The menu is opened directly through the agent, without the style check used by
            // DropDown; if opening fails the tool cannot be shown and the method returns.
            if ( ! this.IsOpen )
            {
                this.MenuAgent.DropDown( );

                if ( ! this.IsOpen )
                    return;
            }

            // Tools owned by a toolbar are skipped, as they are not shown as items in this menu.
            if ( tool.OwnerIsToolbarInternal )
                return;

            // A tool without a menu item in this agent cannot be activated, so the method stops.
            MenuItemBase menuItem = this.MenuAgent.GetMenuItemFromTool( tool );

            if ( null == menuItem )
                return;

            // If the menu item is already active, then no point in reactivating it.
            // 
            if ( this.MenuAgent.ActiveMenuItem == menuItem )
                return;

            this.MenuAgent.ActivateMenuItem( menuItem );
        }

        #endregion // BringIntoView

        /// <summary>
        /// Only closes an agent that already exists, so calling this before the menu was ever used
        /// never creates one.
        /// </summary>
        internal virtual void CloseDropDown() 
        {
            if (null != this.menuAgent)
                this.menuAgent.CloseDropDown(false);
        }

        /// <summary>
        /// Each subclass supplies the agent type that matches its file menu style; MenuAgent calls
        /// this once and keeps the result.
        /// </summary>
        internal abstract ApplicationMenuAgentBase CreateMenuAgent();

        /// <summary>
        /// The base menu has no key tip children; the explicit IKeyTipContainer method copies
        /// whatever an override returns into an array.
        /// </summary>
        internal virtual List<IKeyTipProvider> GetKeyTipProviders()
        {
            return new List<IKeyTipProvider>();
        }

        internal virtual void HookupAllSubObjects()
        { }

        /// <summary>
        /// Stores the owning ribbon; overrides run from the internal constructor.
        /// </summary>
        internal virtual void Initialize(Ribbon ribbon)
        {
            this.ribbon = ribbon;
        }

        internal virtual void RefreshDropDownContents() { }

        internal virtual void RefreshDropDownIfToolsWereChanged() { }

        internal virtual void ResetDropDownVersion() { }

        [SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData( SerializationInfo info, StreamingContext context ) 
        {
            // The key tip is written whenever it is non-null, even when empty, while each tooltip
            // string is written only when non-empty; this matches the tests in ShouldSerialize.
            if ( null != this.keyTip )
                Utils.SerializeProperty( info, "KeyTip", this.keyTip );

            if ( null != this.toolTipText && this.toolTipText.Length > 0 )
                Utils.SerializeProperty( info, "ToolTipText", this.toolTipText );

            if ( null != this.toolTipTextFormatted && this.toolTipTextFormatted.Length > 0 )
                Utils.SerializeProperty( info, "ToolTipTextFormatted", this.toolTipTextFormatted );

            if ( null != this.toolTipTitle && this.toolTipTitle.Length > 0 )
                Utils.SerializeProperty( info, "ToolTipTitle", this.toolTipTitle );
            
            // The tag is written last, and the deserialization constructor reads it back under
            // TagSerializationName.
            this.SerializeTag( info );
        }
        #endregion //Public Methods

        #region Private/Internal Methods

        #region IsToolActive

        protected bool IsToolActive(ToolBase tool)
        {
            // A popup menu tool asks its own helper whether to draw active; any other tool counts
            // only if it draws active and its menu item is active or has no menu item in this
            // agent.
            PopupMenuTool popupMenu = tool as PopupMenuTool;
            if (popupMenu != null)
            {
                if (popupMenu.GetDrawAsActiveHelper(false) == true)
                    return true;
            }
            else if (tool.DrawAsActive)
            {
                // Get the menu item for the tool
                MenuItemBase mi = this.MenuAgent.GetMenuItemFromTool(tool);
                if (mi == null || mi.IsActive == true)
                    return true;
            }

            return false;
        }

        #endregion //IsToolActive

        #endregion //Private/Internal methods

        #endregion // Methods

        #region IKeyTipProvider implementation

        /// <summary>
        /// Opens up the popup
        /// </summary>
        bool IKeyTipProvider.Activate()
        {
            // An already open menu counts as activated without any further work.
            if (this.IsOpen)
                return true;

            // Focus moves to the application menu item before dropping down, so the ribbon records
            // the menu as its focused item.
            this.Ribbon.SetItemWithFocus(new RibbonItem(RibbonItemType.ApplicationMenu, this));

            MenuAgent.DropDown();

            // The result reports whether the dropdown actually opened, so a failed DropDown yields
            // false.
            return IsOpen;
        }

        ContentAlignment IKeyTipProvider.Alignment
        {
            get
            {
                // Office2010 and Fluent centre the key tip, Scenic places it by its top-left
                // corner, and any other style falls back to centred.
                switch (this.Ribbon.Style)
                {
                    case RibbonStyle.Office2010:
                    case RibbonStyle.Fluent:
                    {
                        return ContentAlignment.MiddleCenter;
                    }
                    case RibbonStyle.Scenic:
                    {
                        return ContentAlignment.TopLeft;
                    }
                }

                return ContentAlignment.MiddleCenter;
            }
        }

        string IKeyTipProvider.AutoGeneratePrefix
        {
            get { return null; }
        }

        string IKeyTipProvider.Caption
        {
            get { return null; }
        }

        bool IKeyTipProvider.DeactivateParentContainersOnActivate
        {
            get { return true; }
        }

        bool IKeyTipProvider.Equals(IKeyTipProvider provider)
        {
            // Reference equality: a provider matches only this same menu instance.
            return this == provider;
        }

        IKeyTipContainer IKeyTipProvider.GetContainer()
        {
            // The menu is its own container, so activating its key tip leads to the providers from
            // IKeyTipContainer.GetKeyTipProviders.
            return this;
        }

        bool IKeyTipProvider.IsEnabled
        {
            get
            {
                // Reading MenuAgent creates the agent if needed, and the key tip is enabled only
                // while the agent allows dropping down.
                return this.MenuAgent.OkToDropDown;
            }
        }

        bool IKeyTipProvider.IsVisible
        {
            get
            {
                return true;
            }
        }

        string IKeyTipProvider.KeyTipValue
        {
            get
            {
                if (null != this.keyTip && this.keyTip.Length > 0)
                    return this.keyTip;

                if (this.ribbon.ToolbarsManager.AutoGenerateKeyTipsResolved)
                    return SR.GetString("ApplicationMenuDefaultKeyTip");

                return null;
            }
        }

        Point IKeyTipProvider.Location
        {
            get
            {
                // With no application menu button element found, the key tip position falls back
                // to Point.Empty.
                UIElement elem = this.Ribbon.ToolbarsManager.GetUIElement(typeof(ApplicationMenuButtonUIElementBase), null);

                if (elem == null)
                    return Point.Empty;

                // The element rectangle is converted to screen coordinates before the anchor point
                // is chosen.
                Rectangle rectToUse = elem.Control.RectangleToScreen(elem.Rect);

                switch (this.Ribbon.Style)
                {
                    case RibbonStyle.Office2010:
                    {
                        // Office2010 anchors at the bottom centre of the button; for a screen
                        // rectangle with Left 10, Right 50 and Bottom 20 this gives (30, 20).
                        return new Point((rectToUse.Left + rectToUse.Right) / 2, rectToUse.Bottom);
                    }
                }

                // Other styles use the button's centre; with Left 10, Right 50, Top 0 and Bottom
                // 20 that is (30, 10).
                return new Point((rectToUse.Left + rectToUse.Right) / 2, (rectToUse.Top + rectToUse.Bottom) / 2);
            }
        }

        char IKeyTipProvider.Mnemonic
        {
            get { return '\0'; }
        }

        Control IKeyTipProvider.OwningControl
        {
            get 
            {
                // Returns null when no ribbon is set, otherwise the ribbon's container control.
                return null == this.Ribbon ? null : this.Ribbon.RibbonContainer;
            }
        }

        #endregion //IKeyTipProvider implementation

        #region IKeyTipContainer implementation

        void IKeyTipContainer.Deactivate()
        {
            // Uses the agent's two-argument close overload, and reading MenuAgent here creates the
            // agent if it does not exist yet.
            this.MenuAgent.CloseDropDown(false, false);
        }

        IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
        {
            // The virtual list is copied into a new array, so callers never hold the list an
            // override returned.
            List<IKeyTipProvider> ret = new List<IKeyTipProvider>();
            ret.AddRange(this.GetKeyTipProviders());
            return ret.ToArray();
        }

        bool IKeyTipContainer.ReuseParentKeyTips
        {
            // False means the key tips are shown under this menu without reusing the parent's key
            // tips.
            get { return false; }
        }

        #endregion //IKeyTipContainer implementation

        #region ISerializable Members

        [SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
        {
            // The explicit interface member forwards to the protected virtual method, so a
            // subclass extends serialization by overriding that method.
            this.GetObjectData( info, context );
        }

        #endregion // ISerializable Members
    }
}
