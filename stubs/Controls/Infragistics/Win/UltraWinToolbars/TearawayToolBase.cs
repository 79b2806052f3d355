// Stand-in for the absent part of the controls library: the base of the popup tools that can be torn off into a floating toolbar.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A popup tool whose popup can be torn off into a floating toolbar (plain: the toolbars are made on request).</summary>
	[Serializable]
	public abstract class TearawayToolBase : PopupToolBase
	{
		protected TearawayToolBase( string key ) : base( key )
		{
		}

		protected TearawayToolBase( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		private UltraToolbar tearawayToolbar;
		private UltraToolbar popupToolbar;

		/// <summary>The floating toolbar the popup was torn off into (null when none).</summary>
		internal UltraToolbar TearawayToolbar
		{
			get { return this.tearawayToolbar; }
		}

		/// <summary>The toolbar that shows the popup's content (made on first use).</summary>
		internal UltraToolbar PopupToolbar
		{
			get
			{
				if ( null == this.popupToolbar )
				{
					this.popupToolbar = new UltraToolbar( this.Key );
					this.OnPopupToolbarCreated( );
				}
				return this.popupToolbar;
			}
		}

		protected virtual void OnPopupToolbarCreated( )
		{
		}

		protected virtual void OnTearawayToolbarCreated( )
		{
		}

		private bool allowTearaway;

		/// <summary>Whether the user may tear the popup off into a floating toolbar.</summary>
		public bool AllowTearaway
		{
			get { return this.allowTearaway; }
			set
			{
				if ( this.allowTearaway != value )
				{
					this.allowTearaway = value;
					this.NotifyPropChange( PropertyIds.AllowTearaway );
				}
			}
		}

		internal void OnTearawayToolbarClosed( )
		{
			this.tearawayToolbar = null;
		}

		/// <summary>Takes a floating toolbar read back with the layout as the tool's torn-off toolbar.</summary>
		internal void ReattachTearawayToolbar( UltraToolbar toolbar )
		{
			this.tearawayToolbar = toolbar;
			this.OnTearawayToolbarCreated( );
		}
	}
}
