// Stand-in for the absent part of the controls library: the list box a design-time editor drops down to pick one object.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A list box of objects with the current one selected (and a "(none)" entry when asked).</summary>
	internal class DropDownListBox : ListBox
	{
		private bool wasItemClicked;

		/// <summary>Whether the user clicked an item (rather than closing the list otherwise).</summary>
		internal bool WasItemClicked
		{
			get { return this.wasItemClicked; }
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			if ( this.IndexFromPoint( e.Location ) != ListBox.NoMatches )
				this.wasItemClicked = true;
			base.OnMouseUp( e );
		}

		internal DropDownListBox( object[] items, object selectedItem ) : this( items, selectedItem, false )
		{
		}

		internal DropDownListBox( object[] items, object selectedItem, bool includeNone )
		{
			this.BorderStyle = BorderStyle.None;
			this.IntegralHeight = false;
			if ( includeNone )
				this.Items.Add( string.Empty );
			this.Items.AddRange( items );
			if ( null != selectedItem && this.Items.Contains( selectedItem ) )
				this.SelectedItem = selectedItem;
		}
	}
}
