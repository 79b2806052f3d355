// Stand-in for the absent part of the controls library: the base of the tools that drop a popup down (menus, containers).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A tool that drops a popup down. Its menu agent is made on first use; opening raises the
	/// manager's BeforeToolDropdown (which may cancel) and AfterToolDropdown, closing raises
	/// AfterToolCloseup.
	/// </summary>
	[Serializable]
	public abstract class PopupToolBase : ToolBase
	{
		[NonSerialized]
		private MenuAgentBase menuAgent;
		private DropDownArrowStyle dropDownArrowStyle = DropDownArrowStyle.Default;
		[NonSerialized]
		private bool isOpen;
		[NonSerialized]
		private bool isOpening;
		private bool isChecked;

		protected PopupToolBase( string key ) : base( key )
		{
		}

		protected PopupToolBase( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.Name == "DropDownArrowStyle" )
					this.dropDownArrowStyle = (DropDownArrowStyle)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DropDownArrowStyle ), this.dropDownArrowStyle );
				else if ( entry.Name == "Checked" )
					this.isChecked = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), false );
			}
		}

		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			if ( this.dropDownArrowStyle != DropDownArrowStyle.Default )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "DropDownArrowStyle", this.dropDownArrowStyle );
			if ( this.isChecked )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Checked", true );
		}

		#region Menu agent

		/// <summary>Makes the agent that shows the popup.</summary>
		internal abstract MenuAgentBase CreateMenuAgent( );

		internal MenuAgentBase MenuAgent
		{
			get
			{
				if ( null == this.menuAgent )
					this.menuAgent = this.CreateMenuAgent( );
				return this.menuAgent;
			}
		}

		internal bool IsMenuAgentCreated
		{
			get { return null != this.menuAgent; }
		}

		protected internal virtual void RefreshDropDownContents( )
		{
		}

		#endregion Menu agent

		#region Open and close

		/// <summary>Whether the popup is open.</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsOpen
		{
			get { return this.isOpen; }
		}

		internal bool IsOpening
		{
			get { return this.isOpening; }
		}

		/// <summary>Opens the popup: BeforeToolDropdown (cancelable), then AfterToolDropdown.</summary>
		public void DropDown( )
		{
			if ( this.isOpen || !this.EnabledResolved )
				return;

			UltraToolbarsManager manager = this.ToolbarsManager;
			this.isOpening = true;
			try
			{
				if ( null != manager )
				{
					BeforeToolDropdownEventArgs e = new BeforeToolDropdownEventArgs( this );
					manager.FireEvent( ToolbarEventIds.BeforeToolDropdown, e );
					if ( e.Cancel )
						return;
				}
				this.RefreshDropDownContents( );
				this.isOpen = true;
			}
			finally
			{
				this.isOpening = false;
			}

			if ( null != manager )
				manager.FireEvent( ToolbarEventIds.AfterToolDropdown, new ToolDropdownEventArgs( this, null ) );
		}

		/// <summary>Closes the popup and raises AfterToolCloseup.</summary>
		public void ClosePopup( )
		{
			if ( !this.isOpen )
				return;
			this.isOpen = false;
			UltraToolbarsManager manager = this.ToolbarsManager;
			if ( null != manager )
				manager.FireEvent( ToolbarEventIds.AfterToolCloseup, new ToolDropdownEventArgs( this, null ) );
		}

		#endregion Open and close

		#region Drop-down arrow

		/// <summary>How the tool shows its drop-down arrow (Default: the tool's own default).</summary>
		public DropDownArrowStyle DropDownArrowStyle
		{
			get { return this.dropDownArrowStyle; }
			set
			{
				if ( this.dropDownArrowStyle != value )
				{
					this.dropDownArrowStyle = value;
					this.NotifyPropChange( PropertyIds.DropDownArrowStyle );
				}
			}
		}

		protected virtual DropDownArrowStyle DefaultDropDownArrowStyle
		{
			get { return DropDownArrowStyle.Standard; }
		}

		internal DropDownArrowStyle DropDownArrowStyleResolved
		{
			get { return this.dropDownArrowStyle != DropDownArrowStyle.Default ? this.dropDownArrowStyle : this.DefaultDropDownArrowStyle; }
		}

		internal bool IsSegmentedDropDownArrowStyle
		{
			get
			{
				DropDownArrowStyle style = this.DropDownArrowStyleResolved;
				return style == DropDownArrowStyle.Segmented || style == DropDownArrowStyle.SegmentedArrow
					|| style == DropDownArrowStyle.SegmentedStateButton || style == DropDownArrowStyle.RoundedSegmentedArrow;
			}
		}

		internal bool DisplayDropDownArrow
		{
			get
			{
				DropDownArrowStyle style = this.DropDownArrowStyleResolved;
				return style != DropDownArrowStyle.None && style != DropDownArrowStyle.NoArrow;
			}
		}

		internal bool DisplayDropDownArrowSegmented
		{
			get { return this.IsSegmentedDropDownArrowStyle; }
		}

		protected internal virtual ArrowUIElement.ArrowSize ArrowSize
		{
			get { return ArrowUIElement.ArrowSize.Small; }
		}

		#endregion Drop-down arrow

		/// <summary>The checked state the popup shows with the segmented state-button arrow style (shared by its instances).</summary>
		public bool Checked
		{
			get
			{
				PopupToolBase root = this.SharedProps.RootTool as PopupToolBase;
				return null != root && root != this ? root.Checked : this.isChecked;
			}
			set
			{
				PopupToolBase root = this.SharedProps.RootTool as PopupToolBase;
				if ( null != root && root != this )
				{
					root.Checked = value;
					return;
				}
				if ( this.isChecked != value )
				{
					this.isChecked = value;
					this.NotifyPropChange( PropertyIds.Checked );
				}
			}
		}

		#region Drop-down place

		protected override string DefaultAction
		{
			get { return string.Empty; }
		}

		protected internal override Type GetToolbarUIElementType( )
		{
			return typeof( PopupToolUIElement );
		}

		/// <summary>Whether the menu overlaps the tool's border when it drops down.</summary>
		internal bool OverlapMenuBorders
		{
			get { return false; }
		}

		/// <summary>Where the popup drops down for the tool's rectangle (screen): below its left corner.</summary>
		internal Point GetDropDownPoint( Rectangle toolRect )
		{
			return new Point( toolRect.Left, toolRect.Bottom );
		}

		/// <summary>The control the popup belongs to: the control of the element.</summary>
		internal Control GetDropDownOwner( UIElement element )
		{
			return null != element ? element.Control : null;
		}

		/// <summary>Opens the popup at the point (the plain stand-in keeps the state and raises the events).</summary>
		internal void DropDown( Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown, ToolBase toolToActivate )
		{
			if ( this.isOpen && closeIfAlreadyOpen )
				this.ClosePopup( );
			else
				this.DropDown( );
		}

		/// <summary>Opens the popup at the screen point.</summary>
		internal void ShowPopup( Point screenPoint )
		{
			this.DropDown( );
		}

		internal void CloseDropDown( )
		{
			this.ClosePopup( );
		}

		internal void RepositionDropDown( Point newLocation, Rectangle newExclusionRect )
		{
		}

		internal void OnActivateAnimationComplete( )
		{
		}

		#endregion Drop-down place
	}
}
