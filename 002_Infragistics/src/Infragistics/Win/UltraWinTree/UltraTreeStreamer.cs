/*
 * Carries a tree control's layout settings across .NET runtime serialization in both directions.
 * To write a layout, the internal constructor stores the tree, and GetObjectData hands the
 * SerializationInfo to that tree's SerializationHelper. To read one, the formatter calls the
 * private constructor. It sets each defaulted field, then walks the stored entries by name and
 * overwrites only the fields whose names it recognizes. Entry names it does not recognize are
 * skipped silently. The fields are internal and are left as plain data, so code elsewhere in the
 * assembly can copy them onto a control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The UltraTreeStreamer is a class responsible for serializing the layout properties of the
	/// control. It uses the standard ISerializable interface to do this.
	/// </summary>
	[ Serializable, EditorBrowsable( EditorBrowsableState.Advanced ) ]
	sealed public class UltraTreeStreamer : ISerializable
	{
		// constructor
		internal UltraTreeStreamer( UltraTree tree )
		{
			// The tree is the only state this streamer needs when writing. When a streamer is
			// built this way, its layout fields keep their initializer values and are not filled
			// from the tree.
			this.tree = tree;
		}

		/// <summary>
		/// This is the ISerializable deserialization constructor. It is private, so only the
		/// formatter reaches it, through reflection. No tree is assigned here, so a streamer
		/// created by this path writes nothing if it is serialized again.
		/// </summary>
		private UltraTreeStreamer( SerializationInfo info,
			StreamingContext context )
        {

            // These values repeat the field initializers further down. Any setting missing from
            // the stream keeps its default. If a default changes, change it both here and in the
            // matching initializer, or the two paths will disagree.
            this.allowKeyboardSearch = true;
            this.allowAutoDragScrolling = true;
            this.autoDragExpandDelay = 2000;
            this.hideSelection = true;
            this.imagePadding = 3;
            this.imageTransparentColor = System.Drawing.Color.Transparent;
            this.indent = 19;
            this.leftImagesSize = new Size( 16, 16 );
            this.nodeConnectorColor = System.Drawing.SystemColors.ControlDark;
            this.pathSeparator = "\\";
            this.rightImagesSize = new Size( 16, 16 );
            this.scrollable = Scrollbar.Default;
            this.showLines = true;
            this.showRootLines = true;
            this.updateMode = UpdateMode.OnActiveNodeChangeOrLostFocus;
            this.scrollBounds = ScrollBounds.Default;
            this.expansionIndicatorSize = UltraTree.defaultExpansionIndicatorSize;
			// If the stream has no ExpansionIndicatorPadding entry, the loop never changes this
			// -1. A reader can then tell a missing value apart from a stored padding of 0 or more.
			this.expansionIndicatorPadding = -1;

			// Enumerating the entries avoids asking for each name in turn, because
			// SerializationInfo.GetValue throws SerializationException for a name that is absent.
			// An older or partial stream therefore loads without error, and the missing settings
			// keep their defaults.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
                SerializationEntry entry = enumerator.Current;

                // The match is an exact, case-sensitive string comparison. Each label must equal
                // the name the writing side used. A renamed or misspelled label makes that setting
                // fall through the switch and keep its default, with no error.
                switch (entry.Name)
                {
                    case "AllowAutoDragScrolling":
                        // Each case passes the entry, the expected type and the field's current
                        // value to DeserializeProperty, then casts the result to the field's type.
                        // For a value type such as bool, a null or mismatched result makes the
                        // cast throw and aborts the whole load.
                        this.allowAutoDragScrolling = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.allowAutoDragScrolling);
                        break;
                    case "AllowKeyboardSearch":
                        this.allowKeyboardSearch = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.allowKeyboardSearch);
                        break;
                    case "Appearance":
                        // Reference-type fields such as this one have no initializer and start as
                        // null. The value passed alongside the entry is therefore null, and the
                        // field stays null if the stream lacks the entry.
                        this.appearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.appearanceHolder);
                        break;
                    case "Appearances":
                        this.appearances = (AppearancesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearancesCollection), this.appearances);
                        break;
                    case "AutoDragExpandDelay":
                        this.autoDragExpandDelay = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.autoDragExpandDelay);
                        break;
                    case "BorderStyle":
                        // BorderStyle has no default assigned above. Without an entry it keeps the
                        // enum's zero value, not a value chosen by the control.
                        this.borderStyle = (UIElementBorderStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.borderStyle);
                        break;
                    case "ExpansionIndicatorColor":
                        this.expansionIndicatorColor = (Color)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Color), this.expansionIndicatorColor);
                        break;
                    case "FullRowSelect":
                        this.fullRowSelect = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.fullRowSelect);
                        break;
                    case "HideSelection":
                        this.hideSelection = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.hideSelection);
                        break;
                    case "ImagePadding":
                        this.imagePadding = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.imagePadding);
                        break;
                    case "ImageTransparentColor":
                        this.imageTransparentColor = (Color)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Color), this.imageTransparentColor);
                        break;
                    case "Indent":
                        this.indent = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.indent);
                        break;
                    case "LeftImagesSize":
                        this.leftImagesSize = (Size)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Size), this.leftImagesSize);
                        break;
                    case "NodeConnectorColor":
                        this.nodeConnectorColor = (Color)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Color), this.nodeConnectorColor);
                        break;
                    case "NodeConnectorStyle":
                        this.nodeConnectorStyle = (NodeConnectorStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(NodeConnectorStyle), this.nodeConnectorStyle);

                        break;
                    case "NodeLevelOverrides":
                        this.nodeLevelOverrides = (NodeLevelOverridesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(NodeLevelOverridesCollection), this.nodeLevelOverrides);

                        break;
                    case "Nodes":
                        this.nodes = (TreeNodesCollection)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(TreeNodesCollection), this.nodes);
                        break;
                    case "Override":
                        this.overrideObj = (Override)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Override), this.overrideObj);
                        break;
                    case "PathSeparator":
                        // This is the only string setting. Its default, a single backslash, is
                        // passed with the entry, and the result is cast to string. A null result
                        // is stored as null instead of throwing, unlike the value-type cases.
                        this.pathSeparator = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.pathSeparator);
                        break;
                    case "RightImagesSize":
                        this.rightImagesSize = (Size)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Size), this.rightImagesSize);
                        break;
                    case "Scrollable":
                        this.scrollable = (Scrollbar)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Scrollbar), this.scrollable);

                        break;
                    case "ScrollBarLook":
                        // This type is fully qualified because it lives in the scroll bar
                        // namespace. The field below uses the same qualified name, so they must
                        // stay in step.
                        this.scrollbarLook = (Infragistics.Win.UltraWinScrollBar.ScrollBarLook)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarLook), this.scrollbarLook);
                        break;
                    case "ShowLines":
                        this.showLines = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.showLines);

                        break;
                    case "ShowRootLines":
                        this.showRootLines = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.showRootLines);


                        break;
                    case "ColumnSettings":
                        // Column settings are a reference object. If the stream has no entry for
                        // them, the field stays null.
                        this.columnSettings = (UltraTreeColumnSettings)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(UltraTreeColumnSettings), this.columnSettings);


                        break;
                    case "SynchronizeCurrencyManager":
                        this.synchronizeCurrencyManager = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.synchronizeCurrencyManager);
                        break;
                    case "ViewStyle":
                        this.viewStyle = (ViewStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(ViewStyle), this.viewStyle);
                        break;
                    case "UpdateMode":

                        this.updateMode = (UpdateMode)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(UpdateMode), this.updateMode);

                        break;
                    case "ScrollBounds":

                        this.scrollBounds = (ScrollBounds)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(ScrollBounds), this.scrollBounds);

                        break;
                    case "SelectionBehavior":

                        this.selectionBehavior = (SelectionBehavior)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(SelectionBehavior), this.selectionBehavior);
                        break;
                    case "IncludeCollapsedDescendantsOnRangeSelection":

                        // This case and the other DefaultableBoolean cases have no default
                        // assigned above. A missing entry leaves the enum's zero value.
                        this.includeCollapsedDescendantsOnRangeSelection = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.includeCollapsedDescendantsOnRangeSelection);
                        break;
                    case "DisplayStyle":
                        this.displayStyle = (UltraTreeDisplayStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(UltraTreeDisplayStyle), this.displayStyle);
                        break;
                    case "DrawsFocusRect":
                        this.drawsFocusRect = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.drawsFocusRect);
                        break;
                    case "ExpansionIndicatorImageCollapsed":
                        // The four expansion indicator images are all null unless their entries
                        // are present. Each is cast to Image, so any Image subclass returned is
                        // accepted.
                        this.expansionIndicatorImageCollapsed = (Image)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Image), this.expansionIndicatorImageCollapsed);

                        break;
                    case "ExpansionIndicatorImageExpanded":
                        this.expansionIndicatorImageExpanded = (Image)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Image), this.expansionIndicatorImageExpanded);
                        break;
                    case "ExpansionIndicatorImageCollapsedHotTracked":
                        this.expansionIndicatorImageCollapsedHotTracked = (Image)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Image), this.expansionIndicatorImageCollapsedHotTracked);

                        break;
                    case "ExpansionIndicatorImageExpandedHotTracked":
                        this.expansionIndicatorImageExpandedHotTracked = (Image)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Image), this.expansionIndicatorImageExpandedHotTracked);

                        break;
                    case "ExpansionIndicatorSize":
                        // The default size comes from the control's shared static field. If that
                        // value changes, streams without this entry pick up the new size when they
                        // load.
                        this.expansionIndicatorSize = (Size)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Size), this.expansionIndicatorSize);
                        break;
                    case "ExpansionIndicatorPadding":
                        this.expansionIndicatorPadding = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.expansionIndicatorPadding);
                        break;
                    case "HideExpansionIndicators":
                        this.hideExpansionIndicators = (HideExpansionIndicators)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(HideExpansionIndicators), this.hideExpansionIndicators);
                        break;
                    case "AutoScrollHorizontal":
                        this.autoScrollHorizontal = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.autoScrollHorizontal);
                        break;
                }
             }	
		}

		#region ISerializable Members

		/// <summary>
		/// The LinkDemand checks only the immediate caller for SerializationFormatter permission,
		/// at the point where the call is bound.
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The tree is null when this streamer came from the deserialization constructor. In
			// that case no entries are added, and the stream records an object with no settings.
			if ( this.tree == null )
				return;

			// the tree's SerializationHelper does the actual serialization work
			this.tree.SerializationHelper( info, context );
		}

		#endregion

		#region Private Variables
 
		/// <summary>
		/// This is set only by the internal constructor. It is the link back to the control whose
		/// helper writes the entries.
		/// </summary>
		private UltraTree	tree;
       
		#endregion

		#region Public members

		/// <summary>
		/// Fields in this group have no initializers. Without an entry, the reference types end up
		/// null, the bool fields false, and the enum fields the zero value of their type.
		/// </summary>
		internal AppearanceHolder				appearanceHolder;
		internal AppearancesCollection			appearances;
		internal UIElementBorderStyle				borderStyle;
        internal bool							fullRowSelect;
		internal Color							expansionIndicatorColor;
		internal NodeConnectorStyle				nodeConnectorStyle;
		internal NodeLevelOverridesCollection	nodeLevelOverrides;
		internal TreeNodesCollection			nodes;
		internal Override						overrideObj;
		internal Infragistics.Win.UltraWinScrollBar.ScrollBarLook			scrollbarLook;
		internal UltraTreeColumnSettings		columnSettings;

		internal bool							synchronizeCurrencyManager;
		internal ViewStyle						viewStyle;
		internal SelectionBehavior				selectionBehavior;
		internal DefaultableBoolean				includeCollapsedDescendantsOnRangeSelection;
		internal UltraTreeDisplayStyle			displayStyle;
		internal DefaultableBoolean				drawsFocusRect;
		internal Image							expansionIndicatorImageCollapsed;
		internal Image							expansionIndicatorImageExpanded;
		internal Image							expansionIndicatorImageCollapsedHotTracked;
		internal Image							expansionIndicatorImageExpandedHotTracked;
		internal HideExpansionIndicators		hideExpansionIndicators;
		internal DefaultableBoolean				autoScrollHorizontal;
        #region ISerializableMembers
        #region AllowAutoDragScrolling

        /// <summary>
        /// This group of fields has initializers that match the defaults set in the deserialization
        /// constructor. A streamer built with the internal constructor starts with the same values
        /// as one read from an empty stream.
        /// </summary>
        internal bool allowAutoDragScrolling = true;

        #endregion

        #region AllowKeyboardSearch

        internal bool allowKeyboardSearch = true;

        #endregion

        #region AutoDragExpandDelay

        internal int autoDragExpandDelay = 2000;

        #endregion

        #region HideSelection

        internal bool hideSelection = true;

        #endregion

        #region ImagePadding

        internal int imagePadding = 3;

        #endregion

        #region ImageTransparentColor

        internal Color imageTransparentColor = System.Drawing.Color.Transparent;

        #endregion

        #region Indent

        /// <summary>
        /// The default indent is 19. The reading loop replaces it only when an Indent entry exists.
        /// </summary>
        internal int	indent = 19;

        #endregion

        #region LeftImagesSize

        internal Size	leftImagesSize = new Size( 16, 16 );

        #endregion

        #region NodeConnectorColor

        internal Color	nodeConnectorColor = System.Drawing.SystemColors.ControlDark;

        #endregion

        #region PathSeparator

        /// <summary>
        /// The default separator is one backslash, since the escaped literal has length 1.
        /// </summary>
        internal string	pathSeparator = "\\";

        #endregion

        #region RightImagesSize

        internal Size	rightImagesSize = new Size( 16, 16 );

        #endregion

        #region Scrollable

        internal Scrollbar	scrollable = Scrollbar.Default;

        #endregion

        #region ShowLines

        internal bool		showLines = true;

        #endregion

        #region ShowRootLines

        internal bool		showRootLines = true;

        #endregion

        #region UpdateMode

        internal UpdateMode updateMode = UpdateMode.OnActiveNodeChangeOrLostFocus;

        #endregion

        #region ScrollBounds

        internal ScrollBounds scrollBounds = ScrollBounds.Default;

        #endregion

        #region ExpansionIndicatorSize

        /// <summary>
        /// Both this initializer and the deserialization constructor read the same static default.
        /// Changing that static value moves both paths together.
        /// </summary>
        internal Size expansionIndicatorSize = UltraTree.defaultExpansionIndicatorSize;

        #endregion

		#region ExpansionIndicatorPadding

		/// <summary>
		/// Valid padding values are 0 or more, so -1 cannot be confused with a value that was
		/// stored.
		/// </summary>
		internal int expansionIndicatorPadding = -1; // The dual purpose is to indicate that the property has not been serialized.

		#endregion // ExpansionIndicatorPadding

		#endregion // ISerializableMembers

		#endregion // Public members
    }
}
