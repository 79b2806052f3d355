// Stand-in for the absent part of the controls library: the items of a popup menu, in order.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The items of a popup menu, in order.</summary>
	internal class MenuItemsCollection : IEnumerable
	{
		private readonly List<MenuItemBase> items = new List<MenuItemBase>( );

		private readonly MenuAgentBase menuAgent;
		private bool disposed;

		internal MenuItemsCollection( MenuAgentBase menuAgent )
		{
			this.menuAgent = menuAgent;
		}

		internal MenuAgentBase MenuAgent
		{
			get { return this.menuAgent; }
		}

		internal bool Disposed
		{
			get { return this.disposed; }
		}

		internal void Dispose( )
		{
			this.items.Clear( );
			this.disposed = true;
		}

		internal int Count
		{
			get { return this.items.Count; }
		}

		internal MenuItemBase this[ int index ]
		{
			get { return this.items[ index ]; }
		}

		internal void Add( MenuItemBase item )
		{
			if ( null == item.MenuAgent )
				item.MenuAgent = this.menuAgent;
			this.items.Add( item );
		}

		internal void Clear( )
		{
			this.items.Clear( );
		}

		internal MenuItemBase[] All
		{
			get { return this.items.ToArray( ); }
		}

		public IEnumerator GetEnumerator( )
		{
			return this.items.GetEnumerator( );
		}
	}
}
