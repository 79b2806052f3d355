// Stand-in for the absent part of the controls library: the manager's root tools, one per key.
using System;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The root tools of a manager. A key is used once; the instances on toolbars and menus share
	/// the root tool's <see cref="ToolBase.SharedProps"/>.
	/// </summary>
	[Serializable]
	public class RootToolsCollection : ToolsCollectionBase
	{
		internal RootToolsCollection( IToolsCollectionOwner owner ) : base( owner )
		{
		}

		protected RootToolsCollection( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		/// <summary>Adds the root tool; a second tool with the key is refused.</summary>
		public ToolBase Add( ToolBase tool )
		{
			return this.InsertToolHelper( -1, tool, true );
		}

		public void AddRange( ToolBase[] tools )
		{
			foreach ( ToolBase tool in tools )
				this.InsertToolHelper( -1, tool, true );
		}
	}
}
